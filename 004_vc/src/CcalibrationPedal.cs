/*
 * Builds and animates a pedal calibration overlay on a panel sized to its parent. Set creates
 * labels in groups: l[0]–l[2] form a header with a close button, and l[3]–l[5] with startb form a
 * notice page. l[6]–l[23] with finishb form a calibration page of four rows, each with a text, a
 * track, a bar and a draggable handle; Set ends with this page hidden. ShowNoticeAnimation fades
 * the header and notice in over blurred backdrops, and the Show/Hide methods switch groups. The
 * mouse handlers drag handles through the shared Module1.pedal_calibration_drag and
 * pedal_calibration_grab fields. The panel, labels and buttons are static, so Set must run before
 * any static method.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CcalibrationPedal
{
	public static MyPanel @base = new MyPanel();

	public Point location = new Point();

	public Control parent = new Control();

	public static MyLabel[] l;

	public static MyLabelFixedA startb = new MyLabelFixedA();

	public static MyLabelFixedA finishb = new MyLabelFixedA();

	public static Bitmap[] bmp;

	public void Set()
	{
		parent.Controls.Add(@base);
		@base.Size = parent.Size;
		MyLabel[] array = new MyLabel[25];
		l = array;
		for (int i = 0; i < 25; i++)
		{
			array[i] = new MyLabel();
			((Label)array[i]).AutoSize = false;
			@base.Controls.Add(array[i]);
		}
		l[0].Size = new Size(24, 24);
		((Label)l[0]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/calibration_0.png");
		l[0].Location = new Point(45, 30);
		((Label)l[1]).AutoSize = true;
		((Label)l[1]).Text = Ct.str[26];
		l[1].Font = new Font("Source Han Sans SC Medium", 13.5f);
		l[1].Location = new Point(l[0].Right + 5, l[0].Top);
		// Texts start at alpha 0 and stay invisible until ShowNoticeAnimation raises their alpha.
		l[1].ForeColor = Color.FromArgb(0, 255, 255, 255);
		l[2].Size = new Size(38, 38);
		((Label)l[2]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/close_0.png");
		int num = -18 - l[2].Width;
		// Right-aligns the 38px close button with an 18px margin, so X = base.Width - 56.
		l[2].Location = new Point(@base.Width + num, 25);
		// The close button and finishb both use OnClose, while startb uses BeginCalibration.
		l[2].MouseDown += OnClose;
		l[3].Size = new Size(468, 395);
		((Label)l[3]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/p1_0.png");
		l[3].Location = new Point(105, 100);
		l[4].Size = new Size(350, 70);
		((Label)l[4]).Text = Ct.str[27] + "\n" + Ct.str[28];
		l[4].Font = new Font("Source Han Sans SC Medium", 13.5f);
		l[4].Location = new Point(690, 154);
		l[4].ForeColor = Color.FromArgb(0, 255, 255, 255);
		l[5].Size = new Size(350, 70);
		((Label)l[5]).Text = Ct.str[29] + "\n" + Ct.str[30];
		l[5].Font = new Font("Source Han Sans SC Normal", 12f);
		l[5].ForeColor = Color.FromArgb(0, 121, 121, 121);
		l[5].Location = new Point(690, l[4].Bottom + 15);
		startb.Size = new Size(132, 36);
		((Label)startb).Text = Ct.str[31];
		startb.ForeColor = Color.FromArgb(0, 255, 0, 0);
		startb.wordcolor = Color.FromArgb(0, 255, 255, 255);
		startb.Set();
		startb.Location = new Point(690, 380);
		startb.MouseDown += BeginCalibration;
		@base.Controls.Add((Control)startb);
		l[6].Size = new Size(359, 303);
		((Label)l[6]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/p2_0.png");
		l[6].Location = new Point(105, 100);
		l[7].Size = new Size(500, 70);
		((Label)l[7]).Text = Ct.str[32] + "\n" + Ct.str[33];
		l[7].Font = new Font("Source Han Sans SC Medium", 13.5f);
		l[7].Location = new Point(524, 80);
		l[7].ForeColor = Color.FromArgb(0, 255, 255, 255);
		for (int j = 8; j < 12; j++)
		{
			((Label)l[j]).AutoSize = true;
			l[j].Font = new Font("Source Han Sans SC Normal", 12f);
			l[j].ForeColor = Color.FromArgb(0, 209, 209, 209);
			int num2 = j - 1;
			// Stacks each row text 40px below the one before; l[8] follows l[7], whose top of 80
			// and height of 70 put l[8] at Y 190.
			l[j].Location = new Point(l[num2].Left, l[num2].Bottom + 40);
		}
		((Label)l[8]).Text = Ct.str[12];
		((Label)l[9]).Text = Ct.str[13];
		((Label)l[10]).Text = Ct.str[14];
		((Label)l[11]).Text = Ct.str[15];
		for (int k = 12; k < 16; k++)
		{
			int num3 = k - 4;
			// A 9x15 handle sits 10px under row text k-4, and these handles are the only controls
			// wired to the drag handlers.
			l[k].Location = new Point(l[num3].Left, l[num3].Bottom + 10);
			l[k].Size = new Size(9, 15);
			l[k].BackColor = Color.FromArgb(0, 255, 0, 0);
			l[k].MouseDown += OnMouseDown;
			l[k].MouseMove += OnMouseMove;
			l[k].MouseUp += OnMouseUp;
		}
		for (int n = 16; n < 20; n++)
		{
			int num4 = n - 4;
			// A zero-width, 8px-tall bar starts 4px below its handle's top.
			l[n].Location = new Point(l[num4].Left, l[num4].Top + 4);
			l[n].Size = new Size(0, 8);
			l[n].BackColor = Color.FromArgb(0, 255, 0, 0);
		}
		for (int m = 20; m < 24; m++)
		{
			int num5 = m - 4;
			// Each 668x8 track takes the position of bar m-4. All four rows share one Left, so
			// l[20].Left bounds every handle in OnMouseMove.
			l[m].Location = new Point(l[num5].Left, l[num5].Top);
			l[m].Size = new Size(668, 8);
			((Label)l[m]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/p3_0.png");
		}
		finishb.Size = new Size(132, 36);
		((Label)finishb).Text = Ct.str[34];
		finishb.ForeColor = Color.FromArgb(0, 255, 0, 0);
		finishb.wordcolor = Color.FromArgb(0, 255, 255, 255);
		finishb.Set();
		finishb.Location = new Point(522, 500);
		finishb.MouseDown += OnClose;
		@base.Controls.Add((Control)finishb);
		// Only the calibration page is hidden, leaving the header and notice visible.
		HideCalibration();
	}

	public static void ShowNoticeAnimation()
	{
		bmp = new Bitmap[7];
		// The panel's grandparent must be a Form, otherwise this cast throws InvalidCastException.
		Form val = (Form)@base.Parent.Parent;
		for (int i = 0; i < 7; i++)
		{
			// Seven bitmaps from Module1.CreateBlurA over the form's bounds, with the last
			// argument running 0 to 6, become the backdrop frames.
			bmp[i] = Module1.CreateBlurA(val.Width, val.Height, val.Location.X, val.Location.Y, 1.0, 1.0, i);
		}
		@base.BackgroundImage = (Image)bmp[0];
		@base.Show();
		for (int j = 1; j < 3; j++)
		{
			@base.BackgroundImage = (Image)bmp[j];
			@base.Refresh();
			// Refresh repaints before each 15ms Sleep, which blocks the calling thread for every
			// frame.
			System.Threading.Thread.Sleep(15);
		}
		int num = 3;
		int num2 = 0;
		// k = 0, 2, 4, 6 selects icon frames while the backdrop advances through bmp[3]–bmp[6] and
		// the title alpha num2/10 goes 0, 51, 102, 153.
		for (int k = 0; k < 8; k += 2)
		{
			@base.BackgroundImage = (Image)bmp[num];
			((Label)l[0]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/calibration_" + Convert.ToString(k) + ".png");
			((Label)l[2]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/close_" + Convert.ToString(k) + ".png");
			l[1].ForeColor = Color.FromArgb(num2 / 10, 255, 255, 255);
			@base.Refresh();
			System.Threading.Thread.Sleep(15);
			num++;
			num2 += 510;
		}
		int num3 = 8;
		int num4 = 2040;
		while (true)
		{
			((Label)l[0]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/calibration_" + Convert.ToString(num3) + ".png");
			((Label)l[2]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/close_" + Convert.ToString(num3) + ".png");
			int num5 = num4 / 10;
			l[1].ForeColor = Color.FromArgb(num5, 255, 255, 255);
			l[2].ForeColor = Color.FromArgb(num5, 255, 255, 255);
			@base.Refresh();
			System.Threading.Thread.Sleep(15);
			num3 += 2;
			num4 += 510;
			// Runs twice, with frames 8 and 10 at alpha 204 and then 255; the next step gives 3060
			// and ends the loop, so alpha stays within 0–255.
			if (num4 > 2550)
			{
				break;
			}
		}
		int num6 = 1;
		// Ten steps: alpha n/10 rises 25, 51, … 255 while p1_1 to p1_10 play, with no sleep
		// between them.
		for (int n = 255; n <= 2550; n += 255)
		{
			((Label)l[3]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/calibration/p1_" + Convert.ToString(num6) + ".png");
			int num7 = n / 10;
			l[4].ForeColor = Color.FromArgb(num7, 255, 255, 255);
			l[5].ForeColor = Color.FromArgb(num7, 121, 121, 121);
			startb.ForeColor = Color.FromArgb(num7, 255, 0, 0);
			startb.wordcolor = Color.FromArgb(num7, 255, 255, 255);
			startb.Set();
			@base.Refresh();
			num6++;
		}
	}

	public void HideNotice()
	{
		// The notice group is l[3]–l[5] plus startb, and the calibration group below is l[6]–l[23]
		// plus finishb.
		for (int i = 3; i < 6; i++)
		{
			l[i].Hide();
		}
		startb.Hide();
	}

	public void HideCalibration()
	{
		for (int i = 6; i < 24; i++)
		{
			l[i].Hide();
		}
		finishb.Hide();
	}

	public void ShowNotice()
	{
		for (int i = 3; i < 6; i++)
		{
			l[i].Show();
		}
		startb.Show();
	}

	public void ShowCalibration()
	{
		for (int i = 6; i < 24; i++)
		{
			l[i].Show();
		}
		finishb.Show();
	}

	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		Module1.pedal_calibration_drag = true;
		// The grab point is relative to the pressed handle, so OnMouseMove keeps the cursor at the
		// same spot on it.
		Module1.pedal_calibration_grab = e.Location;
	}

	public void OnMouseMove(object sender, MouseEventArgs e)
	{
		if (Module1.pedal_calibration_drag)
		{
			MyLabel val = (MyLabel)sender;
			// The new Left is the cursor's X in panel coordinates minus the grab offset, e.g.
			// cursor 700 with grab 4 gives 696.
			int num = -Module1.pedal_calibration_grab.X + @base.PointToClient(Control.MousePosition).X;
			if (num < l[20].Left)
			{
				num = l[20].Left;
			}
			// This clamp caps X at the handle's current X, so a move never increases Left.
			if (num > val.Location.X)
			{
				num = val.Location.X;
			}
			val.Location = new Point(num, val.Location.Y);
		}
	}

	public void OnMouseUp(object sender, MouseEventArgs e)
	{
		// Clearing the flag makes later OnMouseMove calls ignore the mouse.
		Module1.pedal_calibration_drag = false;
	}
}
