/*
 * Builds a clutch-axis settings panel out of labels and positions a slider marker along a track
 * from a 0–100 percentage. Set does the building: it adds @base to parent, places two layers of
 * the same size (base1 and base2) inside it, and fills the static array l with 40 labels wired to
 * mouse handlers. It then calls Update, which clamps percentage and moves the red line l[19] and
 * the slider l[18], then refreshes the text in l[21]. Since l and both buttons are static, each
 * Set call replaces the labels that every instance's Update reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Caxis_input_FX
{
	public Control parent;
	public Point location;
	public int percentage;
	public int bias;
	public MyLabel @base;
	public MyLabel base1;
	public MyLabel base2;
	public MyLabelAuto calibrationb;
	/// <summary>
	/// This stays null until Set runs, so calling Update first throws NullReferenceException.
	/// </summary>
	public static MyLabel[] l;
	/// <summary>
	/// These are created once per type and shared by all instances. Each Set adds them to its own
	/// base2, which moves them away from any earlier parent.
	/// </summary>
	public static Label button24 = new MyLabel();
	public static Label button27 = new MyLabel();
	public int clutch_mode;
	public bool isAdjusting;

	/// <summary>
	/// The caller must replace parent and assign location before calling Set. Otherwise the panel
	/// is added to this detached placeholder control.
	/// </summary>
	public Caxis_input_FX()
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
		@base.Left = this.location.X - bias;
		// With the default bias of 42, the width is 522.
		@base.Size = new Size(bias + 480, 210);
		base1.Size = @base.Size;
		base2.Size = @base.Size;

		@base.Controls.Add(base1);
		@base.Controls.Add(base2);

		l = new MyLabel[40];
		for (int i2 = 0; i2 < l.Length; i2++)
		{
			l[i2] = new MyLabel();
			l[i2].AutoSize = true;
			base1.Controls.Add(l[i2]);
			l[i2].ForeColor = Color.White;
			l[i2].Left = bias;
			l[i2].BackColor = Color.FromArgb(0, 255, 255, 255);
			l[i2].Font = new Font("Source Han Sans SC Normal", 10.5f);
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
		// Right-aligns l[5] 75 px from the right edge using its width after the text is set. For
		// example, a width of 60 gives X = 522 − 75 − 60 = 387.
		int num = -75 - l[5].Width;
		Point location = new Point(@base.Width + num, 2);
		l[5].Location = location;
		calibrationb.Text = Ct.str[41];
		calibrationb.Height = 24;
		calibrationb.wordcolor = Color.White;
		calibrationb.ForeColor = Color.FromArgb(66, 255, 255, 255);
		calibrationb.backcolor = Color.FromArgb(25, 255, 255, 255);
		// This depends on l[0] already having its text and larger font, because its Right edge
		// comes from that measured size.
		calibrationb.Left = l[0].Right + 5;
		calibrationb.Set();
		calibrationb.MouseDown += StartCalibration;
		base1.Controls.Add(calibrationb);

		for (int j2 = 6; j2 < 12; j2++)
		{
			l[j2].AutoSize = false;
			l[j2].BackColor = Color.Red;
		}

		for (int k2 = 6; k2 < 9; k2++)
		{
			l[k2].Top = 96;
		}

		l[6].Size = new Size(2, 12);
		l[7].Size = new Size(325, 12);
		l[7].BackColor = Color.FromArgb(38, 255, 255, 255);
		l[8].Size = new Size(2, 12);
		// Places the end cap flush with the track's right edge, at 42 + 325 = 367 by default.
		l[8].Left = l[7].Right;

		for (int l2 = 9; l2 < 12; l2++)
		{
			l[l2].Top = 170;
		}

		l[9].Size = new Size(2, 12);
		l[10].Size = new Size(325, 12);
		l[10].BackColor = Color.FromArgb(38, 255, 255, 255);
		l[11].Size = new Size(2, 12);
		l[11].Left = l[10].Right;

		#region syn_mode
		l[12].AutoSize = false;
		l[12].Size = new Size(131, 73);
		l[12].Top = l[7].Top + 6;
		l[12].Left = l[7].Right;
		// Bitmap throws if this file is missing beside the executable.
		l[12].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cwheels/syn_on_icon.png");
		l[13].Text = Ct.str[192];
		l[13].Parent = l[12];
		l[13].Top = 24;
		l[13].Left = 105 - l[13].Width / 2;
		l[12].MouseDown += OnSwitchMode;
		l[13].MouseDown += OnSwitchMode;
		#endregion

		#region switchbutton
		l[14].AutoSize = false;
		l[14].Size = new Size(32, 16);
		l[14].Location = new Point(bias + 417, 6);
		l[14].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/off_icon.png");
		l[14].MouseDown += SwitchToButton;

		for (int m = 15; m < 18; m++)
		{
			l[m].Parent = base2;
		}

		l[15].Text = Ct.str[35];
		l[15].Font = new Font("Source Han Sans SC Normal", 13.5f);
		l[16].Text = Ct.str[40];
		int num3 = -75 - l[5].Width;
		Point location3 = new Point(@base.Width + num3, 2);
		l[16].Location = location3;

		l[17].AutoSize = false;
		l[17].Size = new Size(32, 16);
		l[17].Location = new Point(bias + 417, 6);
		l[17].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/on_icon.png");
		l[17].MouseDown += SwitchToAxis;

		for (int n = 18; n < 23; n++)
		{
			l[n].Parent = base1;
		}
		#endregion

		l[18].AutoSize = false;
		l[18].Size = new Size(87, 62);
		l[18].Top = l[7].Bottom;
		l[18].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cwheels/clutch_slider.png");
		l[19].AutoSize = false;
		l[19].Size = new Size(3, 86);
		l[19].BackColor = Color.Red;
		l[19].Top = l[7].Top;
		// The order matters: l[18] is brought forward last, so the slider is drawn above the red
		// line.
		l[19].BringToFront();
		l[18].BringToFront();
		l[20].Text = Ct.str[42];
		l[20].Font = new Font("Source Han Sans SC Medium", 9f);
		l[20].Parent = l[18];
		l[20].Top = 22;
		// Centres the caption inside the 87 px slider, shifted 2 px to the right.
		l[20].Left = l[18].Width / 2 - l[20].Width / 2 + 2;
		l[21].Font = new Font("Source Han Sans SC Medium", 10.5f);
		l[21].Top = l[2].Top;
		l[22].Text = Ct.str[42];
		l[22].Font = new Font("Source Han Sans SC Medium", 7.5f);
		l[22].ForeColor = Color.FromArgb(120, 255, 255, 255);
		l[22].Top = l[21].Bottom;
		int num5 = -20 - l[22].Width;
		l[22].Left = @base.Width + num5;
		l[18].MouseDown += OnMouseDown;
		l[18].MouseMove += OnMouseMove;
		l[18].MouseUp += OnMouseUp;
		l[20].MouseDown += OnMouseDown;
		l[20].MouseMove += OnMouseMove;
		l[20].MouseUp += OnMouseUp;

		#region buttons
		base2.Controls.Add(button24);
		button24.AutoSize = false;
		button24.Size = new Size(28, 28);
		button24.BackgroundImageLayout = ImageLayout.Stretch;
		button24.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cwheels/button_off.png");
		button24.Text = " 24";
		button24.Font = new Font("Source Han Sans SC Medium", 12f);
		button24.ForeColor = Color.White;
		button24.BackColor = Color.FromArgb(0, 255, 255, 255);
		button24.TextAlign = ContentAlignment.MiddleCenter;
		button24.Location = new Point(bias +16, 58);

		base2.Controls.Add(button27);
		button27.AutoSize = false;
		button27.Size = new Size(28, 28);
		button27.BackgroundImageLayout = ImageLayout.Stretch;
		button27.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cwheels/button_off.png");
		button27.Text = " 27";
		button27.Font = new Font("Source Han Sans SC Medium", 12f);
		button27.ForeColor = Color.White;
		button27.BackColor = Color.FromArgb(0, 255, 255, 255);
		button27.TextAlign = ContentAlignment.MiddleCenter;
		button27.Location = new Point(bias + 62, 58);
		#endregion

		// Positions the slider from the current percentage, which is 50 by default.
		Update();
	}

	public override void Update()
	{
		// Values below 1 become 0 and values above 99 become 100, so for example −5 becomes 0 and
		// 150 becomes 100. Values from 1 to 99 pass through unchanged.
		if (percentage < 1)
		{
			percentage = 0;
		}
		if (percentage > 99)
		{
			percentage = 100;
		}
		int num = l[7].Width;
		// Multiplying before dividing keeps integer precision. For example, 50 × 325 / 100 = 162,
		// plus 42 gives a line at 204, and the slider then sits at 162, roughly centred on the
		// line.
		l[19].Left = percentage * num / 100 + bias;
		l[18].Left = l[19].Left - 42;
		l[21].Text = Convert.ToString(percentage) + "%";
		int num2 = -20 - l[21].Width;
		// The text is set first so that its new width right-aligns it 20 px from the panel edge.
		l[21].Left = @base.Width + num2;
	}
}
