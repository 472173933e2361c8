/*
 * Label that sizes itself to its text and draws that text in wordcolor over a rounded background
 * image from Module1.PaintLabelB. Set must run after Text and Font are set, because it measures
 * them to fix the width and build the image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public class MyLabelAuto : Label
{
    public Color wordcolor = Color.White;

    public Color backcolor = Color.Transparent;

    public int radius = 4;

    public float penwidth = 1f;

    public MyLabelAuto()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
        AutoSize = false;
        BackgroundImageLayout = ImageLayout.Stretch;
        base.Font = new Font("Source Han Sans SC Medium", 10.5f);
    }

    public void Set()
    {
        Size size = TextRenderer.MeasureText(base.Text, Font);
        // Adds 20 px of padding, so text measuring 40 px gives a 60 px label.
        base.Width = size.Width + 20;
        BackgroundImage = Module1.PaintLabelB(radius, penwidth, base.Width, base.Height, ForeColor, backcolor);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// base.OnPaint is not called, so this DrawString is the only text drawn, on top of the
    /// background painted separately.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        int y = base.Height / 2;
        int num = base.Width / 2;
        Size size = TextRenderer.MeasureText(base.Text, Font);
        // Centres the measured text, then shifts it 4 px right and 2 px up.
        Point point = new Point(num - size.Width / 2 + 4, y - size.Height / 2 - 2);
        PointF layoutRectangle = point;
        e.Graphics.DrawString(base.Text, Font, new SolidBrush(wordcolor), layoutRectangle, StringFormat.GenericTypographic);
        GC.KeepAlive(this);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        Focus();
    }
}
