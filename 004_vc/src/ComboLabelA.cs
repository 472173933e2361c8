/*
 * A Label that paints its own text at (12,6) in white with alpha 255*80/100 = 204 over its
 * stretched background image, and takes focus when clicked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

public class ComboLabelA : Label
{
    public ComboLabelA()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;  
        BackgroundImageLayout = ImageLayout.Stretch;
        Text = Ct.str[0];
        AutoSize = false;
        Font = new Font("Source Han Sans SC Normal", 9);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Color fcolor = Color.FromArgb(255 * 80 / 100, 255, 255, 255);
        PointF pointF = new Point(12, 6);

        e.Graphics.DrawString(Text, Font, new SolidBrush(fcolor), pointF, StringFormat.GenericTypographic);
    }

    /// <summary>
    /// Because the base method is not called, MouseClick handlers on this label are never raised.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        Focus();
    }
}
