/*
 * Creates a fixed 32x20 image label in parent at location, with a white caption at (3,0). Set
 * gives the caption no text and wires no handlers, so callers fill textl.Text themselves.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

public class CitemAF
{
    public Control parent = new Control();
    public MyLabel @base = new MyLabel();
    public Point location;
    public MyLabel textl = new MyLabel();
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(32, 20);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "CitemAF.png");
        @base.Controls.Add(textl);
        textl.ForeColor = Color.White;
        textl.AutoSize = true;
        Point textP = new Point(3, 0);
        textl.Location = textP;
        textl.Font = new Font("Source Han Sans SC Normal", 9);
        GC.KeepAlive(this);
    }

}
