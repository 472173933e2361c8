/*
 * Implements a horizontal drag slider that maps a 0 to 1 value onto a degree readout, alongside a
 * title, a help tooltip, a sync button and an overlay textbox for typed input. Set builds
 * everything into parent. Pressing either thumb copy starts a drag recorded in Module1 state, and
 * MouseMoveD turns the cursor position into value. Move derives the thumb position, the filled
 * width and the readout from value. Clicking the readout reveals the textbox over it, and Enter
 * hands focus back to the track.
 */
using BRAVOLIA.Common;
using bravolia.Model;
using System;
using System.Windows.Forms;
using System.Drawing;
namespace bravolia.Model
{
	public partial class TrackBarD
	{
		public Point location;
		public int slider_location = 67;
		public int index = 12;
		/// <summary>
		/// Fraction of the track from 0 to 1; Move places the thumb and writes the readout from it,
		/// so set it before calling Move.
		/// </summary>
		public double value = 0.42;
		public ToolTip tooltip = new ToolTip();
		public MyPanel base_panel = new MyPanel();
		public MyLabel name_label = new MyLabel();
		public MyPanel textbox_panel = new MyPanel();
		public MyTextBoxA textbox = new MyTextBoxA();
		public MyPanel percentage_panel = new MyPanel();
		public MyLabel percentage_label = new MyLabel();

		public MyPanel trackbarD1 = new MyPanel();
		public MyPanel trackbarD2 = new MyPanel();
		public MyPanel trackbarD3 = new MyPanel();
		public MyPanel trackbarD4 = new MyPanel();
		public MyPanel trackbarD5 = new MyPanel();
		public MyPanel trackbarD6 = new MyPanel();

		public MyLabel help = new MyLabel();

		public Label sync = new Label();
		public string text = Ct.str[85];
		/// <summary>
		/// Image names under images/wheel_angle: png1 is the empty track, png2 the thumb and png3
		/// the filled track.
		/// </summary>
		public string png1 = "trackbarD1";
		public string png2 = "trackbarD2";
		public string png3 = "trackbarD3";
		public Control parent = new Control();

