/*
 * Lays out a panel made of two same-size layers. base1 carries titles, two translucent tracks with
 * red end ticks, a draggable slider over a red marker, a percentage readout, a calibration button
 * and a toggle; base2 carries a second toggle and two square button labels. Set builds everything
 * once, wires the mouse handlers and then calls Update, which clamps percentage and moves the
 * marker, slider and readout to match. l and both buttons are static, so every instance shares
 * them, and Update indexes l, which is null until Set runs.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.NetworkInformation;
using System.Management.Instrumentation;
using System.Runtime.CompilerServices;

public partial class Caxis_input_GT
{
    public Control parent = new Control();

    public Point location;

    /// <summary>
    /// Slider position in percent; Update forces it into 0–100 before using it.
    /// </summary>
    public int percentage = 50;

    /// <summary>
    /// Left margin in pixels: the panel is shifted left by bias so that children placed at Left =
    /// bias line up with location.X on the parent.
    /// </summary>
    public int bias = 42;

    public MyLabel @base = new MyLabel();

    public MyLabel base1 = new MyLabel();

    public MyLabel base2 = new MyLabel();

    public MyLabelAuto calibrationb = new MyLabelAuto();

    public static MyLabel[] l;

    public static Label button24 = new MyLabel();

    public static Label button27 = new MyLabel();

    public int clutch_mode = 0;

    public bool isAdjusting = false;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Top = location.Y;
        @base.Left = location.X - bias;
        System.Drawing.Size baseSize = @base.Size = new System.Drawing.Size(bias + 480, 210);
        baseSize = base1.Size = @base.Size;
        baseSize = base2.Size = @base.Size;
        @base.Controls.Add(base1);
        @base.Controls.Add(base2);
        // Every call allocates a fresh array of 40 labels into the static field, replacing the
        // labels from any earlier Set on any instance.
        Caxis_input_GT.l = new MyLabel[40];
        // Each label starts as a transparent, white, auto-sized child of base1 at Left = bias;
        // later steps override position, parent or size per index.
        for (int i = 0; i < Caxis_input_GT.l.Length; i++)
        {
            Caxis_input_GT.l[i] = new MyLabel();
            Caxis_input_GT.l[i].AutoSize = true;
            base1.Controls.Add(Caxis_input_GT.l[i]);
            Color white = Caxis_input_GT.l[i].ForeColor = Color.White;
            Caxis_input_GT.l[i].Left = bias;
            Color color = Caxis_input_GT.l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            Caxis_input_GT.l[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
        }
        Caxis_input_GT.l[0].Text = Ct.str[35];
        Caxis_input_GT.l[0].Font = new Font("Source Han Sans SC Normal", 13.5f);
        Caxis_input_GT.l[1].Text = Ct.str[37];
        Caxis_input_GT.l[1].Top = 56;
        Caxis_input_GT.l[1].Hide();
        Caxis_input_GT.l[2].Text = Ct.str[38];
        Caxis_input_GT.l[2].Top = Caxis_input_GT.l[1].Top;
        Color color2 = Caxis_input_GT.l[2].ForeColor = Color.FromArgb(140, 140, 140);
        Caxis_input_GT.l[3].Text = Ct.str[39];
        Caxis_input_GT.l[3].Top = 134;
        Caxis_input_GT.l[3].Hide();
        Caxis_input_GT.l[4].Text = Ct.str[38];
        Caxis_input_GT.l[4].Top = Caxis_input_GT.l[3].Top;
        Color color3 = Caxis_input_GT.l[4].ForeColor = Color.FromArgb(140, 140, 140);
        Caxis_input_GT.l[5].Text = Ct.str[40];
        // Right-aligns l[5] so its right edge sits 75 px from the panel's right edge (x = 522 − 75
        // − width with bias 42).
        int x = -75 - Caxis_input_GT.l[5].Width;
        Point titleLocation = Caxis_input_GT.l[5].Location = new Point(@base.Width + x, 2);
        calibrationb.Text = Ct.str[41];
        calibrationb.Height = 24;
        Color white2 = calibrationb.wordcolor = Color.White;
        Color color4 = calibrationb.ForeColor = Color.FromArgb(66, 255, 255, 255);
        Color color5 = calibrationb.backcolor = Color.FromArgb(25, 255, 255, 255);
        // Placed 5 px right of the title, so the title's text and font must already be set.
        calibrationb.Left = Caxis_input_GT.l[0].Right + 5;
        calibrationb.Set();
        calibrationb.MouseDown += StartCalibration;
        base1.Controls.Add(calibrationb);
        // Indices 6–11 form two rows, each a 2-px red start tick, a 325-px translucent track and a
        // 2-px red end tick; the rows sit at y 96 and y 170.
        for (int j = 6; j < 12; j++)
        {
            Caxis_input_GT.l[j].AutoSize = false;
            Color red = Caxis_input_GT.l[j].BackColor = Color.Red;
        }
        for (int k = 6; k < 9; k++)
        {
            Caxis_input_GT.l[k].Top = 96;
        }
        Size size = Caxis_input_GT.l[6].Size = new Size(2, 12);
        Size size2 = Caxis_input_GT.l[7].Size = new Size(325, 12);
        Color color6 = Caxis_input_GT.l[7].BackColor = Color.FromArgb(38, 255, 255, 255);
        Size size3 = Caxis_input_GT.l[8].Size = new Size(2, 12);
        // The end tick starts at the track's right edge, x = 42 + 325 = 367 with bias 42.
        Caxis_input_GT.l[8].Left = Caxis_input_GT.l[7].Right;
        for (int l = 9; l < 12; l++)
        {
            Caxis_input_GT.l[l].Top = 170;
        }
        Size size4 = Caxis_input_GT.l[9].Size = new Size(2, 12);
        Size size5 = Caxis_input_GT.l[10].Size = new Size(325, 12);
        Color color7 = Caxis_input_GT.l[10].BackColor = Color.FromArgb(38, 255, 255, 255);
        Size size6 = Caxis_input_GT.l[11].Size = new Size(2, 12);
        Caxis_input_GT.l[11].Left = Caxis_input_GT.l[10].Right;
        Caxis_input_GT.l[12].AutoSize = false;
        Size size7 = Caxis_input_GT.l[12].Size = new Size(131, 73);
        // l[12] sits just right of the first track, 6 px below its top; l[13] is then reparented
        // into it and centred on x = 105 within the 131-px image.
        Caxis_input_GT.l[12].Top = Caxis_input_GT.l[7].Top + 6;
        Caxis_input_GT.l[12].Left = Caxis_input_GT.l[7].Right;
        Caxis_input_GT.l[12].BackgroundImage =
            new Bitmap(Application.StartupPath + "/images/Cwheels/syn_on_icon.png");
        Caxis_input_GT.l[13].Text = Ct.str[192];
        Caxis_input_GT.l[13].Parent = Caxis_input_GT.l[12];
        Caxis_input_GT.l[13].Top = 24;
        Caxis_input_GT.l[13].Left = 105 - Caxis_input_GT.l[13].Width / 2;
        // Both the image and its caption route clicks to OnSwitchMode, so clicking the text
        // behaves like clicking the image.
        Caxis_input_GT.l[12].MouseDown += OnSwitchMode;
        Caxis_input_GT.l[13].MouseDown += OnSwitchMode;
        Caxis_input_GT.l[14].AutoSize = false;
        Size switchSize = Caxis_input_GT.l[14].Size = new Size(32, 16);
        // The 32×16 toggle sits at x = bias + 417 near the top-right corner; l[17] on base2 takes
        // the same spot with the on image.
        Point point = Caxis_input_GT.l[14].Location = new Point(bias + 417, 6);
        Caxis_input_GT.l[14].BackgroundImage = new Bitmap(Application.StartupPath + "/images/off_icon.png");
        Caxis_input_GT.l[14].MouseDown += SwitchToButton;
        for (int m = 15; m < 18; m++)
        {
            Caxis_input_GT.l[m].Parent = base2;
        }
        Caxis_input_GT.l[15].Text = Ct.str[35];
        Caxis_input_GT.l[15].Font = new Font("Source Han Sans SC Normal", 13.5f);
        Caxis_input_GT.l[16].Text = Ct.str[40];
        // Uses l[5]'s width, which equals l[16]'s because both show Ct.str[40] in the same font.
        int x2 = -75 - Caxis_input_GT.l[5].Width;
        Point titleLocation2 = Caxis_input_GT.l[16].Location = new Point(@base.Width + x2, 2);
        Caxis_input_GT.l[17].AutoSize = false;
        Size switchSize2 = Caxis_input_GT.l[17].Size = new Size(32, 16);
        Point point2 = Caxis_input_GT.l[17].Location = new Point(bias + 417, 6);
        Caxis_input_GT.l[17].BackgroundImage = new Bitmap(Application.StartupPath + "/images/on_icon.png");
        Caxis_input_GT.l[17].MouseDown += SwitchToAxis;
        for (int n = 18; n < 23; n++)
        {
            Caxis_input_GT.l[n].Parent = base1;
        }
        Caxis_input_GT.l[18].AutoSize = false;
        Size size8 = Caxis_input_GT.l[18].Size = new Size(87, 62);
        Caxis_input_GT.l[18].Top = Caxis_input_GT.l[7].Bottom;
        Caxis_input_GT.l[18].BackgroundImage =
            new Bitmap(Application.StartupPath + "/images/Cwheels/clutch_slider.png");
        Caxis_input_GT.l[19].AutoSize = false;
        // The 3×86 marker runs from the first track's top (y 96) to the second track's bottom (y
        // 182), so it crosses both rows.
        Size size9 = Caxis_input_GT.l[19].Size = new Size(3, 86);
        Color color8 = Caxis_input_GT.l[19].BackColor = Color.Red;
        Caxis_input_GT.l[19].Top = Caxis_input_GT.l[7].Top;
        // Bringing the marker forward first and the slider second leaves the slider image on top
        // of the marker.
        Caxis_input_GT.l[19].BringToFront();
        Caxis_input_GT.l[18].BringToFront();
        Caxis_input_GT.l[20].Text = Ct.str[42];
        Caxis_input_GT.l[20].Font = new Font("Source Han Sans SC Medium", 9f);
        Caxis_input_GT.l[20].Parent = Caxis_input_GT.l[18];
        Caxis_input_GT.l[20].Top = 22;
        int width = Caxis_input_GT.l[20].Width / 2;
        // Centres the caption in the 87-px slider: 43 minus half the caption width, plus a 2-px
        // nudge.
        Caxis_input_GT.l[20].Left = Caxis_input_GT.l[18].Width / 2 - width + 2;
        Caxis_input_GT.l[21].Font = new Font("Source Han Sans SC Medium", 10.5f);
        Caxis_input_GT.l[21].Top = Caxis_input_GT.l[2].Top;
        Caxis_input_GT.l[22].Text = Ct.str[42];
        Caxis_input_GT.l[22].Font = new Font("Source Han Sans SC Medium", 7.5f);
        Color color9 = Caxis_input_GT.l[22].ForeColor = Color.FromArgb(120, 255, 255, 255);
        // l[22] goes under the readout l[21], whose text is filled in only by Update; both are
        // right-aligned 20 px from the panel edge.
        Caxis_input_GT.l[22].Top = Caxis_input_GT.l[21].Bottom;
        int x3 = -20 - Caxis_input_GT.l[22].Width;
        Caxis_input_GT.l[22].Left = @base.Width + x3;
        Caxis_input_GT.l[18].MouseDown += OnMouseDown;
        Caxis_input_GT.l[18].MouseMove += OnMouseMove;
        Caxis_input_GT.l[18].MouseUp += OnMouseUp;
        Caxis_input_GT.l[20].MouseDown += OnMouseDown;
        Caxis_input_GT.l[20].MouseMove += OnMouseMove;
        Caxis_input_GT.l[20].MouseUp += OnMouseUp;
        // button24 and button27 are static, so adding them here moves the single shared pair onto
        // this instance's base2.
        base2.Controls.Add(Caxis_input_GT.button24);
        Caxis_input_GT.button24.AutoSize = false;
        Size button24Size = Caxis_input_GT.button24.Size = new Size(28, 28);
        Caxis_input_GT.button24.BackgroundImageLayout = ImageLayout.Stretch;
        Caxis_input_GT.button24.BackgroundImage =
            new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
        Caxis_input_GT.button24.Text = " 24";
        Caxis_input_GT.button24.Font = new Font("Source Han Sans SC Medium", 12f);
        Color white3 = Caxis_input_GT.button24.ForeColor = Color.White;
        Color color10 = Caxis_input_GT.button24.BackColor = Color.FromArgb(0, 255, 255, 255);
        Caxis_input_GT.button24.TextAlign = ContentAlignment.MiddleCenter;
        Point location2 = Caxis_input_GT.button24.Location = new Point(bias + 16, 58);
        base2.Controls.Add(Caxis_input_GT.button27);
        Caxis_input_GT.button27.AutoSize = false;
        Size button27Size = Caxis_input_GT.button27.Size = new Size(28, 28);
        Caxis_input_GT.button27.BackgroundImageLayout = ImageLayout.Stretch;
        Caxis_input_GT.button27.BackgroundImage =
            new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
        Caxis_input_GT.button27.Text = " 27";
        Caxis_input_GT.button27.Font = new Font("Source Han Sans SC Medium", 12f);
        Color white4 = Caxis_input_GT.button27.ForeColor = Color.White;
        Color color11 = Caxis_input_GT.button27.BackColor = Color.FromArgb(0, 255, 255, 255);
        Caxis_input_GT.button27.TextAlign = ContentAlignment.MiddleCenter;
        Point location3 = Caxis_input_GT.button27.Location = new Point(bias + 62, 58);
        // Positions the slider, marker and readout for the starting percentage, which is 50 unless
        // it was changed before Set.
        Update();
    }

    public override void Update()
    {
        // Clamps to 0–100: anything below 1 becomes 0 and anything above 99 becomes 100, so values
        // 1–99 pass through unchanged.
        if (percentage < 1)
        {
            percentage = 0;
        }

        if (percentage > 99)
        {
            percentage = 100;
        }

        _ = Caxis_input_GT.l[7].Width;
        // Maps percent onto the 325-px track with integer division: 50 gives 50*325/100 = 162,
        // plus bias 42 = 204. 0 lands on the track start (42) and 100 on its end (367).
        Caxis_input_GT.l[19].Left =
            percentage * Caxis_input_GT.l[7].Width / 100 +
            bias;
        // Subtracting 42 centres the 87-px slider on the 3-px marker: with the marker at x 204 the
        // slider starts at x 162, and both centres fall at 205.5.
        Caxis_input_GT.l[18].Left =
            Caxis_input_GT.l[19].Left - 42;
        Caxis_input_GT.l[21].Text = Convert.ToString(percentage) + "%";
        // Keeps the readout's right edge 20 px from the panel's right edge (x = 522 − 20 − width
        // with bias 42).
        int x = -20 - Caxis_input_GT.l[21].Width;
        Caxis_input_GT.l[21].Left = @base.Width + x;
        GC.KeepAlive(this);
    }
}
