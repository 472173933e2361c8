using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using rendario;
using rendario.device;
using Xunit;

// The shifter page as center_form builds it (DS8X_Panel on a shown parent, its own worker),
// driven by the device stand-in's state file.
public class ShifterTests
{
    static int stamp;
    static readonly string state = Path.Combine(Path.GetTempPath(), "rendario-shifter-state.txt");
    static readonly string log = Path.Combine(Path.GetTempPath(), "rendario-shifter-log.txt");
    static Form form;
    static DS8X_Panel panel;

    public ShifterTests()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", state);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", log);
        if (panel != null) return;
        Ct.str = Ct.English;
        Plug("ds8x = 0\n");
        SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
        form = new Form();
        form.Size = new System.Drawing.Size(1200, 700);
        form.Show();
        panel = new DS8X_Panel();
        panel.parent = form;
        panel.Set();
    }

    static void Plug(string text)
    {
        for (int i = 0; ; i++)
        {
            try
            {
                File.WriteAllText(state, text);
                break;
            }
            catch (IOException) when (i < 20)
            {
                Thread.Sleep(50);
            }
        }
        File.SetLastWriteTimeUtc(state, new DateTime(2020, 1, 1).AddSeconds(++stamp));
    }

    static void Wait(Func<bool> done)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    static string Version()
    {
        return panel.titleBar.Controls[2].Text;
    }

    // The stand-in appends to the log from other threads: read it shared.
    static string Log()
    {
        using (StreamReader reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            return reader.ReadToEnd();
        }
    }

    [Fact]
    public void ConnectsShowsVersionAndFollowsUnplug()
    {
        Plug("ds8x = 1\nds8x.version = 1.2.3\n");
        Wait(() => panel.GetConnectState() == ConnectState.Connected);
        Wait(() => Version() == "V1.2.3");
        Plug("ds8x = 0\n");
        Wait(() => panel.GetConnectState() == ConnectState.Disconnected);
        Plug("ds8x = 1\n");
        Wait(() => panel.GetConnectState() == ConnectState.Connected);
    }

    [Fact]
    public void HPatternShowsTheEngagedGear()
    {
        Plug("ds8x = 1\nds8x.gear = 3\n");
        Wait(() => panel.hPanel.gear_bar[3].Visible && !panel.hPanel.gear_bar[0].Visible);
        Plug("ds8x = 1\nds8x.gear = R\n");
        Wait(() => panel.hPanel.gear_bar[0].Visible && !panel.hPanel.gear_bar[3].Visible);
        Plug("ds8x = 1\nds8x.gear = 0\n");
        Wait(() => Array.TrueForAll(panel.hPanel.gear_bar, bar => !bar.Visible));
    }

    [Fact]
    public void SequentialShowsLeverAndButtonNumbersFollowTheLink()
    {
        FieldInfo seq = typeof(DS8X_Panel).GetField("seqVal", BindingFlags.NonPublic | BindingFlags.Instance);
        Plug("ds8x = 1\nds8x.mode = seq\nds8x.seq = left\n");
        Wait(() => panel.sqPanel.@base.Visible && (Ds8xSeqVal_t)seq.GetValue(panel) == Ds8xSeqVal_t.QLeft);
        Assert.False(panel.hPanel.@base.Visible);
        Assert.Equal("1", panel.sqPanel.buttons[0].Text);
        Plug("ds8x = 1\nds8x.mode = seq\nds8x.seq = right\nds8x.link = base\n");
        Wait(() => (Ds8xSeqVal_t)seq.GetValue(panel) == Ds8xSeqVal_t.QRight && panel.GetConnectState() == ConnectState.AppModeConnected);
        Assert.Equal("10", panel.sqPanel.buttons[0].Text);
        Assert.False(panel.sqPanel.switchs[0].Visible);
        Plug("ds8x = 1\nds8x.mode = seq\n");
        Wait(() => panel.GetConnectState() == ConnectState.Connected);
        Assert.Equal("2", panel.sqPanel.buttons[1].Text);
        Assert.True(panel.sqPanel.switchs[0].Visible);
    }

    [Fact]
    public void SwitchesReachTheShifterAndComeBackAfterReconnect()
    {
        Plug("ds8x = 0\n");
        Wait(() => panel.GetConnectState() == ConnectState.Disconnected);
        Plug("ds8x = 1\nds8x.mode = seq\n");
        Wait(() => panel.GetConnectState() == ConnectState.Connected);
        new FileStream(log, FileMode.Create, FileAccess.Write, FileShare.ReadWrite).Dispose();
        bool invert = panel.sqPanel.switch_state[1];
        panel.sqPanel.OnMouseDown(panel.sqPanel.switchs[1], null);
        Assert.Equal(!invert, panel.sqPanel.switch_state[1]);
        Assert.Contains("ds8x set 128 1 " + (invert ? 0 : 2), Log());
        Plug("ds8x = 0\n");
        Wait(() => panel.GetConnectState() == ConnectState.Disconnected);
        panel.sqPanel.switch_state[1] = invert;
        Plug("ds8x = 1\nds8x.mode = seq\n");
        Wait(() => panel.sqPanel.switch_state[1] == !invert);
    }
}
