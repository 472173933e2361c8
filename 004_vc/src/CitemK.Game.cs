using System;
using System.Windows.Forms;

public partial class CitemK
{
    /// <summary>
    /// Binds this row's cloud profile to the game shown (Module1.GAMEID).
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        MyComboBoxJ combo = CconfigurationF.Owner(parent).configurationF_cloud.confgs;
        combo.@base.Hide();
        CconfigurationF.Bind("cloud", Module1.GAMEID, CconfigurationD_local.ReadSini(combo.ini_path + "\\" + @base.Text + ".sini")[38]);
        combo.itemA.textl.Text = @base.Text;
        GC.KeepAlive(this);
    }
}
