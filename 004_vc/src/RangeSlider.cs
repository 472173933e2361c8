/*
 * A two-handle range slider: two arrow images sit over a bar image, and a colored strip inside the
 * bar spans the space between them. SetMinMax must precede the value setters, which clamp a value,
 * map it proportionally across the track, and move the matching arrow and the strip. Dragging an
 * arrow maps the pointer back to a value, accepts the move only if a minimum gap from the other
 * value is kept, and raises the left or right value event. Releasing either arrow raises
 * ArrowUpEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class RangeSlider : Panel
{
    public delegate void valueChangedDelegate(int value);
    public event valueChangedDelegate valueLeftChangedEvent;
    protected void raise_valueLeftChangedEvent(int value0)
    {
        valueChangedDelegate handler = this.valueLeftChangedEvent;
        if ((handler != null))
        {
            handler(value0);
        }

    }
    public event valueChangedDelegate valueRightChangedEvent;
    protected void raise_valueRightChangedEvent(int value0)
    {
        valueChangedDelegate handler = this.valueRightChangedEvent;
        if ((handler != null))
        {
            handler(value0);
        }

    }
    public delegate void ArrowUpDelegate();
    public event ArrowUpDelegate ArrowUpEvent;
    protected void raise_ArrowUpEvent()
    {
        ArrowUpDelegate handler = this.ArrowUpEvent;
        if ((handler != null))
        {
            handler();
        }

    }
    private int m_min;
    private int m_max;
    private int m_valLeft;
    private int m_valRight;
    /// <summary>
    /// This is the number of pixels by which the strip starts left of the left arrow's right edge;
    /// the strip is lengthened by the same amount.
    /// </summary>
    private int stripOffset;

    private MyLabel bar;
    private MyLabel arrowRight;
    private MyLabel arrowLeft;
    private MyLabel strip;

    /// <summary>
    /// These are drag flags, set on press and cleared on release or when a move breaks the gap
    /// rule; each mouse-move handler acts only while its flag is set.
    /// </summary>
    private bool isLeftMouseDown;
    private bool isRightMouseDown;
    private Point lastMousePos;

    public void SetMinMax(int min, int max)
    {
        m_min = min;
        m_max = max;
    }

    public void SetValueLeft(int val)
    {
        if (val < m_min)
        {
            m_valLeft = m_min;
        }
        else if (val > m_max)
        {
            m_valLeft = m_max;
        }
        else
        {
            m_valLeft = val;
        }

        // With Width 222, a range of 0..100 and val 50, dif is 0.5 and x is 200 * 0.5 + 11 = 111,
        // which is the arrow's centre, so its left edge goes to 100. SetMinMax must give a max
        // above the min, or this ratio is not a number.
        double dif = (double)(m_valLeft - m_min) / (double)(m_max - m_min);

        int x = (int)((this.Width - 22) * dif + 11.0f);
        Point location = new Point(x - 11, 0);
        arrowLeft.Location = location;

        // The strip is a child of the bar, which sits at x 11, so these coordinates are relative
        // to the bar.
        location = new Point(arrowLeft.Right - stripOffset, 3);
        strip.Location = location;

        int w = 30 - arrowLeft.Right + arrowRight.Left;
        Size strip_size = new Size(stripOffset + w, 8);
        strip.Size = strip_size;
    }
    public void SetValueRight(int val)
    {
        if (val < m_min)
        {
            m_valRight = m_min;
        }
        else if (val > m_max)
        {
            m_valRight = m_max;
        }
        else
        {
            m_valRight = val;
        }

        double dif = (double)(m_valRight - m_min) / (double)(m_max - m_min);

        int x = (int)((this.Width - 22) * dif + 11.0f);
        Point location = new Point(x - 11, 0);
        arrowRight.Location = location;


        location = new Point(arrowLeft.Right - stripOffset, 3);
        strip.Location = location;

        // For example, a left arrow at 0 (right edge 22) and a right arrow at 100 give w = 78 and
        // a strip 93 wide starting at 7.
        int w = arrowRight.Left - arrowLeft.Right;
        Size strip_size = new Size(stripOffset + w, 8);
        strip.Size = strip_size;

    }
    public void SetStripColor(Color val)
    {
        strip.BackColor = val;

    }
    public int GetValueLeft()
    {
        return m_valLeft;
    }
    public int GetValueRight()
    {
        return m_valRight;
    }

    public RangeSlider()
        : base()
    {
        m_valLeft = 0;
        // These are the starting values before any setter runs; the arrow positions come from
        // Setup, not from these numbers.
        m_valRight = 20;
        stripOffset = 15;

        bar = new MyLabel();
        arrowRight = new MyLabel();
        arrowLeft = new MyLabel();
        strip = new MyLabel();

        isLeftMouseDown = false;
        isRightMouseDown = false;

    }

    public void Setup()
    {
        // Setup reads Width, so the panel must be sized before Setup is called.
        bar.Size = new Size(this.Width - 22, 14);
        bar.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bar.png");
        bar.Location = new Point(11, 0);
        this.Controls.Add(bar);

        arrowLeft.Size = new Size(22, 13);
        arrowLeft.Location = new Point(0, 0);
        arrowLeft.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/arrow.png");
        arrowLeft.MouseDown += OnLeftSliderMouseDown;
        arrowLeft.MouseMove += OnLeftSliderMouseMove;
        arrowLeft.MouseUp += OnLeftSliderMouseUp;
        arrowLeft.Top = 1;

        arrowRight.Size = new Size(22, 13);
        arrowRight.Location = new Point(100, 0);
        arrowRight.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/arrow.png");
        arrowRight.MouseDown += OnRightSliderMouseDown;
        arrowRight.MouseMove += OnRightSliderMouseMove;
        arrowRight.MouseUp += OnRightSliderMouseUp;
        arrowRight.Top = 2;

        this.Controls.Add(arrowLeft);
        this.Controls.Add(arrowRight);

        Point location = new Point(arrowLeft.Right - stripOffset, 3);
        strip.Location = location;

        int w = 30 - arrowLeft.Right + arrowRight.Left;
        Size strip_size = new Size(stripOffset + w, 8);
        strip.Size = strip_size;

        strip.BackColor = Color.Red;

        bar.Controls.Add(strip);

        // The arrows are raised above the bar so they receive mouse presses where they overlap it.
        arrowLeft.BringToFront();
        arrowRight.BringToFront();

    }

    public void OnLeftSliderMouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isLeftMouseDown = true;
    }

    public void OnLeftSliderMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (isLeftMouseDown == true)
        {
            Point pos = Control.MousePosition;
            Point p = this.PointToClient(pos);
            int x;
            // Clamping to 11..Width-11 keeps the pointer on the track; 11 is half an arrow's
            // width.
            if (p.X < 11)
            {
                x = 11;
            }
            else if (p.X > this.Width - 11)
            {
                x = this.Width - 11;
            }
            else
            {
                x = p.X;
            }

            // With Width 222 and a range of 0..100, a pointer at x 61 gives width 50, and integer
            // division gives 50 * 100 / 200 = 25; the arrow's left edge goes to 50, centring it on
            // the pointer. Width must exceed 22, or d is zero and the division throws.
            int d = this.Width - 22;
            int width = x - 11;
            // The value is stored only when the gap check accepts the move, so it stays with the
            // arrow.
            int val = (width * (m_max - m_min) / d) + m_min;
            // With m_valRight at 30, the left value may reach 19 but not 20. A rejected move
            // clears the drag flag, so the arrow stays put until it is pressed again.
            if ((val + 10) < m_valRight)
            {
                m_valLeft = val;
                Point location = new Point(arrowLeft.Right - stripOffset, 3);
                strip.Location = location;

                int w = arrowRight.Left - arrowLeft.Right;
                Size stripsize = new Size(stripOffset + w, 8);
                strip.Size = stripsize;

                Point p_arrow = new Point(width, 0);
                arrowLeft.Location = p_arrow;

                raise_valueLeftChangedEvent(m_valLeft);
            }
            else
            {
                isLeftMouseDown = false;
            }
        }
    }
    public void OnLeftSliderMouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isLeftMouseDown = false;
        // This fires on every release, even when no move was accepted, so listeners can act once a
        // drag ends.
        raise_ArrowUpEvent();
    }
    public void OnRightSliderMouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // The right arrow can be dragged only while the left value is below the right one.
        if(m_valLeft < m_valRight)
        {
            isRightMouseDown = true;
        }
    }

    public void OnRightSliderMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (isRightMouseDown == true)
        {
            Point pos = Control.MousePosition;
            Point p = this.PointToClient(pos);
            int x;
            if (p.X < 11)
            {
                x = 11;
            }
            else if (p.X > this.Width - 11)
            {
                x = this.Width - 11;
            }
            else
            {
                x = p.X;
            }

            int d = this.Width - 22;
            int width = x - 11;
            // As on the left, m_valRight is stored only when the gap check accepts the move.
            int val = (width * (m_max - m_min) / d) + m_min;
            // This check allows equality: with m_valLeft at 20, the right value may fall to 30 but
            // not to 29.
            if (m_valLeft + 10 <= val)
            {
                m_valRight = val;
                Point location = new Point(arrowLeft.Right - stripOffset, 3);
                strip.Location = location;

                int w = arrowRight.Left - arrowLeft.Right;
                Size strip_size = new Size(stripOffset + w, 8);
                strip.Size = strip_size;

                Point p_arrow = new Point(width, 0);
                arrowRight.Location = p_arrow;


                raise_valueRightChangedEvent(m_valRight);
            }
            else
            {
                isRightMouseDown = false;
            }
        }
    }
    public void OnRightSliderMouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isRightMouseDown = false;
        raise_ArrowUpEvent();
    }
};
