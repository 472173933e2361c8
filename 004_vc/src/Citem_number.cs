using System;
using System.Windows.Forms;

// Rows of the button-number pickers: MyComboBoxE (FX, CitemF), MyComboBoxF (GT and GTS, CitemG) and
// MyComboBoxH (FX pro, CitemI). A click gives the picked number to the button slot the list
// belongs to.

public static class Cwheel_number
{
    /// <summary>
    /// Slot `slot` of `model` now carries `text`; shows it on the slot's badge and list, hides the
    /// list, saves and sends the numbers.
    /// </summary>
    public static void Pick(string model, int slot, string text, CitemAF badge, MyLabel listText, Control list)
    {
        Cwheel_setting s = Cwheel_setting.Get(model);
        s.buttons[slot] = Convert.ToInt32(text);
        badge.textl.Text = text;
        listText.Text = text;
        list.Hide();
        list.SendToBack();
        s.Changed(1);
    }
}

public partial class CitemF
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        foreach (Cindex_FX x in Cbutton_matrix_FX.index_FX)
        {
            if (Array.IndexOf(x.confgs.itemF, this) >= 0)
            {
                Cwheel_number.Pick("FX", x.index, @base.Text, x.confgs.itemAF, x.confgs.textl, x.confgs.@base);
            }
        }
    }
}

public partial class CitemG
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        if (Cbutton_matrix_GT.index_GT != null)
        {
            foreach (Cindex_GT x in Cbutton_matrix_GT.index_GT)
            {
                if (Array.IndexOf(x.confgs.itemG, this) >= 0)
                {
                    Cwheel_number.Pick("GT", x.index, @base.Text, x.confgs.itemAF, x.confgs.textl, x.confgs.@base);
                }
            }
        }
        if (Cbutton_matrix_GTS.index_GTS != null)
        {
            foreach (Cindex_GTS x in Cbutton_matrix_GTS.index_GTS)
            {
                if (Array.IndexOf(x.confgs.itemG, this) >= 0)
                {
                    Cwheel_number.Pick("GTS", x.index, @base.Text, x.confgs.itemAF, x.confgs.textl, x.confgs.@base);
                }
            }
        }
    }
}

public partial class CitemI
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        foreach (Cindex_FX_pro x in Cbutton_matrix_FX_pro.index_FX_pro)
        {
            if (Array.IndexOf(x.confgs.itemI, this) >= 0)
            {
                Cwheel_number.Pick("FX_pro", x.index, @base.Text, x.confgs.itemAF, x.confgs.textl, x.confgs.@base);
            }
        }
    }
}
