using rendario;
using bravolia.Model;
using System;
using System.IO;
using Xunit;

// The wheel base page as center_form builds it, against the device stand-in: what the panels show
// and what reaches the base (the stand-in's 129/6 image, SimBaseSettings, holds what it kept).
public unsafe class MotorTests : IDisposable
{
    /// <summary>
    /// Static so other tests can plug in the same base through Connect.
    /// </summary>
    internal static readonly string State = Path.Combine(Path.GetTempPath(), "rendario-motor-state.txt");
    internal static readonly string Log = Path.Combine(Path.GetTempPath(), "rendario-motor-log.txt");

    public MotorTests()
    {
        Connect();
    }

    public void Dispose()
    {
        TestApp.Ui(() => center_form.dockA.Home(null, null));
    }

    /// <summary>
    /// Plugs the stand-in base in and opens the wheel base page as the home gauge does.
    /// </summary>
    internal static void Connect()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", State);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", Log);
        // Replugs only when the state does not already start with this base, avoiding a reconnect
        // for each test.
        if (!File.Exists(State) || !File.ReadAllText(State).StartsWith("base = 1\nbase.usb = 1155:1314:512"))
        {
            TestApp.Plug(State, "base = 1\nbase.usb = 1155:1314:512\n");
        }
        TestApp.Ui(() => Chome_panel.home_motor.ShowDetails(null, null));
        // Up to 30 s for the page to connect and show its first value.
        Assert.True(TestApp.Wait(() => Cmotor_panel.connected && Cmotor_panel.shown[0] != 0, 30000));
        // Emptied after connecting, so each test sees only its own traffic.
        File.WriteAllText(Log, "");
    }

    internal static int Cfg(int i)
    {
        // The settings are ints from byte 1204 of the motor block: Cfg(1) reads bytes 1208 to
        // 1211.
        return ((int*)((byte*)Module1.motor + 1204))[i];
    }

    /// <summary>
    /// The setting as the base keeps it (129/6 layout), read with EndRead's own rules.
    /// </summary>
    internal static int Kept(int i)
    {
        byte[] s = Module1.SimBaseSettings;
        switch (i)
        {
            // Angle, 16 bits little-endian: 540 is kept as s[2] = 0x1C, s[3] = 2.
            case 0: return s[2] | s[3] << 8;
            // Signed, so -30 comes back from 0xE2.
            case 1: return (sbyte)s[4];
            // The limit takes two bytes, which shifts the later settings by one more.
            case 12: return s[16] | s[17] << 8;
            case 34: return s[55];
            case 38: return s[60] | s[61] << 8 | s[62] << 16 | s[63] << 24;
        }
        // For example, Kept(2) reads s[6], Kept(13) reads s[18] and Kept(16) reads s[21].
        return i < 12 ? s[i + 4] : s[i + 5];
    }

    /// <summary>
    /// Forgets the value on the program's side and waits for the worker to read it back.
    /// </summary>
    static bool ReadBack(int i, int value)
    {
        // Set on the UI thread; the wait then needs both the stored value and the shown one.
        TestApp.Ui(() => ((int*)((byte*)Module1.motor + 1204))[i] = -1);
        return TestApp.Wait(() => Cfg(i) == value && Cmotor_panel.shown[i] == value);
    }

    static void Type(TrackBarA bar, string text)
    {
        TestApp.Ui(() =>
        {
            // The label opens the text box, and losing focus commits what was typed.
            TestApp.Press(bar.percentage_label);
            bar.textbox.Text = text;
            bar.OnLostFocus(bar.textbox, EventArgs.Empty);
        });
    }

    [Fact]
    public void HeaderShowsTheBaseAndFollowsUnplugAndReplug()
    {
        // Model 1 is named Alpha Mini, 48V.
        TestApp.Plug(State, "base = 1\nbase.usb = 1155:1314:512\nbase.model = 1\nbase.version = 161\nbase.state = 5\n");
        Assert.True(TestApp.Wait(() => Cmotor_info.name.Text == "Alpha Mini" && Cmotor_info.version.Text == "V161"
            && Cmotor_info.state.Text == Ct.str[158] && CfirmwareA.l[11].Text == "Alpha Mini" && CfirmwareA.l[12].Text == "48V", 10000));
        Assert.Equal(1, TestApp.Ui(() => center_form.dockB.motorb.Controls.Count));

        TestApp.Plug(State, "base = 0\n");
        Assert.True(TestApp.Wait(() => !Cmotor_panel.connected && Cmotor_info.state.Text == Ct.str[21] && !Cmotor_info.name.Visible, 10000));
        Assert.Equal(0, TestApp.Ui(() => center_form.dockB.motorb.Controls.Count));
        Assert.Equal(Ct.str[21], TestApp.Ui(() => Chome_motor.label[1].Text));

        // Replugged with firmware older than 156: the update overlay covers the page until a newer one comes.
        TestApp.Plug(State, "base = 1\nbase.usb = 1155:1314:512\nbase.version = 150\n");
        // With no model given, the name reads Alpha.
        Assert.True(TestApp.Wait(() => Cmotor_panel.connected && Cmotor_info.name.Visible && Cmotor_info.state.Text == Ct.str[127]
            && Cmotor_info.name.Text == "Alpha" && Chome_motor.label[1].Text == Ct.str[60] && Cmotor_panel.force_panel_motor.@base.Visible, 10000));
        TestApp.Plug(State, "base = 0\n");
        Assert.True(TestApp.Wait(() => !Cmotor_panel.connected, 10000));
        // Plugged in again with no version set, the overlay goes.
        TestApp.Plug(State, "base = 1\nbase.usb = 1155:1314:512\n");
        Assert.True(TestApp.Wait(() => Cmotor_panel.connected && !Cmotor_panel.force_panel_motor.@base.Visible, 10000));
    }

    [Fact]
    public void BothGaugesFollowTheSteering()
    {
        // l3_off is pressed first so that l2_off below changes the range.
        TestApp.Ui(() => TestApp.Press(Cmotor_panel.wheel_angle.commonB.l3_off));
        TestApp.Plug(State, "base = 1\nbase.usb = 1155:1314:512\nbase.angle = 49151\n");
        // The raw angles 49151 and 16383 lie 16384 either side of 32767, so both read a quarter of
        // the range: with 540 that is 16384 * 540 / 65535 = 135.
        Func<string> expected = () => (int)(16384f * Cfg(0) / 65535) + "°";
        Assert.True(TestApp.Wait(() => Cmotor_panel.angle.label1.Text == expected() && Chome_panel.home_motor.angle.label1.Text == expected()));
        // A new steering range redraws the same input.
        TestApp.Ui(() => TestApp.Press(Cmotor_panel.wheel_angle.commonB.l2_off));
        Assert.True(TestApp.Wait(() => Cmotor_panel.angle.label1.Text == "135°" && Chome_panel.home_motor.angle.label1.Text == "135°"));
        TestApp.Plug(State, "base = 1\nbase.usb = 1155:1314:512\nbase.angle = 16383\n");
        Assert.True(TestApp.Wait(() => Cmotor_panel.angle.label1.Text == "-" + expected() && Chome_panel.home_motor.angle.label1.Text == "-" + expected()));
    }

    [Fact]
    public void ForceFeedbackSlidersReachTheBase()
    {
        CconfigurationA a = Cmotor_panel.configurationA;
        // Drag: the value the slider stands at when released.
        TestApp.Ui(() => { a.total_force.value = 0.75; a.total_force.MouseUp(null, null); });
        // 0.75 along the slider is kept as 50.
        Assert.Equal(50, Kept(1));
        Type(a.total_force, "-30");
        Assert.Equal(-30, Kept(1));
        // Out of range is held at the end of the slider; not a number leaves the setting.
        Type(a.total_force, "250");
        Assert.Equal(100, Kept(1));
        Type(a.total_force, "abc");
        Assert.Equal(100, Kept(1));
        Assert.True(ReadBack(1, 100));
        Assert.Equal("100%", TestApp.Ui(() => a.total_force.percentage_label.Text));

        TrackBarA[] bars = { a.smooth_level, a.wheel_speed, a.wheel_spring, a.wheel_damper, a.wheel_friction, a.wheel_inertia, a.suspension, a.interpolation_level };
        int[] typed = { 7, 40, 20, 30, 10, 60, 5, 3 };
        for (int i = 0; i < bars.Length; i++)
        {
            Type(bars[i], typed[i].ToString());
            // Each bar's index names the setting it writes.
            Assert.Equal(typed[i], Kept(bars[i].index));
        }
        Assert.True(ReadBack(13, 5));
        Assert.Equal("5", TestApp.Ui(() => a.suspension.percentage_label.Text));
    }

    [Fact]
    public void SteeringAngleLimitSyncAndStrength()
    {
        Cwheelangle w = Cmotor_panel.wheel_angle;
        TestApp.Ui(() => TestApp.Press(w.commonB.l2_off));
        Assert.Equal(540, Kept(0));
        Assert.Equal("540°", TestApp.Ui(() => w.showl_off.Text));
        // Custom slider, half way: 1305°, shown in the same place.
        TestApp.Ui(() => { w.trackbarC.value = 0.5; w.trackbarC.MouseUp(null, null); });
        // 3000 is held at 2520 below; halfway being 1305 puts the low end at 90.
        Assert.Equal(1305, Kept(0));
        Assert.True(TestApp.Wait(() => w.showl_off.Text == "1305°"));
        TestApp.Ui(() => { w.SetFeature(null, null); w.textbox.Text = "3000"; w.OnLostFocus(null, EventArgs.Empty); });
        Assert.Equal(2520, Kept(0));

        TrackBarD limit = Cmotor_panel.limit_angel;
        TestApp.Ui(() => { limit.textbox.Text = "720"; limit.OnLostFocus(null, EventArgs.Empty); });
        Assert.Equal(720, Kept(12));
        // Sync turns setting 16 on; then picking the 1080 preset also sets the limit to 1080.
        TestApp.Ui(() => TestApp.Press(limit.sync));
        Assert.Equal(1, Kept(16));
        TestApp.Ui(() => TestApp.Press(w.commonB.l4_off));
        Assert.Equal(1080, Kept(12));
        TestApp.Ui(() => TestApp.Press(limit.sync));
        Assert.Equal(0, Kept(16));
        Assert.True(ReadBack(12, 1080));

        Climithardness strength = Cmotor_panel.limit_hardness;
        TestApp.Ui(() => TestApp.Press(strength.hardl));
        // Hard is kept as 2, easy as 0, default as 1.
        Assert.Equal(2, Kept(15));
        TestApp.Ui(() => TestApp.Press(strength.easyl));
        Assert.Equal(0, Kept(15));
        TestApp.Ui(() => TestApp.Press(strength.defaultl));
        Assert.Equal(1, Kept(15));
    }

    [Fact]
    public void FactoryResetAndChannel()
    {
        TestApp.Ui(() => TestApp.Press(Csetchannel.l[2]));
        int channel = Kept(34);
        Assert.Equal(channel.ToString(), TestApp.Ui(() => Csetchannel.l[1].Text));
        TestApp.Ui(() => { CfirmwareA.setchannel.textbox.Text = "200"; CfirmwareA.setchannel.SetChannel(null, EventArgs.Empty); });
        // 200 is held at 127, and l[0] then takes it one lower, to 126.
        Assert.Equal(127, Kept(34));
        TestApp.Ui(() => TestApp.Press(Csetchannel.l[0]));
        Assert.Equal(126, Kept(34));
        Assert.True(ReadBack(34, 126));

        Type(Cmotor_panel.configurationA.total_force, "-40");
        File.WriteAllText(Log, "");
        // The factory reset brings the force back to 50, the angle to 900 and the configuration
        // name to Ct.str[0].
        TestApp.Ui(() => TestApp.Form.firmwareA.Factory(null, null));
        Assert.Equal(50, Kept(1));
        Assert.Equal(900, Kept(0));
        Assert.Contains("base set 128 8", File.ReadAllText(Log));
        Assert.Equal(Ct.str[0], TestApp.Ui(() => Cmotor_panel.configurationD.configurationD_local.confgs.itemA.textl.Text));
    }

    [Fact]
    public void ModeSwitchShowsTheBaseMode()
    {
        Cmode_switch mode = Cmotor_info.mode_switch;
        TestApp.Ui(() => TestApp.Press(mode.l1_off));
        Assert.True(TestApp.Wait(() => ((byte*)Module1.motor)[4220] == 1 && Cmotor_panel.connected, 10000));
        Assert.Contains("1155:1314:768", File.ReadAllText(State));
        Assert.True(TestApp.Ui(() => mode.base1.Visible));
        TestApp.Ui(() => TestApp.Press(mode.l2_off));
        Assert.True(TestApp.Wait(() => ((byte*)Module1.motor)[4220] == 0 && Cmotor_panel.connected, 10000));
        Assert.False(TestApp.Ui(() => mode.base1.Visible));
    }
}
