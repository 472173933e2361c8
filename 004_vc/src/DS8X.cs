/*
 * Builds three WinForms views: a side panel for sequential mode, the DS-8X device page that
 * switches between the H-shifter and sequential pictures, and a firmware overlay that slides in
 * over the window. DS8X_Panel.Set lays out its own controls. It then has hPanel and sqPanel build
 * themselves at the same spot, forces one redraw, marks itself initialized and starts a background
 * worker. After that, SetHModeValue and SetSeqModeValue store the latest input and call Update,
 * which swaps the sub-panels only when the mode changes. CfirmwareB.Set must run before
 * ShowStatus, which dims a screen snapshot and slides a panel in; a mouse down on the overlay
 * plays the reverse animation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class DS8X_SqPanel
{
    public Point location = new Point(0, 0);
    public MyPanel @base = new MyPanel();
    public Label title = new Label();
    public Label other_mode_title = new Label();
    /// <summary>
    /// Both loops in Set size their work by buttons.Length and switchs.Length, and switchs_label is
    /// indexed in step with switchs, so these arrays must stay the same length.
    /// </summary>
    public Label[] buttons = new Label[2];
    public Label[] switchs = new Label[2];
    public Label[] switchs_label = new Label[2];
    public Label button_text = new Label();
    public Label setting_text = new Label();
    public Control parent = null;

    public void Set()
    {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/DS8X/SqPanel.png");
        @base.Size = new Size(556, 422);
        @base.Location = location;

        title.AutoSize = true;
        title.Font = new Font("Source Han Sans SC Medium", 13.5F);
        title.ForeColor = Color.White;
        // title is drawn white and other_mode_title gray, side by side in the header at x 8 and x
        // 165.
        title.Text = Ct.str[261];
        title.Location = new Point(8, 5);
        @base.Controls.Add(title);

        other_mode_title.AutoSize = true;
        other_mode_title.Font = new Font("Source Han Sans SC Medium", 13.5F);
        other_mode_title.ForeColor = Color.Gray;
        other_mode_title.Text = Ct.str[260];
        other_mode_title.Location = new Point(165, 5);
        @base.Controls.Add(other_mode_title);

        button_text.AutoSize = true;
        button_text.Font = new Font("Source Han Sans SC Medium", 13.5F);
        button_text.ForeColor = Color.White;
        button_text.Text = Ct.str[22];
        button_text.Location = new Point(127, 88);
        @base.Controls.Add(button_text);

        int i, left, top;
        // left starts at 127 and steps by 41, so the two 28-pixel buttons sit at x 127 and x 168
        // with a 13-pixel gap.
        for (i = 0, left = 127; i < buttons.Length; i++, left += 41)
        {
            buttons[i] = new Label();
            buttons[i].AutoSize = false;
            buttons[i].Size = new Size(28, 28);
            buttons[i].BackgroundImageLayout = ImageLayout.Stretch;
            buttons[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
            // This is only the starting text; DS8X_Panel.SetConnectioState rewrites it when the
            // state becomes Connecting or AppModeConnected.
            buttons[i].Text = Convert.ToString(Module1.GetQ1Index(i));
            buttons[i].Font = new Font("Source Han Sans SC Medium", 12);
            buttons[i].ForeColor = Color.White;
            // Alpha 0 gives a transparent label background, so the panel image shows around the
            // button picture.
            buttons[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            buttons[i].TextAlign = ContentAlignment.MiddleCenter;
            buttons[i].Top = 129;
            buttons[i].Left = left;
            @base.Controls.Add(buttons[i]);
        }

        setting_text.AutoSize = true;
        setting_text.Font = new Font("Source Han Sans SC Medium", 13.5F);
        setting_text.ForeColor = Color.White;
        setting_text.Text = Ct.str[213];
        setting_text.Location = new Point(127, 179);
        @base.Controls.Add(setting_text);

        // top steps by 42 from 231, which puts the two switches at y 231 and y 273.
        for (i = 0, top = 231; i < switchs.Length; i++, top += 42)
        {
            switchs[i] = new Label();
            switchs[i].AutoSize = false;
            switchs[i].Size = new Size(32, 16);
            switchs[i].BackgroundImageLayout = ImageLayout.Stretch;
            switchs[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/off_icon.png");
            switchs[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            switchs[i].Left = 127;
            switchs[i].Top = top;
            // The index stored as text in Name is the only value that tells apart the two switches
            // passed as sender to the shared OnMouseDown handler.
            switchs[i].Name = Convert.ToString(i);
            switchs[i].MouseDown += new MouseEventHandler(OnMouseDown);
            @base.Controls.Add(switchs[i]);

            switchs_label[i] = new Label();
            switchs_label[i].AutoSize = true;
            switchs_label[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            switchs_label[i].Font = new Font("Source Han Sans SC Medium", 10.5F);
            switchs_label[i].ForeColor = Color.White;
            switchs_label[i].Left = 172;
            // Placed two pixels above its switch, at x 172, to the right of the 32-pixel switch.
            switchs_label[i].Top = switchs[i].Top - 2;
            @base.Controls.Add(switchs_label[i]);
        }

        switchs_label[0].Text = Ct.str[168];
        switchs_label[1].Text = Ct.str[169];

        if (parent != null) parent.Controls.Add(@base);

        this.Update();
    }
}

public partial class DS8X_Panel
{
    public DeviceTitleBar titleBar = new DeviceTitleBar();
    public Label titleLine = new Label();
    public Label modePicture = new Label();
    public MyPanel @base = new MyPanel();
    public Point location = new Point(0, 0);
    public Control parent = new Control();
    public DS8X_HPanel hPanel = new DS8X_HPanel();
    public DS8X_SqPanel sqPanel = new DS8X_SqPanel();
    public Label left_arrow = new Label();
    public Label right_arrow = new Label();
    BackgroundWorker update_worker = new BackgroundWorker();
    /// <summary>
    /// Stays false until Set has finished, so Update ignores calls that are not forced before then.
    /// </summary>
    bool initialized = false;

    public void Set()
    {
        // @base takes the parent's size once here; nothing in these methods resizes it later.
        parent.Controls.Add(this.@base);
        @base.Size = parent.Size;

        titleBar.Location = new Point(105, 38);
        titleBar.Size = new Size(450, 50);
        titleBar.SetDeviceName("DS-8X");
        // Placeholder version text until SetVersion replaces it.
        titleBar.SetDeviceVersion("V0.0.0");
        titleBar.SetDeviceImage(Application.StartupPath + "/images/DS8X/DS8X_icon.png");
        titleBar.Setup();
        @base.Controls.Add(titleBar);

        titleLine.Location = new Point(100, 88);
        titleLine.Size = new Size(1100, 2);
        titleLine.BackgroundImage = new Bitmap(Application.StartupPath + "/images/info_lineA.png");
        @base.Controls.Add(titleLine);

        modePicture.Location = new Point(182, 85);
        modePicture.Size = new Size(327, 439);
        modePicture.BackgroundImage = new Bitmap(Application.StartupPath + "/images/DS8X/HMode.png");
        @base.Controls.Add(modePicture);

        left_arrow.AutoSize = false;
        left_arrow.Size = new Size(68, 30);
        left_arrow.BackgroundImageLayout = ImageLayout.Stretch;
        left_arrow.BackColor = Color.FromArgb(0, 255, 255, 255);
        left_arrow.BackgroundImage = new Bitmap(Application.StartupPath + "/images/DS8X/left.png");
        left_arrow.Text = "";
        left_arrow.Left = 256;
        left_arrow.Top = 162;
        left_arrow.Hide();
        @base.Controls.Add(left_arrow);
        // BringToFront keeps the arrows above modePicture, which was added to @base earlier.
        left_arrow.BringToFront();

        right_arrow.AutoSize = false;
        right_arrow.Size = new Size(68, 30);
        right_arrow.BackgroundImageLayout = ImageLayout.Stretch;
        right_arrow.BackColor = Color.FromArgb(0, 255, 255, 255);
        right_arrow.BackgroundImage = new Bitmap(Application.StartupPath + "/images/DS8X/right.png");
        right_arrow.Text = "";
        right_arrow.Left = 403;
        right_arrow.Top = 162;
        right_arrow.Hide();
        @base.Controls.Add(right_arrow);
        right_arrow.BringToFront();

        // hPanel and sqPanel share the point 580,115; Update keeps one shown and the other hidden.
        hPanel.location = new Point(580, 115);
        hPanel.parent = @base;
        hPanel.Set();

        sqPanel.location = new Point(580, 115);
        sqPanel.parent = @base;
        sqPanel.Set();

        // Runs before initialized is set, so force is what lets it through; it draws H mode (the
        // default of mode) with gear 0.
        this.Update(true);

        initialized = true;
        // Disconnected changes only the title bar and hPanel.connectState, so sqPanel keeps the
        // texts it got in its own Set.
        SetConnectioState(ConnectState.Disconnected);

        // DoWork runs on a pool thread, while ProgressChanged is raised on the thread that called
        // RunWorkerAsync, so control updates belong in the progress handler.
        update_worker.WorkerReportsProgress = true;
        update_worker.DoWork += UpdateDoWork;
        update_worker.ProgressChanged += UpdateProgressChanged;
        update_worker.RunWorkerAsync();
    }

    public void SetConnectioState(ConnectState state)
    {
        // Only Connecting and AppModeConnected touch sqPanel. Connecting restores the button
        // numbers from Module1.GetQ1Index and shows the settings block. AppModeConnected fixes the
        // numbers at 10 and 11 and hides that block.
        switch (state)
        {
            case ConnectState.Disconnected:
                titleBar.SetConnectionState(ConnectState.Disconnected);

                break;

            case ConnectState.Connecting:
                titleBar.SetConnectionState(ConnectState.Connecting);

                sqPanel.buttons[0].Text = Convert.ToString(Module1.GetQ1Index(0));
                sqPanel.buttons[1].Text = Convert.ToString(Module1.GetQ1Index(1));

                sqPanel.setting_text.Show();

                for (int i = 0; i < sqPanel.switchs.Length; i++)
                {
                    sqPanel.switchs[i].Show();
                    sqPanel.switchs_label[i].Show();
                }

                break;

            case ConnectState.AppModeConnected:
                titleBar.SetConnectionState(ConnectState.AppModeConnected);

                sqPanel.buttons[0].Text = Convert.ToString(10);
                sqPanel.buttons[1].Text = Convert.ToString(11);
                sqPanel.setting_text.Hide();

                for (int i = 0; i < sqPanel.switchs.Length; i++)
                {
                    sqPanel.switchs[i].Hide();
                    sqPanel.switchs_label[i].Hide();
                }

                break;

            case ConnectState.Connected:
                titleBar.SetConnectionState(ConnectState.Connected);

                break;
        }

        // Every state is passed to hPanel, including any state that matched no case above.
        hPanel.connectState = state;
    }

    public void SetVersion(string version)
    {
        titleBar.SetDeviceVersion(version);
    }

    public ConnectState GetConnectState()
    {
        return titleBar.GetConnectionState();
    }

    public void SetSeqModeValue(Ds8xSeqVal_t seq)
    {
        // The mode and value are stored even if Update returns early, so the next drawing that
        // gets through uses the latest pair.
        mode = Ds8xMode_t.SqMode;
        seqVal = seq;
        Update(false);
    }
    public void SetHModeValue(int gear)
    {
        mode = Ds8xMode_t.HMode;
        gearVal = gear;
        Update(false);
    }

    Ds8xMode_t mode = Ds8xMode_t.HMode;
    /// <summary>
    /// Starts equal to mode, so the first H-mode drawing happens only through a forced call.
    /// </summary>
    Ds8xMode_t last_mode = Ds8xMode_t.HMode;

    Ds8xSeqVal_t seqVal = Ds8xSeqVal_t.QNone;
    int gearVal = 0;
    
    void Update(bool force)
    {
        // Guard order: before Set finishes, only forced calls pass. Calibration mode blocks even
        // forced calls. A hidden page is skipped unless forced.
        if (!(force || initialized)) return;
        if (hPanel.isCalibrationMode) return;
        if (!(@base.Visible || force)) return;

        switch (mode)
        {
            case Ds8xMode_t.HMode:

                // Reloading the background picture and swapping sub-panels happens only on a mode
                // change or a forced call; updating last_mode here stops repeated gear changes
                // from reloading the bitmap.
                if (last_mode != mode || force)
                {
                    modePicture.BackgroundImage = new Bitmap(Application.StartupPath + "/images/DS8X/HMode.png");
                    left_arrow.Hide();
                    right_arrow.Hide();
                    hPanel.@base.Show();
                    sqPanel.@base.Hide();
                    last_mode = mode;
                }

                // Gear 0 hides all nine bars. Gear 9 is shown on bar 0. Gears 1 to 8 show the bar
                // with the same index, so gear 3 shows gear_bar[3] only. Any other value, such as
                // 12 or -1, matches no index and leaves every bar hidden.
                switch (gearVal)
                {
                    case 0:
                        for (int i = 0; i < 9; i++) hPanel.gear_bar[i].Hide();
                        break;
                    case 9:
                        for (int i = 1; i < 9; i++) hPanel.gear_bar[i].Hide();
                        hPanel.gear_bar[0].Show();
                        break;
                    default:
                        for (int i = 0; i < 9; i++)
                        {
                            if (i == gearVal) hPanel.gear_bar[i].Show();
                            else hPanel.gear_bar[i].Hide();
                        }
                        break;
                }

                break;
            case Ds8xMode_t.SqMode:

                if (last_mode != mode || force)
                {
                    modePicture.BackgroundImage = new Bitmap(Application.StartupPath + "/images/DS8X/SqMode.png");
                    hPanel.@base.Hide();
                    sqPanel.@base.Show();
                    sqPanel.Update();
                    last_mode = mode;
                }

                // QLeft and QRight only swap the two button pictures and leave the arrows as they
                // were; only QNone hides the arrows. A value outside these three leaves the
                // pictures unchanged.
                switch (seqVal)
                {
                    case Ds8xSeqVal_t.QNone:
                        left_arrow.Hide();
                        right_arrow.Hide();
                        sqPanel.buttons[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
                        sqPanel.buttons[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
                        break;
                    case Ds8xSeqVal_t.QLeft:
                        sqPanel.buttons[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_on.png");
                        sqPanel.buttons[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
                        break;
                    case Ds8xSeqVal_t.QRight:
                        sqPanel.buttons[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png");
                        sqPanel.buttons[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_on.png");
                        break;
                }

                break;
        }
    }
}

/// <summary>
/// Firmware overlay: a picture box over the parent holds a darkened snapshot of the window, the
/// sliding panel base1 and the side panel base2.
/// </summary>
public class CfirmwareB
{
    public Control parent = new Control();
    public MyPictureBox @base = new MyPictureBox();
    public MyPanel base1 = new MyPanel();
    public MyPanel base2 = new MyPanel();

    public Point location;
    /// <summary>
    /// Screen point of the window; ShowStatus copies the screen area that starts 32 pixels below
    /// it.
    /// </summary>
    public Point form_location;

    /// <summary>
    /// l and updateb are static, so they are shared by all instances: each Set replaces l, and the
    /// single updateb control is moved into the base1 of whichever instance ran Set last.
    /// </summary>
    public static MyLabel[] l;
    public MyPanel closeb = new MyPanel();
    public static MyLabelAP updateb = new MyLabelAP();
    public MyLabelBP manual_updateb = new MyLabelBP();

    public void Set()
    {
        this.parent.Controls.Add(this.@base);
        this.@base.Location = this.location;
        // 32 pixels shorter than the parent, to match the area that ShowStatus copies from the
        // screen.
        this.@base.Size = new System.Drawing.Size(parent.Width, parent.Height - 32);
        this.@base.MouseDown += OnMouseDown;
        this.@base.Controls.Add(this.base1);
        this.@base.Controls.Add(this.base2);
        this.@base.Hide();

        this.base2.Location = new System.Drawing.Point(310, base1.Top);
        this.base2.Size = new System.Drawing.Size(241, 668);
        this.base2.BackgroundImage = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + @"/images/CfirmwareB/base2.png");
        this.base2.MouseDown += OnMouseDown;
        this.base2.Hide();

        // base1 starts just past the parent's right edge, out of view, until ShowStatus slides it
        // in.
        this.base1.Location = new System.Drawing.Point(parent.Width, 0);
        this.base1.Size = new System.Drawing.Size(657, 668);
        this.base1.BackgroundImage = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + @"/images/CfirmwareB/base1.png");
        this.base1.Controls.Add(this.closeb);
        this.closeb.Location = new System.Drawing.Point(596, 11);
        this.closeb.Size = new System.Drawing.Size(43, 43);
        this.closeb.MouseDown += new MouseEventHandler(OnMouseDown);

        CfirmwareB.l = new MyLabel[8];

        for (int i = 0; i < 8; i++)
        {
            CfirmwareB.l[i] = new MyLabel();
            CfirmwareB.l[i].AutoSize = true;
            this.base1.Controls.Add(CfirmwareB.l[i]);
        }

        CfirmwareB.l[0].ForeColor = System.Drawing.Color.White;
        CfirmwareB.l[0].Font = new System.Drawing.Font("Source Han Sans SC Medium", 13.5f);
        CfirmwareB.l[0].Text = Ct.str[134];
        CfirmwareB.l[0].Location = new System.Drawing.Point(61, 22);
        CfirmwareB.l[1].ForeColor = System.Drawing.Color.White;
        CfirmwareB.l[1].Font = new System.Drawing.Font("Source Han Sans SC Medium", 12f);
        CfirmwareB.l[1].Text = Ct.str[120];
        CfirmwareB.l[1].Location = new System.Drawing.Point(60, 256);

        for (int i = 2; i < 4; i++)
        {
            CfirmwareB.l[i].ForeColor = System.Drawing.Color.FromArgb(179, 255, 255, 255);
            CfirmwareB.l[i].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
        }
        // The captions get their text before the loop below reads their Right, since AutoSize
        // sizes a label from its text.
        CfirmwareB.l[2].Text = Ct.str[125] + ":";
        CfirmwareB.l[3].Text = Ct.str[126] + ":";
        CfirmwareB.l[2].Location = new System.Drawing.Point(30, 286);
        CfirmwareB.l[3].Location = new System.Drawing.Point(30, 315);


        for (int i = 4; i < 6; i++)
        {
            CfirmwareB.l[i].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
            // Each value label sits 20 pixels to the right of its caption on the same row: l[4]
            // beside l[2], l[5] beside l[3].
            CfirmwareB.l[i].Location = new Point(CfirmwareB.l[i - 2].Right + 20, CfirmwareB.l[i - 2].Top);
        }

        CfirmwareB.l[4].ForeColor = System.Drawing.Color.White;
        CfirmwareB.l[5].ForeColor = System.Drawing.Color.Red;
        CfirmwareB.l[4].Text = "V3600";
        CfirmwareB.l[5].Text = "V3626";

        for (int i = 6; i < 8; i++)
        {
            CfirmwareB.l[i].Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
        }

        CfirmwareB.l[6].ForeColor = System.Drawing.Color.FromArgb(153, 255, 255, 255);
        CfirmwareB.l[7].ForeColor = System.Drawing.Color.FromArgb(94, 255, 255, 255);
        CfirmwareB.l[6].Text = Ct.str[128];
        CfirmwareB.l[7].Text = Ct.str[129];
        CfirmwareB.l[6].Location = new Point(CfirmwareB.l[1].Right + 20, CfirmwareB.l[1].Top + 2);
        // Right-aligns l[7] 30 pixels from base1's edge: x = 657 - 30 - width. The width is valid
        // because the text and font are already set.
        int num2 = (this.base1.Width - (30 + CfirmwareB.l[7].Width));
        CfirmwareB.l[7].Location = new Point(num2, 632);

        CfirmwareB.l[6].Hide();
        this.base1.Controls.Add(CfirmwareB.updateb);
        CfirmwareB.updateb.Text = Ct.str[131];
        CfirmwareB.updateb.Location = new System.Drawing.Point(30, 360);
        CfirmwareB.updateb.ForeColor = System.Drawing.Color.FromArgb(34, 34, 34);
        // The gray wordcolor set here keeps Update inactive; it acts only when wordcolor is White.
        CfirmwareB.updateb.wordcolor = System.Drawing.Color.FromArgb(122, 122, 122);
        CfirmwareB.updateb.Image = new Bitmap(Application.StartupPath + "/images/CfirmwareB/update_icon_off.png");
        CfirmwareB.updateb.Set();

        this.base1.Controls.Add(this.manual_updateb);
        this.manual_updateb.Text = Ct.str[132];
        this.manual_updateb.Location = new System.Drawing.Point(updateb.Right + 30, 360);
        this.manual_updateb.wordcolor = System.Drawing.Color.Red;
        this.manual_updateb.ForeColor = System.Drawing.Color.Red;
        this.manual_updateb.backcolor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
        this.manual_updateb.BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
        this.manual_updateb.Image = new Bitmap(Application.StartupPath + "/images/CfirmwareB/manual_update_icon.png");
        this.manual_updateb.Set();

        // Handlers go on both the button and its inner label l, so a click on the text works too.
        CfirmwareB.updateb.MouseDown += new MouseEventHandler(Update);
        CfirmwareB.updateb.l.MouseDown += new MouseEventHandler(Update);
        this.manual_updateb.MouseDown += new MouseEventHandler(UpdateManual);
        this.manual_updateb.l.MouseDown += new MouseEventHandler(UpdateManual);
        CfirmwareB.l[7].MouseDown += new MouseEventHandler(DownloadFirmware);
        return;
    }
    /// <summary>
    /// Takes a snapshot of the window as the background, then runs time steps. Each step raises the
    /// black overlay's alpha by opacity/time and moves base1 left by (base1.Width - 5)/time. With
    /// opacity 0.5 and time 5, alpha goes 25, 51, 76, 102, 127, and 652/5 = 130.4 is truncated each
    /// step, so base1 moves about 655 pixels.
    /// </summary>
    public void ShowStatus(double opacity, double time)
    {
        double num2 = 0.0;
        Bitmap bitmap = new Bitmap(this.parent.Width, this.parent.Height - 32);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
        // Copies the visible screen, not the controls, so anything covering the window at that
        // moment ends up in the snapshot.
        graphics.CopyFromScreen(new System.Drawing.Point(this.form_location.X, this.form_location.Y + 32), new System.Drawing.Point(0, 0), new System.Drawing.Size(parent.Width, parent.Height - 32));
        this.@base.BackgroundImage = bitmap;
        bitmap = new Bitmap(this.parent.Width, this.parent.Height - 32);
        graphics = System.Drawing.Graphics.FromImage(bitmap);
        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
        double num3 = 0.0;
        double num4 = opacity / time;
        double num5 = ((this.base1.Width - 5) / time);
        this.@base.Show();
        this.@base.BringToFront();
        // The loop runs once per whole unit below time: a time of 0 or less does nothing and
        // leaves base1 off-screen, and 2.5 runs three steps. Color.FromArgb throws if num3 pushes
        // the alpha above 255.
        while (num2 < time)
        {
            // There is no delay between steps; the speed of the animation depends only on how long
            // each synchronous Refresh takes.
            this.@base.Refresh();
            num3 = (num4 + num3);
            Color color = Color.FromArgb(((int)(num3 * 255.0)), 0, 0, 0);
            graphics.Clear(color);
            this.base1.Location = new Point(((int)(this.base1.Location.X - num5)), (this.base1.Location.Y));
            this.@base.Image = bitmap;
            num2 = (num2 + 1.0);
        }
        // base2 appears only after the slide has finished.
        this.base2.Show();
        this.@base.Refresh();
    }
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        double num = 0.5;
        double num2 = 0.0;
        Bitmap bitmap = new Bitmap(this.parent.Width, this.parent.Height - 32);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap);
        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

        // Integer division: (657 - 5) / 5 = 130, so five steps move base1 650 pixels right, and
        // the reset below places it exactly at its start.
        double num4 = ((this.base1.Width - 5) / 5);
        this.base2.Hide();
        while (num2 < 5.0)
        {
            this.@base.Refresh();
            // The alpha always starts from 0.5, whatever opacity ShowStatus used, and falls to
            // about 102, 76, 51, 25 and 0.
            num = (num - 0.1);
            Color color = Color.FromArgb(((int)(num * 255.0)), 0, 0, 0);
            graphics.Clear(color);
            this.base1.Location = new Point(((int)(this.base1.Location.X + num4)), (this.base1.Location.Y));
            this.@base.Image = bitmap;
            num2 = (num2 + 1.0);
        }
        this.base1.Location = new Point(parent.Width, 0);
        this.@base.Hide();
        // Sending @base to the back and refreshing the parent redraws the window without the
        // overlay.
        this.@base.SendToBack();
        this.parent.Refresh();
    }
    public void Update(object sender, MouseEventArgs e)
    {
        // Set leaves the wordcolor at gray 122,122,122, so clicks do nothing until it is set to
        // White.
        if (CfirmwareB.updateb.wordcolor != Color.White)
        {
            return;
        }
        // The cast needs the parent's own parent to be a Form; any other control type throws
        // InvalidCastException.
        Form form = (Form)this.parent.Parent;
        Cupdate_form cupdate_form = new Cupdate_form("Pedals");
        cupdate_form.Show_Cupdate_form(form);
        // ShowDialog blocks until the update form is closed.
        cupdate_form.ShowDialog();
    }

    public void UpdateManual(object sender, MouseEventArgs e)
    {
        // Unlike Update, this does not check wordcolor, so manual update always opens.
        Form form = (Form)this.parent.Parent;
        Cmanual_form cmanual_form = new Cmanual_form("Pedals");
        cmanual_form.Show_Cmanual_form(form);
        cmanual_form.ShowDialog();
    }
    public void DownloadFirmware(object sender, MouseEventArgs e)
    {
        // Passes the text at Ct.str[218] straight to Process.Start, with no checks.
        System.Diagnostics.Process.Start(Ct.str[218]);
    }
}
