/*
 * Builds a settings block inside a caller-supplied parent: three mutually exclusive choice
 * buttons, an advanced button and a help icon, with the highlighted choice kept in step with a
 * numeric value. Set must run once, after location and parent are assigned, to create and wire the
 * controls. Switch then re-highlights one choice from value. The advanced button's press and
 * release handlers swap its image and open or restore the configuration window, and OnDraw paints
 * the help tooltip.
 */
using BRAVOLIA.Common;
using bravolia.Model;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace bravolia.Model
{
	public partial class Climithardness
	{
		/// <summary>
		/// Top-left of the block inside parent; only Set reads it, so it must be assigned before
		/// Set runs.
		/// </summary>
		public Point location;
		public int slider_location = 1;
		public int index = 15;
		/// <summary>
		/// Chooses which label Switch lights; the default 0.25 falls in the middle band, matching
		/// the middle label's initial on image.
		/// </summary>
		public double value = 0.25;
		public ToolTip tooltip = new ToolTip();
		public MyPanel @base = new MyPanel();
		public MyLabel name_label = new MyLabel();
		public MyLabel help = new MyLabel();
		public Label easyl = new Label();
		public Label defaultl = new Label();
		public Label hardl = new Label();
		public Label advanced = new Label();
		/// <summary>
		/// One configuration window lives as long as this object, so repeated releases of the
		/// advanced button reuse or restore it rather than creating new ones.
		/// </summary>
		public CconfigurationC configurationC = new CconfigurationC();
		public string text = Ct.str[86];
		/// <summary>
		/// Host that receives the block; replace it before Set, and for MouseUp it needs three
		/// ancestor controls above it.
		/// </summary>
		public Control parent = new Control();
		public void Set()
		{
			parent.Controls.Add(@base);
			@base.Controls.Add(name_label);
			@base.Controls.Add(easyl);
			@base.Controls.Add(defaultl);
			@base.Controls.Add(hardl);
			@base.Controls.Add(advanced);
			@base.Controls.Add(help);

			@base.Location = location;

			@base.Size = new Size(222, 110);

			name_label.Text = text;
			name_label.Location = new Point(0, 7);
			name_label.Font = new Font("Source Han Sans SC Normal", 9);
			name_label.ForeColor = Color.FromArgb(215, 255, 255, 255);
			name_label.AutoSize = true;

			// The row starts 2 pixels under the auto-sized title, so the title's text and AutoSize
			// must be set first; the three 66-pixel labels, spaced by 8, sit at x 0, 74 and 148
			// and end at 214 inside the 222-wide panel.
			easyl.Location = new Point(0, name_label.Bottom + 2);
			easyl.Text = Ct.str[70];
			easyl.Size = new Size(66, 28);
			easyl.TextAlign = ContentAlignment.MiddleCenter;
			easyl.ForeColor = Color.White;
			easyl.Font = new Font("Source Han Sans SC Medium", 9);
			easyl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/off.png");
			easyl.BackgroundImageLayout = ImageLayout.Stretch;
			easyl.MouseDown += new MouseEventHandler(OnMouseDown);

			defaultl.Location = new Point(easyl.Right + 8, name_label.Bottom + 2);
			defaultl.Text = Ct.str[71];
			defaultl.Size = new Size(66, 28);
			defaultl.TextAlign = ContentAlignment.MiddleCenter;
			defaultl.ForeColor = Color.White;
			defaultl.Font = new Font("Source Han Sans SC Medium", 9);
			defaultl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/on.png");
			defaultl.BackgroundImageLayout = ImageLayout.Stretch;
			defaultl.MouseDown += new MouseEventHandler(OnMouseDown);

			hardl.Location = new Point(defaultl.Right + 8, name_label.Bottom + 2);
			hardl.Text = Ct.str[72];
			hardl.Size = new Size(66, 28);
			hardl.TextAlign = ContentAlignment.MiddleCenter;
			hardl.ForeColor = Color.White;
			hardl.Font = new Font("Source Han Sans SC Medium", 9);
			hardl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/off.png");

			hardl.BackgroundImageLayout = ImageLayout.Stretch;
			hardl.MouseDown += new MouseEventHandler(OnMouseDown);

			advanced.Location = new Point(0, easyl.Bottom + 10);
			advanced.Text = Ct.str[73];
			advanced.Size = new Size(220, 36);
			advanced.TextAlign = ContentAlignment.MiddleCenter;
			advanced.ForeColor = Color.Red;
			advanced.Font = new Font("Source Han Sans SC Medium", 10.5f);
			advanced.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/restA.png");
			advanced.BackgroundImageLayout = ImageLayout.Stretch;
			advanced.MouseDown += new MouseEventHandler(MouseDown);
			advanced.MouseUp += new MouseEventHandler(MouseUp);

			// Placed right after the title's measured width, so it follows the text whatever its
			// length.
			help.Location = new Point(name_label.Width, 7);
			help.AutoSize = false;
			help.Size = new Size(16, 16);
			help.BackgroundImageLayout = ImageLayout.Stretch;
			help.BackgroundImage = new Bitmap(Application.StartupPath
				+ @"/images/helpA.png");
			tooltip.OwnerDraw = true;
			tooltip.Draw += new DrawToolTipEventHandler(OnDraw);
			tooltip.ShowAlways = true;
			tooltip.InitialDelay = 100;
			tooltip.AutoPopDelay = 1000000000;
			tooltip.ReshowDelay = 100;

			String string1 = Ct.str[234] + "\n" + Ct.str[235] + "\n" + " ";  //annoying, if \n is at the end, it shows twice like the string was highlighted

			tooltip.SetToolTip(help, string1);
		}
		/// <summary>
		/// Turns all three labels off, then lights exactly one by band: below 0.2 the first, 0.2 up
		/// to below 0.3 the second, 0.3 and above the third; for example 0.35 lights the third.
		/// </summary>
		public void Switch()
		{
			easyl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/off.png");
			defaultl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/off.png");
			hardl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/off.png");
			if (value < 0.2)
			{
				easyl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/on.png");
			}
			else if (value < 0.3)
			{
				defaultl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/on.png");
			}
			else
			{
				hardl.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/on.png");
			}
		}

		public void MouseDown(object sender, MouseEventArgs e)
		{
			advanced.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/pressedA.png");
		}
		public void MouseUp(object sender, MouseEventArgs e)
		{
			advanced.BackgroundImage = new Bitmap(Application.StartupPath
						   + @"/images/wheel_angle/restA.png");
			// Three levels above parent, passed as the owner for the configuration window; if any
			// level is missing, this line throws NullReferenceException.
			Control form = this.parent.Parent.Parent.Parent;
			// A minimized window is only restored; otherwise it is set up against form, shown and
			// kept above other windows.
			if (configurationC.WindowState == FormWindowState.Minimized)
			{
				configurationC.WindowState = FormWindowState.Normal;
			}
			else
			{
				configurationC.ShowConfigurationC(form);
				configurationC.Show();
				configurationC.TopMost = true;
			}
		}
		/// <summary>
		/// Owner-draw handler for the help tip: paints a dark background and a border, then draws
		/// the text in light gray offset 2,1 from the corner.
		/// </summary>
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
	}

}
