/*
 * Implements a pedal response-curve editor. An outer picture box holds a 320x432 canvas on which
 * five draggable labels define a curve that Paint renders as the canvas background. Set must run
 * after parent, location and name are assigned. It builds the controls, wires the handlers, paints
 * once and starts paint_worker. Dragging uses state shared through Module1: MouseDown records the
 * press and grab offset, then each MouseMove handler clamps its slider, re-spaces the middle three
 * through Move234 when an end moved, and repaints. MovingAnimation moves all five sliders to given
 * targets with a growing step.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public partial class Cpedal_configuraton
{
    /// <summary>
    /// Nine owner-drawn tooltips created in Set: index 0 and 8 serve the end sliders, 1 to 4 the
    /// sample labels, and 5 to 7 sliders 2 to 4.
    /// </summary>
    public ToolTip[] tooltip;
    public MyPictureBox base1;
    /// <summary>
    /// Canvas the same 320x432 size as the bitmap Paint renders. Every slider coordinate is in its
    /// client space, and Paint replaces its BackgroundImage.
    /// </summary>
    public MyPictureBox @base;
    public MyLabel namel;
    public MyLabel positionl;
    public MyLabel percentagel;
    public MyLabel deadzonel;
    /// <summary>
    /// Sliders 1 and 5 move only along X and set the curve's left and right ends. Sliders 2 to 4
    /// move only along Y, and Move234 sets their X.
    /// </summary>
    public MyLabel slider1;
    public MyLabel slider2;
    public MyLabel slider3;
    public MyLabel slider4;
    public MyLabel slider5;
    public MyLabel sample1;
    public MyLabel sample2;
    public MyLabel sample3;
    public MyLabel sample4;
    /// <summary>
    /// Position of base1 in parent's client area, read by Set.
    /// </summary>
    public Point location;
    public string name;
    /// <summary>
    /// Read by Paint as a percentage: the vertical marker goes at x = 13 + 294 * input_show / 100.
    /// </summary>
    public int input_show;
    /// <summary>
    /// Also a percentage: Paint puts the dot at y = 420 - 280 * game_input_show / 100, so 0 is the
    /// baseline and 100 the top line at y 140.
    /// </summary>
    public int game_input_show;
    public int index;
    public Control parent;
    public BackgroundWorker paint_worker;

    /// <summary>
    /// Centres slider3 between the centres of sliders 1 and 5, then slider2 between 1 and 3 and
    /// slider4 between 3 and 5, changing only X. The midpoint adds slider1.Width / 2 to both end
    /// edges. With the start positions (left edges 7 and 302, width 12) locx = 6 + 154 - 10 = 150,
    /// left2 = (7 + 166) / 2 - 10 = 76 and right4 = 224.
    /// </summary>
    public void Move234()
    {
        int locx = slider1.Width / 2 + (slider5.Location.X + slider1.Location.X) / 2 - slider3.Width / 2;

        int left2 = (slider1.Location.X + slider3.Width / 2 + slider1.Width / 2 + locx) / 2 - slider2.Width / 2;
        int right4 = (slider5.Location.X + slider3.Width / 2 + slider5.Width / 2 + locx) / 2 - slider4.Width / 2;

        slider2.Location = new Point(left2, slider2.Location.Y);
        slider3.Location = new Point(locx, slider3.Location.Y);
        slider4.Location = new Point(right4, slider4.Location.Y);
    }

    /// <summary>
    /// Shared by all five sliders. e.Location is relative to the pressed slider, so click_p holds
    /// the grab offset that the MouseMove handlers subtract to keep the same spot of the slider
    /// under the cursor.
    /// </summary>
    public void MouseDown(object sender, MouseEventArgs e)
    {
        Module1.mouse_click = true;
        Module1.click_p = e.Location;
    }

    public void MouseMove1(object sender, MouseEventArgs e)
    {
        if (true == Module1.mouse_click)
        {
            Point client = Control.MousePosition;
            Point selfClient = @base.PointToClient(client);

            // This is the left edge that keeps the grab offset under the cursor.
            int move_x = selfClient.X - Module1.click_p.X;

            // 设置最大值和最小值
            if (move_x > 62 - slider1.Width / 2)
                move_x = 62 - slider1.Width / 2;
            // Together with the clamp above, this keeps slider1's centre within 12..62, so with
            // width 12 its left edge stays within 6..56.
            if (move_x < 12 - slider1.Width / 2)
                move_x = 12 - slider1.Width / 2;

            slider1.Location = new Point(move_x, slider1.Location.Y);

            // An end moved, so sliders 2 to 4 are re-spaced horizontally before the repaint.
            Move234();

            @base.Refresh();

            Paint();
        }
    }

    /// <summary>
    /// Here move_x holds a Y value. slider2 stays at or below slider3 (larger Y) and its bottom
    /// edge stays at or above the baseline y 420. The lower bound is applied last, so it wins if
    /// slider3.Top exceeds 400.
    /// </summary>
    public void MouseMove2(object sender, MouseEventArgs e)
    {
        if (true == Module1.mouse_click)
        {
            Point client = Control.MousePosition;
            Point selfClient = @base.PointToClient(client);

            int move_x = selfClient.Y - Module1.click_p.Y;

            // 设置最大值和最小值
            if (move_x > 420 - slider2.Height)
                move_x = 420 - slider2.Height;
            if (move_x < slider3.Top)
                move_x = slider3.Top;

            slider2.Location = new Point(slider2.Location.X, move_x);

            @base.Refresh();

            Paint();
        }
    }

    /// <summary>
    /// Keeps slider3 between slider4 above and slider2 below, so the inner points stay ordered by
    /// height. If slider4.Top ever exceeded slider2.Top, the last clamp, to slider4.Top, would
    /// decide.
    /// </summary>
    public void MouseMove3(object sender, MouseEventArgs e)
    {
        if (true == Module1.mouse_click)
        {
            Point client = Control.MousePosition;
            Point selfClient = @base.PointToClient(client);

            int move_x = selfClient.Y - Module1.click_p.Y;

            // 设置最大值和最小值
            if (move_x > slider2.Top)
                move_x = slider2.Top;
            if (move_x < slider4.Top)
                move_x = slider4.Top;

            slider3.Location = new Point(slider3.Location.X, move_x);

            @base.Refresh();

            Paint();
        }
    }

    /// <summary>
    /// slider4's top stays between y 140, the curve's top line, and slider3.Top; at the top limit
    /// its 20-pixel body is centred at y 150.
    /// </summary>
    public void MouseMove4(object sender, MouseEventArgs e)
    {
        if (true == Module1.mouse_click)
        {
            Point client = Control.MousePosition;
            Point selfClient = @base.PointToClient(client);

            int move_x = selfClient.Y - Module1.click_p.Y;

            // 设置最大值和最小值
            if (move_x > slider3.Top)
                move_x = slider3.Top;
            if (move_x < 140)
                move_x = 140;

            slider4.Location = new Point(slider4.Location.X, move_x);

            @base.Refresh();

            Paint();
        }
    }

    /// <summary>
    /// Right-end counterpart of MouseMove1. The centre is held within 258..308, so the left edge
    /// stays within 252..302, and the start edge 302 sits at the right limit.
    /// </summary>
    public void MouseMove5(object sender, MouseEventArgs e)
    {
        if (true == Module1.mouse_click)
        {
            Point client = Control.MousePosition;
            Point selfClient = @base.PointToClient(client);

            int move_x = selfClient.X - Module1.click_p.X;

            // 设置最大值和最小值
            if (move_x > 308 - slider5.Width / 2)
                move_x = 308 - slider5.Width / 2;
            if (move_x < 258 - slider5.Width / 2)
                move_x = 258 - slider5.Width / 2;

            slider5.Location = new Point(move_x, slider5.Location.Y);

            Move234();

            @base.Refresh();

            Paint();
        }
    }

    /// <summary>
    /// location must point to at least five ints: [0] target left edge of slider1, [1] to [3]
    /// target tops of sliders 2 to 4, and [4] target left edge of slider5. Targets are not clamped.
    /// The loop runs on the calling thread and repaints after every step until each slider sits
    /// exactly on its target.
    /// </summary>
    unsafe public void MovingAnimation(int* location, double speed) // 带有加速度的动画
    {
        double deviation, dir;    // 偏移值

        bool statues1 = true, statues2 = true, statues3 = true, statues4 = true, statues5 = true;

        // A flag is cleared only at the top of a pass, so after the last slider arrives the loop
        // makes one more pass that moves nothing but still re-spaces, repaints and raises speed.
        while (statues1 || statues2 || statues3 || statues4 || statues5)
        {
            // 检验是否继续执行循环
            if (slider1.Location.X == location[0]) statues1 = false;
            if (slider2.Location.Y == location[1]) statues2 = false;
            if (slider3.Location.Y == location[2]) statues3 = false;
            if (slider4.Location.Y == location[3]) statues4 = false;
            if (slider5.Location.X == location[4]) statues5 = false;

            // 动画的排设值
            dir = speed * speed * 0.1;

            // 移动滑块
            if (statues1)
            {
                // The step grows with the square of speed, which rises by 0.2 per pass: from speed
                // 5 the steps are about 2.5, 2.7 and 2.9 pixels. The step is cut to the remaining
                // distance, so the slider lands exactly on target.
                if (Math.Abs(slider1.Location.X - location[0]) >= dir)
                    deviation = dir;
                else
                    deviation = Math.Abs(slider1.Location.X - location[0]);

                // For non-negative coordinates the (int) cast truncates, so a step of 2.5 from 10
                // gives 12 moving right but 7 moving left. A step under 1 stalls a rightward or
                // downward move until speed passes about 3.17.
                if (slider1.Location.X > location[0])                // 判断方向向上
                    slider1.Location = new Point((int)(slider1.Location.X - deviation), slider1.Location.Y);// 设置滑块1的位置
                else
                    slider1.Location = new Point((int)(slider1.Location.X + deviation), slider1.Location.Y);// 设置滑块1的位置
            }
            
            if (statues2)
            {
                // Same scheme on Y; a larger target Y means moving down the canvas, towards the
                // baseline.
                if (Math.Abs(location[1] - slider2.Location.Y) >= dir)
                    deviation = dir;
                else
                    deviation = Math.Abs(location[1] - slider2.Location.Y);

                if (location[1] > slider2.Location.Y)                 // 判断方向向上
                    slider2.Location = new Point(slider2.Location.X, (int)(slider2.Location.Y + deviation));// 设置滑块2的位置
                else
                    slider2.Location = new Point(slider2.Location.X, (int)(slider2.Location.Y - deviation));// 设置滑块2的位置
            }
            
            if (statues3)
            {
                if (Math.Abs(location[2] - slider3.Location.Y) >= dir)
                    deviation = dir;
                else
                    deviation = Math.Abs(location[2] - slider3.Location.Y);

                if (location[2] > slider3.Location.Y)                // 判断方向向上
                    slider3.Location = new Point(slider3.Location.X, (int)(slider3.Location.Y + deviation));// 设置滑块3的位置
                else
                    slider3.Location = new Point(slider3.Location.X, (int)(slider3.Location.Y - deviation));// 设置滑块3的位置
            }
            
            if (statues4)
            {
                if (Math.Abs(location[3] - slider4.Location.Y) >= dir)
                    deviation = dir;
                else
                    deviation = Math.Abs(location[3] - slider4.Location.Y);

                if (location[3] > slider4.Location.Y)                 // 判断方向向上
                    slider4.Location = new Point(slider4.Location.X, (int)(slider4.Location.Y + deviation));// 设置滑块4的位置
                else
                    slider4.Location = new Point(slider4.Location.X, (int)(slider4.Location.Y - deviation));// 设置滑块4的位置
            }

            if (statues5)
            {
                if (Math.Abs(location[4] - slider5.Location.X) >= dir)
                    deviation = dir;
                else
                    deviation = Math.Abs(location[4] - slider5.Location.X);

                if (location[4] > slider5.Location.X)                // 判断方向向上
                    slider5.Location = new Point((int)(slider5.Location.X + deviation), slider5.Location.Y);// 设置滑块5的位置
                else
                    slider5.Location = new Point((int)(slider5.Location.X - deviation), slider5.Location.Y);// 设置滑块5的位置
            }

            // 调整标签
            Move234();

            // Sliders 2 to 4 are re-centred between the moving ends on every pass, so their X
            // follows the animation even though only their Y has targets.
            @base.Refresh();
            Paint();

            // 增加速度
            speed += 0.2;
        }
    }

    // 绘制画布
    public void Paint()
    {
        // The bitmap matches @base's 320x432 size. Y 140 is the curve's top line and y 420 its
        // baseline.
        Bitmap bmp = new Bitmap(320, 432);
        Graphics imgG = Graphics.FromImage(bmp);
        imgG.SmoothingMode = SmoothingMode.AntiAlias;

        // 曲线上的各个点
        Point bottomLeft = new Point(slider1.Location.X + slider1.Width / 2, 420);
        // Inner points use the slider centres. The ends use only the X centres of sliders 1 and 5,
        // pinned at y 420 on the left and y 140 on the right, so the curve runs from the baseline
        // at the left end to the top line at the right end.
        Point point2 = new Point(slider2.Location.X + slider2.Width / 2, slider2.Location.Y + slider2.Height / 2);
        Point point3 = new Point(slider3.Location.X + slider3.Width / 2, slider3.Location.Y + slider3.Height / 2);
        Point point4 = new Point(slider4.Location.X + slider4.Width / 2, slider4.Location.Y + slider4.Height / 2);
        Point topRight = new Point(slider5.Location.X + slider5.Width / 2, 140);
        Point bottomRight = new Point(slider5.Location.X + slider5.Width / 2, 420);
        Point topLeft = new Point(slider1.Location.X + slider1.Width / 2, 140);

        // 绘制滑块2的轨道
        int track2 = point2.X - 6;
        // Each track is a 12-pixel column centred on its slider from y 141 to 419, shaded with a
        // semi-transparent (alpha 76) gradient from black to dark grey.
        LinearGradientBrush trackBrush2 = new LinearGradientBrush(new Point(track2, 141), new Point(track2, 419),
            Color.FromArgb(76, 0, 0, 0), Color.FromArgb(76, 29, 29, 29));
        imgG.FillRectangle(trackBrush2, track2, 141, 12, 278);

        // 绘制滑块3的轨道
        int track3 = point3.X - 6;
        LinearGradientBrush trackBrush3 = new LinearGradientBrush(new Point(track3, 141), new Point(track3, 419),
            Color.FromArgb(76, 0, 0, 0), Color.FromArgb(76, 29, 29, 29));
        imgG.FillRectangle(trackBrush3, track3, 141, 12, 278);

        // 绘制滑块4的轨道
        int track4 = point4.X - 6;
        LinearGradientBrush trackBrush4 = new LinearGradientBrush(new Point(track4, 141), new Point(track4, 419),
            Color.FromArgb(76, 0, 0, 0), Color.FromArgb(76, 29, 29, 29));
        imgG.FillRectangle(trackBrush4, track4, 141, 12, 278);

        // 曲线下方的填充区域
        GraphicsPath path = new GraphicsPath();
        // The same five points feed the filled area and the drawn curve, so the two coincide.
        Point[] points = new Point[5];
        points[0] = bottomLeft;
        points[1] = point2;
        points[2] = point3;
        points[3] = point4;
        points[4] = topRight;
        // AddCurve adds a cardinal spline through the points. The lines then drop from the right
        // end to the baseline and span the baseline, so the filled figure is bounded by the curve,
        // the right edge and y 420.
        path.AddCurve(points);
        path.AddLine(topRight, bottomRight);
        path.AddLine(bottomLeft, bottomRight);

        // The fill fades from alpha 76 red at y 140 to almost transparent at y 425.
        LinearGradientBrush fillBrush = new LinearGradientBrush(new Point(12, 140), new Point(12, 425),
            Color.FromArgb(76, 255, 0, 0), Color.FromArgb(1, 255, 0, 0));
        imgG.FillPath(fillBrush, path);

        // 绘制曲线
        Pen curvePen = new Pen(Color.Red);
        curvePen.Width = 2f;
        imgG.DrawCurve(curvePen, points);

        // 绘制左右两条边界线
        Pen linePen = new Pen(Color.FromArgb(76, 255, 255, 255));
        linePen.Width = 2f;
        // These vertical lines at the two end X positions mark where the active range begins and
        // ends.
        imgG.DrawLine(linePen, topLeft, bottomLeft);
        imgG.DrawLine(linePen, topRight, bottomRight);

        // 绘制左侧死区
        LinearGradientBrush leftBrush = new LinearGradientBrush(new Point(13, 141), new Point(13, 420),
            Color.FromArgb(117, 0, 0, 0), Color.FromArgb(117, 29, 29, 29));
        // Shades from x 13 up to the curve's left end: a slider1 centre of 40 gives width 27, and
        // the start centre 13 gives width 0.
        imgG.FillRectangle(leftBrush, 13, 141, bottomLeft.X - 13, 279);

        // 绘制右侧死区
        int rightX = topRight.X + 1;
        LinearGradientBrush rightBrush = new LinearGradientBrush(new Point(rightX, 141), new Point(rightX, 420),
            Color.FromArgb(117, 0, 0, 0), Color.FromArgb(117, 29, 29, 29));
        // Shades from one pixel past the right end to x 307: a right end at 280 gives x 281 with
        // width 27.
        imgG.FillRectangle(rightBrush, rightX, 141, 307 - topRight.X, 279);

        // 绘制当前位置: a line at the pedal position and a dot at the output it gives.
        int inputX = 13 + 294 * input_show / 100;
        imgG.DrawLine(linePen, inputX, 141, inputX, 419);
        // The 8-pixel dot is centred on inputX and the output height: game_input_show 25 gives y
        // 420 - 70 = 350, so it is drawn from (inputX - 4, 346).
        imgG.FillEllipse(Brushes.White, inputX - 4, 420 - 280 * game_input_show / 100 - 4, 8, 8);

        // The drawing objects are released once drawn, and so is the bitmap this one replaces.
        imgG.Dispose();
        path.Dispose();
        curvePen.Dispose();
        linePen.Dispose();
        foreach (Brush brush in new Brush[] { trackBrush2, trackBrush3, trackBrush4, fillBrush, leftBrush, rightBrush })
        {
            brush.Dispose();
        }

        // The new bitmap is installed before the old one is disposed, so the control never holds a
        // disposed image.
        Image oldImage = @base.BackgroundImage;
        @base.BackgroundImage = bmp;
        if (oldImage != null) oldImage.Dispose();
    }

    // 初始设定
    public Cpedal_configuraton()
    {
        // initialization
        base1 = new MyPictureBox();
        // The controls are only created here; Set applies their sizes, positions, images and
        // handlers.
        @base = new MyPictureBox();
        namel = new MyLabel();
        positionl = new MyLabel();
        percentagel = new MyLabel();
        deadzonel = new MyLabel();
        slider1 = new MyLabel();
        slider2 = new MyLabel();
        slider3 = new MyLabel();
        slider4 = new MyLabel();
        slider5 = new MyLabel();
        sample1 = new MyLabel();
        sample2 = new MyLabel();
        sample3 = new MyLabel();
        sample4 = new MyLabel();
        input_show = 0;
        game_input_show = 0;
        index = 0;
        // Placeholder parent. Set adds base1 to whatever parent holds when it runs, so the caller
        // assigns parent, location and name before calling Set.
        parent = new Control();
        // Set configures this worker with PaintDoWork and PaintProgressChanged and starts it after
        // the first Paint.
        paint_worker = new BackgroundWorker();
    }

    public void Set()
    {
        parent.Controls.Add(base1);
        base1.Controls.Add(@base);

        base1.Location = location;

        // 绘制base1
        base1.Size = new Size(324, 436);
        base1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/base.png");

        // 绘制base
        @base.Location = new Point(0, -2);
        // The canvas sits two pixels above the top edge of the 324x436 frame.
        @base.Size = new Size(320, 432);

        // 绘制slider1
        @base.Controls.Add(slider1);
        slider1.Size = new Size(12, 25);
        // Left edge 7 with width 12 puts the centre at 13, inside the 12..62 range that MouseMove1
        // enforces.
        slider1.Location = new Point(7, 135);
        slider1.MouseDown += new MouseEventHandler(MouseDown);
        slider1.MouseMove += new MouseEventHandler(MouseMove1);
        // All sliders share MouseDown and MouseUp; only the MouseMove handler differs, choosing
        // the axis and the clamps.
        slider1.MouseUp += new MouseEventHandler(MouseUp);
        slider1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sliderA.png");

        // 绘制slider2
        @base.Controls.Add(slider2);
        slider2.Size = new Size(20, 20);
        // The inner sliders start centred at (88, 350), (160, 280) and (234, 210), close to the
        // straight line from (13, 420) to (308, 140).
        slider2.Location = new Point(78, 340);
        slider2.MouseDown += new MouseEventHandler(MouseDown);
        slider2.MouseMove += new MouseEventHandler(MouseMove2);
        slider2.MouseUp += new MouseEventHandler(MouseUp);
        slider2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sliderB.png");

        // 绘制slider3
        @base.Controls.Add(slider3);
        slider3.Size = new Size(20, 20);
        slider3.Location = new Point(150, 270);
        slider3.MouseDown += new MouseEventHandler(MouseDown);
        slider3.MouseMove += new MouseEventHandler(MouseMove3);
        slider3.MouseUp += new MouseEventHandler(MouseUp);
        slider3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sliderB.png");

        // 绘制slider4
        @base.Controls.Add(slider4);
        slider4.Size = new Size(20, 20);
        slider4.Location = new Point(224, 200);
        slider4.MouseDown += new MouseEventHandler(MouseDown);
        slider4.MouseMove += new MouseEventHandler(MouseMove4);
        slider4.MouseUp += new MouseEventHandler(MouseUp);
        slider4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sliderB.png");

        // 绘制slider5
        @base.Controls.Add(slider5);
        slider5.Size = new Size(12, 25);
        slider5.Location = new Point(302, 135);
        slider5.MouseDown += new MouseEventHandler(MouseDown);
        slider5.MouseMove += new MouseEventHandler(MouseMove5);
        slider5.MouseUp += new MouseEventHandler(MouseUp);
        slider5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sliderA.png");

        // 绘制namel
        @base.Controls.Add(namel);
        namel.Location = new Point(12, 8);
        // namel takes name as it is now; later changes go through SetName.
        namel.Text = name;
        namel.ForeColor = Color.White;
        namel.AutoSize = true;
        namel.Font = new Font("Source Han Sans SC Medium", 18, FontStyle.Regular);

        // 绘制positionl
        @base.Controls.Add(positionl);
        positionl.Location = new Point(12, 52);
        positionl.Text = Ct.str[165];
        positionl.ForeColor = Color.White;
        positionl.AutoSize = true;
        positionl.Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);

        // 绘制percentagel
        @base.Controls.Add(percentagel);
        // percentagel is placed 12 pixels right of positionl, using the width AutoSize computed
        // from the text and font set just above, so those assignments must come first.
        percentagel.Location = new Point(positionl.Location.X + positionl.Size.Width + 12, 52);
        percentagel.Text = "0%";
        percentagel.ForeColor = Color.FromArgb(169, 169, 169);
        percentagel.AutoSize = true;
        percentagel.Font = new Font("Source Han Sans SC normal", 10.5f, FontStyle.Regular);

        // 绘制deadzonel
        @base.Controls.Add(deadzonel);
        deadzonel.AutoSize = true;
        deadzonel.Location = new Point(14, 105);
        deadzonel.Text = Ct.str[166] + "/" + Ct.str[167];
        deadzonel.ForeColor = Color.White;
        deadzonel.Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);

        // 绘制sample1
        @base.Controls.Add(sample1);
        sample1.Size = new Size(27, 27);
        sample1.Location = new Point(168, 102);
        sample1.MouseEnter += new EventHandler(OnMouseEnter);
        sample1.MouseLeave += new EventHandler(OnMouseLeave);
        sample1.MouseDown += new MouseEventHandler(Sample1);
        sample1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sample1_off.png");
        // Name must match the image file prefix, because OnMouseEnter and OnMouseLeave build
        // sample1_on.png and sample1_off.png from it.
        sample1.Name = "sample1";
        sample1.BackgroundImageLayout = ImageLayout.Stretch;

        // 绘制sample2
        @base.Controls.Add(sample2);
        sample2.Size = new Size(27, 27);
        sample2.Location = new Point(207, 102);
        sample2.MouseEnter += new EventHandler(OnMouseEnter);
        sample2.MouseLeave += new EventHandler(OnMouseLeave);
        sample2.MouseDown += new MouseEventHandler(Sample2);
        sample2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sample2_off.png");
        sample2.Name = "sample2";

        // 绘制sample3
        @base.Controls.Add(sample3);
        sample3.Size = new Size(27, 27);
        sample3.Location = new Point(246, 102);
        sample3.MouseEnter += new EventHandler(OnMouseEnter);
        sample3.MouseLeave += new EventHandler(OnMouseLeave);
        sample3.MouseDown += new MouseEventHandler(Sample3);
        sample3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sample3_off.png");
        sample3.Name = "sample3";

        // 绘制sample4
        @base.Controls.Add(sample4);
        sample4.Size = new Size(27, 27);
        sample4.Location = new Point(285, 102);
        sample4.MouseEnter += new EventHandler(OnMouseEnter);
        sample4.MouseLeave += new EventHandler(OnMouseLeave);
        sample4.MouseDown += new MouseEventHandler(Sample4);
        sample4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sample4_off.png");
        sample4.Name = "sample4";

        // 设置画布
        paint_worker.WorkerReportsProgress = true;
        // WorkerReportsProgress lets DoWork call ReportProgress, which throws otherwise.
        // ProgressChanged is raised through the synchronization context captured by
        // RunWorkerAsync, which is the UI thread when Set runs there.
        paint_worker.DoWork += new DoWorkEventHandler(PaintDoWork);
        paint_worker.ProgressChanged += new ProgressChangedEventHandler(PaintProgressChanged);

        // 先绘制一次画布
        Paint();

        // 再调用异步机制实现随后的绘制
        paint_worker.RunWorkerAsync();

        // 设置ToolTip
        tooltip = new ToolTip[9];
        for (int i=0;i<tooltip.Length;i++)
        {
            tooltip[i] = new ToolTip();
            // OwnerDraw makes every tooltip raise Draw, which OnDraw handles with its own colour
            // and font.
            tooltip[i].OwnerDraw = true;
            tooltip[i].Draw += new DrawToolTipEventHandler(OnDraw);
            tooltip[i].ShowAlways = true;              //总是显示
            tooltip[i].InitialDelay = 100;              //设置在鼠标悬停多少毫秒后打开ToolTip提示框
            tooltip[i].AutoPopDelay = 1000000000;       //设置提示框弹出后自动消失的时间（不管鼠标在此期间干了什么，提示框都在显示）
            tooltip[i].ReshowDelay = 100;
        }
        
        // 为滑块1设定ToolTip
        string text_left_slider = Ct.str[244] + "\n" + Ct.str[245] + "\n" + Ct.str[246] + "\n "; 
        // The same text is given to slider5 at index 8.
        tooltip[0].SetToolTip(slider1, text_left_slider); // 根据鼠标悬停的控件自动设置文本
        
        // 为sample1设定ToolTip
        string text_minValue = Ct.str[247] + " ";
        tooltip[1].SetToolTip(sample1, text_minValue);
        
        // 为sample2设定ToolTip
        string text_bszxValue = Ct.str[248] + " ";
        tooltip[2].SetToolTip(sample2, text_bszxValue);
        
        // 为sample3设定ToolTip
        string text_bszsValue = Ct.str[249] + " ";
        tooltip[3].SetToolTip(sample3, text_bszsValue);
        
        // 为sample4设定ToolTip
        string text_maxValue = Ct.str[250] + " ";
        tooltip[4].SetToolTip(sample4, text_maxValue);

        // 为可调滑块(下 => 上)设定ToolTip
        string text_slider_e2 = Ct.str[251] + " ";
        // One text serves all three inner sliders.
        tooltip[5].SetToolTip(slider2, text_slider_e2);
        tooltip[6].SetToolTip(slider3, text_slider_e2);
        tooltip[7].SetToolTip(slider4, text_slider_e2);
        
        // 为滑块5设定ToolTip
        tooltip[8].SetToolTip(slider5, text_left_slider);
    }

    // 设置名称，设置之前默认的解释和名称已经由Set()设置
    public void SetName(string name)
    {
        // Set copies name into namel only once, so a rename after Set needs both assignments here.
        this.name = name;
        namel.Text = name;
    }

    // 下面是标签的鼠标指针指向和离开事件
    public void OnMouseEnter(object sender, EventArgs e)
    {
        // The file is chosen by the sender's Name, so sample3 shows sample3_on.png on enter and
        // sample3_off.png on leave.
        MyLabel sender_t = (MyLabel)sender;
        sender_t.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/" + sender_t.Name + "_on.png");
    }

    public void OnMouseLeave(object sender, EventArgs e)
    {
        MyLabel sender_t = (MyLabel)sender;
        sender_t.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/" + sender_t.Name + "_off.png");
    }

    // 设置私有的ToolTip显示事件
    public void OnDraw(object sender, DrawToolTipEventArgs e)
    {
        // A new font is created on every draw.
        Font f = new System.Drawing.Font("Source Han Sans SC Normal", 10);    //自定义字体样式
        ((ToolTip)sender).BackColor = Color.FromArgb(54, 54, 54);
        e.DrawBackground();
        e.DrawBorder();
        PointF p = new Point(2, 1);           //设置字符的绘制起始坐标
        e.Graphics.DrawString(e.ToolTipText, f, Brushes.LightGray, p);
    }
}
