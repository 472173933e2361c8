/*
 * Draws a horizontal slider for a wheel angle from 90° to 2520° and keeps a shared text field in
 * step with it. Set lays out a track with a thumb, plus an overlay panel holding a filled copy of
 * the track and a second thumb, and routes both thumbs' mouse events to the same handlers. A drag
 * starts in MouseDown, which stores the grab point in shared Module1 fields. MouseMoveC turns the
 * cursor position into a clamped fraction in value. Move then repositions both thumbs, resizes the
 * overlay so the fill ends at the thumb, and writes the angle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace BRAVOLIA
{
    public partial class Cpersonalize
    {
        /// <summary>
        /// Thumb x in pixels; Set uses this starting value of 170 directly, and Move later
        /// recomputes it from value.
        /// </summary>
        public int slider_location = 170;
        public int index = 0;
        /// <summary>
        /// Fraction 0..1 of the thumb's travel; the default 0.42 maps to (int)(0.42 * 2430 + 90) =
        /// 1110°.
        /// </summary>
        public double value = 0.42;
        public MyPanel @base = new MyPanel();
        public MyLabel label1 = new MyLabel();
        public MyLabel label2 = new MyLabel();
        public MyPanel trackbarC1 = new MyPanel();
        public MyPanel trackbarC2 = new MyPanel();
        public MyPanel trackbarC3 = new MyPanel();
        public MyPanel trackbarC4 = new MyPanel();
        public MyPanel trackbarC5 = new MyPanel();
        public MyPanel trackbarC6 = new MyPanel();
        public Point location;
        /// <summary>
        /// Image names under images/wheel_angle: png1 is the track, png2 is both thumbs, and png3
        /// is the filled track.
        /// </summary>
        public string png1 = "trackbarC1";
        public string png2 = "trackbarC2";
        public string png3 = "trackbarC3";
        public Control parent = new Control();
        public void Set()
        {
            this.parent.Controls.Add(this.@base);
            this.@base.Size = new System.Drawing.Size(415, 60);
            this.@base.Location = location;
            this.@base.Controls.Add(this.label1);
            this.@base.Controls.Add(this.label2);
            // The overlay trackbarC3 is added before the track, so it is drawn on top of it at the
            // same location.
            this.@base.Controls.Add(this.trackbarC3);
            this.@base.Controls.Add(this.trackbarC1);
            this.label1.Text = "MIN 90";
            this.label1.Location = new Point(4 + 4, 4);
            this.label1.Font = new System.Drawing.Font("Source Han Sans SC Normal", (float)7.5);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(102, 255, 255, 255);
            this.label1.AutoSize = true;
            this.label2.Text = "MAX 2520";
            this.label2.Location = new Point(166, 4);
            this.label2.Font = new System.Drawing.Font("Source Han Sans SC Normal", (float)7.5);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(102, 255, 255, 255);
            this.label2.AutoSize = true;
            this.trackbarC1.Size = new System.Drawing.Size(216, 20);
            this.trackbarC1.Location = new Point(4, 24);
            this.trackbarC1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/" + this.png1 + ".png");
            this.trackbarC1.Controls.Add(this.trackbarC2);
            this.trackbarC2.Size = new System.Drawing.Size(10, 16);
            this.trackbarC2.Location = new Point(slider_location, 2);
            this.trackbarC2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/" + this.png2 + ".png");
            // The overlay's width is the thumb's x plus 7, so it clips the full-width filled image
            // in trackbarC4 to end inside the 10-wide thumb.
            this.trackbarC3.Size = new Size(slider_location + 7, 20);
            this.trackbarC3.Location = this.trackbarC1.Location;
            this.trackbarC3.Controls.Add(this.trackbarC4);
            this.trackbarC4.Size = this.trackbarC1.Size;
            this.trackbarC4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/" + this.png3 + ".png");
            this.trackbarC4.Controls.Add(this.trackbarC5);
            // trackbarC5 copies trackbarC2's size and position so that a thumb stays visible and
            // can be grabbed above the overlay.
            this.trackbarC5.Size = this.trackbarC2.Size;
            this.trackbarC5.Location = this.trackbarC2.Location;
            this.trackbarC5.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/wheel_angle/" + this.png2 + ".png");
            this.trackbarC2.MouseDown += new MouseEventHandler(this.MouseDown);
            this.trackbarC2.MouseMove += new MouseEventHandler(this.MouseMoveC);
            this.trackbarC2.MouseUp += new MouseEventHandler(this.MouseUp);
            this.trackbarC5.MouseDown += new MouseEventHandler(this.MouseDown);
            this.trackbarC5.MouseMove += new MouseEventHandler(this.MouseMoveC);
            this.trackbarC5.MouseUp += new MouseEventHandler(this.MouseUp);
            GC.KeepAlive(this);
        }
        /// <summary>
        /// e.Location is relative to the pressed thumb, so grab holds the cursor's offset inside
        /// it; MouseMoveC subtracts that offset so the thumb does not jump.
        /// </summary>
        public void MouseDown(object sender, MouseEventArgs e)
        {
            Module1.personalize_drag = true;
            Module1.personalize_grab = e.Location;
            GC.KeepAlive(this);
        }
        public void MouseMoveC(object sender, MouseEventArgs e)
        {
            if (Module1.personalize_drag)
            {
                // Uses the screen cursor mapped into the track's client space rather than
                // e.Location, because the thumb itself moves under the cursor.
                Point p = Control.MousePosition;
                Point pos = trackbarC1.PointToClient(p);
                int temp = pos.X - Module1.personalize_grab.X;
                this.slider_location = temp;
                if (temp < 0)
                {
                    this.slider_location = 0;
                }
                // Travel is 216 - 10 = 206 pixels. For example, the cursor at track x 110 with
                // grab x 5 gives 105, which is inside the range.
                int range = trackbarC1.Width - trackbarC2.Width;
                if (slider_location > range)
                {
                    slider_location = trackbarC1.Width - trackbarC2.Width;
                }
                double F_value = slider_location;
                // value stays within 0..1: it is 0 at the left end and 1 at x 206.
                this.value = F_value / (trackbarC1.Width - trackbarC2.Width);
                this.Move();
            }
        }
        public void Move()
        {
            // Recomputing from value truncates; value 0.5 gives (int)103.0 = 103.
            this.slider_location = (int)(this.value * (double)(trackbarC1.Width - trackbarC2.Width));
            this.trackbarC2.Location = new Point(slider_location, trackbarC2.Location.Y);
            this.trackbarC5.Location = trackbarC2.Location;
            // The +7 keeps the fill ending under the thumb, as in Set.
            this.trackbarC3.Size = new System.Drawing.Size(slider_location + 7, trackbarC3.Height);
            // A NullReferenceException, such as one from a base with no parent, is swallowed so
            // the slider still moves; other exceptions pass through.
            try
            {
                // Value 0.5 gives 1215 + 90 = 1305°; 0 and 1 give the 90 and 2520 shown by the MIN
                // and MAX labels.
                this.@base.Parent.Controls[3].Controls[1].Text = Convert.ToString((int)(this.value * 2430 + 90)) + "°"; ;
            }
            catch(NullReferenceException)
            {

            }
            GC.KeepAlive(this);
        }
    }
}
