/*
 * A 195x30 list row drawn by ComboLabelA, with a 24x24 button label near its right edge. Hovering
 * over either one tints the row with a faint white overlay, and leaving resets both to
 * transparent. MyComboBoxA creates one row per file and calls Set after assigning parent and
 * location.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;


public partial class CitemB
{
    public Control parent = new Control();
    public ComboLabelA @base = new ComboLabelA();
    public Point location;
    public MyLabel buttonl = new MyLabel();
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(195, 30);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "CitemB.png");
        @base.MouseEnter += OnMouseEnter;
        @base.MouseLeave += OnMouseLeave;
        @base.MouseDown += OnMouseDown;

        @base.Controls.Add(buttonl);
        buttonl.Location = new Point(169, 4);
        buttonl.Size = new Size(24, 24);
        // The button gets the hover handlers too, because moving onto a child raises MouseLeave on
        // the row; the button's MouseEnter then puts the tint back.
        buttonl.MouseEnter += OnMouseEnter;
        buttonl.MouseLeave += OnMouseLeave;
        buttonl.MouseDown += DeleteItem;
        GC.KeepAlive(this);
    }
    public void OnMouseEnter(object sender, EventArgs e)
    {
        @base.BackColor = Color.FromArgb(26, 255, 255, 255);
        buttonl.BackColor = Color.FromArgb(0, 255, 255, 255);
        GC.KeepAlive(this);
    }
    public void OnMouseLeave(object sender, EventArgs e)
    {
        @base.BackColor = Color.Transparent;
        buttonl.BackColor = Color.Transparent;
        GC.KeepAlive(this);
    }
}
