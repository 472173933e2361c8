/*
 * Builds the home-screen cards for a wheel, a handbrake and pedals out of absolutely positioned
 * labels and custom combo boxes. Chome_wheel.Set draws a rounded frame, attaches four
 * configuration drop-downs to Chome_panel.@base, adds status labels and then lays out a nested
 * Chome_wheel_axis. That nested widget holds two overlaid views: base1 shows the clutch axis with
 * a draggable slider, and base2 shows two button indicators. Most label arrays and combo boxes are
 * static, so every instance shares them. Callers must set parent and location before calling Set,
 * and the axis Update may only run after its Set has filled l.
 */
using System;

using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using System.IO.Ports;

using System.Drawing;
using System.Drawing.Drawing2D;
using bravolia.Model;

public partial class Chome_wheel_axis
{
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public Point location = new Point();
    /// <summary>
    /// Update clamps this value: anything below 1 becomes 0 and anything above 99 becomes 100, so
    /// -5 shows as 0% and 150 as 100%.
    /// </summary>
    public int percentage = 50;//百分比
    public int bias = 7;//偏移
    /// <summary>
    /// These two labels are static and shared by every instance; each Set call moves the same pair
    /// onto that instance's base2.
    /// </summary>
    public static Label button24 = new MyLabel();
    public static Label button27 = new MyLabel();

    public MyLabel @base = new MyLabel();
    public MyLabel base1 = new MyLabel();
    public MyLabel base2 = new MyLabel();
    public MyLabelAuto calibrationb = new MyLabelAuto();

