using System;
using System.Windows.Forms;
using System.Drawing;

public partial class CconfigurationF_local
{
    /// <summary>
    /// Built like the cloud tab: the list of local profiles for binding, its drop-down opening on
    /// the grandparent.
    /// </summary>
    public void Set()
    {
        confgs.parent = @base;
        confgs.location = new Point(location.X + 10, location.Y - 34);
        // One fixed folder, not one per model as on the cloud bar.
        confgs.ini_path = Application.StartupPath + "\\local\\sini\\alpha";
        confgs.Set();
        // Alpha 0 makes it transparent.
        confgs.itemA.@base.BackColor = Color.FromArgb(0, 255, 255, 255);
        confgs.itemA.@base.MouseDown += OnMouseDown;
        // The drop-down lives on the grandparent so the 842x58 base does not clip it.
        confgs.@base.Parent = parent.Parent;
        confgs.@base.Location = new Point(30, 354);

        parent.Controls.Add(@base);
        @base.Size = new Size(842, 58);
        @base.BackColor = Color.FromArgb(0, 255, 255, 255);
        @base.Location = location;
        GC.KeepAlive(this);
    }

    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        // Opens the drop-down list, titled with the current profile's name.
        confgs.@base.Text = confgs.itemA.textl.Text;
        confgs.@base.BringToFront();
        confgs.@base.Show();
        confgs.@base.Focus();
        GC.KeepAlive(this);
    }
}
