using System;
using System.IO;
using System.Windows.Forms;

// Rows of the wheel profile lists on the home wheel card: CitemH (GT, MyComboBoxG), CitemN (GTS,
// MyComboBoxM), CitemE (FX, MyComboBoxD), CitemJ (FX pro, MyComboBoxI).

public static class Cwheel_profile
{
    /// <summary>
    /// Makes the row's profile the current one: the list closes, the card shows its name, the
    /// wheel gets its settings and the model's page shows them.
    /// </summary>
    public static void Pick(string model, CitemA itemA, Control list, string name)
    {
        // The list closes before the settings load.
        list.Hide();
        list.SendToBack();
        itemA.textl.Text = name;
        Cwheel_setting.Pick(Cwheel_setting.ModelIndex(model), name);
        Show(model);
    }

    /// <summary>
    /// Deletes the row's profile after confirmation; the default profile stays. Returns true when
    /// the file was deleted; the current profile falls back to the default.
    /// </summary>
    public static bool Delete(string model, Control row, CitemA itemA, Control list, string name)
    {
        // The default profile is never deleted.
        if (name == Ct.str[0])
        {
            return false;
        }
        Cdelete_form form = new Cdelete_form(name);
        form.Show_Cdelete_form(row.FindForm());
        // Static flag, cleared before the dialog so an earlier confirmation does not count.
        Cdelete_form.deletef = false;
        form.ShowDialog();
        if (!Cdelete_form.deletef)
        {
            return false;
        }
        int m = Cwheel_setting.ModelIndex(model);
        // The file is removed only after confirmation.
        File.Delete(Cwheel_setting.FileOf(m, name));
        // Deleting the current profile makes the default current and reloads its settings.
        if (itemA.textl.Text == name)
        {
            Pick(model, itemA, list, Ct.str[0]);
        }
        return true;
    }

    /// <summary>Shows a model's settings on its page and on the home card's paddles.</summary>
    public static void Show(string model)
    {
        // An unknown model changes nothing on the model pages.
        switch (model)
        {
            case "GT":
                // Skipped while the model's colour items are null, so a page not yet set up is
                // left alone.
                if (Cbutton_matrix_GT.color_GT != null)
                {
                    CGT_panel.button_matrix_GT.ShowNumbers();
                    foreach (Ccolor_GT c in Cbutton_matrix_GT.color_GT) c.Update();
                    Cwheel_axis.Load(CGT_panel.axis_input_GT);
                }
                break;
            case "FX":
                if (Cbutton_matrix_FX.color_FX != null)
                {
                    CFX_panel.button_matrix_FX.ShowNumbers();
                    foreach (Ccolor_FX c in Cbutton_matrix_FX.color_FX) c.Update();
                    Cwheel_axis.Load(CFX_panel.axis_input_FX);
                }
                break;
            case "FX_pro":
                if (Cbutton_matrix_FX_pro.color_FX_pro != null)
                {
                    CFX_pro_panel.button_matrix_FX_pro.ShowNumbers();
                    // Only FX_pro also updates the matrix itself.
                    CFX_pro_panel.button_matrix_FX_pro.Update();
                    foreach (Ccolor_FX_pro c in Cbutton_matrix_FX_pro.color_FX_pro) c.Update();
                    Cwheel_axis.Load(CFX_pro_panel.axis_input_FX_pro);
                }
                break;
            case "GTS":
                if (Cbutton_matrix_GTS.color_GTS != null)
                {
                    CGTS_panel.button_matrix_GTS.ShowNumbers();
                    foreach (Ccolor_GTS c in Cbutton_matrix_GTS.color_GTS) c.Update();
                    Cwheel_axis.Load(CGTS_panel.axis_input_GTS);
                }
                break;
        }
        // The home card reloads only while it shows this model.
        if (Chome_wheel_axis.l != null && Chome_wheel.home_wheel_axis.Model == Cwheel_setting.ModelIndex(model))
        {
            Cwheel_axis.Load(Chome_wheel.home_wheel_axis);
        }
    }
}

public partial class CitemH
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_profile.Pick("GT", Chome_wheel.confgs_gt.itemA, Chome_wheel.confgs_gt.@base, @base.Text);
    }

    public void DeleteItem(object sender, MouseEventArgs e)
    {
        if (Cwheel_profile.Delete("GT", @base, Chome_wheel.confgs_gt.itemA, Chome_wheel.confgs_gt.@base, @base.Text))
        {
            // The list is rebuilt only when a file was deleted.
            Chome_wheel.confgs_gt.Update();
        }
    }
}

public partial class CitemN
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_profile.Pick("GTS", Chome_wheel.confgs_gts.itemA, Chome_wheel.confgs_gts.@base, @base.Text);
    }

    public void DeleteItem(object sender, MouseEventArgs e)
    {
        if (Cwheel_profile.Delete("GTS", @base, Chome_wheel.confgs_gts.itemA, Chome_wheel.confgs_gts.@base, @base.Text))
        {
            Chome_wheel.confgs_gts.Update();
        }
    }
}

public partial class CitemE
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_profile.Pick("FX", Chome_wheel.confgs_fx.itemA, Chome_wheel.confgs_fx.@base, @base.Text);
    }

    public void DeleteItem(object sender, MouseEventArgs e)
    {
        if (Cwheel_profile.Delete("FX", @base, Chome_wheel.confgs_fx.itemA, Chome_wheel.confgs_fx.@base, @base.Text))
        {
            Chome_wheel.confgs_fx.Update();
        }
    }
}

public partial class CitemJ
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_profile.Pick("FX_pro", Chome_wheel.confgs_fx_pro.itemA, Chome_wheel.confgs_fx_pro.@base, @base.Text);
    }

    public void DeleteItem(object sender, MouseEventArgs e)
    {
        if (Cwheel_profile.Delete("FX_pro", @base, Chome_wheel.confgs_fx_pro.itemA, Chome_wheel.confgs_fx_pro.@base, @base.Text))
        {
            Chome_wheel.confgs_fx_pro.Update();
        }
    }
}
