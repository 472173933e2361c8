/*
 * Builds a 313x100 panel with two label tabs, cloud and local, that switch between two
 * configuration sub-views. Set needs parent and location assigned first: it adds the panel to
 * parent, adds and wires both tabs, then places the cloud and local sub-views at the same offset
 * inside the panel. Each tab click swaps the panel's background image and shows or hides only the
 * cloud sub-view's panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public partial class CconfigurationF
{
    public Control parent = new Control();
    public MyPanel @base = new MyPanel();
    public MyPanel base1 = new MyPanel();
    public MyPanel base2 = new MyPanel();
    public MyLabelAP cloudb = new MyLabelAP();
    public MyLabelAP localb = new MyLabelAP();
    public CconfigurationF_cloud configurationF_cloud = new CconfigurationF_cloud();
    public CconfigurationF_local configurationF_local = new CconfigurationF_local();
    public Point location;
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Size = new Size(313, 100);
        @base.Location = location;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/CconfigurationF/base1.png");
        @base.Controls.Add(cloudb);
        cloudb.Location = new Point(10, 4);
        cloudb.Text = Ct.str[92];
        cloudb.Image = new Bitmap(Application.StartupPath + "/images/cloud_icon.png");
        // Alpha 0 makes both colors fully transparent.
        cloudb.ForeColor = Color.FromArgb(0, 255, 255, 255);
        cloudb.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
        cloudb.Set();
        // The handler goes on the label and on its inner l control, so a press on either part
        // switches the view.
        cloudb.MouseDown += OnCloud;
        cloudb.l.MouseDown += OnCloud;
        @base.Controls.Add(localb);
        localb.Location = new Point(155, 4);
        localb.Text = Ct.str[93];
        localb.Image = new Bitmap(Application.StartupPath + "/images/local_icon.png");
        localb.ForeColor = Color.FromArgb(0, 255, 255, 255);
        localb.BackColor = Color.FromArgb(0, 255, 255, 255);
        localb.Set();
        localb.MouseDown += OnLocal;
        localb.l.MouseDown += OnLocal;
        // Both sub-views sit 42 pixels down, below the tab row, in the same spot.
        configurationF_cloud.location = new Point(0, 42);
        configurationF_cloud.parent = @base;
        configurationF_cloud.Set();
        configurationF_local.location = new Point(0, 42);
        configurationF_local.parent = @base;
        configurationF_local.Set();

        GC.KeepAlive(this);
    }
    public void OnCloud(object sender, MouseEventArgs e)
    {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/CconfigurationF/base1.png");
        configurationF_cloud.@base.Show();
        @base.Refresh();
        GC.KeepAlive(this);
    }
    public void OnLocal(object sender, MouseEventArgs e)
    {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/CconfigurationF/base2.png");
        // The local sub-view's panel is left as it is; only the cloud panel is hidden.
        configurationF_cloud.@base.Hide();
        @base.Refresh();
        GC.KeepAlive(this);
    }
}