    /// <summary>
    /// Static and null until Set runs, so calling Update first throws a NullReferenceException; a
    /// second Set replaces the array for all instances.
    /// </summary>
    public static MyLabel[] l = null;
    public int clutch_mode = 0;//0 static ; 1 dynamic
    public void Set()
    {
        parent.Controls.Add(@base);
        // With location (187, -42) and bias 7, @base lands at (180, -42), and a child at Left 7
        // appears at x 187.
        @base.Top = this.location.Y;
        @base.Left = this.location.X - this.bias;



        // With the default bias the width is 7 + 343 = 350; base1 and base2 copy this size and
        // both sit at the origin of @base, one on top of the other.
        @base.Size = new Size(this.bias + 343, 200);
        base1.Size = @base.Size;
        base2.Size = @base.Size;

        @base.Controls.Add(base1);
        @base.Controls.Add(base2);

        // Each of the 40 labels starts on base1 at Left = bias with a fully transparent background
        // and a white 10.5pt font; only indices 0 to 22 are configured further, and some are moved
        // to other parents below.
        l = new MyLabel[40];
        for (int i = 0; i < l.Length; i++)
        {
            l[i] = new MyLabel();
            l[i].AutoSize = true;
            base1.Controls.Add(l[i]);
            l[i].ForeColor = Color.White;
            l[i].Left = this.bias;
            l[i].BackColor = Color.FromArgb(0,255,255,255);
            l[i].Font = new Font("Source Han Sans SC Normal", 10.5F);
        }

        l[0].Text = Ct.str[35];
        l[0].Font = new Font("Source Han Sans SC Normal", 13.5F);
        l[1].Text = Ct.str[37];
        // The rows stack by reading the previous label's Bottom, so AutoSize and Text must already
        // be set for those heights to be correct; l[2] and l[4] take the same tops as the hidden
        // l[1] and l[3].
        l[1].Top = l[0].Bottom + 19;
        l[1].Hide();
        l[2].Text = Ct.str[38];
        l[2].Top = l[1].Top;
        l[2].ForeColor = Color.FromArgb(140,140,140);

        l[3].Text = Ct.str[39];
        l[3].Top = l[1].Bottom + 11;
        l[3].Hide();
        l[4].Text = Ct.str[38];
        l[4].Top = l[3].Top;
        l[4].ForeColor = Color.FromArgb(140, 140, 140);
        l[5].Text = Ct.str[40];
        // Right-aligns l[5]: Left = @base.Width - Ct.label_bias - l[5].Width, so if label_bias
        // were 10 and the text were 60 wide, Left would be 350 - 10 - 60 = 280.
        int lxx = 0 - Ct.label_bias - l[5].Width;
        Point point1 = new Point(@base.Width + lxx, 2);
        l[5].Location = point1;
        calibrationb.Text = Ct.str[41];
        calibrationb.Height = 24;
        calibrationb.wordcolor = Color.White;
        calibrationb.ForeColor = Color.FromArgb(66, 255, 255, 255);
        calibrationb.backcolor = Color.FromArgb(25, 255, 255, 255);
        // The calibration button sits 5px right of the title; its own Set runs after its colours
        // and height are assigned, and a press calls StartCalibration.
        calibrationb.Left = l[0].Right + 5;
        calibrationb.Set();
        calibrationb.MouseDown += StartCalibration;
        base1.Controls.Add(calibrationb);

        // Labels 6 to 11 become fixed-size red bars that form two tracks: a 247px translucent bar
        // with a 2px cap at each end.
        for (int i = 6; i < 12; i++)
        {
            l[i].AutoSize = false;
            l[i].BackColor = Color.Red;
        }

        for (int i = 6; i < 9; i++)
        {
            // The first track sits 14px below l[2] and the second 14px below l[4]; l[6] and l[7]
            // both keep Left = bias, and l[8] is placed at l[7].Right.
            l[i].Top = l[2].Bottom + 14;
        }
        l[6].Size = new Size(2, 12);
        l[7].Size = new Size(247, 12);
        l[7].BackColor = Color.FromArgb(38, 255, 255, 255);
        l[8].Size = new Size(2, 12);
        l[8].Left = l[7].Right;
        for (int i = 9; i < 12; i++)
        {
            l[i].Top = l[4].Bottom + 14;
        }
        l[9].Size = new Size(2, 12);
        l[10].Size = new Size(247, 12);
        l[10].BackColor = Color.FromArgb(38, 255, 255, 255);
        l[11].Size = new Size(2, 12);
        l[11].Left = l[10].Right;

        l[12].AutoSize = false;
        // An 81x65 mode switch image sits just right of the first track, with caption l[13]
        // parented onto it; both raise OnSwitchMode, so a click on the text also toggles the mode.
        l[12].Size = new Size(81, 65);
        l[12].Top = l[7].Top + 6;
        l[12].Left = l[7].Right;

        l[12].BackgroundImage = new Bitmap(Application.StartupPath + "/images/home/syn_on.png");

        l[13].Text = Ct.str[192];
        l[13].Parent = l[12];
        l[13].Top = 20;
        l[13].Left = 38;

        l[12].MouseDown += OnSwitchMode;
        l[13].MouseDown += OnSwitchMode;


        l[14].AutoSize = false;
        l[14].Size = new Size(32, 16);
        l[14].Location = new Point(bias + 417, 6);
        // l[14], shown with the off icon, is the toggle that calls SwitchToButton; l[17] on base2,
        // shown with the on icon, calls SwitchToAxis.
        l[14].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/off_icon.png");

        l[14].MouseDown += SwitchToButton;

        // Labels 15 to 17 move onto base2, repeating the title, the l[5] caption and the toggle
        // for the button view.
        for (int i = 15; i < 18; i++)
        {
            l[i].Parent = base2;
        }

        l[15].Text = Ct.str[35];
        l[15].Font = new Font("Source Han Sans SC Normal", 13.5F);
        l[16].Text = Ct.str[40];
        // l[16] has the same text as l[5], so reusing l[5].Width gives it the same right-aligned
        // position.
        int bias5 = 0 - Ct.label_bias - l[5].Width;
        Point point3 = new Point(@base.Width + bias5, 2);
        l[16].Location = point3;
        l[17].AutoSize = false;
        l[17].Size = new Size(32, 16);
        l[17].Location = new Point(bias + 417, 6);
        l[17].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/on_icon.png");
        l[17].MouseDown += SwitchToAxis;
        for (int i = 18; i < 23; i++)
        {
            l[i].Parent = base1;
        }

        // l[18] is the 17x15 slider knob below the first track, and l[19] is a 3px red marker that
        // starts at the track's top; Update sets both their Left values.
        l[18].AutoSize = false;
        l[18].Size = new Size(17, 15);
        l[18].Top = (int)(l[7].Bottom + 18.5);
        l[18].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/home/clutch_slider.png");

        l[19].AutoSize = false;
        l[19].Size = new Size(3, 76);
        l[19].BackColor = Color.Red;
        l[19].Top = l[7].Top;
        l[19].BringToFront();
        // l[19] is brought to the front first and l[18] second, so the knob is drawn above the
        // marker.
        l[18].BringToFront();
        l[20].Text = Ct.str[42];
        l[20].Font = new Font("Source Han Sans SC Medium", 9F);
        l[20].Parent = l[18];
        l[20].Top = 22;
        int bias4 = l[20].Width / 2;
        // Centres l[20] in the knob: Left = 17/2 - width/2 + 2, so a 20px caption gets 8 - 10 + 2
        // = 0.
        l[20].Left = l[18].Width / 2 - bias4 + 2;
        l[20].Hide();

        // l[21] is the percentage readout whose text Update fills in; l[22] is a caption below it,
        // right-aligned 20px from the right edge of @base.
        l[21].Font = new Font("Source Han Sans SC Medium", 10.5F);
        l[21].Top = l[2].Top;
        l[22].Text = Ct.str[42];
        l[22].Font = new Font("Source Han Sans SC Medium", 7.5F);
        l[22].ForeColor = Color.FromArgb(120, 255, 255, 255);
        l[22].Top = l[21].Bottom;
        int bias3 = -20 - l[22].Width;
        l[22].Left = @base.Width + bias3;

        // The knob and its caption share the drag handlers, so pressing either one starts the same
        // drag.
        l[18].MouseDown += OnMouseDown;
        l[18].MouseMove += OnMouseMove;
        l[18].MouseUp += OnMouseUp;
        l[20].MouseDown += OnMouseDown;
        l[20].MouseMove += OnMouseMove;
        l[20].MouseUp += OnMouseUp;


        // The static button indicators go onto base2 as 28x28 stretched images at x bias+16 and
        // bias+62, y 58.
        button24.Parent = base2;
        button24.AutoSize = false;
        button24.Size = new Size(28, 28);
        button24.BackgroundImageLayout = ImageLayout.Stretch;
        button24.BackgroundImage = Image.FromFile(Application.StartupPath + "/images/Cwheels/button_off.png");
        button24.Text = " 24";
        button24.Font = new Font("Source Han Sans SC Medium", 12F);
        button24.ForeColor = Color.White;
        button24.BackColor = Color.FromArgb(0,255,255,255);
        button24.TextAlign = ContentAlignment.MiddleCenter;
        button24.Location = new Point(bias + 16, 58);

        button27.Parent = base2;
        button27.AutoSize = false;
        button27.Size = new Size(28, 28);
        button27.BackgroundImageLayout = ImageLayout.Stretch;
        button27.BackgroundImage = Image.FromFile(Application.StartupPath + "/images/Cwheels/button_off.png");
        button27.Text = " 27";
        button27.Font = new Font("Source Han Sans SC Medium", 12F);
        button27.ForeColor = Color.White;
        button27.BackColor = Color.FromArgb(0, 255, 255, 255);
        button27.TextAlign = ContentAlignment.MiddleCenter;
        button27.Location = new Point(bias + 62, 58);

        // Update runs last because it reads l[7].Width and @base.Width, which only hold their
        // final values after the layout above.
        Update();
    }

