using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using rendario;
using rendario.device;

// The pedal page through the running program, with stand-in pedals plugged in through the
// device state file (RENDARIO_DEVICE_STATE) and their commands read from the stand-in log.
public unsafe class PedalTests : IDisposable
{
    // Own files per test process: other test runs on the machine use the shared default names.
    static readonly string id = System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
    readonly string state = Path.Combine(Path.GetTempPath(), "rendario-pedals-state-" + id + ".txt");
    readonly string log = Path.Combine(Path.GetTempPath(), "rendario-pedals-log-" + id + ".txt");

    public PedalTests()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", state);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", log);
        File.WriteAllText(log, "");
        // Nothing plugged when the program starts (and Ct.str, which the pedal page's static
        // fields read, is set before a test touches them).
        TestApp.Plug(state, "");
        TestApp.Ui(() => { });
    }

    // Leaves nothing plugged for the tests that follow.
    public void Dispose()
    {
        TestApp.Plug(state, "");
    }

    string Log()
    {
        return TestApp.ReadShared(log);
    }

    /// <summary>Unplugs every pedal, then plugs the given state and waits until model is the page's.</summary>
    void Replug(string text, PedalDevice model, DeviceTitleBar bar)
    {
        byte* data = (byte*)Module1.pedal;
        TestApp.Plug(state, "");
        // Gone for the page too, so a connected state seen below is the new one.
        Assert.True(TestApp.Wait(() => data[517] == 0 && data[522] == 0 && data[527] == 0 && bar.GetConnectionState() != ConnectState.CONNECTED));
        TestApp.Plug(state, text);
        // Generous: right after the program starts its UI thread is still busy with the pages.
        Assert.True(TestApp.Wait(() => Cpedal_panel.currentPedalDevice == model && bar.GetConnectionState() == ConnectState.CONNECTED, 20000));
        File.WriteAllText(log, "");
    }

    void PlugP2000()
    {
        Replug("p2000 = 1\np2000.raw = 4095,2048,0\np2000.out = 4095,2048,0\n", PedalDevice.P2000, Cpedal_panel.p2000TitleBar);
    }

    void PlugP1000()
    {
        Replug("p1000 = 1\np1000.raw = 4095,0,2048,0\np1000.out = 4095,2048,0\np1000.version = 101\n", PedalDevice.P1000, Cpedal_panel.p1000TitleBar);
    }

    static void Raise(Control control, string name, EventArgs e)
    {
        typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
    }

    static MouseEventArgs Left()
    {
        return new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
    }

    /// <summary>After Start the calibration page shows its text, a marker and the finish button.</summary>
    static void AssertPageShown(MyLabel text, MyLabel marker, MyLabelFixedA finish)
    {
        Assert.True(text.Visible && marker.Visible && finish.Visible);
        Assert.Equal(255, text.ForeColor.A);
        Assert.Equal(255, marker.BackColor.A);
        Assert.Equal(255, finish.wordcolor.A);
    }

    /// <summary>The P1000 tab strip's text label of tab i (0 basic, 1 motor, 2 LED).</summary>
    static Control Tab(int i)
    {
        return TestApp.Form.pedal_panel.p1000PedalFunctionTab.Controls[0].Controls[i];
    }

    static Control Find(Control parent, string text)
    {
        foreach (Control c in parent.Controls)
        {
            if (c.Text == text) return c;
            Control inner = Find(c, text);
            if (inner != null) return inner;
        }
        return null;
    }

    /// <summary>Runs action on the UI thread with a timer that answers the dialog of type T it opens.</summary>
    static void WithDialog<T>(Action action, Action<T> answer) where T : Form
    {
        TestApp.Ui(() =>
        {
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
            action();
        });
    }

    [Fact]
    public void PluggedModelsShowTheirViewStateVersionAndLivePositions()
    {
        PlugP2000();
        Assert.True(TestApp.Wait(() => Cpedal_panel.throttle.percentagel.Text == "100%" && Cpedal_panel.brake.percentagel.Text == "50%"
            && center_form.dockB.pedals == Cpedal_panel.@base));
        TestApp.Ui(() => { center_form.dockA.Device(null, null); center_form.dockB.Pedals(null, null); });
        TestApp.Ui(() =>
        {
            Assert.True(Cpedal_panel.clutch.base1.Visible);
            Assert.False(Cpedal_panel.handbrake.base1.Visible);
            Assert.Equal("3626", Find(Cpedal_panel.p2000TitleBar, "3626").Text);
            Assert.Equal(220, Chome_pedals.home_axis[0].label[3].Width);
            Assert.Equal(Ct.str[60], Chome_pedals.label[1].Text);
            Assert.False(Cpedal_panel.force_panel_pedals.@base.Visible);
        });
        // Firmware older than 3613 (the open accepts 3612) puts the update notice over the page.
        Replug("p2000 = 1\np2000.version = 3612\n", PedalDevice.P2000, Cpedal_panel.p2000TitleBar);
        TestApp.Ui(() => Assert.True(Cpedal_panel.force_panel_pedals.@base.Visible));

        PlugP1000();
        Assert.True(TestApp.Wait(() => Cpedal_panel.clutch.percentagel.Text == "100%"));
        TestApp.Ui(() =>
        {
            Assert.Equal(ConnectState.Disconnected, Cpedal_panel.p2000TitleBar.GetConnectionState());
            Assert.True(Cpedal_panel.sensor_switch.Visible);
            // The tab strip switches to the motor cards.
            TestApp.Press(Tab(1));
            Assert.True(Cpedal_panel.clutch_cardview.Visible);
            Assert.False(Cpedal_panel.clutch.base1.Visible);
            TestApp.Press(Tab(0));
        });

        Replug("tb1 = 1\ntb1.raw = 4095\ntb1.out = 2048\ntb1.version = 104\n", PedalDevice.TB1, Cpedal_panel.tb1TitleBar);
        Assert.True(TestApp.Wait(() => Cpedal_panel.handbrake.percentagel.Text == "100%"));
        TestApp.Ui(() =>
        {
            Assert.Equal(PedalDevice.TB1, Cpedal_panel.currentPedalDevice);
            Assert.True(Cpedal_panel.handbrake.base1.Visible);
            Assert.Equal("104", Find(Cpedal_panel.tb1TitleBar, "104").Text);
            Assert.Equal(220, Chome_handbrake.home_axis[0].label[3].Width);
            Assert.Equal(110, Chome_handbrake.home_axis[0].label[4].Width);
            center_form.dockA.Home(null, null);
        });
    }

    [Fact]
    public void CalibrationFinishSendsLimitsAndCancelLeavesThem()
    {
        Replug("p2000 = 1\np2000.raw = 100,100,100\n", PedalDevice.P2000, Cpedal_panel.p2000TitleBar);
        byte* data = (byte*)Module1.pedal;
        Assert.True(TestApp.Wait(() => *(int*)(data + 340) == 100));
        TestApp.Ui(() =>
        {
            TestApp.Press(Cpedal_panel.p2000TitleBar.Controls.OfType<MyLabelAP>().First());
            TestApp.Press(CcalibrationPedal.startb);
            AssertPageShown(CcalibrationPedal.l[7], CcalibrationPedal.l[12], CcalibrationPedal.finishb);
        });
        TestApp.Plug(state, "p2000 = 1\np2000.raw = 3000,100,100\n");
        Assert.True(TestApp.Wait(() => CcalibrationPedal.l[16].Width > 0 && *(int*)(data + 412) > 2900));
        TestApp.Ui(() => TestApp.Press(CcalibrationPedal.finishb));
        Assert.InRange(*(int*)(data + 412), 2990, 3000);
        Assert.Contains("p2000 set 241 4 100 0", Log());
        // The limits come back from the pedal when it reconnects.
        *(int*)(data + 412) = 0;
        PlugP2000();
        Assert.InRange(*(int*)(data + 412), 2990, 3000);

        File.WriteAllText(log, "");
        TestApp.Ui(() =>
        {
            TestApp.Press(Cpedal_panel.p2000TitleBar.Controls.OfType<MyLabelAP>().First());
            TestApp.Press(CcalibrationPedal.startb);
            TestApp.Press(CcalibrationPedal.l[2]);
            Assert.False(CcalibrationPedal.@base.Visible);
        });
        Assert.Equal(0, data[514]);
        Assert.DoesNotContain("241 4", Log());

        // P1000: start and finish are device commands (28/29) around the limits.
        Replug("p1000 = 1\np1000.raw = 200,0,0,0\n", PedalDevice.P1000, Cpedal_panel.p1000TitleBar);
        Assert.True(TestApp.Wait(() => *(int*)(data + 340) == 200));
        TestApp.Ui(() =>
        {
            TestApp.Press(Cpedal_panel.p1000TitleBar.Controls.OfType<MyLabelAP>().First());
            TestApp.Press(CalibrationP1000.startb);
            AssertPageShown(CalibrationP1000.l[8], CalibrationP1000.l[15], CalibrationP1000.finishb);
        });
        TestApp.Plug(state, "p1000 = 1\np1000.raw = 2200,2000,2000,0\n");
        Assert.True(TestApp.Wait(() => CalibrationP1000.l[19].Width > 0 && *(int*)(data + 412) > 2100 && *(int*)(data + 428) > 1900 && *(int*)(data + 432) > 1900));
        TestApp.Ui(() => TestApp.Press(CalibrationP1000.finishb));
        Assert.Contains("p1000 set 241 28", Log());
        Assert.Contains("p1000 set 241 29", Log());
        // Clutch 200..; the brake maximum (report bytes 8, 9) is the one its sensor was calibrated to.
        string[] sent = Log().Split('\n').First(line => line.Contains("p1000 set 241 4 200 0")).Split(' ');
        Assert.InRange(int.Parse(sent[11]) + int.Parse(sent[12]) * 256, 1990, 2000);
        // Its cancel ends the device's calibration too, and sends no limits.
        File.WriteAllText(log, "");
        TestApp.Ui(() =>
        {
            TestApp.Press(Cpedal_panel.p1000TitleBar.Controls.OfType<MyLabelAP>().First());
            TestApp.Press(CalibrationP1000.startb);
            TestApp.Press(CalibrationP1000.l[2]);
        });
        Assert.Equal(0, data[519]);
        Assert.Matches("(?s)p1000 set 241 28 .*p1000 set 241 29 ", Log());
        Assert.DoesNotContain("241 4", Log());
        // A close of the notice before Start ends nothing.
        File.WriteAllText(log, "");
        TestApp.Ui(() =>
        {
            TestApp.Press(Cpedal_panel.p1000TitleBar.Controls.OfType<MyLabelAP>().First());
            TestApp.Press(CalibrationP1000.l[2]);
        });
        Assert.DoesNotContain("p1000 set", Log());

        // TB1: its start resets the bar and marker itself; finish sends and reads back.
        Replug("tb1 = 1\ntb1.raw = 500\n", PedalDevice.TB1, Cpedal_panel.tb1TitleBar);
        Assert.True(TestApp.Wait(() => *(int*)(data + 352) == 500));
        TestApp.Ui(() =>
        {
            TestApp.Press(Cpedal_panel.tb1TitleBar.Controls.OfType<MyLabelAP>().First());
            TestApp.Press(CalibrationTB1.startb);
            Assert.Equal(0, CalibrationTB1.l[9].Left);
            AssertPageShown(CalibrationTB1.l[8], CalibrationTB1.l[9], CalibrationTB1.finishb);
        });
        TestApp.Plug(state, "tb1 = 1\ntb1.raw = 2500\n");
        Assert.True(TestApp.Wait(() => CalibrationTB1.l[10].Width > 0 && *(int*)(data + 424) > 2400));
        TestApp.Ui(() => TestApp.Press(CalibrationTB1.finishb));
        Assert.Contains("tb1 set 241 4", Log());
        Assert.InRange(*(int*)(data + 424), 2490, 2500);
    }

    [Fact]
    public void CurvePresetsAndDraggedSlidersReachThePedal()
    {
        PlugP2000();
        byte* data = (byte*)Module1.pedal;
        TestApp.Ui(() => TestApp.Press(Cpedal_panel.brake.sample2));
        TestApp.Ui(() => Assert.Equal(270, Cpedal_panel.brake.slider2.Top));
        // Brake (group 1) point 2 = settings int 6 = image byte 570: 50 % output at 25 % travel.
        Assert.Equal(50, data[570]);
        Assert.Contains("p2000 set 241 32", Log());

        TestApp.Ui(() =>
        {
            Cpedal_panel.brake.slider1.Left = 30;
            Raise(Cpedal_panel.brake.slider1, "OnMouseUp", Left());
            Assert.False(Module1.mouse_click);
        });
        // Start dead zone of group 1 = settings int 5 = image byte 554.
        Assert.Equal(48, data[554]);
        // Reconnected, the pedal gives back what it was sent.
        TestApp.Ui(() => Cpedal_panel.brake.slider1.Left = 6);
        PlugP2000();
        TestApp.Ui(() => Assert.Equal(30, Cpedal_panel.brake.slider1.Left));
        TestApp.Ui(() => TestApp.Press(Cpedal_panel.brake.sample1));

        // The TB1 gives its own handbrake curve back at connect, not the one of the model before it.
        Replug("tb1 = 1\n", PedalDevice.TB1, Cpedal_panel.tb1TitleBar);
        TestApp.Ui(() => TestApp.Press(Cpedal_panel.handbrake.sample2));
        PlugP2000();
        Replug("tb1 = 1\n", PedalDevice.TB1, Cpedal_panel.tb1TitleBar);
        TestApp.Ui(() => Assert.Equal(270, Cpedal_panel.handbrake.slider2.Top));
    }

    [Fact]
    public void BrakeForceAndBrakeSensorReachThePedals()
    {
        PlugP2000();
        TestApp.Ui(() =>
        {
            Cforce_setting.l[6].Left = 140;
            Raise(Cforce_setting.l[6], "OnMouseUp", Left());
        });
        Assert.Equal(50, ((byte*)Module1.pedal)[567]);

        PlugP1000();
        TestApp.Ui(() => TestApp.Press(Cpedal_panel.sensor_switch.Controls[1]));
        Assert.Contains("p1000 set 241 30", Log());
        Assert.True(TestApp.Wait(() => Cpedal_panel.sensor_switch.GetValue() == 1 && *(int*)((byte*)Module1.pedal + 580) == 1));
        TestApp.Ui(() => TestApp.Press(Cpedal_panel.sensor_switch.Controls[0]));
        Assert.True(TestApp.Wait(() => *(int*)((byte*)Module1.pedal + 584) == 1));
    }

    [Fact]
    public void MotorCardsAndLightBarsSendEachChange()
    {
        PlugP1000();
        TestApp.Ui(() =>
        {
            Module1.motor_test_next_on = true;
            TestApp.Press(Cpedal_panel.clutch_cardview.TestButton);
            EditBox box = Cpedal_panel.brake_cardview.force_value;
            ((TextBox)typeof(EditBox).GetField("valueTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box)).Text = "60";
            typeof(EditBox).GetMethod("OnTextBoxLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { null, EventArgs.Empty });
            TestApp.Press(Cpedal_panel.right_light_panel.three_state_switch.Controls[1]);
        });
        string sent = Log();
        Assert.Contains("p1000 set 241 49 3 1", sent);
        Assert.Contains("p1000 set 241 48 2 60 10", sent);
        // Only the card that changed is sent.
        Assert.DoesNotContain("p1000 set 241 48 1 ", sent.Substring(sent.IndexOf("241 48 2 60")));
        Assert.Contains("p1000 set 241 50 1 1 255 0 0 100", sent);

        // Plugged in again, the left bar is sent the mode its switch shows.
        TestApp.Plug(state, "");
        Assert.True(TestApp.Wait(() => ((byte*)Module1.pedal)[522] == 0));
        TestApp.Plug(state, "p1000 = 1\n");
        Assert.True(TestApp.Wait(() => Log().Contains("p1000 set 241 50 0 ")));
        TestApp.Ui(() => Assert.Contains("p1000 set 241 50 0 " + Cpedal_panel.left_light_panel.three_state_switch.GetValue() + " ", Log()));
    }

    [Fact]
    public void ClutchPointHandlesDraggedPastEachOtherSendTheValuesTheyShow()
    {
        PlugP1000();
        MotorCardView card = Cpedal_panel.clutch_cardview;
        TestApp.Ui(() =>
        {
            TestApp.Form.Location = new System.Drawing.Point(0, 0);
            center_form.dockA.Device(null, null);
            center_form.dockB.Pedals(null, null);
            TestApp.Press(Tab(1));
        });
        // The card's feedback tab opens from its drop-down; its clutch-point switch enables the slider.
        ShellTests.RealClick(TestApp.Ui(() => card.m_RangeSlider.Parent), 296, 22);
        Assert.True(TestApp.Wait(() => card.m_RangeSlider.Parent.Top < 100));
        TestApp.Ui(() => TestApp.Click(card.CluthPointButton.switch_button));
        // Presses a handle at x, steps 10 right, then moves far by `far` and lets go; returns the
        // clutch-point switch and the two values the P1000 is sent on the release.
        string[] Drag(int x, int far)
        {
            File.WriteAllText(log, "");
            ShellTests.RealClick(TestApp.Ui(() => card.m_RangeSlider), x, 7, "mousedown 1 sleep 0.3 mousemove_relative 10 0 sleep 0.3 mousemove_relative -- " + far + " 0 sleep 0.3 mouseup 1");
            Assert.True(TestApp.Wait(() => Log().Contains("p1000 set 241 48 3 ")));
            return Log().Split('\n').Last(line => line.Contains("p1000 set 241 48 3 ")).Split(' ').Skip(10).Take(3).ToArray();
        }
        // The left handle: far past the right one (at 20), which the gap check refuses.
        string[] sent = Drag(11, 200);
        TestApp.Ui(() => Assert.Equal(new[] { "1", card.RangeSliderLeft_value.Text, "20" }, sent));
        // The right handle (its arrow centred at 64): far past the left one.
        sent = Drag(64, -200);
        TestApp.Ui(() => Assert.Equal(new[] { "1", card.RangeSliderLeft_value.Text, card.RangeSliderRight_value.Text }, sent));
        TestApp.Ui(() => Assert.NotEqual("20", card.RangeSliderRight_value.Text));
        TestApp.Ui(() => { TestApp.Press(Tab(0)); center_form.dockA.Home(null, null); });
    }

    [Fact]
    public void LedPreviewsKeepAnimatingWhileThePageRepaints()
    {
        if (Environment.GetEnvironmentVariable("PEDALTESTS_LED") != "1")
        {
            // In a runner of its own, so a paint that brings the program down ends only that run.
            string output;
            Process p = TestApp.RunAlone("PedalTests.LedPreviewsKeepAnimatingWhileThePageRepaints", "PEDALTESTS_LED", out output);
            Assert.True(p.WaitForExit(120000));
            Assert.Contains("Total: 1, Errors: 0, Failed: 0", output);
            return;
        }
        PlugP1000();
        TestApp.Ui(() =>
        {
            TestApp.Press(center_form.dockA.l[2]);
            TestApp.Press(center_form.dockB.pedalsb);
            TestApp.Press(Tab(2));
        });
        LightBarPanel[] panels = { Cpedal_panel.left_light_panel, Cpedal_panel.right_light_panel };
        // Feedback, Cycle, then Pulse: each animated mode while the page is repainted without a
        // pause, as a window passing over it makes it, and the previews' own timers run.
        for (int mode = 3; mode > 0; mode--)
        {
            TestApp.Ui(() =>
            {
                Stopwatch watch = Stopwatch.StartNew();
                foreach (LightBarPanel panel in panels)
                {
                    TestApp.Press(panel.three_state_switch.Controls[mode]);
                }
                while (watch.ElapsedMilliseconds < 5000)
                {
                    foreach (LightBarPanel panel in panels)
                    {
                        panel.lightbar.Refresh();
                    }
                }
            });
        }
        // Still running, and the Pulse previews still breathe on their own.
        int level = Module1.lightbar_level;
        Assert.True(TestApp.Wait(() => Module1.lightbar_level != level));
        TestApp.Ui(() => Assert.True(panels[0].lightbar.Visible && panels[1].lightbar.Visible));
    }

    [Fact]
    public void ProfilesSaveAsSaveRevertPickAndDelete()
    {
        PlugP2000();
        string file = Path.Combine(TestApp.Dir, "pedals", "P2000", "T1.inf");
        File.Delete(file);
        CpconfigurationA profiles = Cpedal_panel.pconfigurationA;
        WithDialog<Csave_form>(() => TestApp.Press(profiles.save_as), dialog =>
        {
            Csave_form.textboxB.Text = "T1";
            Csave_form.savef = true;
            dialog.Close();
        });
        Assert.True(File.Exists(file));
        TestApp.Ui(() =>
        {
            Assert.Equal("T1", profiles.confgs.itemA.textl.Text);
            TestApp.Press(Cpedal_panel.throttle.sample4);
            Raise(profiles.save, "OnMouseUp", Left());
            TestApp.Press(Cpedal_panel.throttle.sample1);
            TestApp.Press(profiles.reset);
            Assert.Equal(158, Cpedal_panel.throttle.slider4.Top);
            TestApp.Press(profiles.confgs.itemB.First(i => i.@base.Text == "默认设置").@base);
            Assert.Equal(200, Cpedal_panel.throttle.slider4.Top);
            Assert.Equal("默认设置", Cpedal_panel.p2000CurrentProfile);
        });
        WithDialog<Cdelete_form>(() => TestApp.Press(profiles.confgs.itemB.First(i => i.@base.Text == "T1").buttonl),
            dialog => TestApp.Press(dialog.confirmb));
        Assert.False(File.Exists(file));

        PlugP1000();
        WithDialog<CPedalPostion>(() => TestApp.Press(profiles.PedalPostion), dialog =>
            Raise((Control)typeof(CPedalPostion).GetField("PedalUp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog), "OnMouseUp", Left()));
        Assert.Contains("p1000 set 241 51 0", Log());
    }

    [Fact]
    public void PedalsThroughTheBaseShowAxesAndSendMinMax()
    {
        TestApp.Plug(state, "base = 1\nbase.axes = 4095,2048,1024,0,0,0\n");
        Assert.True(TestApp.Wait(() => Calpha_pedal_panel.E[2].l[4].Text == "4095" && center_form.dockB.pedals == Calpha_pedal_panel.E[0].parent));
        TestApp.Ui(() =>
        {
            Assert.Equal(456, Calpha_pedal_panel.E[2].l[3].Width);
            Assert.Equal("2048", Calpha_pedal_panel.E[1].l[4].Text);
            Assert.Equal(Ct.str[60], Calpha_pedal_panel.state.Text);
            TestApp.Press(Calpha_pedal_panel.E[1].l[1]);
            TestApp.Press(Calpha_pedal_panel.E[1].l[2]);
        });
        Assert.Contains("base set 128 11 7", Log());
        Assert.Contains("base set 128 11 8", Log());
    }
}
