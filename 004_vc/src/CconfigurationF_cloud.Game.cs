using System;
using System.Windows.Forms;

public partial class CconfigurationF_cloud
{
    /// <summary>
    /// Opens the drop-down list, titled with the current profile's name.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        confgs.@base.Text = confgs.itemA.textl.Text;
        confgs.@base.BringToFront();
        confgs.@base.Show();
        confgs.@base.Focus();
        GC.KeepAlive(this);
    }
}
