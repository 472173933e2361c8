/*
 * Main borderless 1200 x 700 window. It stacks four full-size page panels in form_panel and keeps
 * a tray icon whose menu holds one quit item. Closing either quits or hides to the tray. Shown
 * runs two handlers in turn. The first paints the background, starts the motor and pedal update
 * workers and drops TopMost. The second may hide the window on an auto-started launch. Quitting
 * hides the tray icon, then kills every process sharing this process's name.
 */
using BRAVOLIA.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Web;
using System.Windows.Forms;

public partial class center_form : Form
{

    public ThreadStart download_info_ts;
    public Thread download_info_thread;
    public ThreadStart game_info_ts;
    public Thread game_info_thread;


    public MyPanel form_panel;
    public MyPanel home_panel;
    public MyPanel device_panel;
    public MyPanel game_panel;
    public MyPanel software_panel;
    public Cmotor_panel motor_panel;
    public Cpedal_panel pedal_panel;
    public Calpha_pedal_panel alpha_pedal_panel;
    public CGT_panel GT_panel;
    public CFX_panel FX_panel;
    public CFX_pro_panel FX_pro_panel;
    public CGTS_panel GTS_panel;
    public CGT1_panel GT1_panel;
    public CQ1S_panel Q1S_panel;
    public CQ1_panel Q1_panel;
    public DS8X_Panel Ds8x_panel;
    public CfirmwareA firmwareA;
    public CfirmwareB firmwareB;
    public CcalibrationPedal calibration;
    public CalibrationTB1 calibrationTB1;
    public CalibrationP1000 calibrationP1000;
    public Chome_panel home_base;
    public Cgame_panel game_base;
    public Csoftware_panel software_base;


    public static CdockA dockA = new CdockA();
    public static CdockB dockB = new CdockB();

    public static bool login = false;

    public int TipShowStatus;
    public NotifyIcon notifyicon;
    public ContextMenuStrip contextMenuStrip1;
    public ToolStripMenuItem 退出ToolStripMenuItem;
    public MainFormTitleBar titlebar;
    public Ctelemetry tele;
    protected Container components;


    /// <summary>
    /// WM_DESTROY posts a quit message to end the message loop. Returning 0 for 0x0011
    /// (WM_QUERYENDSESSION) refuses the session end after a message box. Other messages go to
    /// DefWindowProcW.
    /// </summary>
    public unsafe int WndProc(HWND__* hwnd, uint iMsg, uint wParam, int lParam)
    {
        switch (iMsg)
        {
            case 0x0002 /*WM_DESTROY*/:
                Module1.PostQuitMessage(0);
                return 0;
            case 0x0011:
                MessageBox.Show("WndProc.WM_QUERYENDSESSION.我要阻止系统关闭！");
                return 0;
        }
        return Module1.DefWindowProcW(hwnd, iMsg, wParam, lParam);

    }



    private void DisposeComponents()
    {
        IContainer container = this.components;
        if (container != null)
        {
            container.Dispose();
        }

    }

    /// <summary>
    /// The finally makes base.Dispose run even if disposing the container throws. The container
    /// owns the tray icon and its menu.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                DisposeComponents();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }

    public void onMeumTip(string BaseTip, string WheelTip)
    { this.Show();
          this.notifyicon.ShowBalloonTip(4000, "", BaseTip + "\n" + WheelTip, ToolTipIcon.Info);
    }



    /// <summary>
    /// Home is added to form_panel first, so it starts at the front of the four stacked pages.
    /// TopMost is set here and cleared once shown, so the window comes up above others only at
    /// first.
    /// </summary>
    protected void InitializeComponent()
    {
        this.notifyicon = null;
        this.tele = null;
        this.components = new Container();
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(center_form));
        this.form_panel = new MyPanel();
        this.home_panel = new MyPanel();
        this.device_panel = new MyPanel();
        this.game_panel = new MyPanel();
        this.software_panel = new MyPanel();
        this.notifyicon = new NotifyIcon(this.components);
        this.contextMenuStrip1 = new ContextMenuStrip(this.components);
        this.退出ToolStripMenuItem = new ToolStripMenuItem();
        this.form_panel.BackColor = Color.Transparent;
        this.form_panel.Controls.Add(this.home_panel);
        this.form_panel.Controls.Add(this.game_panel);
        this.form_panel.Controls.Add(this.device_panel);
        this.form_panel.Controls.Add(this.software_panel);
        this.form_panel.Dock = DockStyle.Fill;
        this.form_panel.Location = new Point(0, 0);
        this.form_panel.Name = "form_panel";
        this.form_panel.Size = new Size(1200, 700);
        this.form_panel.BackgroundImage = (Bitmap)new System.Drawing.Bitmap(Application.StartupPath + "/images/backgroundImageA.png");
        this.home_panel.Location = new Point(0, 0);
        this.home_panel.Name = "home_panel";
        this.home_panel.Size = new Size(1200, 700);
        this.game_panel.Location = new Point(0, 0);
        this.game_panel.Name = "game_panel";
        this.game_panel.Size = new Size(1200, 700);
        this.device_panel.Location = new Point(0, 0);
        this.device_panel.Name = "device_panel";
        this.device_panel.Size = new Size(1200, 700);
        this.software_panel.Location = new Point(0, 0);
        this.software_panel.Name = "software_panel";
        this.software_panel.Size = new Size(1200, 700);
        this.notifyicon.ContextMenuStrip = this.contextMenuStrip1;
        this.contextMenuStrip1.Items.AddRange(new ToolStripItem[1]
        {
      (ToolStripItem) this.退出ToolStripMenuItem
        });
        this.退出ToolStripMenuItem.Text = Ct.str[212];
        this.退出ToolStripMenuItem.MouseDown += new MouseEventHandler(this.退出ToolStripMenuItem_MouseDown);
        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackColor = SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        this.ClientSize = new Size(1200, 700);
        this.Controls.Add(this.form_panel);
        this.FormBorderStyle = FormBorderStyle.None;
        this.Name = "SimPro Manager";
        this.Text = nameof(center_form);
        this.Shown += new EventHandler(this.center_form_Shown);


