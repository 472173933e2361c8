/*
 * Builds one row of the pedal panel: a 476×90 panel at location with a name label, two button-like
 * labels, a red bar and a "0" value label. parent, location and name must be set before Set, since
 * it reads them once. The two buttons share the mouse handlers below, which swap the sender's
 * background between the hover and rest images.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CconfigurationE
{
    public int index = 0;

    public int operation = 0;

    public MyPanel @base = new MyPanel();

    public Point location;

    public Control parent = new Control();

    public string name;

    public Label[] l;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(476, 90);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_panel/base.png");
        l = new Label[5];
        for (int i = 0; i < l.Length; i++)
        {
            l[i] = new Label();
            l[i].AutoSize = false;
            l[i].Size = new Size(57, 24);
            l[i].ForeColor = Color.White;
            l[i].TextAlign = ContentAlignment.MiddleCenter;
            l[i].BackgroundImageLayout = ImageLayout.Stretch;
            l[i].Font = new Font("Source Han Sans SC Medium", 10.5f);
            @base.Controls.Add(l[i]);
        }
        // AutoSize overrides the 57×24 default so the name fits; l[4] is then placed from this
        // label's right edge, so the name must be set before Set.
        l[0].AutoSize = true;
        l[0].Text = name;
        l[0].TextAlign = ContentAlignment.MiddleLeft;
        l[0].Location = new Point(9, 12);
        l[1].Text = Ct.str[43];
        l[1].Location = new Point(345, 10);
        l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_panel/rest.png");
        // Both buttons subscribe to the same handlers, which use sender to restyle only the label
        // under the pointer.
        l[1].MouseHover += OnMouseHover;
        l[1].MouseLeave += OnMouseLeave;
        l[1].MouseDown += OnMouseDown;
        l[1].MouseUp += OnMouseUp;
        l[2].Text = Ct.str[44];
        l[2].Location = new Point(410, 10);
        l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_panel/rest.png");
        l[2].MouseHover += OnMouseHover;
        l[2].MouseLeave += OnMouseLeave;
        l[2].MouseDown += OnMouseDown;
        l[2].MouseUp += OnMouseUp;
        l[3].Location = new Point(10, 56);
        l[3].BackColor = Color.Red;
        // The bar starts with zero width; nothing in this class widens it.
        l[3].Size = new Size(0, 12);
        l[4].Text = "0";
        l[4].TextAlign = ContentAlignment.MiddleLeft;
        l[4].Top = l[0].Top;
        l[4].Left = l[0].Right + 5;
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Each event loads a fresh Bitmap from disk under the startup path.
    /// </summary>
    public void OnMouseHover(object sender, EventArgs e)
    {
        ((Label)sender).BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_panel/hover.png");
        GC.KeepAlive(this);
    }

    public void OnMouseLeave(object sender, EventArgs e)
    {
        ((Label)sender).BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_panel/rest.png");
        GC.KeepAlive(this);
    }

    /// <summary>
    /// After a release the pointer is still over the label, so it returns to the hover image rather
    /// than the rest image.
    /// </summary>
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        ((Label)sender).BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_panel/hover.png");
        GC.KeepAlive(this);
    }
}
