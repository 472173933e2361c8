/*
 * A panel-based slider draws a red wave from its left margin up to a draggable arrow. Setup must
 * be called after construction: it builds the labels and background, and wires the arrow's mouse
 * events and the custom paint handler. Dragging maps the pointer's x-position within the 7–279
 * pixel track to a value scaled by m_max. Update clamps that value and rebuilds the wave points,
 * and valueChangedEvent reports the value. SetValue runs the same update from code but raises no
 * event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public class FreqSlider : Panel
{
    public delegate void valueChangedDelegate(int value);
    public event valueChangedDelegate valueChangedEvent;

    int m_min;
    int m_max;
    int m_val;

    /// <summary>
    /// The only draggable part; the mouse handlers are attached to it, not to the panel.
    /// </summary>
    MyLabel arrow;
    List<Point> curve;

    bool isPointsCalculated = false;
    bool isMouseDown = false;
    /// <summary>
    /// Holds a point, but no method here reads or writes it.
    /// </summary>
    Point lastMousePos;

    public void Setup()
    {
        this.DoubleBuffered = true;

        Label label = new Label();
        label.AutoSize = true;
        label.BackColor = Color.Transparent;
        label.ForeColor = Color.FromArgb(169, 169, 169);
        label.Text = "10Hz";
        label.Font = new Font("Source Han Sans SC Normal", 8);
        label.Location = new Point(10, 48);

        Label label2 = new Label();
        label2.AutoSize = true;
        label2.BackColor = Color.Transparent;
        label2.ForeColor = Color.FromArgb(169, 169, 169);
        label2.Text = "50Hz";
        label2.Font = new Font("Source Han Sans SC Normal", 8);
        label2.Location = new Point(250, 48);

        Controls.Add(label);
        Controls.Add(label2);

        Size = new Size(291, 77);
        BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cpedal/motor/bg_freq.png");

        arrow.Size = new Size(15, 15);
        arrow.Location = new Point(0, 34);
        arrow.BackColor = Color.Transparent;
        arrow.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cpedal/motor/freq_arrow.png");
        arrow.MouseDown += new MouseEventHandler(OnFreqSliderMouseDown);
        arrow.MouseMove += new MouseEventHandler(OnFreqSliderMouseMove);
        arrow.MouseUp += new MouseEventHandler(OnFreqSliderMouseUp);

        Controls.Add(arrow);
        arrow.BringToFront();

        Paint += new PaintEventHandler(OnCustomPaint);
    }

    public void OnFreqSliderMouseDown(object sender, MouseEventArgs e)
    {
        isMouseDown = true;
    }

    public void OnFreqSliderMouseMove(object sender, MouseEventArgs e)
    {
        if (isMouseDown)
        {
            // Reads the screen cursor and converts it to panel coordinates, because e.Location is
            // relative to the arrow that sent the event.
            Point globalToControl = MousePosition;
            Point p = this.PointToClient(globalToControl);

            int left;
            if (p.X < 7)
            {
                left = 7;
            }
            else if (p.X > 279)
            {
                left = 279;
            }
            else
            {
                left = p.X;
            }

            int v;
            int range = m_max;
            // Value 0 sits at x=7 and m_max at x=279, and m_min is not subtracted; with max 100,
            // left=143 gives 136/272*100 = 50.
            v = (int)((left - 7) / 272.0 * range);

            // The arrow moves only while v is strictly between m_min and m_max, while Update below
            // still clamps v and redraws.
            if (v > m_min && v < range)
            {
                Point loc = new Point(left - arrow.Width / 2, 34);
                arrow.Location = loc;
            }
            Update(v);
            Invalidate();

            if (valueChangedEvent != null)
            {
                valueChangedEvent(m_val);
            }
        }
    }

    public void OnFreqSliderMouseUp(object sender, MouseEventArgs e)
    {
        isMouseDown = false;
    }

    public void Update(int value)
    {
        isPointsCalculated = false;
        curve.Clear();

        if (value < m_min)
        {
            value = m_min;
        }
        if (value > m_max)
        {
            value = m_max;
        }

        m_val = value;

        int range = m_max;
        // Converts the clamped value back to a track pixel; value 50 of 100 gives 143, so
        // curveRange is 136 and 136 points are built.
        int arrowLocLeftMargin = (int)((value / (double)range) * 272.0 + 7);
        int curveRange = arrowLocLeftMargin - 7;

        for (int px = 0; px < curveRange; ++px)
        {
            // The constant is 6π, so the wave always spans three full sine periods whatever its
            // length, swinging 15 pixels around y=40.
            int py = (int)(Math.Sin(px * 18.84955592153876 / (double)curveRange) * 15 + 40);

            Point p = new Point(px + 7, py);
            curve.Add(p);
        }

        isPointsCalculated = true;
    }

    /// <summary>
    /// Moves neither the arrow nor the curve; call SetValue afterwards to place them on the new
    /// scale.
    /// </summary>
    public void SetMinMax(int min, int max)
    {
        m_min = min;
        m_max = max;
    }

    public void SetValue(int value)
    {
        Update(value);

        Point loc = new Point((int)((m_val / (double)m_max) * 272.0 + 7), 34);
        arrow.Location = loc;

        Invalidate();
    }

    private void OnCustomPaint(object sender, PaintEventArgs e)
    {
        e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
        var rect = new Rectangle(0, 0, Width - 1, Height - 1);

        Pen pen = new Pen(Color.Red, 2);
        // The curve list is empty until Update first runs, so a fresh slider draws no wave.
        if (curve.Count > 0)
        {
            e.Graphics.DrawCurve(pen, curve.ToArray());
        }
    }

    public FreqSlider()
    {
        // With these defaults, the first drag yields values from 10 to 100.
        m_min = 10;
        m_max = 100;
        m_val = 50;
        arrow = new MyLabel();
        curve = new List<Point>();
        isPointsCalculated = false;
        isMouseDown = false;
    }
}
