/*
 * One 195x30 row in a MyComboBoxJ list: Set adds it to parent at location with the default item
 * image and hooks the mouse handlers. Entering tints it faint white and leaving clears the tint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public partial class CitemK
{
    public Control parent = new Control();
    public Point location;
    public ComboLabelA @base = new ComboLabelA();
    public int gameid = 0;
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(195, 30);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
        @base.MouseEnter += OnMouseEnter;
        @base.MouseLeave += OnMouseLeave;
        @base.MouseDown += OnMouseDown;
        GC.KeepAlive(this);
    }
    public void OnMouseEnter(object sender, EventArgs e)
    {
        // Alpha 26 of 255 is roughly a 10% white wash over the image.
        @base.BackColor = Color.FromArgb(26, 255, 255, 255);
        GC.KeepAlive(this);
    }
    public void OnMouseLeave(object sender, EventArgs e)
    {
        @base.BackColor = Color.Transparent;
        GC.KeepAlive(this);
    }
}
