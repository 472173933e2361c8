/*
 * Builds and animates a one-slider calibration overlay on a shared static panel. Set creates 12
 * labels and start and finish buttons, attaches the panel to parent at parent's size, and ends
 * with HideCalibration so the header and notice group remain showing. ShowNoticeAnimation blurs
 * the owning form in stages and raises the header, notice texts and start button from zero alpha.
 * The Show/Hide pairs swap the notice group (l[3]–l[5], startb) with the calibration group
 * (l[6]–l[11], finishb), and the mouse handlers drag the one red handle l[9].
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CalibrationTB1
{

    public Control parent;
    public Point location;
    /// <summary>
    /// Every field here is static, so all instances share one panel, button pair, label array and
    /// frame set; a second Set call moves the panel and replaces l.
    /// </summary>
    public static MyPanel @base = new MyPanel();
    public static MyLabelFixedA startb = new MyLabelFixedA();
    public static MyLabelFixedA finishb = new MyLabelFixedA();
    public static MyLabel[] l;
    public static Bitmap[] bmp;

    public CalibrationTB1()
    {
        // The panel copies this control's Size in Set, so parent must be sized or replaced before
        // Set.
        parent = new Control();
    }

    public void Set()
    {
        // Size is copied before any layout, because the close button's X is derived from the panel
        // width.
        parent.Controls.Add(@base);
        @base.Size = parent.Size;
        l = new MyLabel[12];
        int i = 0;
        // Labels are added in index order; earlier-added controls draw on top in WinForms, so
        // handle l[9] sits over fill l[10] and track l[11].
        do
        {
            l[i] = new MyLabel();
            l[i].AutoSize = false;
            @base.Controls.Add(l[i]);
            i++;
        } while (i < 12);


        l[0].Size = new Size(24, 24);
        l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/calibration_0.png");
        l[0].Location = new Point(45, 30);


        l[1].AutoSize = true;
        l[1].Text = Ct.str[26];
        l[1].Font = new Font("Source Han Sans SC Medium", 13.5f);
        l[1].Location = new Point(l[0].Right + 5, l[0].Top);
        // Starts at alpha 0, like the other texts and the buttons; ShowNoticeAnimation makes them
        // visible.
        l[1].ForeColor = Color.FromArgb(0, 255, 255, 255);

        l[2].Size = new Size(38, 38);
        l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/close_0.png");
        // Keeps an 18 px right margin: on a 1200 px panel, x = -18 - 38 = -56 and the button sits
        // at 1144.
        int x = -18 - l[2].Width;
        l[2].Location = new Point(@base.Width + x, 25);
        l[2].MouseDown += OnClose;

        l[3].Size = new Size(468, 395);
        l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/TB1_0.png");
        l[3].Location = new Point(105, 100);

        l[4].Size = new Size(350, 70);
        l[4].Text = Ct.str[27] + "\n" + Ct.str[278];
        l[4].Font = new Font("Source Han Sans SC Medium", 13.5f);
        l[4].Location = new Point(690, 154);
        l[4].ForeColor = Color.FromArgb(0, 255, 255, 255);

        l[5].Size = new Size(350, 70);
        l[5].Text = Ct.str[279] + "\n" + Ct.str[280];
        l[5].Font = new Font("Source Han Sans SC Normal", 12);
        l[5].ForeColor = Color.FromArgb(0, 121, 121, 121);
        l[5].Location = new Point(690, l[4].Bottom + 15);

        startb.Size = new Size(132, 36);
        startb.Text = Ct.str[31];
        startb.ForeColor = Color.FromArgb(0, 255, 0, 0);
        startb.wordcolor = Color.FromArgb(0, 255, 255, 255);
        startb.Set();
        startb.Location = new Point(690, 380);
        startb.MouseDown += BeginCalibration;
        @base.Controls.Add(startb);

        l[6].Size = new Size(359, 303);
        // Overlaps l[3]'s area; they belong to different groups, so only one is showing at a time.
        l[6].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/TB1_small_0.png");
        l[6].Location = new Point(105, 150);

        l[7].Size = new Size(500, 70);
        l[7].Text = Ct.str[281] + "\n" + Ct.str[33];
        l[7].Font = new Font("Source Han Sans SC Medium", 13.5f);
        l[7].Location = new Point(524, 80);
        l[7].ForeColor = Color.FromArgb(0, 255, 255, 255);

        l[8].AutoSize=true;
        l[8].Font = new Font("Source Han Sans SC Normal", 12);
        l[8].ForeColor = Color.FromArgb(0, 209, 209, 209);
        // Caption sits 40 px below the bottom of heading l[7].
        l[8].Location = new Point(l[7].Left, l[7].Bottom + 40);
        l[8].Text = Ct.str[15];

        // The handle is a 9×15 red block 10 px under the caption, wired to the drag handlers.
        l[9].Location = new Point(l[8].Left, l[8].Bottom + 10);
        l[9].Size = new Size(9, 15);
        l[9].BackColor = Color.FromArgb(0, 255, 0, 0);
        l[9].MouseDown += OnMouseDown;
        l[9].MouseMove += OnMouseMove;
        l[9].MouseUp += OnMouseUp;

        // Fill bar starts at the handle's left edge, 4 px lower, with zero width.
        l[10].Location = new Point(l[9].Left, l[9].Top+4);
        l[10].Size = new Size(0, 8);
        l[10].BackColor = Color.FromArgb(0, 255, 0, 0);

        // Track shares the fill bar's position, so its left edge equals the handle's starting
        // left.
        l[11].Location = new Point(l[10].Left, l[10].Top);
        l[11].Size = new Size(668, 8);
        l[11].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/p3_0.png");

        finishb.Size = new Size(132, 36);
        finishb.Text = Ct.str[34];
        finishb.ForeColor = Color.FromArgb(0, 255, 0, 0);
        finishb.wordcolor = Color.FromArgb(0, 255, 255, 255);
        finishb.Set();
        finishb.Location = new Point(522, 350);
        finishb.MouseDown += OnClose;
        @base.Controls.Add(finishb);

        // Hides the calibration group so the notice group shows first.
        HideCalibration();
    }

    public static void ShowNoticeAnimation()
    {
        bmp = new Bitmap[7];
        // Requires the panel's grandparent to be a Form, otherwise this line throws; its size and
        // position drive the blur.
        Form form = (Form)@base.Parent.Parent;
        int tempnum;
        // Seven blur frames are built up front, passing indices 0–6 as the last argument.
        for (tempnum = 0; tempnum < 7; tempnum++)
        {
            bmp[tempnum] = Module1.CreateBlurA(form.Width, form.Height, form.Location.X, form.Location.Y, 1, 1, tempnum);
        }
        @base.BackgroundImage = bmp[0];
        @base.Show();
        int tempnum1;
        tempnum1 = 1;
        // Shows frames 1 and 2 at 15 ms steps; Refresh forces each repaint while this loop blocks
        // the UI thread.
        do
        {
            @base.BackgroundImage = bmp[tempnum1];
            @base.Refresh();
            System.Threading.Thread.Sleep(15);
            tempnum1++;
        } while (tempnum1 < 3);
        int tempnum2 = 3;
        int tempnum4 = 0;
        int tempnum3 = 0;
        // Four passes (tempnum3 = 0, 2, 4, 6) show blur frames 3–6 and images _0 to _6, with title
        // alpha tempnum4/10 = 0, 51, 102, 153.
        do
        {
            @base.BackgroundImage = bmp[tempnum2];
            l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/calibration_" + Convert.ToString(tempnum3) + ".png");
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/close_" + Convert.ToString(tempnum3) + ".png");
            l[1].ForeColor = Color.FromArgb((int)tempnum4 / 10, 255, 255, 255);
            @base.Refresh();
            System.Threading.Thread.Sleep(15);
            tempnum2++;
            tempnum3 += 2;
            tempnum4 += 51 * 10;
        } while (tempnum3 < 8);

        // Two passes finish the header fade: 2040 and 2550 give alpha 204 and 255 with images _8
        // and _10.
        for (int tempnum6 = 8, tempnum7 = 2040; tempnum7 <= 255 * 10; tempnum6 += 2, tempnum7 += 51 * 10)
        {
            l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/calibration_" + Convert.ToString(tempnum6) + ".png");
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/close_" + Convert.ToString(tempnum6) + ".png");
            int tempnum5 = (int)tempnum7 / 10;
            l[1].ForeColor = Color.FromArgb(tempnum5, 255, 255, 255);
            l[2].ForeColor = Color.FromArgb(tempnum5, 255, 255, 255);
            @base.Refresh();
            System.Threading.Thread.Sleep(15);
        }
        // Ten passes without Sleep: alpha tempnum7/10 runs 25, 51, 76 … 255 for the notice texts
        // and start button; l[3] keeps its TB1_0 image throughout.
        for (int tempnum7 = 255; tempnum7 <= 255 * 10; tempnum7 += 255)
        {
            int tempnum5 = (int)tempnum7 / 10;
            l[4].ForeColor = Color.FromArgb(tempnum5, 255, 255, 255);
            l[5].ForeColor = Color.FromArgb(tempnum5, 121, 121, 121);
            startb.ForeColor = Color.FromArgb(tempnum5, 255, 0, 0);
            startb.wordcolor = Color.FromArgb(tempnum5, 255, 255, 255);
            startb.Set();
            @base.Refresh();
        }
       
    }

    /// <summary>
    /// Header labels l[0]–l[2] are outside both groups and stay visible through these methods.
    /// </summary>
    public void HideNotice()
    {
        for (int i = 3; i < 6; i++)
        {
            l[i].Hide();
        }
        startb.Hide();
        // GC.KeepAlive only keeps this instance reachable up to here.
        GC.KeepAlive(this);
    }

    public void HideCalibration()
    {
        for (int i = 6; i < 12; i++)
        {
            l[i].Hide();
        }
        finishb.Hide();
        GC.KeepAlive(this);
    }

    public void ShowNotice()
    {
        for (int i = 3; i < 6; i++)
        {
            l[i].Show();
        }
        startb.Show();
        GC.KeepAlive(this);
    }

    public void ShowCalibration()
    {
        for (int i = 6; i < 12; i++)
        {
            l[i].Show();
        }
        finishb.Show();
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Drag state for the single handle l[9].
    /// </summary>
    private bool mouse_down = false;

    private Point mouse_location_to_controller;

    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        mouse_down = true;
        // Stores the grab point inside the handle so the handle keeps the same offset from the
        // cursor while dragging.
        mouse_location_to_controller = e.Location;
        GC.KeepAlive(this);
    }
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (mouse_down)
        {
            MyLabel mysender = (MyLabel)(sender);
            // Panel-relative cursor X minus the grab offset: cursor at 530 with a grab at 4 gives
            // newx 526.
            Point MoLared = Control.MousePosition;
            Point location = @base.PointToClient(MoLared);
            int newx = location.X - mouse_location_to_controller.X;
            // Lower limit is the track's left edge, the same X the handle started at.
            if (newx < l[11].Left)
            {
                newx = l[11].Left;
            }
            // Upper limit is the current X, so the handle can only stay or move left, never past
            // the track edge.
            if (newx > mysender.Location.X)
            {
                newx = mysender.Location.X;
            }
            mysender.Location = new Point(newx, mysender.Location.Y);
            GC.KeepAlive(this);
        }

    }
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        // Clears the flag so further moves don't shift the handle.
        mouse_down = false;
    }
}