		public void Set()
		{
			parent.Controls.Add(base_panel);
			base_panel.Size = new Size(222, 68);
			base_panel.Location = location;
			base_panel.Controls.Add(name_label);
			base_panel.Controls.Add(textbox_panel);
			base_panel.Controls.Add(percentage_panel);
			// trackbarD3 is added before trackbarD1, so it sits above it in z-order and its fill
			// covers the left part of the track.
			base_panel.Controls.Add(trackbarD3);
			base_panel.Controls.Add(trackbarD1);
			base_panel.Controls.Add(sync);
			base_panel.Controls.Add(help);


			name_label.Text = text;
			name_label.Location = new Point(0, 7);
			name_label.Font = new Font("Source Han Sans SC Normal", 9);
			name_label.ForeColor = Color.FromArgb(215, 255, 255, 255);
			name_label.AutoSize = true;

			sync.Location = new Point(0, name_label.Bottom + 2);
			sync.Text = Ct.str[192];
			sync.Size = new Size(46, 28);
			sync.TextAlign = ContentAlignment.MiddleCenter;
			sync.ForeColor = Color.White;
			sync.Font = new Font("Source Han Sans SC Medium", 9);
			sync.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/sync_off.png");
			sync.BackgroundImageLayout = ImageLayout.Stretch;
			sync.MouseDown += new MouseEventHandler(Sync);

			percentage_panel.Location = new Point(172, 0);
			percentage_panel.Size = new Size(48, 24);
			percentage_panel.Controls.Add(percentage_label);
			percentage_label.Location = new Point(14, 4);
			percentage_label.Font = new Font("Source Han Sans SC Medium", 9);
			percentage_label.ForeColor = Color.FromArgb(215, 255, 255, 255);
			percentage_label.Text = "42%";
			// This panel exactly overlays the readout and stays hidden until SetFeature shows it.
			textbox_panel.Location = percentage_panel.Location;
			textbox_panel.Size = percentage_panel.Size;
			textbox_panel.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/textboxB.png");
			textbox_panel.Controls.Add(textbox);
			percentage_label.MouseDown += new MouseEventHandler(SetFeature);
			textbox_panel.Hide();

			textbox.Location = new Point(12, 2);
			textbox.Width = 35;
			textbox.Height = 20;
			textbox.BackColor = Color.Red;
			textbox.ForeColor = Color.White;
			textbox.Font = new Font("Source Han Sans SC Medium", 9);
			textbox.BorderStyle = BorderStyle.None;
			textbox.MaxLength = 4;
			textbox.Multiline = false;
			textbox.LostFocus += new EventHandler(OnLostFocus);
			textbox.KeyDown += new KeyEventHandler(OnKeyDown);

			trackbarD1.Size = new Size(164, 20);
			trackbarD1.Location = new Point(58, 36);
			trackbarD1.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/wheel_angle/" + png1 + ".png");
			trackbarD1.Controls.Add(trackbarD2);

			trackbarD2.Size = new Size(10, 16);
			trackbarD2.Location = new Point(slider_location, 2);
			trackbarD2.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/wheel_angle/" + png2 + ".png");
			trackbarD2.MouseDown += new MouseEventHandler(MouseDown);
			trackbarD2.MouseMove += new MouseEventHandler(MouseMoveD);
			trackbarD2.MouseUp += new MouseEventHandler(MouseUp);

			// Clip window over the track: its width of slider_location + 7 reveals the full-size
			// fill image in trackbarD4 only up to 7 pixels into the thumb, so the fill grows as
			// the thumb moves.
			trackbarD3.Size = new Size(slider_location + 7, 20);
			trackbarD3.Location = trackbarD1.Location;
			trackbarD3.Controls.Add(trackbarD4);

			trackbarD4.Size = trackbarD1.Size;
			trackbarD4.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/wheel_angle/" + png3 + ".png");
			trackbarD4.Controls.Add(trackbarD5);

			// Second thumb copy inside the clipped fill, kept at trackbarD2's position so the
			// thumb shows above the fill; both copies drive the same drag.
			trackbarD5.Size = trackbarD2.Size;
			trackbarD5.Location = trackbarD2.Location;
			trackbarD5.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/wheel_angle/" + png2 + ".png");
			trackbarD5.MouseDown += new MouseEventHandler(MouseDown);
			trackbarD5.MouseMove += new MouseEventHandler(MouseMoveD);
			trackbarD5.MouseUp += new MouseEventHandler(MouseUp);

			help.Location = new Point(name_label.Width, 7);
			help.AutoSize = false;
			help.Size = new Size(16, 16);
			help.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/helpA.png");
			tooltip.OwnerDraw = true;
			tooltip.Draw += new DrawToolTipEventHandler(OnDraw);
			tooltip.ShowAlways = true;
			tooltip.InitialDelay = 100;
			tooltip.AutoPopDelay = 1000000000;
			tooltip.ReshowDelay = 100;

			String string1 = Ct.str[240] + "\n" + Ct.str[241] + "\n" + " ";  //annoying, if \n is at the end, it shows twice like the string was highlighted

			tooltip.SetToolTip(help, string1);
		}
		public void MouseDown(object sender, MouseEventArgs e)
		{
			// Drag state is kept in Module1 rather than in this object; the grab point is the
			// cursor's offset inside the pressed thumb.
			Module1.trackbarD_drag = true;
			Module1.trackbarD_grab = e.Location;
		}
		public void MouseMoveD(object sender, MouseEventArgs e)
		{

			if (Module1.trackbarD_drag)
			{
				// Uses the screen cursor converted to track coordinates rather than e.Location,
				// which is relative to whichever thumb copy raised the event.
				Point mouse = Control.MousePosition;
				Point point = trackbarD1.PointToClient(mouse);
				// Subtracting the grab offset keeps the same spot of the thumb under the cursor;
				// the result is clamped to 0..154, the 164-pixel track less the 10-pixel thumb.
				int i = point.X - Module1.trackbarD_grab.X;
				slider_location = i;
				if (i < 0)
				{
					slider_location = 0;
				}
				int i1 = trackbarD1.Width - trackbarD2.Width;
				if (slider_location > i1)
				{
					slider_location = trackbarD1.Width - trackbarD2.Width;
				}
				double j = slider_location;
				// Example: the cursor at x 100 in the track with a grab offset of 4 gives 96, so
				// value becomes 96 / 154, about 0.623.
				value = j / (trackbarD1.Width - trackbarD2.Width);

				Move();
			}
		}
		public void OnDraw(object sender, DrawToolTipEventArgs e)
		{
			Point point;
			PointF point2;
			Font font = new System.Drawing.Font("Source Han Sans SC Normal", 10);
			((ToolTip)sender).BackColor = Color.FromArgb(54, 54, 54);
			e.DrawBackground();
			e.DrawBorder();
			point = new Point(2, 1);
			point2 = new PointF(point.X, point.Y);
			e.Graphics.DrawString(e.ToolTipText, font, Brushes.LightGray, point2);
		}
		public void SetFeature(object sender, MouseEventArgs e)
		{
			textbox_panel.Show();
			textbox.Focus();
		}
		/// <summary>
		/// Moving focus to the track makes the textbox lose focus, which runs OnLostFocus.
		/// </summary>
		public void OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				trackbarD1.Focus();
			}
		}
		/// <summary>
		/// Derives everything from value over the 154-pixel travel: value 0.5 gives slider_location
		/// 77, a fill width of 84 and a readout of 0.5 * 2430 + 90 = 1305°; the readout spans 90°
		/// at 0 up to 2520° at 1.
		/// </summary>
		public void Move()
		{
			double i = trackbarD1.Width - trackbarD2.Width;
			slider_location = (int)(value * i);
			trackbarD2.Location = new Point(slider_location, trackbarD2.Location.Y);
			trackbarD5.Location = trackbarD2.Location;
			trackbarD3.Size = new Size(slider_location + 7, trackbarD3.Height);
			// A NullReferenceException while writing the readout leaves the text unchanged; the
			// thumb and fill have already moved.
			try
			{
				percentage_label.Text = Convert.ToString((int)(value * 2430.0 + 90.0)) + "°";
			}
			catch (NullReferenceException)
			{
				return;
			}

		}
	}

}
