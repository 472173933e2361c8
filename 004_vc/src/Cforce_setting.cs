/*
 * Adds a force button to the brake panel that opens a popup slider and shows its value as a
 * percentage, both beside the button and inside the popup. All the parts sit in the static array
 * l, so every instance shares the same nine labels. Set must run before any handler, because each
 * handler indexes into that array. OnSwitch shows the popup and gives it focus; losing focus, or
 * clicking the overlay l[8], hides it. Dragging the knob l[6] moves it, resizes the red bar l[7]
 * and rewrites both percentage labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Cforce_setting
{
    public void Set()
    {
        Cpedal_panel.brake.@base.Controls.Add(forceb);
        forceb.Image = new Bitmap(Application.StartupPath + "/images/force_icon.png");
        forceb.ForeColor = Color.FromArgb(27, 27, 27);
        forceb.Text = Ct.str[139];
        forceb.Set();
        // forceb.Set() runs first so the width is final; the button is right-aligned 9 px inside
        // the brake panel.
        forceb.Location = new Point(Cpedal_panel.brake.@base.Width -9 - forceb.Width, 44);
        forceb.MouseDown += new MouseEventHandler(this.OnSwitch);

        Cforce_setting.l = new MyLabel[9];
        int num = 0;
        // All nine labels are created and added to the brake panel first, so later lines can
        // reparent l[4]..l[7] into l[2] and position the rest against forceb.
        do
        {
            Cforce_setting.l[num] = new MyLabel();
            Cforce_setting.l[num].AutoSize = false;
            Cpedal_panel.brake.@base.Controls.Add(Cforce_setting.l[num]);
            Cforce_setting.l[num].BringToFront();
            num++;
        }
        while (num < 9);

        Cforce_setting.l[1].AutoSize = true;
        Cforce_setting.l[1].Text = "100%";
        Cforce_setting.l[1].Font = new Font("Source Han Sans SC Normal", 9f);
        // AutoSize and Text are set before Width is read, so the label ends 5 px left of forceb;
        // l[0] is then placed 5 px left of l[1] on the same row.
        Cforce_setting.l[1].Location = new Point(forceb.Left + -5 - Cforce_setting.l[1].Width,  Cpedal_panel.brake.namel.Top + 45);
        Cforce_setting.l[1].ForeColor = Color.FromArgb(169, 169, 169);
        Cforce_setting.l[0].AutoSize = true;
        Cforce_setting.l[0].Text = Ct.str[140];
        Cforce_setting.l[0].Font = new Font("Source Han Sans SC Medium", 9f);
        Cforce_setting.l[0].Location = new Point(Cforce_setting.l[1].Left + -5 - Cforce_setting.l[0].Width, Cforce_setting.l[1].Top);
        Cforce_setting.l[2].Size = new Size(300, 57);
        Cforce_setting.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/force_setting_base.png");
        Cforce_setting.l[2].Location = new Point(forceb.Right+ -1 - Cforce_setting.l[2].Width, forceb.Bottom);
        Cforce_setting.l[2].LostFocus += new EventHandler(this.OnLostFocus);
        Cforce_setting.l[3].Size = new Size(forceb.Width - 2, 10);
        // A 10 px strip in forceb's text colour straddles the button's bottom edge, 5 px above and
        // 5 px below, and is shown and hidden together with the popup.
        Cforce_setting.l[3].Location = new Point(forceb.Left + 1, forceb.Bottom - 5);
        Cforce_setting.l[3].BackColor = Color.FromArgb(27, 27, 27);
        Cforce_setting.l[4].Parent = Cforce_setting.l[2];
        Cforce_setting.l[4].AutoSize = true;
        Cforce_setting.l[4].ForeColor = Color.FromArgb(169, 169, 169);
        Cforce_setting.l[4].Text = Ct.str[141];
        Cforce_setting.l[4].Font = new Font("Source Han Sans SC Normal", 8f);
        Cforce_setting.l[4].Location = new Point(5, 10);
        Cforce_setting.l[5].Parent = Cforce_setting.l[2];
        Cforce_setting.l[5].AutoSize = true;
        Cforce_setting.l[5].Text = "100%";
        Cforce_setting.l[5].Font = new Font("Source Han Sans SC Medium", 8f);
        Cforce_setting.l[5].Location = new Point(Cforce_setting.l[2].Width + -4 - Cforce_setting.l[5].Width, 10);
        Cforce_setting.l[6].Parent = Cforce_setting.l[2];
        Cforce_setting.l[6].Size = new Size(20, 20);
        // The knob starts at x = 273, the right end of its drag range, which matches the initial
        // "100%" texts.
        Cforce_setting.l[6].Location = new Point(273, 31);
        Cforce_setting.l[6].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/sliderB.png");
        Cforce_setting.l[6].MouseDown += new MouseEventHandler(this.OnMouseDown);
        Cforce_setting.l[6].MouseMove += new MouseEventHandler(this.OnMouseMove);
        Cforce_setting.l[6].MouseUp += new MouseEventHandler(this.OnMouseUp);
        Cforce_setting.l[7].Parent = Cforce_setting.l[2];
        // The bar runs from x = 6 to the knob's right edge: 273 + 20 - 6 = 287 px wide.
        Cforce_setting.l[7].Size = new Size(Cforce_setting.l[6].Right - 6, 8);
        Cforce_setting.l[7].Location = new Point(6, 37);
        Cforce_setting.l[7].BackColor = Color.Red;
        Cforce_setting.l[2].Hide();
        Cforce_setting.l[3].Hide();
        num = 2;
        do
        {
            Cforce_setting.l[num].Name = "ManualHide";
            num++;
        }
        while (num < 8);
        // This overlay covers forceb (2 px shorter) and is shown only while the popup is open, so
        // a second click on the button lands here and closes the popup.
        Cforce_setting.l[8].MouseDown += new MouseEventHandler(OffSwitch);
        Cforce_setting.l[8].Size = forceb.Size;
        Cforce_setting.l[8].Height = Cforce_setting.l[8].Height - 2;
        forceb.Controls.Add(Cforce_setting.l[8]);
        Cforce_setting.l[8].Hide();
    }

    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Module1.force_setting_drag = true;
        // The press point inside the knob is kept so that dragging preserves that offset instead
        // of snapping the knob's corner to the pointer.
        Module1.force_setting_grab = e.Location;
    }

    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.force_setting_drag)
        {
            MyLabel myLabel = (MyLabel)sender;
            Point p = Control.MousePosition;
            Point p2 = Cforce_setting.l[2].PointToClient(p);
            // The screen pointer is converted to l[2] coordinates and the grab offset is
            // subtracted; the result is then clamped to 7..273, the range the percentage formula
            // assumes.
            int num = p2.X - Module1.force_setting_grab.X;
            if (num < 7)
            {
                num = 7;
            }
            else if (num > 273)
            {
                num = 273;
            }
            Point p3 = myLabel.Location;
            Point point = new Point(num, p3.Y);
            myLabel.Location = point;
            Cforce_setting.l[7].Width = Cforce_setting.l[6].Right - 6;
            // Maps a knob left of 7..273 onto 0..100 with integer division; e.g. a left of 140
            // gives 133 * 100 / 266 = 50, so the text reads "50%".
            Cforce_setting.l[1].Text = Convert.ToString((Cforce_setting.l[6].Left - 7) * 100 / 266) + "%";
            Cforce_setting.l[5].Text = Cforce_setting.l[1].Text;
            Cforce_setting.l[2].Refresh();
        }
    }

    public void OnSwitch(object sender, MouseEventArgs e)
    {
        Cforce_setting.l[2].Show();
        Cforce_setting.l[3].Show();
        Cforce_setting.l[8].Show();
        // Giving l[2] focus is what lets its later LostFocus fire, which closes the popup when
        // focus moves elsewhere.
        Cforce_setting.l[2].Focus();
        Cpedal_panel.brake.@base.Refresh();
    }

    public void OnLostFocus(object sender, EventArgs e)
    {
        Cforce_setting.l[2].Hide();
        Cforce_setting.l[3].Hide();
        Cforce_setting.l[8].Hide();
        Cpedal_panel.brake.@base.Refresh();
    }

    public void OffSwitch(object sender, MouseEventArgs e)
    {
        // Does the same as OnLostFocus, except that it skips the brake panel refresh.
        Cforce_setting.l[2].Hide();
        Cforce_setting.l[3].Hide();
        Cforce_setting.l[8].Hide();
    }

    public Control parent = new Control();

    public MyPanel @base = new MyPanel();

    public Point location;

    public MyLabelAP forceb = new MyLabelAP();

    public MyLabelAP updateb = new MyLabelAP();

    public static MyLabel[] l;
}
