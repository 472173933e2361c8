/*
 * A labelled on/off switch: a caption label on the left and a small image label on the right,
 * drawn over a translucent rounded background. SetName sizes the control from the caption, so it
 * should precede Set, which reads Width and Height to draw the background and place the switch.
 * Clicking the switch flips the stored value, swaps between the on and off images, and raises
 * valueChangedEvent; SetValue changes the value without raising the event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

public class SimpleSwitchButton : Label
{
    public delegate void valueChangedDelegate(); 
    public event valueChangedDelegate valueChangedEvent;
    protected void raise_valueChangedEvent()
    {
        valueChangedDelegate handler = this.valueChangedEvent;
        if ((handler != null))
        {
            handler();
        }

    }
    /// <summary>
    /// OnPaint uses this color to draw the control's own Text.
    /// </summary>
    public Color textColor = new Color();
    public readonly Label switch_button = new Label();
    private Label name_label = new Label();

    public void Set()
    {
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;       //调整窗体时重绘窗体

        this.AutoSize = false;
        this.BackgroundImageLayout = ImageLayout.Stretch;

        this.ForeColor = Color.FromArgb(56, 255, 255, 255);
        this.BackgroundImage = SetBackground(4, this.Width, this.Height, this.ForeColor);

        name_label.Location = new Point(2, 6);
        this.Controls.Add(name_label);

        img_on = new Bitmap(Application.StartupPath + "/images/on_icon.png");
        img_off = new Bitmap(Application.StartupPath + "/images/off_icon.png");


        switch_button.BackColor = Color.Transparent;
        switch_button.BackgroundImageLayout = ImageLayout.Center;

        switch_button.Size = new Size(32, 16);
        // The switch is right-aligned with an 8-pixel margin and placed 8 pixels from the top.
        switch_button.Location = new Point(this.Width - 8 - switch_button.Width, 8);

        // This applies any value stored before Set, because a SetValue call made earlier had no
        // images loaded yet.
        if (value == true)
        {
            switch_button.BackgroundImage = img_on;
        }
        else
        {
            switch_button.BackgroundImage = img_off;
        }

        this.Controls.Add(switch_button);

        switch_button.Click += ControlClick;

    }


    public void SetName(String name)
    {
        name_label.Text = name;

        name_label.Font = new Font("Source Han Sans SC Medium", 10.5f);

        Size stringSize = TextRenderer.MeasureText(name_label.Text, name_label.Font);
        name_label.Size = stringSize;
        // The extra 42 pixels beyond the caption leave room for the 32-pixel switch, its 8-pixel
        // margin and 2 more pixels.
        this.Width = name_label.Width + 42;
        this.Height = 34;
         
    }

    private bool value;
    private Image img_on;
    private Image img_off;
    public void SetValue([MarshalAs(UnmanagedType.U1)] bool val)
    {
        // Until Set loads the images, img_on and img_off are null, so only the flag takes effect.
        value = val;
        if (val == true)
        {
            switch_button.BackgroundImage = img_on;
        }
        else
        {
            switch_button.BackgroundImage = img_off;
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool GetValue()
    {
        return value;
    }
    private Bitmap SetBackground(int radius, int width, int height, Color color)
    {
        // The shape is sized from the control's Width and Height, each less 2 pixels.
        int h = (Height - 2);
        int w = (Width - 2);

        Point curPot = new Point(radius, 0);      //绘制起始点

        Point topLine1 = new Point((w - radius), 0);  //上边缘线1
        Point topLine3 = new Point(w, radius);   //上边缘线3

        int bottom0 = h - radius;
        Point rightLint1 = new Point(w, bottom0);  //右边缘线1
        Point rightLint2 = new Point(w - radius, h);//右边缘线2
        Point rightLint3 = new Point(radius, h);  //右边缘线3

        Point bottomLine1 = new Point(0, bottom0);  //下边缘线1
        Point bottomLine2 = new Point(0, radius);   //下边缘线2
        
        Bitmap TempBmp = new Bitmap(Width, Height);
        Graphics g = Graphics.FromImage(TempBmp);

        g.SmoothingMode = SmoothingMode.HighQuality;//使绘图质量最高，即消除锯齿

        GraphicsPath p = new GraphicsPath();
        // The path runs clockwise from the top-left corner, and each 90° arc of diameter 2 *
        // radius is followed by the straight edge to the next corner. With radius 4 and Width 100,
        // w is 98 and the top-right arc starts at x 90.
        p.AddArc(0, 0, radius * 2, radius * 2, 180, 90);  //加入90°的圆弧
        p.AddLine(curPot, topLine1);                      //加入上边缘横线

        int topLine4 = w - radius * 2;
        p.AddArc(topLine4, 0, radius * 2, radius * 2, 270, 90);   //加入90°的圆弧
        p.AddLine(topLine3, rightLint1);                          //加入右边缘线

        int bottom1 = h - radius * 2;
        p.AddArc(topLine4, bottom1, radius * 2, radius * 2, 0, 90); //加入90°的圆弧
        p.AddLine(rightLint2, rightLint3);                          //加入下缘横线

        p.AddArc(0, bottom1, radius * 2, radius * 2, 90, 90); //加入90°的圆弧
        p.AddLine(bottomLine1, bottomLine2);                  //加入左边线
        g.FillPath(new SolidBrush(color), p);
        g.Dispose();

        return TempBmp;//返回此图片
    }
    private void ControlClick(Object sender, EventArgs e)
    {
        // The toggle goes through SetValue so the image changes before listeners are told.
        SetValue(value == true ? false : true);
        raise_valueChangedEvent();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // This replaces Label's own text drawing: Text starts at x 42 and is centred vertically
        // around y 17, half of the 34-pixel height set by SetName.
        Size SZ = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        PointF PF = (PointF)(new Point(42, (int)(17 - SZ.Height / 2)));
        e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(textColor), PF, StringFormat.GenericTypographic);

    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        // This only takes focus; base.OnMouseClick is not called, so MouseClick handlers on this
        // control are not raised.
        Focus();
    }

    public void ReleaseResources()
    {
    }

    [HandleProcessCorruptedStateExceptions()]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // The nested finally blocks make each of the three cleanup steps run even if an earlier
        // one throws.
        if (disposing == true)
        {
            try
            {
                ReleaseResources();
            }
            finally
            {
                try
                {
                    base.Dispose(true);
                }
                finally
                {
                    ((IDisposable)switch_button).Dispose();
                }
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

}
