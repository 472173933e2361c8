/*
 * A Label that paints its text in white at (1,-1), one pixel above its top edge. It sets no
 * default text and takes focus instead of raising MouseClick when clicked.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

public class ComboLabelC : Label
{
    public ComboLabelC()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
        BackgroundImageLayout = ImageLayout.Stretch;
        AutoSize = false;
        Font = new Font("Source Han Sans SC Normal", 9);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Color fcolor = Color.White;
        PointF pointF = new Point(1, -1);

        e.Graphics.DrawString(Text, Font, new SolidBrush(fcolor), pointF, StringFormat.GenericTypographic);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        Focus();
    }
}