    /// <summary>
    /// Turns percentage into slider positions and readout text; it can run again whenever
    /// percentage changes.
    /// </summary>
    public override void Update()
    {
        if (percentage < 1)
        {
            percentage = 0;
        }
        if (percentage > 99)
        {
            percentage = 100;
        }

        // Marker Left = percentage * 247 / 100 + bias, using integer division: 50 gives 12350/100
        // = 123, plus 7 = 130. The knob then starts 7px earlier at 123, which centres the 17px
        // knob over the 3px marker because (17 - 3) / 2 = 7.
        int width = l[7].Width;
        l[19].Left = (int)((percentage) * width / 100) + bias;
        l[18].Left = l[19].Left - 7;

        l[21].Text = Convert.ToString(percentage) + "%";
        // The readout is right-aligned again on every call, since its AutoSize width changes with
        // the number of digits, such as "5%" versus "100%".
        int bias3 = -20 - l[21].Width;
        l[21].Left = @base.Width + bias3;
        // KeepAlive keeps this instance reachable until this point of the method.
        GC.KeepAlive(this);
    }
}

public partial class Chome_wheel
{
    /// <summary>
    /// The rounded frame reads radius and penwidth in its own Set, so those values are assigned
    /// before that call.
    /// </summary>
    public MyLabelFixedB @base = new MyLabelFixedB();
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public Point location = new Point();

