using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

// The pedal page's device side: the worker that reads P2000, P1000 and TB1 through Module1, and the
// handlers that hand curves, motor and light settings to the pedals.
public partial class Cpedal_panel
{
    /// <summary>
    /// Reads the three pedal devices in turn (each call opens its device when it is not open yet)
    /// and reports every round to UpdateProgressChanged, which touches the controls.
    /// </summary>
    public unsafe void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        while (true)
        {
            Module1.ReadPedal(Module1.pedal);
            Module1.ReadPedalP1000(Module1.pedal);
            Module1.ReadHandbrake(Module1.pedal);
            this.update_worker.ReportProgress(0);
            System.Threading.Thread.Sleep(20);
        }
    }

    public unsafe void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        byte* data = (byte*)Module1.pedal;
        // 515/520/525: just connected; 516/521/526: lost.
        if (data[515] != 0)
        {
            data[515] = 0;
            int version = *(int*)(data + 528);
            Cpedal_panel.p2000TitleBar.SetDeviceVersion(Convert.ToString(version));
            Cpedal_panel.p2000TitleBar.SetConnectionState(ConnectState.CONNECTED);
            Cpedal_panel.SetupP2000();
            Cpedal_panel.ShowContent(PedalContent.p2000);
            Cpedal_panel.ShowSettings();
            // Ct.str[138]: the P2000 page needs firmware 3613 or newer.
            if (version < 3613)
            {
                Cpedal_panel.force_panel_pedals.@base.BringToFront();
                Cpedal_panel.force_panel_pedals.@base.Show();
            }
            else
            {
                Cpedal_panel.force_panel_pedals.@base.Hide();
            }
            Cpedal_panel.SetHomeState(true);
            // The pedal firmware panel (gear icon) shows this version against the newest file.
            if (CfirmwareB.l != null)
            {
                int latest = Cupdate_form.LatestVersion("Pedals");
                CfirmwareB.l[4].Text = "V" + Convert.ToString(version);
                CfirmwareB.l[5].Text = "V" + Convert.ToString(latest);
                CfirmwareB.updateb.wordcolor = latest > version ? Color.White : Color.FromArgb(122, 122, 122);
                CfirmwareB.updateb.Set();
            }
        }
        if (data[520] != 0)
        {
            data[520] = 0;
            Cpedal_panel.p1000TitleBar.SetDeviceVersion(Convert.ToString(*(int*)(data + 532)));
            Cpedal_panel.p1000TitleBar.SetConnectionState(ConnectState.CONNECTED);
            Cpedal_panel.SetupP1000();
            PedalContent[] tabs = { PedalContent.p1000, PedalContent.p1000_motor, PedalContent.p1000_light };
            Cpedal_panel.ShowContent(tabs[this.p1000PedalFunctionTab.GetTabSel()]);
            Cpedal_panel.force_panel_pedals.@base.Hide();
            Cpedal_panel.ShowSettings();
            Cpedal_panel.SetHomeState(true);
            // The P1000 gives no motor or light settings back: it gets the page's.
            this.sent_motor = new string[3];
            this.SendMotorCards();
            this.SendLight(0);
            this.SendLight(1);
        }
        if (data[525] != 0)
        {
            data[525] = 0;
            Cpedal_panel.tb1TitleBar.SetDeviceVersion(Convert.ToString(*(int*)(data + 536)));
            Cpedal_panel.tb1TitleBar.SetConnectionState(ConnectState.CONNECTED);
            Cpedal_panel.SetupTB1();
            Cpedal_panel.ShowContent(PedalContent.tb1);
            Cpedal_panel.force_panel_pedals.@base.Hide();
            Cpedal_panel.ShowSettings();
            Chome_handbrake.SetState(true);
        }
        if (data[516] != 0)
        {
            data[516] = 0;
            Cpedal_panel.p2000TitleBar.SetConnectionState(ConnectState.Disconnected);
            Cpedal_panel.SetHomeState(data[522] != 0);
        }
        if (data[521] != 0)
        {
            data[521] = 0;
            Cpedal_panel.p1000TitleBar.SetConnectionState(ConnectState.Disconnected);
            Cpedal_panel.SetHomeState(data[517] != 0);
        }
        if (data[526] != 0)
        {
            data[526] = 0;
            Cpedal_panel.tb1TitleBar.SetConnectionState(ConnectState.Disconnected);
            Chome_handbrake.SetState(false);
        }

        center_form.dockB.Light(center_form.dockB.pedalsb, data[517] != 0 || data[522] != 0 || data[527] != 0);

        // Live positions, 12-bit values shown in percent: the pedal's own position (raw) and what
        // the game gets (output). The P2000 (when open) names its channels Pedal1..3 (Ct.str[12..14]),
        // which are the throttle, brake and clutch views; the P1000 reports clutch, brake, throttle.
        Cpedal_configuraton[] views = { Cpedal_panel.clutch, Cpedal_panel.brake, Cpedal_panel.throttle };
        for (int i = 0; i < 3; i++)
        {
            int channel = data[517] != 0 ? 2 - i : i;
            views[i].input_show = Cpedal_panel.Percent(*(int*)(data + 340 + channel * 4));
            views[i].game_input_show = Cpedal_panel.Percent(*(int*)(data + 364 + channel * 4));
            if (Chome_pedals.home_axis != null)
            {
                Chome_pedals.home_axis[2 - i].label[3].Width = views[i].input_show * 220 / 100;
                Chome_pedals.home_axis[2 - i].label[4].Width = views[i].game_input_show * 220 / 100;
            }
        }
        Cpedal_panel.handbrake.input_show = Cpedal_panel.Percent(*(int*)(data + 352));
        Cpedal_panel.handbrake.game_input_show = Cpedal_panel.Percent(*(int*)(data + 376));
        if (Chome_handbrake.home_axis != null)
        {
            Chome_handbrake.home_axis[0].label[3].Width = Cpedal_panel.handbrake.input_show * 220 / 100;
            Chome_handbrake.home_axis[0].label[4].Width = Cpedal_panel.handbrake.game_input_show * 220 / 100;
        }

        // The P1000 reports the brake sensor in use (+580: 0 pressure, 1 angle, 2 mixture).
        if (data[522] != 0 && Cpedal_panel.sensor_switch.GetValue() != *(int*)(data + 580))
        {
            Cpedal_panel.sensor_switch.ShowValue(*(int*)(data + 580));
        }

        // Calibration screens move their labels here, on the UI thread.
        if (data[514] != 0)
        {
            Module1.UpdateCalibrationPedal(Module1.pedal);
        }
        if (data[519] != 0)
        {
            Module1.UpdateCalibrationP1000(Module1.pedal);
        }
        if (data[524] != 0)
        {
            Module1.UpdateCalibrationHandbrake(Module1.pedal);
        }

        Calpha_pedal_panel.UpdateAxes(data[517] != 0 || data[522] != 0 || data[527] != 0);
    }

    public static int Percent(int value)
    {
        int percent = value * 100 / 4095;
        return percent < 0 ? 0 : (percent > 100 ? 100 : percent);
    }

    private static void SetHomeState(bool connected)
    {
        if (Chome_pedals.label == null)
            return;
        Chome_pedals.label[0].BackgroundImage = new Bitmap(Application.StartupPath + (connected ? "/images/state_icon_green.png" : "/images/state_icon_red.png"));
        Chome_pedals.label[1].Text = connected ? Ct.str[60] : Ct.str[21];
    }

    // 曲线: four groups of five slider positions at +120 (clutch, brake, throttle, handbrake views)
    // and the device settings at +208 (one int per setting byte): group g, slider j at [g * 5 + j],
    // the P2000 brake force at [20]. Dead zones in 0..100 (2 per px), curve points as output
    // percent at 25/50/75 % travel.
    private const int BrakeForceSetting = 20;

    /// <summary>
    /// Takes a view's sliders into the pedal's settings and sends them to the connected model.
    /// </summary>
    public static unsafe void StoreCurve(Cpedal_configuraton view)
    {
        view.GetCurve((int*)((byte*)Module1.pedal + 120) + view.index * 5);
        Module1.ClampPedalSettings(Module1.pedal);
        Cpedal_panel.SendSettings();
    }

    public static unsafe void SetBrakeForce(int percent)
    {
        *((int*)((byte*)Module1.pedal + 208) + BrakeForceSetting) = percent;
        Cpedal_panel.SendSettings();
    }

    /// <summary>
    /// The slider groups into settings ints 0..19 (ints 0 and 1 share memory with the limits
    /// block at +200, so they are always taken from the groups).
    /// </summary>
    private static unsafe void GroupsToSettings()
    {
        byte* data = (byte*)Module1.pedal;
        int* group = (int*)(data + 120);
        int* setting = (int*)(data + 208);
        for (int g = 0; g < 4; g++)
        {
            setting[g * 5] = (group[g * 5] - 6) * 2;
            for (int j = 1; j < 4; j++)
            {
                setting[g * 5 + j] = ((410 - group[g * 5 + j]) * 100 + 140) / 280;
            }
            setting[g * 5 + 4] = (302 - group[g * 5 + 4]) * 2;
        }
    }

    private static unsafe void SendSettings()
    {
        Cpedal_panel.GroupsToSettings();
        Module1.StorePedalSettings(Module1.pedal);
        if (Cpedal_panel.currentPedalDevice == PedalDevice.P2000)
            Module1.WritePedalSettings(Module1.pedal, 0);
        else if (Cpedal_panel.currentPedalDevice == PedalDevice.P1000)
            Module1.WritePedalSettings(Module1.pedal, 4);
        else if (Cpedal_panel.currentPedalDevice == PedalDevice.TB1)
            Module1.WritePedalSettings(Module1.pedal, 8);
    }

    /// <summary>
    /// Shows the settings the pedal holds (LoadPedalSettings) on the four views and the brake force.
    /// </summary>
    public static unsafe void ShowSettings()
    {
        Module1.LoadPedalSettings(Module1.pedal);
        byte* data = (byte*)Module1.pedal;
        int* group = (int*)(data + 120);
        int* setting = (int*)(data + 208);
        for (int g = 0; g < 4; g++)
        {
            group[g * 5] = 6 + setting[g * 5] / 2;
            for (int j = 1; j < 4; j++)
            {
                group[g * 5 + j] = 410 - setting[g * 5 + j] * 280 / 100;
            }
            group[g * 5 + 4] = 302 - setting[g * 5 + 4] / 2;
        }
        Module1.ClampPedalSettings(Module1.pedal);
        Cpedal_configuraton[] views = { Cpedal_panel.clutch, Cpedal_panel.brake, Cpedal_panel.throttle, Cpedal_panel.handbrake };
        for (int g = 0; g < 4; g++)
        {
            views[g].SetCurve(group + g * 5);
        }
        Cpedal_panel.force_setting.SetForce(setting[BrakeForceSetting]);
    }

    // Profiles (.inf under pedals\<model>): the 23 settings ints, one per line.
    public static unsafe void SaveProfile(string path)
    {
        Cpedal_panel.GroupsToSettings();
        int* setting = (int*)((byte*)Module1.pedal + 208);
        string[] lines = new string[23];
        for (int i = 0; i < 23; i++)
        {
            lines[i] = Convert.ToString(setting[i]);
        }
        File.WriteAllLines(path, lines);
    }

    public static unsafe void LoadProfile(string path)
    {
        string[] lines = File.ReadAllLines(path);
        int* setting = (int*)((byte*)Module1.pedal + 208);
        for (int i = 0; i < 23 && i < lines.Length; i++)
        {
            setting[i] = Convert.ToInt32(lines[i].Trim());
        }
        Module1.StorePedalSettings(Module1.pedal);
        Cpedal_panel.ShowSettings();
        Cpedal_panel.SendSettings();
    }

    /// <summary>
    /// The profile list (pedal page or home card) whose rows sit in box.
    /// </summary>
    public static MyComboBoxA FindProfileList(Control box)
    {
        MyComboBoxA[] lists = { Cpedal_panel.pconfigurationA.confgs, Chome_pedals.confgs, Chome_handbrake.confgs };
        foreach (MyComboBoxA list in lists)
        {
            if (list.box == box)
                return list;
        }
        return Cpedal_panel.pconfigurationA.confgs;
    }

    /// <summary>
    /// Makes name the model's current profile (the list's folder names the model) and, when that
    /// model is the one on the page, loads it into the pedal.
    /// </summary>
    public static void SelectProfile(MyComboBoxA list, string name)
    {
        list.itemA.textl.Text = name;
        PedalDevice device = list.inf_path.EndsWith("P1000") ? PedalDevice.P1000 : (list.inf_path.EndsWith("TB1") ? PedalDevice.TB1 : PedalDevice.P2000);
        if (device == PedalDevice.P2000)
            Cpedal_panel.p2000CurrentProfile = name;
        else if (device == PedalDevice.P1000)
            Cpedal_panel.p1000CurrentProfile = name;
        else
            Cpedal_panel.tb1CurrentProfile = name;
        string path = list.inf_path + "\\" + name + ".inf";
        if (device == Cpedal_panel.currentPedalDevice && File.Exists(path))
        {
            Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = name;
            Cpedal_panel.LoadProfile(path);
        }
    }

    // 电机: the three cards share these handlers, so each sends the cards whose values differ from
    // what was last sent.
    private string[] sent_motor = new string[3];

    private unsafe void SendMotorCards()
    {
        MotorCardView[] cards = { Cpedal_panel.clutch_cardview, Cpedal_panel.brake_cardview, Cpedal_panel.throttle_cardview };
        for (int i = 0; i < 3; i++)
        {
            MotorCardView card = cards[i];
            int[] values = {
                card.AxisType,
                card.force_value.GetValue(),
                card.freq_value.GetValue(),
                card.absButton.GetValue() ? 1 : 0,
                card.tcButton.GetValue() ? 1 : 0,
                card.CluthPointButton.GetValue() ? 1 : 0,
                card.m_RangeSlider.GetValueLeft(),
                card.m_RangeSlider.GetValueRight()
            };
            if (string.Join(",", values) == this.sent_motor[i])
                continue;
            this.sent_motor[i] = string.Join(",", values);
            Module1.SendPedalDataP1000(Module1.pedal, Module1.P1000_MOTOR, values);
        }
    }

    public void OnValueChangedEvent(int value)
    {
        this.SendMotorCards();
    }

    public void OnGameFeedbackSettingEvent()
    {
        this.SendMotorCards();
    }

    public void OnCluthPointLimit()
    {
        this.SendMotorCards();
    }

    public unsafe void OnCluthMotorTest(int value)
    {
        Module1.SendPedalDataP1000(Module1.pedal, Module1.P1000_MOTOR_TEST, new int[] { Cpedal_panel.clutch_cardview.AxisType, value });
    }

    public unsafe void OnBrakeMotorTest(int value)
    {
        Module1.SendPedalDataP1000(Module1.pedal, Module1.P1000_MOTOR_TEST, new int[] { Cpedal_panel.brake_cardview.AxisType, value });
    }

    public unsafe void OnGasMotorTest(int value)
    {
        Module1.SendPedalDataP1000(Module1.pedal, Module1.P1000_MOTOR_TEST, new int[] { Cpedal_panel.throttle_cardview.AxisType, value });
    }

    // 灯光: [0] left (floor light), [1] right (stopper light); the preview starts red, Pulse, 100 %.
    private LightBarMode[] light_mode = { LightBarMode.Pulse, LightBarMode.Pulse };
    private Color[] light_color = { Color.Red, Color.Red };
    private int[] light_brightness = { 100, 100 };
    private int[] light_freq = { 0, 0 };
    private int[] light_trigger = { 0, 0 };

    private unsafe void SendLight(int side)
    {
        Color c = this.light_color[side];
        Module1.SendPedalDataP1000(Module1.pedal, Module1.P1000_LIGHT, new int[] {
            side, (int)this.light_mode[side], c.R, c.G, c.B,
            this.light_brightness[side], this.light_freq[side], this.light_trigger[side] });
    }

    public void OnLeftBrightnessChangedEvent(int value) { this.light_brightness[0] = value; this.SendLight(0); }
    public void OnLeftColorChangedEvent(Color color) { this.light_color[0] = color; this.SendLight(0); }
    public void OnLeftTriggerChangedEvent(int trigger) { this.light_trigger[0] = trigger; this.SendLight(0); }
    public void OnLeftModeChangedEvent(LightBarMode mode) { this.light_mode[0] = mode; this.SendLight(0); }
    public void OnLeftFreqChangedEvent(int freq) { this.light_freq[0] = freq; this.SendLight(0); }
    public void OnRightBrightnessChangedEvent(int value) { this.light_brightness[1] = value; this.SendLight(1); }
    public void OnRightColorChangedEvent(Color color) { this.light_color[1] = color; this.SendLight(1); }
    public void OnRightTiggerChangedEvent(int trigger) { this.light_trigger[1] = trigger; this.SendLight(1); }
    public void OnRightModeChangedEvent(LightBarMode mode) { this.light_mode[1] = mode; this.SendLight(1); }
    public void OnRightFreqChangedEvent(int freq) { this.light_freq[1] = freq; this.SendLight(1); }
}
