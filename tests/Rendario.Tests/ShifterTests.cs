using System;
using System.IO;
using System.Reflection;
using rendario;
using rendario.device;
using Xunit;

// The shifter page of the running program (center_form's Ds8x_panel and its worker), shown through
// the device dock and driven by the device stand-in's state file.
public class ShifterTests
{
    /// <summary>
    /// Fixed temp paths, so each run overwrites the previous run's state and log files.
    /// </summary>
    static readonly string state = Path.Combine(Path.GetTempPath(), "rendario-shifter-state.txt");
    static readonly string log = Path.Combine(Path.GetTempPath(), "rendario-shifter-log.txt");
    readonly DS8X_Panel panel;

    public ShifterTests()
    {
        // Set in every constructor because the other test classes point the same variables at
        // their own files.
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", state);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", log);
        panel = TestApp.Form.Ds8x_panel;
        TestApp.Ui(() =>
        {
            center_form.dockA.Device(null, null);
            center_form.dockB.Shifter(null, null);
        });
    }

    static void Plug(string text)
    {
        TestApp.Plug(state, text);
    }

    // The program's workers share the thread pool, so the shifter's worker may start late.
    static void Wait(Func<bool> done)
    {
        Assert.True(TestApp.Wait(done, 20000));
    }

    void Reconnect(string text)
    {
        // Unplugging first makes the next state arrive as a fresh plug rather than a change on a
        // live link. Waiting for Disconnected proves the worker saw the unplug.
        Plug("ds8x = 0\n");
        Wait(() => panel.GetConnectState() == ConnectState.Disconnected);
        Plug(text);
        Wait(() => panel.GetConnectState() != ConnectState.Disconnected);
    }

    [Fact]
    public void ConnectsShowsVersionAndFollowsUnplug()
    {
        Reconnect("ds8x = 1\nds8x.version = 1.2.3\n");
        // The title bar's third control shows the version with a "V" prefix.
        Wait(() => panel.GetConnectState() == ConnectState.Connected && panel.titleBar.Controls[2].Text == "V1.2.3");
        Wait(() => center_form.dockB.shifterb.Controls.Count == 1);
        Plug("ds8x = 0\n");
        // shifterb holds one control while the shifter is connected and none after an unplug.
        Wait(() => panel.GetConnectState() == ConnectState.Disconnected && center_form.dockB.shifterb.Controls.Count == 0);
        Plug("ds8x = 1\n");
        Wait(() => panel.GetConnectState() == ConnectState.Connected);
    }

    [Fact]
    public void HPatternShowsTheEngagedGear()
    {
        Reconnect("ds8x = 1\nds8x.gear = 3\n");
        Wait(() => panel.hPanel.gear_bar[3].Visible && !panel.hPanel.gear_bar[0].Visible);
        Plug("ds8x = 1\nds8x.gear = R\n");
        Wait(() => panel.hPanel.gear_bar[0].Visible && !panel.hPanel.gear_bar[3].Visible);
        Plug("ds8x = 1\nds8x.gear = 0\n");
        Wait(() => Array.TrueForAll(panel.hPanel.gear_bar, bar => !bar.Visible));
    }

    [Fact]
    public void SequentialShowsLeverAndButtonNumbersFollowTheLink()
    {
        // seqVal is private, so it is read by reflection. A rename makes GetField return null and
        // the waits below throw.
        FieldInfo seq = typeof(DS8X_Panel).GetField("seqVal", BindingFlags.NonPublic | BindingFlags.Instance);
        Reconnect("ds8x = 1\nds8x.mode = seq\nds8x.seq = left\n");
        Wait(() => panel.sqPanel.@base.Visible && !panel.hPanel.@base.Visible && (Ds8xSeqVal_t)seq.GetValue(panel) == Ds8xSeqVal_t.QLeft);
        Assert.Equal("1", TestApp.Ui(() => panel.sqPanel.buttons[0].Text));
        Plug("ds8x = 1\nds8x.mode = seq\nds8x.seq = right\nds8x.link = base\n");
        // "link = base" is what moves the state to AppModeConnected. In that state the buttons are
        // renumbered from 10 and the switches are hidden.
        Wait(() => (Ds8xSeqVal_t)seq.GetValue(panel) == Ds8xSeqVal_t.QRight && panel.GetConnectState() == ConnectState.AppModeConnected);
        Assert.Equal("10", TestApp.Ui(() => panel.sqPanel.buttons[0].Text));
        Assert.False(TestApp.Ui(() => panel.sqPanel.switchs[0].Visible));
        Plug("ds8x = 1\nds8x.mode = seq\n");
        Wait(() => panel.GetConnectState() == ConnectState.Connected);
        Assert.Equal("2", TestApp.Ui(() => panel.sqPanel.buttons[1].Text));
        Assert.True(TestApp.Ui(() => panel.sqPanel.switchs[0].Visible));
    }

    [Fact]
    public void SwitchesReachTheShifterAndComeBackAfterReconnect()
    {
        Reconnect("ds8x = 1\nds8x.mode = seq\n");
        // Truncates the log while sharing it, so a writer that keeps it open is not blocked.
        new FileStream(log, FileMode.Create, FileAccess.Write, FileShare.ReadWrite).Dispose();
        bool invert = TestApp.Ui(() => panel.sqPanel.switch_state[1]);
        TestApp.Ui(() => TestApp.Press(panel.sqPanel.switchs[1]));
        Assert.Equal(!invert, TestApp.Ui(() => panel.sqPanel.switch_state[1]));
        // The command ends in 2 when the switch turns on and 0 when it turns off.
        Assert.Contains("ds8x set 128 1 " + (invert ? 0 : 2), TestApp.ReadShared(log));
        Plug("ds8x = 0\n");
        Wait(() => panel.GetConnectState() == ConnectState.Disconnected);
        // Overwritten while unplugged, so only the reconnect can bring back the pressed value.
        TestApp.Ui(() => panel.sqPanel.switch_state[1] = invert);
        Plug("ds8x = 1\nds8x.mode = seq\n");
        Wait(() => panel.sqPanel.switch_state[1] == !invert);
    }
}
