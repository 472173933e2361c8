/*
 * Builds a 212x42 image label with a white caption inside a given parent, and swaps its background
 * between a rest picture and an enter picture as the pointer comes and goes. Set does all the work
 * and needs parent and location assigned first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

public class CitemA
{
    public Control parent = new Control();
    public MyLabel @base = new MyLabel();
    public Point location;
    public MyLabel textl = new MyLabel();
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(212, 42);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "CitemA_rest.png");
        @base.MouseEnter += OnMouseEnter;
        @base.MouseLeave += OnMouseLeave;
        @base.Controls.Add(textl);
        textl.Text = Ct.str[0];
        textl.ForeColor = Color.White;
        textl.AutoSize = true;
        // Vertically centers the caption: y is half of 42 minus half the caption height, e.g. 21 -
        // 6 = 15 for a caption 12 pixels high.
        int textPy = textl.Height / 2;
        Point textP = new Point(16, @base.Height / 2 - textPy);
        textl.Location = textP;
        textl.Font = new Font("Source Han Sans SC Normal", 9);
        GC.KeepAlive(this);
    }

    public void OnMouseEnter(object sender, EventArgs e)
    {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "CitemA_enter.png");
        GC.KeepAlive(this);
    }
    public void OnMouseLeave(object sender, EventArgs e)
    {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "CitemA_rest.png");
        GC.KeepAlive(this);
    }
}
