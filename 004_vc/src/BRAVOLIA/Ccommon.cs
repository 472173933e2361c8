/*
 * Builds a row of four image tiles for the wheel-angle presets 360°, 540°, 900° and 1080°, each
 * tile holding a white label under a dimmed copy of it, and marks one tile as selected. Set must
 * run first: it attaches the row to parent, lays out the tiles and labels, and wires each dimmed
 * label's MouseDown to a preset handler. Show1 to Show4 select one tile by giving it the
 * common_base image and hiding its dimmed label so the white one shows, then write the preset name
 * into a control reached through the row's parent. Switch maps the shared value onto degrees and
 * picks the matching preset, or clears the selection.
 */
using System;
using System.Drawing;
using System.Reflection.Emit;
using System.Windows.Forms;
namespace BRAVOLIA
{
    public partial class Ccommon
    {
        public int slider_location = 170;
        public int index = 0;
        /// <summary>
        /// Fraction read by Switch, which scales it as value * 2430 + 90, so 0 gives 90° and 1
        /// gives 2520°.
        /// </summary>
        public double value = 90;
        public MyPanel @base = new MyPanel();
        public MyPanel base1 = new MyPanel();
        public MyPanel base2 = new MyPanel();
        public MyPanel base3 = new MyPanel();
        public MyPanel base4 = new MyPanel();
        /// <summary>
        /// White labels, visible only where the dimmed label above them is hidden.
        /// </summary>
        public MyLabel l1_on = new MyLabel();
        public MyLabel l2_on = new MyLabel();
        public MyLabel l3_on = new MyLabel();
        public MyLabel l4_on = new MyLabel();
        /// <summary>
        /// Dimmed twins of the white labels in semi-transparent white; each one carries the click
        /// handler for its preset.
        /// </summary>
        public MyLabel l1_off = new MyLabel();
        public MyLabel l2_off = new MyLabel();
        public MyLabel l3_off = new MyLabel();
        public MyLabel l4_off = new MyLabel();
        /// <summary>
        /// Container that Set attaches the row to; assign the real one before calling Set.
        /// </summary>
        public Control parent = new Control();
        /// <summary>
        /// Position of the row inside parent, copied by Set, so it must be set before Set runs.
        /// </summary>
        public Point location;
        public void Set()
        {
            this.parent.Controls.Add(this.@base);
            this.@base.Controls.Add(this.base1);
            this.@base.Controls.Add(this.base2);
            this.@base.Controls.Add(this.base3);
            this.@base.Controls.Add(this.base4);
            // The dimmed labels are added before the white ones, so they hold lower indexes and
            // are drawn on top; hiding a dimmed label reveals the white label beneath it.
            this.base1.Controls.Add(this.l1_off);
            this.base2.Controls.Add(this.l2_off);
            this.base3.Controls.Add(this.l3_off);
            this.base4.Controls.Add(this.l4_off);
            this.base1.Controls.Add(this.l1_on);
            this.base2.Controls.Add(this.l2_on);
            this.base3.Controls.Add(this.l3_on);
            this.base4.Controls.Add(this.l4_on);
            // The row is 223 wide; the tiles are 52 square at x 0, 58, 114 and 162.
            this.@base.Size = new System.Drawing.Size(223, 52);
            this.@base.Location = location;
            this.base1.Size = new Size(52, 52);
            this.base1.Location = new Point(0, 0);
            this.base1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base2.Size = new Size(52, 52);
            this.base2.Location = new Point(58, 0);
            this.base2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base3.Size = new Size(52, 52);
            this.base3.Location = new Point(114, 0);
            this.base3.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/common_base.png");
            this.base4.Size = new Size(52, 52);
            this.base4.Location = new Point(162, 0);
            this.base4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.l1_on.Text = "360°";
            this.l1_on.AutoSize = true;
            this.l1_on.ForeColor = System.Drawing.Color.White;
            this.l1_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            // Centres the AutoSize label about x 30 by subtracting half its current width; for
            // example, a label 40 pixels wide lands at x 10.
            this.l1_on.Location = new Point(30 - this.l1_on.Width / 2, 16);
            this.l1_off.Text = "360°";
            this.l1_off.AutoSize = true;
            this.l1_off.ForeColor = System.Drawing.Color.FromArgb(178, 255, 255, 255);
            this.l1_off.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9F);
            this.l1_off.Location = new Point(30 - this.l1_off.Width / 2, 16);
            this.l1_off.MouseDown += new MouseEventHandler(onShow360);
            this.l2_on.Text = "540°";
            this.l2_on.AutoSize = true;
            this.l2_on.ForeColor = System.Drawing.Color.White;
            this.l2_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            this.l2_on.Location = new Point(30 - this.l1_off.Width / 2, 16);
            this.l2_off.Text = "540°";
            this.l2_off.AutoSize = true;
            this.l2_off.ForeColor = System.Drawing.Color.FromArgb(178, 255, 255, 255);
            this.l2_off.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            this.l2_off.Location = new Point(30 - this.l1_off.Width / 2, 16);
            this.l2_off.MouseDown += new MouseEventHandler(onShow540);
            this.l3_on.Text = "900°";
            this.l3_on.AutoSize = true;
            this.l3_on.ForeColor = System.Drawing.Color.White;
            this.l3_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            this.l3_on.Location = new Point(30 - this.l1_off.Width / 2, 16);
            this.l3_off.Text = "900°";
            this.l3_off.AutoSize = true;
            this.l3_off.ForeColor = System.Drawing.Color.FromArgb(178, 255, 255, 255);
            this.l3_off.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            this.l3_off.Location = new Point(30 - this.l1_off.Width / 2, 16);
            this.l3_off.MouseDown += new MouseEventHandler(onShow900);
            // Hiding the 900° dimmed label, together with the highlight image given to base3
            // above, makes 900° the selected preset when the row first appears.
            this.l3_off.Hide();
            this.l4_on.Text = "1080°";
            this.l4_on.AutoSize = true;
            this.l4_on.ForeColor = System.Drawing.Color.White;
            this.l4_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            this.l4_on.Location = new Point(30 - this.l4_on.Width / 2, 16);
            this.l4_off.Text = "1080°";
            this.l4_off.AutoSize = true;
            this.l4_off.ForeColor = System.Drawing.Color.FromArgb(178, 255, 255, 255);
            this.l4_off.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
            this.l4_off.Location = new Point(30 - this.l4_off.Width / 2, 16);
            this.l4_off.MouseDown += new MouseEventHandler(onShow1080);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Selects the 360° tile: base1 gets the highlight image and the others the plain one, and
        /// only base1's dimmed label is hidden, so the other three stay clickable.
        /// </summary>
        public void Show1()
        {
            this.base1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/common_base.png");
            this.base2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base3.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.l1_off.Hide();
            this.l2_off.Show();
            this.l3_off.Show();
            this.l4_off.Show();
            // Writes the preset name into the second child of the parent's fourth child; the
            // parent must have at least four children and that child at least two.
            this.@base.Parent.Controls[3].Controls[1].Text = "360°";
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Same pattern as Show1, for the 540° tile on base2.
        /// </summary>
        public void Show2()
        {
            this.base1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/common_base.png");
            this.base3.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.l1_off.Show();
            this.l2_off.Hide();
            this.l3_off.Show();
            this.l4_off.Show();
            this.@base.Parent.Controls[3].Controls[1].Text = "540°";
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Same pattern as Show1, for the 900° tile on base3.
        /// </summary>
        public void Show3()
        {
            this.base1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base3.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/common_base.png");
            this.base4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.l1_off.Show();
            this.l2_off.Show();
            this.l3_off.Hide();
            this.l4_off.Show();
            this.@base.Parent.Controls[3].Controls[1].Text = "900°";
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Same pattern as Show1, for the 1080° tile on base4.
        /// </summary>
        public void Show4()
        {
            this.base1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base3.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
            this.base4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/common_base.png");
            this.l1_off.Show();
            this.l2_off.Show();
            this.l3_off.Show();
            this.l4_off.Hide();
            this.@base.Parent.Controls[3].Controls[1].Text = "1080°";
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Derives degrees from value and selects a preset tile only on an exact match, then
        /// overwrites the shared text with the number itself.
        /// </summary>
        public void Switch()
        {
            // The cast truncates: value 0.42 gives 1020.6 + 90 = 1110.6, so rotate is 1110, which
            // matches no preset.
            int rotate = (int)(this.value * 2430 + 90);
            if (rotate == 360)
            {
                this.Show1();
            }
            else if (rotate == 540)
            {
                this.Show2();
            }
            else if (rotate == 900)
            {
                this.Show3();
            }
            else if (rotate == 1080)
            {
                this.Show4();
            }
            else
            {
                this.base1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
                this.base2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
                this.base3.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
                this.base4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/none.png");
                this.l1_off.Show();
                this.l2_off.Show();
                this.l3_off.Show();
                this.l4_off.Show();
            }
            // The numeric angle goes to child 1 of the same container, where Show1..Show4 write
            // the preset name. It depends on that container's child order.
            this.@base.Parent.Controls[3].Controls[1].Text = rotate.ToString() + "°";
            GC.KeepAlive(this);
        }
    }
}
