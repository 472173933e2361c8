/*
 * A single-handle slider: an arrow image is dragged along a bar image, and a colored strip inside
 * the bar fills from the left end up to the arrow. SetMinMax should precede SetValue, which clamps
 * the value and maps it onto the track. Dragging maps the pointer back to a value and raises
 * valueChangedEvent on every move while the button is held.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class Slider : Panel
{
    public delegate void valueChangedDelegate(int value);
    public event valueChangedDelegate valueChangedEvent;
    protected void raise_valueChangedEvent(int value0)
    {
        valueChangedDelegate handler = this.valueChangedEvent;
        if ((handler != null))
        {
            handler(value0);
        }

    }
    private int m_min;
    private int m_max;
    private int m_val;
    
    private MyLabel bar;
    private MyLabel arrow;
    private MyLabel strip;

    private bool isMouseDown;
    private Point lastMousePos;

    public void SetMinMax(int min, int max)
    {
        m_min = min;
        m_max = max;
    }
    public void SetValue(int val)
    {
        if(val < m_min)
        {
            m_val = m_min;
        }
        else if(val > m_max)
        {
            m_val = m_max;
        }
        else
        {
            m_val = val;
        }

        double dif = (double)(m_val - m_min) / (double)(m_max - m_min);

        // With Width 222, a range of 0..100 and value 50, the result is 200 * 0.5 + 11 - 11 = 100,
        // so the strip is 100 wide and the arrow's left edge is at 100. Because the bar sits at x
        // 11, the strip ends at x 111, which is the arrow's centre.
        int width = (int)((this.Width - 22) * dif + 11.0f) - 11;
        strip.Width = width;

        Point location = new Point(width, 0);
        arrow.Location = location;
    }
    public int GetValue()
    {
        return m_val;
    }

    public void Setup()
    {
        // Setup reads Width, so the panel must be sized first; Width - 22 is the track length
        // shared by SetValue and the drag handler.
        bar.Size = new Size(this.Width - 22, 14);
        bar.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bar.png");
        bar.Location = new Point(11, 0);
        this.Controls.Add(bar);

        strip.Size = new Size(1, 8);
        strip.Location = new Point(0, 3);
        strip.BackColor = Color.Red;
        bar.Controls.Add(strip);

        arrow.Size = new Size(22, 14);
        arrow.Location = new Point(0, 0);
        arrow.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/arrow.png");
        arrow.MouseDown += OnSliderMouseDown;
        arrow.MouseMove += OnSliderMouseMove;
        arrow.MouseUp += OnSliderMouseUp;
        this.Controls.Add(arrow);
        arrow.BringToFront();

    }

    public Slider() : base()
    {
        bar = new MyLabel();
        arrow = new MyLabel();
        strip = new MyLabel();
        isMouseDown = false;
    }
    public void OnSliderMouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isMouseDown = true;
    }

    public void OnSliderMouseMove(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (isMouseDown == true)
        {
            Point pos = Control.MousePosition;
            Point p = this.PointToClient(pos);
            int x;
            if (p.X < 11)
            {
                x = 11;
            }
            else if(p.X > this.Width - 11)
            {
                x = this.Width - 11;
            }
            else
            {
                x = p.X;
            }
            int width = x - 11;
            strip.Width = width;

            Point location = new Point(width,0);
            arrow.Location = location;

            int d = this.Width - 22;
            // Integer division truncates: a pointer at x 61 on a 222-wide panel with a range of
            // 0..100 gives 25. Width must exceed 22, or d is zero and the division throws. No gap
            // rule applies, and the event fires even if the value did not change.
            int val = (width * (m_max - m_min) / d) + m_min;
            m_val = val;
            raise_valueChangedEvent(val);
        }
    }
    public void OnSliderMouseUp(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isMouseDown = false;
    }

};