        this.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
        this.TopMost = true;



        this.notifyicon.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
        this.notifyicon.Visible = true;
        this.notifyicon.DoubleClick += new EventHandler(OnDoubleClick);
        this.notifyicon.MouseDown += new MouseEventHandler(OnMouseDown);
        this.Shown += new EventHandler(OnActivated);
    }




    private void center_form_Shown(object sender, EventArgs e)
    {

        Module1.BackgroundPicture(this);

        this.Refresh();
        this.Opacity = 1;

        // motor_panel and pedal_panel are not created in InitializeComponent. They must be
        // assigned before the first show, or these calls throw.
        motor_panel.update_worker.RunWorkerAsync();
        pedal_panel.update_worker.RunWorkerAsync();

        this.TopMost = false;
    }






    private void ShowFirmwareA(System.Object sender, MouseEventArgs e)
    {
        Point point = this.Location;
        firmwareA.form_location = point;
        Cmotor_panel.ShowLatest();
        firmwareA.ShowStatus(0.5d, 5d);

    }

    private void ShowFirmwareB(System.Object sender, MouseEventArgs e)
    {
        Point point = this.Location;
        firmwareB.form_location = point;
        firmwareB.ShowStatus(0.5d, 5d);

    }

    /// <summary>
    /// Calls onShowTip every 5000 ms. With no SynchronizingObject, the handler runs on a
    /// thread-pool thread, not the UI thread.
    /// </summary>
    private void onTimerTip()
    {
        System.Timers.Timer timer = new System.Timers.Timer();
        timer.Interval = 5000;
        timer.Elapsed += new System.Timers.ElapsedEventHandler(onShowTip);
        timer.AutoReset = true;
        timer.Enabled = true;
    }

    private void OnClose(System.Object sender, MouseEventArgs e)
    {

        if (Settings.items.AppMinimizeToTray == false)
        {
            // This process is in the list, so the loop ends it too, along with any other instance
            // of the same name. The tray icon is hidden first so it does not linger once the
            // process is gone.
            Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            notifyicon.Visible = false;

            for (int i = 0; i < processes.Length; ++i)
            {
                processes[i].Kill();
            }

            Close();
        }
        else
        {
            // The hidden window has no taskbar entry. ShowInTaskbar is left alone: setting it
            // makes Mono rebuild the window, which then shows again without its controls.
            // The press captured the mouse for the close button; hidden, it never gets the release,
            // and Mono would give it the next click anywhere in the window. So it lets go first.
            ((Control)sender).Capture = false;
            this.Hide();
            WindowState = FormWindowState.Minimized;
            // Resets form_panel.Controls[0].Controls[0], the first child of the front page, to the
            // rest image, so no hover image shows when the window returns.
            form_panel.Controls[0].Controls[0].BackgroundImage = (Bitmap)new System.Drawing.Bitmap(Application.StartupPath + "/images/close_rest.png"); 
        }
    }

    private void OnMini(System.Object sender, MouseEventArgs e)
    {
        WindowState = FormWindowState.Minimized;



    }

    private void OnDoubleClick(System.Object sender, EventArgs e)
    {
        // Restores from minimised before Show, so a window hidden by close-to-tray comes back at
        // normal size.
        if (WindowState == FormWindowState.Minimized)
        {
            WindowState = FormWindowState.Normal;
        }
        Show();

    }
    private void 退出ToolStripMenuItem_MouseDown(System.Object sender, MouseEventArgs e)
    {
         Process[] processes = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            notifyicon.Visible = false;

            for (int i = 0; i < processes.Length; ++i)
            {
                processes[i].Kill();
            }

            Close();
    }
    private void OnMouseDown(System.Object sender, MouseEventArgs e)
    {
        // The right button is left to the context menu. Other buttons only un-minimise without
        // calling Show, so a hidden window stays hidden until double-clicked.
        if (e.Button == MouseButtons.Right) { }
        else
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
        }
    }

    private void OnActivated(System.Object sender, EventArgs e)
    {
        // Starts hidden in the tray only on the first show of an auto-started session with tray
        // mode on. Clearing first_show keeps later Shown events from hiding the window again.
        if ((Module1.first_show & Settings.items.AppAutoStartup) & Settings.items.AppMinimizeToTray)
        {
            Module1.first_show = false;
            WindowState = FormWindowState.Minimized;
            // Hidden, as close-to-tray hides it: with no window manager a minimised window stays
            // on screen, and ShowInTaskbar would make Mono rebuild it.
            Hide();
        }

    }

}
