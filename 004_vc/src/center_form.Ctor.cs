using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

public partial class center_form
{
    /// <summary>
    /// Builds the pages and panels, the docks and the title bar. The title bar comes last so it
    /// stays form_panel.Controls[0], which OnClose relies on. The motor and pedal workers are left
    /// to center_form_Shown.
    /// </summary>
    public center_form(string[] args)
    {
        InitializeComponent();
        this.Opacity = 0;
        // A launch with an argument is the sign-in link (rendario://userID=...).
        login = args.Length > 0;

        // Home first: its static @base holds the drop-down lists of every card.
        home_base = new Chome_panel();
        home_base.parent = home_panel;
        home_base.Set();

        game_base = new Cgame_panel();
        game_base.parent = game_panel;
        game_base.Set();

        software_base = new Csoftware_panel();
        software_base.parent = software_panel;
        software_base.Set();

        motor_panel = new Cmotor_panel();
        motor_panel.parent = device_panel;
        motor_panel.location = new Point(0, 0);
        motor_panel.Set(login, args);

        pedal_panel = new Cpedal_panel();
        pedal_panel.parent = device_panel;
        pedal_panel.location = new Point(0, 0);
        pedal_panel.Set();

        alpha_pedal_panel = new Calpha_pedal_panel();
        alpha_pedal_panel.parent = device_panel;
        alpha_pedal_panel.Set();

        GT_panel = new CGT_panel();
        GT_panel.parent = device_panel;
        GT_panel.location = new Point(0, 0);
        GT_panel.Set();

        FX_panel = new CFX_panel();
        FX_panel.parent = device_panel;
        FX_panel.location = new Point(0, 0);
        FX_panel.Set();

        FX_pro_panel = new CFX_pro_panel();
        FX_pro_panel.parent = device_panel;
        FX_pro_panel.location = new Point(0, 0);
        FX_pro_panel.Set();

        GTS_panel = new CGTS_panel();
        GTS_panel.parent = device_panel;
        GTS_panel.location = new Point(0, 0);
        GTS_panel.Set();

        GT1_panel = new CGT1_panel();
        GT1_panel.parent = device_panel;
        GT1_panel.location = new Point(0, 0);
        GT1_panel.Set();

        Q1S_panel = new CQ1S_panel();
        Q1S_panel.parent = device_panel;
        Q1S_panel.Set();

        Q1_panel = new CQ1_panel();
        Q1_panel.parent = device_panel;
        Q1_panel.Set();

        Ds8x_panel = new DS8X_Panel();
        Ds8x_panel.parent = device_panel;
        Ds8x_panel.Set();

        // The firmware panels slide in over the whole window below the title bar.
        firmwareA = new CfirmwareA();
        firmwareA.parent = form_panel;
        firmwareA.location = new Point(0, 32);
        firmwareA.Set();
        Cmotor_info.setting.MouseDown += ShowFirmwareA;

        firmwareB = new CfirmwareB();
        firmwareB.parent = form_panel;
        firmwareB.location = new Point(0, 32);
        firmwareB.Set();
        Cpedal_panel.setting.MouseDown += ShowFirmwareB;

        dockA.parent = form_panel;
        dockA.home = home_panel;
        dockA.game = game_panel;
        dockA.device = device_panel;
        dockA.software = software_panel;
        dockA.Set();

        dockB.parent = device_panel;
        dockB.motor = motor_panel.@base;
        dockB.pedals = Cpedal_panel.@base;
        dockB.wheel = CWheel_panel.Current();
        dockB.shifter = Ds8x_panel.@base;
        dockB.Set();

        calibration = new CcalibrationPedal();
        calibration.parent = form_panel;
        calibration.Set();
        CcalibrationPedal.@base.Hide();

        calibrationP1000 = new CalibrationP1000();
        calibrationP1000.parent = form_panel;
        calibrationP1000.Set();
        CalibrationP1000.@base.Hide();

        calibrationTB1 = new CalibrationTB1();
        calibrationTB1.parent = form_panel;
        calibrationTB1.Set();
        CalibrationTB1.@base.Hide();

        titlebar = new MainFormTitleBar();
        titlebar.Initalize(form_panel);
        // close and mini are the title bar's first two controls.
        form_panel.Controls[0].Controls[0].MouseDown += OnClose;
        form_panel.Controls[0].Controls[1].MouseDown += OnMini;

        dockB.Motor(null, null);
        dockA.Home(null, null);

        download_info_thread = new Thread(download_info_ts = DownloadInfo);
        download_info_thread.IsBackground = true;
        download_info_thread.Start();
        onTimerTip();

        tele = new Ctelemetry();
        tele.Start();
    }

    /// <summary>
    /// Waits until the wheel base has reported its firmware version, then looks once for a newer
    /// firmware file beside the program; a newer one is announced by the tip timer.
    /// </summary>
    private void DownloadInfo()
    {
        while (Cupdate_form.CurrentVersion("Motor") == 0)
        {
            Thread.Sleep(1000);
        }
        if (Cupdate_form.LatestVersion("Motor") > Cupdate_form.CurrentVersion("Motor"))
        {
            TipShowStatus = 1;
        }
    }

    /// <summary>
    /// Every 5 seconds (onTimerTip, on a pool thread): a set TipShowStatus is shown once as a
    /// balloon; 1 is a newer base firmware.
    /// </summary>
    private void onShowTip(object sender, System.Timers.ElapsedEventArgs e)
    {
        if (TipShowStatus == 0 || !IsHandleCreated)
        {
            return;
        }
        TipShowStatus = 0;
        BeginInvoke(new Action(() => onMeumTip(Ct.str[268], "")));
    }
}
