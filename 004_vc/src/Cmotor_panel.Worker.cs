using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class Cmotor_panel
{
    /// <summary>
    /// Model of the connected base; picks the profile folder: 0 alpha, 1 alpha_mini, 2 alpha_u, 3 m10.
    /// </summary>
    public static int motor_type = 0;
    public static string[] motor_name = { "Alpha", "Alpha Mini", "Alpha U", "M10" };
    /// <summary>
    /// The 39 settings as the controls last showed them; a difference with the device copy redraws them.
    /// </summary>
    public static int[] shown = new int[39];
    internal static Cforce_panel_motor force_panel_motor;
    public static bool connected = false;
    /// <summary>
    /// Held while the worker reads the settings into the device copy and while the page writes and
    /// sends them, so a read the base answered before a send cannot put its old values back after it.
    /// </summary>
    internal static readonly object settings_lock = new object();

    //读取基座
    public unsafe void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker worker = (BackgroundWorker)sender;
        byte* data = (byte*)Module1.motor;
        int loop = 0;
        for (;;)
        {
            Module1.StartRead(Module1.motor);
            // The settings are read right after the base opens and then every 50 loops.
            loop++;
            if (data[4215] != 0 || loop >= 50)
            {
                lock (settings_lock) Module1.EndRead(Module1.motor);
                loop = 0;
            }
            worker.ReportProgress(0);
            Module1.Sleep(10);
        }
    }

    public unsafe void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        byte* data = (byte*)Module1.motor;
        int* cfg = (int*)(data + 1204);
        if (data[4216] != 0)
        {
            data[4216] = 0;
            if (connected)
            {
                ShowConnection(false);
            }
        }
        if (data[4215] != 0)
        {
            data[4215] = 0;
            ShowConnection(true);
            if (data[4220] == 0)
            {
                UpdateFeatures(true);
                // Firmware older than 156 cannot be driven by this program: the update panel covers the page.
                if (force_panel_motor == null)
                {
                    force_panel_motor = new Cforce_panel_motor();
                    force_panel_motor.parent = @base;
                    force_panel_motor.Set();
                }
                if (cfg[37] < 156)
                {
                    force_panel_motor.@base.BringToFront();
                    force_panel_motor.@base.Show();
                }
                else
                {
                    force_panel_motor.@base.Hide();
                }
            }
        }
        else if (data[4217] != 0 && data[4220] == 0)
        {
            for (int i = 0; i < 39; i++)
            {
                if (cfg[i] != shown[i])
                {
                    UpdateFeatures(false);
                    break;
                }
            }
        }
    }

    public unsafe void ShowConnection(bool isConnected)
    {
        byte* data = (byte*)Module1.motor;
        connected = isConnected;
        Cmotor_info.SetConnectionState(connected);
        center_form.dockB.Light(center_form.dockB.motorb, connected);
        if (connected)
        {
            // Compatibility mode (rev 0x300) highlights the left half of the switch.
            if (data[4220] != 0)
            {
                Cmotor_info.mode_switch.base1.Show();
            }
            else
            {
                Cmotor_info.mode_switch.base1.Hide();
            }
            Cmotor_info.state.Text = Module1.GetSystemState();
            Cmotor_info.state.Set();
        }
        else
        {
            Cmotor_info.state.Text = Ct.str[21];
            Cmotor_info.state.Set();
            CfirmwareA.l[13].Text = Ct.str[21];
        }
        Chome_panel.home_motor.Update();
    }

    /// <summary>
    /// Shows the device settings on every control that edits them (device page, advanced dialog,
    /// home card, options panel), and the profile bars when the profile id changed.
    /// </summary>
    public static unsafe void UpdateFeatures(bool opened)
    {
        byte* data = (byte*)Module1.motor;
        int* cfg = (int*)(data + 1204);
        bool profile = opened || shown[38] != cfg[38];
        for (int i = 0; i < 39; i++)
        {
            shown[i] = cfg[i];
        }
        Module1.tmp_heartbeat = cfg[36];
        motor_type = (data[102] << 1) | data[103];

        configurationA.UpdateFeatures(cfg);
        limit_hardness.configurationC.UpdateFeatures(cfg);
        limit_angel.value = Module1.FeatureToPercentage(12, cfg[12]);
        limit_angel.Move();
        limit_angel.ShowSync(cfg[16] != 0);
        limit_hardness.value = Module1.FeatureToPercentage(15, cfg[15]);
        limit_hardness.Switch();
        wheel_angle.commonB.value = Module1.FeatureToPercentage(0, cfg[0]);
        wheel_angle.trackbarC.value = wheel_angle.commonB.value;
        wheel_angle.trackbarC.Move();
        wheel_angle.commonB.Switch();

        Cmotor_info.name.Text = motor_name[motor_type];
        Cmotor_info.version.Text = "V" + cfg[37];
        Cmotor_info.state.Text = Module1.GetSystemState();
        Cmotor_info.state.Set();
        Cmotor_info.SetConnectionState(true);

        CfirmwareA.l[10].Text = "V" + cfg[37];
        CfirmwareA.l[11].Text = motor_name[motor_type];
        CfirmwareA.l[12].Text = cfg[35] + "V";
        CfirmwareA.l[13].Text = Module1.GetSystemState();
        CfirmwareA.l[14].Text = "V" + cfg[37];
        ShowLatest();
        CfirmwareA.setchannel.channel = cfg[34];
        Csetchannel.l[1].Text = cfg[34].ToString();
        Csetchannel.l[1].Set();

        if (profile)
        {
            configurationD.configurationD_local.UpDate(cfg[38], motor_type);
            Chome_motor.configurationF_local.UpDate(cfg[38], motor_type);
            // At each connect the cloud bars load the connected model's folder. Their UpDate also
            // shows them, so with the Local tab selected the page's cloud bar is hidden again.
            if (opened)
            {
                configurationD.configurationD_cloud.UpDate(cfg[38], motor_type);
                Chome_motor.configurationF_cloud.UpDate(cfg[38], motor_type);
                if (configurationD.local_selected)
                {
                    configurationD.OnLocal(null, null);
                }
            }
            else
            {
                configurationD.configurationD_cloud.confgs.GetID(motor_type, cfg[38]);
                Chome_motor.configurationF_cloud.confgs.GetID(motor_type, cfg[38]);
            }
        }
        Chome_panel.home_motor.Update();
    }

    /// <summary>
    /// The newest firmware file against the base's version: the update button acts only when
    /// white, and the new-firmware note shows, only when a newer firmware is at hand.
    /// </summary>
    public static unsafe void ShowLatest()
    {
        int* cfg = (int*)((byte*)Module1.motor + 1204);
        int latest = Cupdate_form.LatestVersion("Motor");
        CfirmwareA.l[15].Text = "V" + latest;
        CfirmwareA.l[16].Visible = latest > cfg[37];
        CfirmwareA.updateb.wordcolor = latest > cfg[37] ? Color.White : Color.FromArgb(122, 122, 122);
        CfirmwareA.updateb.Set();
        CfirmwareA.updateb.Refresh();
    }

    /// <summary>
    /// Puts one setting into the device array and sends the whole array. With Sync on, the limit
    /// angle follows the steering angle.
    /// </summary>
    public static unsafe void SendFeature(int index, int feature)
    {
        lock (settings_lock)
        {
            int* cfg = (int*)((byte*)Module1.motor + 1204);
            cfg[index] = feature;
            if (cfg[16] != 0)
            {
                cfg[12] = cfg[0];
            }
            SendFeatures();
        }
    }

    /// <summary>
    /// ConfigData sends bytes 2..15 of report 128/1; the slots after 11 go in bytes 16..63 laid out
    /// as report 129/6 returns them, so one report carries all 39 values.
    /// </summary>
    public static unsafe void SendFeatures()
    {
        byte* data = (byte*)Module1.motor;
        int* cfg = (int*)(data + 1204);
        byte* report = data + 477;
        report[16] = (byte)cfg[12];
        report[17] = (byte)(cfg[12] >> 8);
        for (int i = 0; i < 4; i++)
        {
            report[18 + i] = (byte)cfg[13 + i];
        }
        for (int i = 0; i < 16; i++)
        {
            report[22 + i * 2] = (byte)cfg[17 + i];
            report[23 + i * 2] = (byte)(cfg[17 + i] >> 8);
        }
        report[54] = (byte)cfg[33];
        report[55] = (byte)cfg[34];
        report[56] = (byte)cfg[35];
        report[57] = (byte)(cfg[36] | data[101] << 6 | data[102] << 5 | data[103] << 4);
        report[58] = (byte)cfg[37];
        report[59] = (byte)(cfg[37] >> 8);
        for (int i = 0; i < 4; i++)
        {
            report[60 + i] = (byte)(cfg[38] >> (i * 8));
        }
        Module1.ConfigData(Module1.motor);
    }
}
