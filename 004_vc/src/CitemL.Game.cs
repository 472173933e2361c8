using System;
using System.Windows.Forms;

public partial class CitemL
{
    /// <summary>
    /// Binds this row's local profile to the game shown (Module1.GAMEID).
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        MyComboBoxK combo = CconfigurationF.Owner(parent).configurationF_local.confgs;
        combo.@base.Hide();
        CconfigurationF.Bind("local", Module1.GAMEID, CconfigurationD_local.ReadSini(combo.ini_path + "\\" + @base.Text + ".sini")[38]);
        combo.itemA.textl.Text = @base.Text;
        GC.KeepAlive(this);
    }
}
