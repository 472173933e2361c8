/*
 * A Label that paints opaque white text at (16,203) and takes focus on click. In MyComboBoxA's
 * 229-pixel-high panel, that position puts the text below the list, which ends at y 196.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

public class ComboLabelB : Label
{
    public ComboLabelB()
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
        Color fcolor = Color.White;
        PointF pointF = new Point(16, 203);

        e.Graphics.DrawString(Text, Font, new SolidBrush(fcolor), pointF, StringFormat.GenericTypographic);
    }

    /// <summary>
    /// Taking focus here lets MyComboBoxA's LostFocus handler hide the panel once focus moves
    /// elsewhere.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        Focus();
    }
}
