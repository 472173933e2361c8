/*
 * Builds and drives a percentage slider panel made of WinForms labels. Set creates a container
 * under parent at location and fills it with forty labels that form a title, two track bars, a
 * draggable slider and a percentage readout, then calls Update. Update clamps percentage to 0..100
 * and moves the red marker, the slider image and the readout to match. The label array and the two
 * numbered buttons are static, so they belong to the class rather than to one instance. Update
 * works only after Set has filled the array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Caxis_input_FX_pro
{
	public Control parent;

	/// <summary>
	/// Top-left point for the labels' content; the container itself starts bias pixels further
	/// left.
	/// </summary>
	public Point location;

	/// <summary>
	/// Slider position in percent. It starts at 50, and Update forces it into 0..100.
	/// </summary>
	public int percentage;

	/// <summary>
	/// Horizontal offset of 42 px added to child left edges, matching the extra width the container
	/// is given on its left side.
	/// </summary>
	public int bias;

	public MyLabel @base;

	public MyLabel base1;

	public MyLabel base2;

	public MyLabelAuto calibrationb;

	/// <summary>
	/// Static, so there is one array for the class; each Set call replaces it, and Update on any
	/// instance moves the labels made by the most recent Set.
	/// </summary>
	public static MyLabel[] l;

	/// <summary>
	/// Static buttons created once for the class and added to base2 in Set.
	/// </summary>
	public static Label button24 = new MyLabel();

	public static Label button27 = new MyLabel();

	public int clutch_mode;

	public bool isAdjusting;

	public Caxis_input_FX_pro()
	{
		parent = new Control();
		percentage = 50;
		bias = 42;
		@base = new MyLabel();
		base1 = new MyLabel();
		base2 = new MyLabel();
		calibrationb = new MyLabelAuto();
		clutch_mode = 0;
		isAdjusting = false;
	}

	public void Set()
	{
		parent.Controls.Add(@base);
		@base.Top = this.location.Y;
		// Shifting left by bias and widening by bias lets children placed at Left = bias line up
		// with location.X; the container ends up 522 x 210.
		@base.Left = this.location.X - bias;
		Size size = new Size(bias + 480, 210);
		@base.Size = size;
		base1.Size = @base.Size;
		base2.Size = @base.Size;
		@base.Controls.Add(base1);
		@base.Controls.Add(base2);
		// Every label starts auto-sized, white, transparent and on base1 at Left = bias; the
		// blocks below restyle, resize or reparent specific indices.
		l = new MyLabel[40];
		for (int i = 0; i < l.Length; i++)
		{
			l[i] = new MyLabel();
			l[i].AutoSize = true;
			base1.Controls.Add(l[i]);
			l[i].ForeColor = Color.White;
			l[i].Left = bias;
			l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
			l[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
		}
		l[0].Text = Ct.str[35];
		l[0].Font = new Font("Source Han Sans SC Normal", 13.5f);
		l[1].Text = Ct.str[37];
		l[1].Top = 56;
		l[1].Hide();
		l[2].Text = Ct.str[38];
		l[2].Top = l[1].Top;
		l[2].ForeColor = Color.FromArgb(140, 140, 140);
		l[3].Text = Ct.str[39];
		l[3].Top = 134;
		l[3].Hide();
		l[4].Text = Ct.str[38];
		l[4].Top = l[3].Top;
		l[4].ForeColor = Color.FromArgb(140, 140, 140);
		l[5].Text = Ct.str[40];
		// Right-aligns l[5] 75 px from the container's right edge using its auto-sized width, so
		// its text has to be set before this line.
		int num = -75 - l[5].Width;
		Point point = new Point(@base.Width + num, 2);
		l[5].Location = point;
		l[5].Hide();
		calibrationb.Text = Ct.str[41];
		calibrationb.Height = 24;
		calibrationb.wordcolor = Color.White;
		calibrationb.ForeColor = Color.FromArgb(66, 255, 255, 255);
		calibrationb.backcolor = Color.FromArgb(25, 255, 255, 255);
		// Puts the calibration label 5 px right of the title, relying on l[0]'s width after its
		// larger font is applied.
		calibrationb.Left = l[0].Right + 5;
		calibrationb.Set();
		calibrationb.MouseDown += StartCalibration;
		base1.Controls.Add(calibrationb);
		// Indices 6-8 and 9-11 form two tracks at Top 96 and 170: a 2 px red cap at bias, a 325 px
		// translucent bar, and a 2 px cap at the bar's right end (42 + 325 = 367).
		for (int j = 6; j < 12; j++)
		{
			l[j].AutoSize = false;
			l[j].BackColor = Color.Red;
		}
		for (int k = 6; k < 9; k++)
		{
			l[k].Top = 96;
		}
		Size size2 = new Size(2, 12);
		l[6].Size = size2;
		Size size3 = new Size(325, 12);
		l[7].Size = size3;
		l[7].BackColor = Color.FromArgb(38, 255, 255, 255);
		Size size4 = new Size(2, 12);
		l[8].Size = size4;
		l[8].Left = l[7].Right;
		for (int l2 = 9; l2 < 12; l2++)
		{
			l[l2].Top = 170;
		}
		Size size5 = new Size(2, 12);
		l[9].Size = size5;
		Size size6 = new Size(325, 12);
		l[10].Size = size6;
		l[10].BackColor = Color.FromArgb(38, 255, 255, 255);
		Size size7 = new Size(2, 12);
		l[11].Size = size7;
		l[11].Left = l[10].Right;
		l[12].AutoSize = false;
		Size size8 = new Size(131, 73);
		l[12].Size = size8;
		// The icon sits right of the upper track, 6 px below its top; its caption l[13] is centred
		// on x = 105 inside it.
		l[12].Top = l[7].Top + 6;
		l[12].Left = l[7].Right;
		l[12].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/syn_on_icon.png");
		l[13].Text = Ct.str[192];
		l[13].Parent = l[12];
		l[13].Top = 24;
		l[13].Left = 105 - l[13].Width / 2;
		l[12].MouseDown += OnSwitchMode;
		l[13].MouseDown += OnSwitchMode;
		l[14].AutoSize = false;
		Size size9 = new Size(32, 16);
		l[14].Size = size9;
		Point location = new Point(bias + 417, 6);
		l[14].Location = location;
		l[14].BackgroundImage = new Bitmap(Application.StartupPath + "/images/off_icon.png");
		l[14].MouseDown += SwitchToButton;
		// The off icon l[14] starts hidden here, while the on icon l[17] on base2 is left visible.
		l[14].Hide();
		for (int m = 15; m < 18; m++)
		{
			l[m].Parent = base2;
		}
		l[15].Text = Ct.str[35];
		l[15].Font = new Font("Source Han Sans SC Normal", 13.5f);
		l[16].Text = Ct.str[40];
		int num2 = -75 - l[5].Width;
		Point location2 = new Point(@base.Width + num2, 2);
		l[16].Location = location2;
		l[17].AutoSize = false;
		Size size10 = new Size(32, 16);
		l[17].Size = size10;
		Point location3 = new Point(bias + 417, 6);
		l[17].Location = location3;
		l[17].BackgroundImage = new Bitmap(Application.StartupPath + "/images/on_icon.png");
		l[17].MouseDown += SwitchToAxis;
		for (int n = 18; n < 23; n++)
		{
			l[n].Parent = base1;
		}
		l[18].AutoSize = false;
		Size size11 = new Size(87, 62);
		l[18].Size = size11;
		l[18].Top = l[7].Bottom;
		l[18].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/clutch_slider.png");
		l[19].AutoSize = false;
		// The 3 x 86 marker runs from y 96 to 182, spanning both tracks (170 + 12 = 182).
		Size size12 = new Size(3, 86);
		l[19].Size = size12;
		l[19].BackColor = Color.Red;
		l[19].Top = l[7].Top;
		// Bringing l[19] forward first and l[18] last leaves the slider image in front of the
		// marker.
		l[19].BringToFront();
		l[18].BringToFront();
		l[20].Text = Ct.str[42];
		l[20].Font = new Font("Source Han Sans SC Medium", 9f);
		l[20].Parent = l[18];
		l[20].Top = 22;
		int width = l[20].Width / 2;
		// Centres the caption in the 87 px slider: 87 / 2 = 43, minus half the text width, plus 2.
		l[20].Left = l[18].Width / 2 - width + 2;
		l[21].Font = new Font("Source Han Sans SC Medium", 10.5f);
		l[21].Top = l[2].Top;
		l[22].Text = Ct.str[42];
		l[22].Font = new Font("Source Han Sans SC Medium", 7.5f);
		l[22].ForeColor = Color.FromArgb(120, 255, 255, 255);
		l[22].Top = l[21].Bottom;
		int num3 = -20 - l[22].Width;
		l[22].Left = @base.Width + num3;
		// The same three handlers go on the slider image and on its caption, so a press on either
		// reaches them.
		l[18].MouseDown += OnMouseDown;
		l[18].MouseMove += OnMouseMove;
		l[18].MouseUp += OnMouseUp;
		l[20].MouseDown += OnMouseDown;
		l[20].MouseMove += OnMouseMove;
		l[20].MouseUp += OnMouseUp;
		base2.Controls.Add(button24);
		button24.AutoSize = false;
		Size size13 = new Size(28, 28);
		button24.Size = size13;
		button24.BackgroundImageLayout = ImageLayout.Stretch;
		button24.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
		button24.Text = " 24";
		button24.Font = new Font("Source Han Sans SC Medium", 12f);
		button24.ForeColor = Color.White;
		button24.BackColor = Color.FromArgb(0, 255, 255, 255);
		button24.TextAlign = ContentAlignment.MiddleCenter;
		// Buttons 24 and 27 sit on base2 at x = 58 and 104 (bias + 16, bias + 62), y = 58.
		Point location4 = new Point(bias + 16, 58);
		button24.Location = location4;
		base2.Controls.Add(button27);
		button27.AutoSize = false;
		Size size14 = new Size(28, 28);
		button27.Size = size14;
		button27.BackgroundImageLayout = ImageLayout.Stretch;
		button27.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
		button27.Text = " 27";
		button27.Font = new Font("Source Han Sans SC Medium", 12f);
		button27.ForeColor = Color.White;
		button27.BackColor = Color.FromArgb(0, 255, 255, 255);
		button27.TextAlign = ContentAlignment.MiddleCenter;
		Point location5 = new Point(bias + 62, 58);
		button27.Location = location5;
		// Positions the slider from the starting percentage; this has to come after the array is
		// filled, because Update reads l.
		Update();
	}

	/// <summary>
	/// Requires Set to have run, since it indexes l. Values below 1 become 0 and values above 99
	/// become 100; 1 to 99 pass unchanged. For 50: 50 * 325 / 100 = 162 with integer division, plus
	/// 42 gives 204 for the marker. The slider then goes to 162, which centres the 87 px image on
	/// the 3 px marker (162 + 43.5 = 204 + 1.5). At 100 the marker reaches 367, the upper track's
	/// right end.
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
		int width = l[7].Width;
		l[19].Left = percentage * width / 100 + bias;
		l[18].Left = l[19].Left - 42;
		l[21].Text = Convert.ToString(percentage) + "%";
		// Right-aligns the readout 20 px from the container's right edge, recomputed because the
		// text width changes with the number.
		int num = -20 - l[21].Width;
		l[21].Left = @base.Width + num;
		GC.KeepAlive(this);
	}
}
