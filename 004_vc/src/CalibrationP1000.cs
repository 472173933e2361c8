/*
 * Builds and animates a calibration overlay on a shared panel. Set creates 25 labels and start and
 * finish buttons inside the panel and attaches the panel to parent. It ends by hiding the
 * calibration group, so the header and notice group are what remain showing. ShowNoticeAnimation
 * then blurs the form behind in steps and raises the header, notice texts and start button from
 * zero alpha. The Show/Hide pairs swap the notice group (l[3]–l[5], startb) with the calibration
 * group (l[6]–l[23], finishb), in which four red handles can be dragged by the mouse handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CalibrationP1000
{

    public Control parent;
    public Point location;
    /// <summary>
    /// Panel, buttons, labels and blur frames are static, so every instance shares one set; a
    /// second Set call moves the same panel under the new parent and replaces l.
    /// </summary>
    public static MyPanel @base = new MyPanel();
    public static MyLabelFixedA startb = new MyLabelFixedA();
    public static MyLabelFixedA finishb = new MyLabelFixedA();
    public static MyLabel[] l;
    public static Bitmap[] bmp;

    public CalibrationP1000()
    {
        // parent starts as a bare Control; Set copies its Size onto the panel, so it must be sized
        // or replaced before Set runs.
        parent = new Control();
    }

    public void Set()
    {
        // The panel joins parent and takes its size first, because the close button's position
        // below is measured from the panel width.
        parent.Controls.Add(@base);
        @base.Size = parent.Size;
        l = new MyLabel[25];
        int i = 0;
        // Adds the labels in index order; WinForms draws earlier-added controls above later ones,
        // so each handle l[12]–l[15] sits over its fill bar and track.
        do
        {
            l[i]= new MyLabel();
            l[i].AutoSize = false;
            @base.Controls.Add(l[i]);
            i++;
        } while (i < 25);


        l[0].Size = new Size(24, 24);
        l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/calibration_0.png");
        l[0].Location = new Point(45, 30);
        
        
        l[1].AutoSize = true;
        l[1].Text = Ct.str[26];
        l[1].Font = new Font("Source Han Sans SC Medium", 13.5f);
        l[1].Location = new Point(l[0].Right + 5, l[0].Top);
        // Alpha 0 keeps this text transparent until ShowNoticeAnimation raises it; the other texts
        // and both buttons start the same way.
        l[1].ForeColor = Color.FromArgb(0, 255, 255, 255);

        l[2].Size = new Size(38, 38);
        l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/close_0.png");
        // Right-aligns the close button with an 18 px margin: for a 1000 px wide panel, x = -18 -
        // 38 = -56 and the button lands at 944.
        int x = -18 - l[2].Width;
        l[2].Location = new Point(@base.Width + x, 25);
        l[2].MouseDown += OnClose;

        l[3].Size = new Size(468, 395);
        l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/p1_0.png");
        l[3].Location = new Point(105, 100);

        l[4].Size=new Size(350, 70);
        l[4].Text = Ct.str[27] + "\n" + Ct.str[28];
        l[4].Font = new Font("Source Han Sans SC Medium", 13.5f);
        l[4].Location = new Point(690, 154);
        l[4].ForeColor = Color.FromArgb(0, 255, 255, 255);

        l[5].Size = new Size(350, 70);
        l[5].Text = Ct.str[29] + "\n" + Ct.str[30];
        l[5].Font = new Font("Source Han Sans SC Normal", 12);
        l[5].ForeColor = Color.FromArgb(0, 121, 121, 121);
        l[5].Location = new Point(690, l[4].Bottom + 15);

        startb.Size = new Size(132, 36);
        startb.Text = Ct.str[31];
        startb.ForeColor = Color.FromArgb(0,255,0,0);
        startb.wordcolor = Color.FromArgb(0, 255, 255, 255);
        startb.Set();
        startb.Location = new Point(690, 380);
        startb.MouseDown += BeginCalibration;
        @base.Controls.Add(startb);
        
        l[6].Size = new Size(359, 303);
        l[6].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/p2_0.png");
        // Covers the same spot as l[3]; the two belong to different groups, so only one is shown
        // at a time.
        l[6].Location = new Point(105, 100);

        l[7].Size = new Size(500, 70);
        l[7].Text = Ct.str[32] + "\n" + Ct.str[33];
        l[7].Font = new Font("Source Han Sans SC Medium", 13.5f);
        l[7].Location = new Point(524, 80);
        l[7].ForeColor = Color.FromArgb(0, 255, 255, 255);

        // Stacks captions l[8]–l[11] under heading l[7], each 40 px below the bottom of the label
        // before it; their texts are assigned after the loop.
        for (int j=8;j<12;j++)
        {
            l[j].AutoSize = true;
            l[j].Font = new Font("Source Han Sans SC Normal", 12);
            l[j].ForeColor = Color.FromArgb(0, 209, 209, 209);
            int before = j - 1;
            l[j].Location = new Point(l[before].Left, l[before].Bottom + 40);
        }
        l[8].Text= Ct.str[283];
        l[9].Text = Ct.str[322];
        l[10].Text = Ct.str[323];
        l[11].Text = Ct.str[285];

        
        // Each handle l[12]–l[15] is a 9×15 red block placed 10 px under its caption (j - 4) and
        // wired to the drag handlers.
        for (int j = 12; j < 16; j++)
        {
            int before = j - 4;
            l[j].Location = new Point(l[before].Left, l[before].Bottom + 10);
            l[j].Size = new Size(9, 15);
            l[j].BackColor = Color.FromArgb(0, 255, 0, 0);
            l[j].MouseDown += OnMouseDown; 
            l[j].MouseMove += OnMouseMove;
            l[j].MouseUp += OnMouseUp;
        }
        
        // Each fill bar l[16]–l[19] starts at its handle's left edge, 4 px lower, with zero width.
        for (int j = 16; j < 20; j++)
        {
            int before = j - 4;
            l[j].Location = new Point(l[before].Left, l[before].Top + 4);
            l[j].Size = new Size(0, 8);
            l[j].BackColor = Color.FromArgb(0, 255, 0, 0);
        }


        // Each track l[20]–l[23] is a 668 px image strip at its fill bar's position, so its left
        // edge equals the handle's starting left.
        for (int j = 20; j < 24; j++)
        {
            int before = j - 4;
            l[j].Location = new Point(l[before].Left, l[before].Top);
            l[j].Size = new Size(668, 8);
            l[j].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/p3_0.png");
        }
        



        finishb.Size = new Size(132, 36);
        finishb.Text = Ct.str[34];
        finishb.ForeColor = Color.FromArgb(0, 255, 0, 0);
        finishb.wordcolor = Color.FromArgb(0, 255, 255, 255);
        finishb.Set();
        finishb.Location = new Point(522, 500);
        finishb.MouseDown += OnClose;
        @base.Controls.Add(finishb);

        // Leaves the calibration group hidden, so the notice group is what shows first.
        HideCalibration();
    }

    public static void ShowNoticeAnimation()
    {
        bmp = new Bitmap[7];
        // The panel's grandparent must be a Form, or this line throws; its size and screen
        // position feed the blur frames.
        Form form = (Form)@base.Parent.Parent;
        int stemp;
        // All seven blurred frames are built before any is shown, with the index 0–6 passed as the
        // last argument.
        for (stemp = 0; stemp < 7; stemp++)
        {
            bmp[stemp] = Module1.CreateBlurA(form.Width, form.Height, form.Location.X, form.Location.Y, 1, 1, stemp);
        }
        @base.BackgroundImage = bmp[0];
        @base.Show();
        int stemp1;
        stemp1 = 1;
        // Shows frames 1 and 2, 15 ms apart; Refresh repaints at once, because this loop holds the
        // UI thread and no paint messages are processed meanwhile.
        do
        {
            @base.BackgroundImage = bmp[stemp1];
            @base.Refresh();
            System.Threading.Thread.Sleep(15);
            stemp1++;
        } while (stemp1 < 3);
        int stemp2 = 3;
        int stemp4 = 0;
        int stemp3 = 0;
        // Four passes (stemp3 = 0, 2, 4, 6) show blur frames 3–6 and icon and close images _0 to
        // _6, and set the title alpha to stemp4/10: 0, 51, 102, 153.
        do
        {
            @base.BackgroundImage = bmp[stemp2];
            l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/calibration_" + Convert.ToString(stemp3) + ".png");
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/close_" + Convert.ToString(stemp3) + ".png");
            l[1].ForeColor = Color.FromArgb((int)stemp4 / 10, 255, 255, 255);
            @base.Refresh();
            System.Threading.Thread.Sleep(15);
            stemp2++;
            stemp3 += 2;
            stemp4 += 51 * 10;
        } while (stemp3 < 8);
        
        // Two more passes: stemp7 2040 then 2550 give alpha 204 and 255 with images _8 and _10;
        // the close button's text colour follows here too.
        for (int stemp6=8,stemp7=2040;stemp7<=255*10;stemp6+=2,stemp7+=51*10)
        {
            l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/calibration_" + Convert.ToString(stemp6) + ".png");
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/close_" + Convert.ToString(stemp6) + ".png");
            int stemp5 = (int)stemp7 / 10;
            l[1].ForeColor = Color.FromArgb(stemp5, 255, 255, 255);
            l[2].ForeColor = Color.FromArgb(stemp5, 255, 255, 255);
            @base.Refresh();
            System.Threading.Thread.Sleep(15);
        }
        // Ten passes with no pause: stemp7 255 to 2550 gives alpha 25, 51, 76 … 255 for the notice
        // texts and start button while l[3] steps through p1_1 to p1_10; startb.Set is called
        // again after each colour change, as in Set.
        for (int stemp6 = 1, stemp7 = 255 ; stemp7 <= 255 * 10; stemp6++, stemp7 += 255)
        {
            l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/calibration/p1_" + Convert.ToString(stemp6) + ".png");
            int stemp5 = (int)stemp7 / 10;
            l[4].ForeColor = Color.FromArgb(stemp5, 255, 255, 255);
            l[5].ForeColor = Color.FromArgb(stemp5, 121, 121, 121);
            startb.ForeColor = Color.FromArgb(stemp5, 255, 0, 0);
            startb.wordcolor = Color.FromArgb(stemp5, 255, 255, 255);
            startb.Set();
            @base.Refresh();
        }
    }

    /// <summary>
    /// Header labels l[0]–l[2] are outside both groups, so none of these four methods hides them.
    /// </summary>
    public void HideNotice()
    {
        for (int i=3;i<6;i++)
        {
            l[i].Hide();
        }
        startb.Hide();
        // GC.KeepAlive only keeps this instance reachable up to this call; the controls are
        // unaffected.
        GC.KeepAlive(this);
    }

    public void HideCalibration()
    {
        for (int i = 6; i < 24; i++)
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
        for (int i = 6; i < 24; i++)
        {
            l[i].Show();
        }
        finishb.Show();
        GC.KeepAlive(this);
    }

    /// <summary>
    /// One drag flag and grab offset serve all four handles; a press on any handle overwrites them.
    /// </summary>
    private bool mouse_down = false;

    private Point mouse_location_to_controller;

    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        mouse_down =true;
        // Keeps the press point inside the handle so the handle doesn't jump to put its corner
        // under the cursor.
        mouse_location_to_controller = e.Location;
        GC.KeepAlive(this);
    }
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (mouse_down)
        {
            MyLabel mysender = (MyLabel)(sender);
            // Converts the screen cursor to panel coordinates and subtracts the grab offset:
            // grabbed at x 4 with the cursor at panel x 530 gives newx 526.
            Point MoLared=Control.MousePosition;
            Point location = @base.PointToClient(MoLared);
            int newx = location.X- mouse_location_to_controller.X;
            // Lower limit is l[20]'s left edge for every handle; all four tracks were placed in
            // the same column, so they share that edge.
            if (newx < l[20].Left)
            {
                newx = l[20].Left;
            }
            // Upper limit is the handle's current X, so a move can only hold it or shift it left,
            // down to the track edge.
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
        // Clears the flag; later MouseMove events leave the handle where it is.
        mouse_down = false;
    }
}
