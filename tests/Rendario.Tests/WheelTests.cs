using System;
using rendario;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The wheel pages as center_form builds them, against the stand-in base (state file) and the
// wheel settings it logs ("wheel <section> values").
public class WheelTests
{
    readonly string state = Path.Combine(Path.GetTempPath(), "rendario-device-state.txt");
    readonly string log = Path.Combine(Path.GetTempPath(), "rendario-device-log.txt");

    public WheelTests()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", state);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", log);
        // xUnit builds a new instance per test, so every test starts with an empty log.
        File.WriteAllText(log, "");
    }

    // Base plugged with wheel model code (1 GT, 2 FX, 3 FX pro, 4 GTS, 5 GT1, 6 Q1) and pressed buttons.
    void Attach(int model, string extra = "")
    {
        TestApp.Plug(state, "base = 1\nbase.wheel = 7\nbase.wheel.model = " + model + "\n" + extra);
        center_form f = TestApp.Form;
        // The failure message shows the raw open result and the two device values read at 1152 and
        // 1156.
        Assert.True(TestApp.Wait(() => CWheel_panel.AttachedModel() == model - 1, 10000),
            "open " + Cwheel_device.Open() + " type " + Cwheel_device.Int(1152) + " model " + Cwheel_device.Int(1156));
    }

    // The device page's wheel tab, as a click on it shows the attached wheel's page.
    static void ShowWheelPage()
    {
        // Waits until dockB points at the current wheel page before clicking the tabs.
        Assert.True(TestApp.Wait(() => center_form.dockB.wheel == CWheel_panel.Current()));
        TestApp.Ui(() =>
        {
            center_form.dockA.Device(null, null);
            center_form.dockB.Wheel(null, null);
        });
    }

    bool Logged(string text)
    {
        return TestApp.Wait(() => TestApp.ReadShared(log).Contains(text));
    }

    [Fact]
    public void AttachedWheelShowsItsPageAndLightsPressedButtons()
    {
        Attach(2, "base.buttons = 3\n");
        // Button 3 pressed marks l[2] as on and leaves l[0] off.
        Assert.True(TestApp.Wait(() => (string)Cbutton_matrix_FX.l[2].Tag == "on" && TestApp.Form.FX_panel.GetState() == Ct.str[60]));
        Assert.Equal("off", TestApp.Ui(() => (string)Cbutton_matrix_FX.l[0].Tag));
        ShowWheelPage();
        Assert.True(TestApp.Ui(() => TestApp.Form.FX_panel.@base.Visible));
        // Attaching another model moves the FX panel to the unplugged state and the GT panel to
        // connected.
        Attach(1);
        Assert.True(TestApp.Wait(() => TestApp.Form.GT_panel.GetState() == Ct.str[60] && TestApp.Form.FX_panel.GetState() == Ct.str[21]));
    }

    [Fact]
    public void ButtonNumbersPickResetFinish()
    {
        Attach(1);
        ShowWheelPage();
        Cbutton_matrix_GT m = CGT_panel.button_matrix_GT;
        TestApp.Ui(() =>
        {
            // set_indexb enters picking mode, and slot 0 then takes the number pressed (itemG[5]
            // gives 6).
            TestApp.Press(m.set_indexb);
            Cindex_GT slot = Cbutton_matrix_GT.index_GT[0];
            Assert.True(slot.confgs.itemAF.@base.Visible && m.finish_indexb.Visible);
            TestApp.Press(slot.confgs.itemG[5].@base);
            Assert.Equal("6", slot.confgs.itemAF.textl.Text);
        });
        // Only the first slot changed. The others keep 2 and 3.
        Assert.True(Logged("wheel buttons 6,2,3"));
        TestApp.Ui(() => TestApp.Press(m.reset_indexb));
        Assert.True(Logged("wheel buttons 1,2,3"));
        TestApp.Ui(() =>
        {
            TestApp.Press(m.finish_indexb);
            Assert.False(Cbutton_matrix_GT.index_GT[0].confgs.itemAF.@base.Visible);
            Assert.True(m.set_indexb.Visible);
        });
    }

    [Fact]
    public void ClutchPaddlesBitePointSyncModesLiveAndCalibration()
    {
        Attach(1, "base.wheel.axes = 2048,0,0,0\n");
        Caxis_input_GT a = CGT_panel.axis_input_GT;
        ShowWheelPage();
        TestApp.Ui(() =>
        {
            int mode = a.clutch_mode;
            // l[12] toggles the clutch mode. l[1] is shown only in mode 1.
            TestApp.Press(Caxis_input_GT.l[12]);
            Assert.NotEqual(mode, a.clutch_mode);
            Assert.Equal(a.clutch_mode == 1, Caxis_input_GT.l[1].Visible);
            TestApp.Press(Caxis_input_GT.l[14]);
            Assert.True(a.base2.Visible && !a.base1.Visible);
            TestApp.Press(Caxis_input_GT.l[17]);
            Assert.True(a.base1.Visible);
            // Drag the bite-point handle to 30 % of the track.
            MyLabel handle = Caxis_input_GT.l[18];
            // Grabs the handle near its top centre.
            Cursor.Position = handle.PointToScreen(new System.Drawing.Point(handle.Width / 2, 5));
            TestApp.Press(handle);
            // One pixel past the 30 % mark, so the point lands inside the 30 step.
            Cursor.Position = Caxis_input_GT.l[7].PointToScreen(new System.Drawing.Point(Caxis_input_GT.l[7].Width * 30 / 100 + 1, 5));
            // Called directly with null args, so the handler must work from Cursor.Position.
            a.OnMouseMove(handle, null);
            TestApp.Release(handle);
            Assert.Equal(30, a.percentage);
        });
        // The clutch line ends with the bite point 30 and then 0.
        Assert.True(Logged(",30,0"));
        // The live bar follows the first axis value given in the state file.
        Assert.True(TestApp.Wait(() => Caxis_input_GT.l[6].Width > 100));
        // The wizard closed by its title bar on page 2 calibrates nothing; Confirm there does.
        foreach (bool close in new[] { true, false })
        {
            // Posted without waiting. The test then polls OpenForms for the wizard and drives it
            // from there.
            TestApp.Form.BeginInvoke(new Action(() => TestApp.Press(a.calibrationb)));
            Assert.True(TestApp.Wait(() => Application.OpenForms.OfType<Cwheel_clutch_form>().Any()));
            Cwheel_clutch_form w = TestApp.Ui(() => Application.OpenForms.OfType<Cwheel_clutch_form>().First());
            TestApp.Ui(() =>
            {
                // The first Confirm moves the wizard to page 2.
                TestApp.Press(w.confirmb);
                TestApp.Press(close ? w.Controls.Find("close", true)[0] : w.confirmb);
            });
            // The wizard is disposed once StartCalibration has sent what it sends.
            Assert.True(TestApp.Wait(() => w.IsDisposed));
            Assert.Equal(!close, TestApp.ReadShared(log).Contains("wheel calibrate 1"));
        }
    }

    // Sync changed on the wheel's page shows on the home card, and a toggle there starts from it.
    [Fact]
    public void ClutchSyncChangedOnThePageTogglesBackFromTheHomeCard()
    {
        Attach(2);
        ShowWheelPage();
        // The mode is read before the toggle, and the home card's toggle must bring it back to
        // this value.
        int mode = TestApp.Ui(() => Cwheel_setting.Get("FX").clutch_mode);
        TestApp.Ui(() =>
        {
            TestApp.Press(Caxis_input_FX.l[12]);
            center_form.dockA.Home(null, null);
            Assert.Equal(mode == 0, Chome_wheel_axis.l[1].Visible);
            TestApp.Press(Chome_wheel_axis.l[12]);
            Assert.Equal(mode, CFX_panel.axis_input_FX.clutch_mode);
        });
        // The latest clutch line must start with the restored mode.
        Assert.Contains("wheel clutch " + mode + ",", TestApp.ReadShared(log).Split('\n').Last(x => x.Contains("wheel clutch ")));
    }

    [Fact]
    public void Gt1PaddleBarsFollowThePaddles()
    {
        Attach(5, "base.wheel.axes = 2048,4095,0,0\n");
        Assert.True(TestApp.Wait(() => Caxis_input_GT1.l[6].Width > 100 && Caxis_input_GT1.l[9].Width > 300));
    }

    [Fact]
    public void LedColourAndFunctionsAndLightConfigurations()
    {
        Attach(1);
        Ccolor_GT c = Cbutton_matrix_GT.color_GT[0];
        Cwheel_setting gt = Cwheel_setting.Get("GT");
        int functions = gt.functions[0];
        TestApp.Ui(() =>
        {
            TestApp.Press(c.color_panel_A.l[4]);
            TestApp.Press(c.color_panel_A.l[9]);
            Assert.Equal(5, gt.colors[0]);
            TestApp.Press(c.color_panel_A.l[11]);
            // XOR flips only the ABS bit and leaves the other functions as they were.
            Assert.Equal(functions ^ Cwheel_setting.ABS, gt.functions[0]);
        });
        Assert.True(Logged("wheel colors 5,"));
        Assert.True(Logged("wheel functions " + gt.functions[0] + ","));

        // A: static colour, RPM colour.
        Cwheel_setting fx = Cwheel_setting.Get("FX");
        TestApp.Ui(() =>
        {
            Cwheel_setting.current_lights = fx;
            Clight_confg_form_A f = new Clight_confg_form_A();
            f.UpdateFeatures();
            TestApp.Press(Clight_confgA.la[0]);
            TestApp.Press(Calways_on.item[3].logol);
            TestApp.Press(Clight_confgA.la[2]);
            TestApp.Press(Cspeed_lightA.item[2].color_panel_B.l[6]);
            f.Dispose();
        });
        Assert.Equal(2, fx.light_mode);
        Assert.Equal(3, fx.static_color);
        Assert.Equal(7, fx.rpm_color[2]);
        // The change is written to the profile's JSON file, not just held in memory.
        Assert.Contains("\"static_color\": 3", File.ReadAllText(Cwheel_setting.FileOf(1, fx.profile)));

        // B (GT, 9 lights): colour a rectangle, row percentages, clear.
        TestApp.Ui(() =>
        {
            Cwheel_setting.current_lights = gt;
            Clight_confg_form_B f = new Clight_confg_form_B();
            f.UpdateFeatures();
            Ccolor_panel_C p = f.light_confgB.color_panel_C;
            p.p1 = new System.Drawing.Point(1, 2);
            p.p2 = new System.Drawing.Point(2, 3);
            TestApp.Press(p.l[2]);
            Assert.Equal(3, gt.grid[2 * 10 + 3]);
            Assert.NotNull(Clight_confgB.colorl[1 * 10 + 2].BackgroundImage);
            Cpercentage.tex[9].Text = "95";
            // The typed 95 takes effect only through OnConfirm.
            f.light_confgB.percentage.OnConfirm(null, null);
            Assert.Equal(95, gt.grid_percent[9]);
            Assert.Equal("95%", Cpercentage.lab[9].Text);
            TestApp.Press(Clight_confgB.la[1]);
            Assert.True(gt.grid.All(v => v == 0));
            f.light_confgB.stop = true;
            f.Dispose();
        });
    }

    // The light grid follows the real mouse: a click left of the grid selects nothing, and a drag
    // released outside the grid opens the colour panel for the cells it covered.
    [Fact]
    public void LightGridSelectsByPressDragAndRelease()
    {
        Attach(1);
        Cwheel_setting.current_lights = Cwheel_setting.Get("GT");
        Clight_confg_form_B f = TestApp.Ui(() =>
        {
            Clight_confg_form_B b = new Clight_confg_form_B();
            b.UpdateFeatures();
            b.Show();
            return b;
        });
        try
        {
            // Opacity 1 marks the end of the fade-in. The pause lets the form settle before real
            // mouse input arrives.
            Assert.True(TestApp.Wait(() => f.Opacity == 1));
            Thread.Sleep(1500);
            // A point left of the grid, which must select nothing.
            ShellTests.RealClick(f.form_panel, 100, 60, "mousedown 1 sleep 0.3 mouseup 1");
            Thread.Sleep(500);
            Assert.False(TestApp.Ui(() => f.light_confgB.color_panel_C.@base.Visible));
            // The drag covers cells up to (3,3), then moves 280 px right and is released outside
            // the grid.
            ShellTests.RealClick(f.form_panel, 192, 149, "mousedown 1 sleep 0.3 mousemove_relative 36 32 sleep 0.3 mousemove_relative 280 0 sleep 0.3 mouseup 1");
            Assert.True(TestApp.Wait(() => f.light_confgB.color_panel_C.@base.Visible));
            Assert.Equal(new System.Drawing.Point(3, 3), TestApp.Ui(() => f.light_confgB.color_panel_C.p2));
        }
        finally
        {
            // The form is shown on screen, so it is disposed even when an assertion fails.
            TestApp.Ui(() => { f.light_confgB.stop = true; f.Dispose(); });
        }
    }

    [Fact]
    public void DashScreensAddMoveDelete()
    {
        Attach(3);
        Cwheel_setting s = Cwheel_setting.Get("FX_pro");
        TestApp.Ui(() =>
        {
            // Starts from page 0 alone, so the adds and moves give known arrays.
            s.screens = new[] { 0 };
            Cscreen_form f = new Cscreen_form();
            CRdock r = (CRdock)typeof(Cscreen_form).GetField("Rdock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
            TestApp.Press(r.item[5].add_pic);
            Assert.Equal(new[] { 0, 5 }, s.screens);
            Assert.Equal(2, CLdock.item.Length);
            // Dropping item 1 on separator 0 moves page 5 to the front.
            DragDropInfo moved = new DragDropInfo { index = 1, page = 5, isMoving = true };
            CLdock.seperator[0].OnDragDrop(CLdock.seperator[0].seperator,
                new DragEventArgs(new DataObject(moved), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
            Assert.Equal(new[] { 5, 0 }, s.screens);
            TestApp.Press(CLdock.item[0].delete_pic);
            Assert.Equal(new[] { 0 }, s.screens);
        });
        // After the delete, the last screens line holds page 0 alone.
        Assert.True(Logged("wheel screens 0"));
    }

    [Fact]
    public void Q1SwitchesToggleAndSend()
    {
        Attach(6);
        CQ1_setting q = CQ1_panel.button_matrix_Q1.Q1_setting;
        int before = Cwheel_setting.Get("Q1").switches[1];
        TestApp.Ui(() => TestApp.Press(q.switchl[1]));
        Assert.Equal(1 - before, Cwheel_setting.Get("Q1").switches[1]);
        // The Q1 line carries switch index 1 and its new value.
        Assert.True(Logged("wheel q1 1," + (1 - before) + ",0"));
        // A new start reads the switches back from the profile.
        Assert.Equal(1 - before, Cwheel_setting.Load(5, Ct.str[0]).switches[1]);
        Assert.True(TestApp.Wait(() => CQ1_panel.GetState() == Ct.str[60]));
    }

    [Fact]
    public void ProfilesPickSaveDeleteOnTheHomeCard()
    {
        Attach(1);
        // Index 0 is GT (model 1 - 1).
        string file = Cwheel_setting.FileOf(0, "Race");
        // A profile holding only bite_point. Choosing it must still apply 30.
        File.WriteAllText(file, "{\"bite_point\": 30}");
        TestApp.Ui(() =>
        {
            Chome_wheel.confgs_gt.Update();
            CitemH row = Chome_wheel.confgs_gt.itemH.First(r => r.@base.Text == "Race");
            TestApp.Press(row.@base);
            Assert.Equal("Race", Chome_wheel.confgs_gt.itemA.textl.Text);
            Assert.Equal(30, CGT_panel.axis_input_GT.percentage);
            TestApp.Press(Caxis_input_GT.l[12]);
        });
        Assert.True(Logged("wheel clutch "));
        // Saving after the clutch change keeps the bite point in the file.
        Assert.Contains("\"bite_point\": 30", File.ReadAllText(file));
        TestApp.Form.BeginInvoke(new Action(() =>
            TestApp.Press(Chome_wheel.confgs_gt.itemH.First(r => r.@base.Text == "Race").buttonl)));
        Assert.True(TestApp.Wait(() => Application.OpenForms.OfType<Cdelete_form>().Any()));
        TestApp.Ui(() => TestApp.Press(Application.OpenForms.OfType<Cdelete_form>().First().confirmb));
        // Deleting removes the file, and the home card falls back to the default profile name.
        Assert.True(TestApp.Wait(() => !File.Exists(file) && Chome_wheel.confgs_gt.itemA.textl.Text == Ct.str[0]));
    }
}