    /// <summary>
    /// A single static axis widget is shared by every wheel card, and Set lays it out again each
    /// time.
    /// </summary>
    public static Chome_wheel_axis home_wheel_axis = new Chome_wheel_axis();

    /// <summary>
    /// There is one drop-down for each folder: FX, FX_pro, GT and GTS. All four use the same
    /// location, so they overlap, and each Show handler raises its own.
    /// </summary>
    public static MyComboBoxD confgs_fx = new MyComboBoxD();
    public static MyComboBoxI confgs_fx_pro = new MyComboBoxI();
    public static MyComboBoxG confgs_gt = new MyComboBoxG();
    public static MyComboBoxM confgs_gts = new MyComboBoxM();

    public static MyLabel[] label = null;

    public void Set()
    {
        @base.Parent = parent;


        @base.Size = new Size(521, 173);
        @base.Location = this.location;
        @base.ForeColor = Color.FromArgb(50, 255, 255, 255);
        @base.radius = 15;
        @base.penwidth = 2;
        @base.Set();

        // Each drop-down gets parent, location and inf_path before its Set. Its panel is then
        // moved onto Chome_panel.@base at the card's location plus (299, -64), so it is no longer
        // clipped to the 173px-high frame.
        confgs_fx.parent = @base;
        confgs_fx.location.X = 299;
        confgs_fx.location.Y = 127;
        confgs_fx.inf_path = Application.StartupPath + "\\FX";
        confgs_fx.Set();
        confgs_fx.@base.Location = new Point(location.X + 299, location.Y - 64);
        confgs_fx.@base.Parent = Chome_panel.@base;
        confgs_fx.itemA.@base.MouseDown += ShowConfigsFX;
        int bias5 = confgs_fx.itemA.textl.Height / 2;
        // Centres the item text vertically, plus 2px: Top = H/2 - h/2 + 2, so an item 30 high with
        // text 18 high gives 15 - 9 + 2 = 8.
        confgs_fx.itemA.textl.Top = confgs_fx.itemA.@base.Height / 2 - bias5 + 2;

        confgs_fx_pro.parent = @base;
        confgs_fx_pro.location.X = 299;
        confgs_fx_pro.location.Y = 127;
        confgs_fx_pro.inf_path = Application.StartupPath + "\\FX_pro";
        confgs_fx_pro.Set();
        confgs_fx_pro.@base.Location = new Point(location.X + 299, location.Y - 64);
        confgs_fx_pro.@base.Parent = Chome_panel.@base;
        confgs_fx_pro.itemA.@base.MouseDown += ShowConfigsFXPro;
        int bias4 = confgs_fx_pro.itemA.textl.Height / 2;
        confgs_fx_pro.itemA.textl.Top = confgs_fx_pro.itemA.@base.Height / 2 - bias4 + 2;

        confgs_gt.parent = @base;
        confgs_gt.location.X = 299;
        confgs_gt.location.Y = 127;
        confgs_gt.inf_path = Application.StartupPath + "\\GT";
        confgs_gt.Set();
        confgs_gt.@base.Location = new Point(location.X + 299, location.Y - 64);
        confgs_gt.@base.Parent = Chome_panel.@base;
        confgs_gt.itemA.@base.MouseDown += ShowConfigsGT;
        int bias3 = confgs_gt.itemA.textl.Height / 2;
        confgs_gt.itemA.textl.Top = confgs_gt.itemA.@base.Height / 2 - bias3 + 2;

        confgs_gts.parent = @base;
        confgs_gts.location.X = 299;
        confgs_gts.location.Y = 127;
        confgs_gts.inf_path = Application.StartupPath + "\\GTS";
        confgs_gts.Set();
        confgs_gts.@base.Location = new Point(location.X + 299, location.Y - 64);
        confgs_gts.@base.Parent = Chome_panel.@base;
        confgs_gts.itemA.@base.MouseDown += ShowConfigsGTS;
        int bias6 = confgs_gts.itemA.textl.Height / 2;
        confgs_gts.itemA.textl.Top = confgs_gts.itemA.@base.Height / 2 - bias6 + 2;

        // The four labels are a red status dot, status text, a vertical divider at x 177, and a
        // 150x120 product image that opens ShowDetails when pressed.
        label = new MyLabel[4];
        for (int i = 0; i < label.Length; i++)
        {
            label[i] = new MyLabel();
            label[i].Parent = @base;
        }

        label[0].AutoSize = false;
        label[0].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/state_icon_red.png");
        label[0].Location = new Point(10, 155);
        label[0].Size = new Size(8, 8);

        label[1].AutoSize = true;
        label[1].Text = Ct.str[21];
        label[1].Font = new Font("Source Han Sans SC Normal", 7.5F);
        label[1].Location = new Point(22, 152);
        label[1].ForeColor = Color.White;

        label[2].AutoSize = false;
        label[2].Location = new Point(177, 14);
        label[2].Size = new Size(2, 145);
        label[2].BackColor = Color.FromArgb(25, 255, 255, 255);

        label[3].AutoSize = false;
        label[3].Size = new Size(150, 120);
        label[3].Location = new Point(10, 30);
        label[3].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/home/FX.png");
        label[3].MouseDown += ShowDetails;

        home_wheel_axis.parent = @base;
        // Cwheel_axis.Load receives the widget only after its Set, because the label array it
        // works with exists only then; Live runs after loading.
        home_wheel_axis.location = new Point(187, -42);
        home_wheel_axis.Set();
        Cwheel_axis.Load(home_wheel_axis);
        Live();

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Each Show handler raises its drop-down above the other overlapping ones, makes it visible
    /// and gives it focus.
    /// </summary>
    public void ShowConfigsFX(object sender, MouseEventArgs e)
    {
        confgs_fx.@base.BringToFront();
        confgs_fx.@base.Show();
        confgs_fx.@base.Focus();
        GC.KeepAlive(this);
    }
    public void ShowConfigsFXPro(object sender, MouseEventArgs e)
    {
        confgs_fx_pro.@base.BringToFront();
        confgs_fx_pro.@base.Show();
        confgs_fx_pro.@base.Focus();
        GC.KeepAlive(this);
    }
    public void ShowConfigsGT(object sender, MouseEventArgs e)
    {
        confgs_gt.@base.BringToFront();
        confgs_gt.@base.Show();
        confgs_gt.@base.Focus();
        GC.KeepAlive(this);
    }
    public void ShowConfigsGTS(object sender, MouseEventArgs e)
    {
        confgs_gts.@base.BringToFront();
        confgs_gts.@base.Show();
        confgs_gts.@base.Focus();
        GC.KeepAlive(this);
    }
}

public partial class Chome_handbrake
{
    public MyLabelFixedB @base = new MyLabelFixedB();
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public Point location = new Point();
    /// <summary>
    /// A single static drop-down that reads from the pedals\TB1 folder and is placed on
    /// Chome_panel.@base the same way as the wheel's drop-downs.
    /// </summary>
    public static MyComboBoxA confgs = new MyComboBoxA();
    public static MyLabel[] label = null;
    public static Chome_axis[] home_axis = null;
    public void Set()
    {
        @base.Parent = parent;


        @base.Size = new Size(521, 173);
        @base.Location = this.location;
        @base.ForeColor = Color.FromArgb(50, 255, 255, 255);
        @base.radius = 15;
        @base.penwidth = 2;
        @base.Set();

        confgs.parent = @base;
        confgs.location.X = 299;
        confgs.location.Y = 127;
        confgs.inf_path = Application.StartupPath + "\\pedals\\TB1";
        confgs.Set();
        confgs.@base.Location = new Point(location.X + 299, location.Y - 64);
        confgs.@base.Parent = Chome_panel.@base;
        confgs.itemA.@base.MouseDown += ShowConfigs;
        int bias5 = confgs.itemA.textl.Height / 2;
        confgs.itemA.textl.Top = confgs.itemA.@base.Height / 2 - bias5 + 2;

        label = new MyLabel[4];
        for (int i = 0; i < label.Length; i++)
        {
            label[i] = new MyLabel();
            label[i].Parent = @base;
        }

        label[0].AutoSize = false;
        label[0].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/state_icon_red.png");
        label[0].Location = new Point(10, 155);
        label[0].Size = new Size(8, 8);

        label[1].AutoSize = true;
        label[1].Text = Ct.str[21];
        label[1].Font = new Font("Source Han Sans SC Normal", 7.5F);
        label[1].Location = new Point(22, 152);
        label[1].ForeColor = Color.White;

        label[2].AutoSize = false;
        label[2].Location = new Point(177, 14);
        label[2].Size = new Size(2, 145);
        label[2].BackColor = Color.FromArgb(25, 255, 255, 255);

        label[3].AutoSize = false;
        label[3].Size = new Size(150, 120);
        label[3].Location = new Point(10, 30);
        label[3].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/home/Handbrake.png");
        label[3].MouseDown += ShowDetails;

        // The card holds one axis display at (190, 56); its index and caption are assigned after
        // its Set.
        home_axis = new Chome_axis[1];

        home_axis[0] = new Chome_axis();
        home_axis[0].parent = @base;
        home_axis[0].location.X = 190;
        home_axis[0].location.Y = 56;
        home_axis[0].Set();
        home_axis[0].index = 3;
        home_axis[0].label[0].Text = Ct.str[15];

        GC.KeepAlive(this);
    }

    public void ShowConfigs(object sender, MouseEventArgs e)
    {
        confgs.@base.BringToFront();
        confgs.@base.Show();
        confgs.@base.Focus();
        GC.KeepAlive(this);
    }
}


public partial class Chome_pedals
{
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public Point location = new Point();

    

    public MyLabelFixedB @base = new MyLabelFixedB();
    /// <summary>
    /// Static, so every pedals card shares this drop-down and the label and axis arrays.
    /// </summary>
    public static MyComboBoxA confgs = new MyComboBoxA();

    public static MyLabel[] label = null;
    public static Chome_axis[] home_axis = null;

    /// <summary>
    /// Brings the shared pedal drop-down to the front, shows it and focuses it, the same way the
    /// other cards' handlers do.
    /// </summary>
    public void ShowConfigs(object sender, MouseEventArgs e)
    {
        confgs.@base.BringToFront();
        confgs.@base.Show();
        confgs.@base.Focus();
        GC.KeepAlive(this);
    }
}
