/*
 * A color picker panel: the user drags an arrow along a color bar image, and the color under the
 * arrow is read from a second copy of that image and sent out through colorChangedEvent. Setup
 * must run first, because it loads the images that painting, sampling and SetColor read. Mouse
 * down decides whether a drag may start. Mouse move and mouse up clamp arrow_pos and sample the
 * bar. OnPaint draws the bar and the arrow from arrow_pos. Bar column x appears at client x + 5,
 * which is why arrow_pos starts at 5 and sampling subtracts 5.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

public class ColorSlider : System.Windows.Forms.Panel
{
    private colorChangedDelegate colorChangedHandler;

    public event colorChangedDelegate colorChangedEvent
    {
        // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
        // calls cannot drop each other's handlers.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            colorChangedHandler = (colorChangedDelegate)System.Delegate.Combine(colorChangedHandler, value);
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            colorChangedHandler = (colorChangedDelegate)System.Delegate.Remove(colorChangedHandler, value);
            GC.KeepAlive(this);
        }
    }

    //處理生成過的事件;
    [SpecialName]
    protected void raise_colorChangedEvent(Color value0)
    {
        // Copying to a local first means that a handler removed on another thread after the null
        // check cannot make the call fail.
        colorChangedDelegate handler = this.colorChangedHandler;
        if (handler != null)
        {
            handler(value0);
        }
    }

    public delegate void colorChangedDelegate(Color color);

    private MyLabel bar = new MyLabel();

    private Image bg = null;
    /// <summary>
    /// A separate copy used only by GetPixel; row 15 is the only row ever sampled.
    /// </summary>
    private System.Drawing.Bitmap bitmap = null;
    private Image arrow = null;

    private bool isMouseDown = false;
    private bool isMovable = false;
    private Point lastMousePos;
    /// <summary>
    /// Client x of the arrow, kept in [5, Width - 5] by the mouse handlers; 5 corresponds to bar
    /// column 0.
    /// </summary>
    private int arrow_pos = 5;

    private System.Drawing.Color currentColor;

    public void Setup()
    {
        DoubleBuffered = true;
        ResizeRedraw = true;
        BackgroundImageLayout = ImageLayout.Stretch;

        Size = new Size(410, 40);

        BackColor = Color.Transparent;

        // load background 5 ~ 405
        bg = new Bitmap(Application.StartupPath + "/images/Cpedal/light/color_bar.png");

        // load bitmap for detecting color
        bitmap = new Bitmap(Application.StartupPath + "/images/Cpedal/light/color_bar.png");

        // load arrow.png
        arrow = new Bitmap(Application.StartupPath + "/images/Cpedal/light/arrow.png");

        // register events
        this.MouseDown += OnSliderMouseDown;
        this.MouseMove += OnSliderMouseMove;
        this.MouseUp += OnSliderMouseUp;
    }

    public void OnSliderMouseDown(Object sender, MouseEventArgs e)
    {
        this.isMouseDown = true;

        Point point = Control.MousePosition;
        Point clientPoint = this.PointToClient(point);
        // A drag starts only when the press lands from arrow_pos to 10 pixels right of it; presses
        // elsewhere set isMouseDown but leave isMovable false, so moves are ignored.
        if (clientPoint.X >= arrow_pos && clientPoint.X <= arrow_pos + 10)
        {
            this.isMovable = true;
        }
    }

    public void OnSliderMouseMove(Object sender, MouseEventArgs e)
    {
        if (this.isMouseDown && this.isMovable)
        {
            int x;
            Point point = Control.MousePosition;
            Point clientPoint = this.PointToClient(point);
            // With Width 410, a cursor at x = 2 gives arrow_pos 5 and one at x = 420 gives 405.
            if (clientPoint.X < 5)
            {
                arrow_pos = 5;
            }
            else if (clientPoint.X > this.Width - 5)
            {
                arrow_pos = this.Width - 5;
            }
            else
            {
                arrow_pos = clientPoint.X;
            }

            // 偵測顏色位置 5 對應 0
            Bitmap bitmap = this.bitmap;
            if (bitmap != null)
            {
                // arrow_pos 200 samples column 195; the second clamp keeps the read inside the
                // bitmap when the panel is wider than the bar.
                x = arrow_pos - 5;
                if (x < 0)
                {
                    x = 0;
                }
                else if (x > bitmap.Width - 1)
                {
                    x = bitmap.Width - 1;
                }
                Color color = bitmap.GetPixel(x, 15);
                currentColor = color;
                // Raised on every move step, so handlers get a stream of colors during a drag.
                raise_colorChangedEvent(currentColor);
            }

            this.Invalidate();
        }

    }

    public void OnSliderMouseUp(Object sender, MouseEventArgs e)
    {
        // Unlike mouse move, the rest runs without checking the flags, so releasing anywhere on
        // the panel moves the arrow there and raises colorChangedEvent.
        this.isMouseDown = false;
        this.isMovable = false;

        int x;
        Point point = Control.MousePosition;
        Point clientPoint = this.PointToClient(point);
        if (clientPoint.X < 5)
        {
            arrow_pos = 5;
        }
        else if (clientPoint.X > this.Width - 5)
        {
            arrow_pos = this.Width - 5;
        }
        else
        {
            arrow_pos = clientPoint.X;
        }

        // 偵測顏色位置 5 對應 0
        Bitmap bitmap = this.bitmap;
        if (bitmap != null)
        {
            x = arrow_pos - 5;
            if (x < 0)
            {
                x = 0;
            }
            else if (x > bitmap.Width - 1)
            {
                x = bitmap.Width - 1;
            }
            Color color = bitmap.GetPixel(x, 15);
            currentColor = color;
            raise_colorChangedEvent(currentColor);
        }


        this.Invalidate();
    }

    public void SetColor(Color color)
    {
        Color bitmapColor;
        int x;
        bitmapColor = new Color();
        x = 0;
        // Scans row 15 from the left for the first pixel equal to color; if none matches, x ends
        // at bitmap.Width, the arrow stays put and no event is raised.
        while (x < bitmap.Width)
        {
            bitmapColor = bitmap.GetPixel(x, 15);
            if (bitmapColor == color)
            {
                break;
            }
            x++;
        }

        if (x < this.bitmap.Width)
        {
            // Reverses the sampling offset: column 0 maps back to arrow_pos 5.
            arrow_pos = x + 5;
            Invalidate();
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Image bg = this.bg;
        if (bg != null && arrow != null)
        {
            e.Graphics.DrawImage(this.bg, 5, 0, bg.Width, bg.Height);
            // The arrow image's left edge is drawn 5 pixels left of arrow_pos.
            e.Graphics.DrawImage(this.arrow, arrow_pos - 5, 0, arrow.Width, arrow.Height);
        }

        GC.KeepAlive(this);
    }
}
