/*
 * Builds one 195×30 list row holding a 24×24 button, and both controls get a hover highlight.
 * Callers set location and parent first, because Set reads them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CitemE
{
    public Point location = new Point();
    public Control parent = new Control();
    public ComboLabelA @base = new ComboLabelA();
    public MyLabel buttonl = new MyLabel();
    /// <summary>
    /// Each call adds the row to parent and subscribes the handlers again, so a second call doubles
    /// every handler.
    /// </summary>
    public void Set()
    {
        parent.Controls.Add(@base);


        @base.Location = location;
        @base.Size = new Size(195, 30);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/CitemB.png");
        @base.MouseEnter += new EventHandler(OnMouseEnter);
        @base.MouseLeave += new EventHandler(OnMouseLeave);
        @base.MouseDown += new MouseEventHandler(OnMouseDown);

        @base.Controls.Add(buttonl);
        // The button runs from x 169 to 193 inside the 195-wide row, leaving 2 pixels on the
        // right. It runs from y 4 to 28 inside the 30-high row, leaving 2 pixels at the bottom.
        buttonl.Location = new Point(169, 4);
        buttonl.Size = new Size(24, 24);
        buttonl.MouseEnter += new EventHandler(OnMouseEnter);
        buttonl.MouseLeave += new EventHandler(OnMouseLeave);
        buttonl.MouseDown += new MouseEventHandler(DeleteItem);

        GC.KeepAlive(this);
    }
    public void OnMouseEnter(object sender, System.EventArgs e)
    {
        // Alpha 26 lays faint white over the row. The button's alpha 0 keeps it see-through, so
        // the row's tint shows behind it.
        @base.BackColor = Color.FromArgb(26, 255, 255, 255);
        buttonl.BackColor = Color.FromArgb(0, 255, 255, 255);
        GC.KeepAlive(this);
    }

    public void OnMouseLeave(object sender, System.EventArgs e)
    {
        @base.BackColor = Color.Transparent;
        buttonl.BackColor = Color.Transparent;
        GC.KeepAlive(this);
    }

}
