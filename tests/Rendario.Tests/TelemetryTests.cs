using System;
using rendario;
using System.IO;
using System.Threading;
using Xunit;

// center_form's Ctelemetry against the game stand-in (RENDARIO_GAME_STATE) and the stand-in base,
// whose log shows what reached the wheel ("wheel rev ...", "wheel leds ...").
public class TelemetryTests
{
    readonly string state = Path.Combine(Path.GetTempPath(), "rendario-device-state.txt");
    readonly string log = Path.Combine(Path.GetTempPath(), "rendario-device-log.txt");
    readonly string game = Path.Combine(Path.GetTempPath(), "rendario-game-state.txt");

    public TelemetryTests()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", state);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", log);
        Environment.SetEnvironmentVariable("RENDARIO_GAME_STATE", game);
        // Cleared so that lines from earlier tests cannot satisfy Logged.
        File.WriteAllText(log, "");
        TestApp.Plug(state, "base = 1\nbase.wheel = 7\nbase.wheel.model = 2\n");
        center_form f = TestApp.Form;
        // AttachedModel is the model code minus one, so model 2 reads as 1.
        Assert.True(TestApp.Wait(() => CWheel_panel.AttachedModel() == 1, 10000));
    }

    void Game(string text)
    {
        // Every game state carries the shift-light band 5000 to 7500, followed by the test's own
        // lines.
        TestApp.Plug(game, "PlayerCarSLFirstRPM = 5000\nPlayerCarSLBlinkRPM = 7500\n" + text);
    }

    bool Logged(string text, int ms = 8000)
    {
        return TestApp.Wait(() => TestApp.ReadShared(log).Contains(text), ms);
    }

    // Lines that reached the wheel.
    int Sent()
    {
        // Splitting on "wheel " gives one more piece than there are occurrences.
        return TestApp.ReadShared(log).Split(new[] { "wheel " }, StringSplitOptions.None).Length - 1;
    }

    static Cwheel_setting Fx()
    {
        Cwheel_setting s = Cwheel_setting.Get("FX");
        s.light_mode = 2;
        // The expected lines fit the band as follows. RPM 7000 is 80 % of 5000 to 7500, so the
        // four thresholds at or below 80 light, listed from the lowest: 3,3,3,2. At 7250 (90 %)
        // six light.
        s.rpm_percent = new[] { 95, 90, 85, 80, 75, 70, 65 };
        s.rpm_color = new[] { 1, 1, 2, 2, 3, 3, 3 };
        s.brightness = 50;
        return s;
    }

    [Fact]
    public void RpmLightsTheRevLightsByThresholdsAndFlashesAtTheTop()
    {
        Cwheel_setting s = Fx();
        s.flashing = 0;
        Game("running = 1\nRPM = 7000\n");
        Assert.True(Logged("wheel rev 50,3,3,3,2,0,0,0"));
        s.flashing = 9;
        Game("running = 1\nRPM = 7500\n");
        Assert.True(Logged("wheel rev 50,3,3,3,2,2,1,1"));
        Assert.True(Logged("wheel rev 50,0,0,0,0,0,0,0"));
    }

    [Fact]
    public void SignalsLightTheirLedsOnlyWhileTheToggleIsOn()
    {
        Cwheel_setting s = Fx();
        Ccolor_FX c = Cbutton_matrix_FX.color_FX[0];
        s.colors[0] = 4;
        // Functions start cleared, so only the presses below decide which signals light.
        s.functions[0] = 0;
        TestApp.Ui(() =>
        {
            TestApp.Press(c.color_panel_A.l[10]);
            TestApp.Press(c.color_panel_A.l[11]);
        });
        Game("running = 1\nRPM = 5000\nBrakeABSactive = 1\n");
        Assert.True(Logged("wheel leds 4,0,0"));
        // l[11] toggles the ABS function (see the GT test). Once it is off again, ABS stays dark
        // even with another signal active.
        TestApp.Ui(() => TestApp.Press(c.color_panel_A.l[11]));
        Game("running = 1\nRPM = 5000\nBrakeABSactive = 1\nDRS_Status = 1\n");
        Assert.True(Logged("wheel leds 0,0,0"));
    }

    [Fact]
    public void StoppedGameDarkensTheLightsOnceThenNothingMoreIsSent()
    {
        Cwheel_setting s = Fx();
        s.flashing = 0;
        s.colors[0] = 4;
        s.functions[0] = Cwheel_setting.DATA | Cwheel_setting.ABS;
        Game("running = 1\nRPM = 7000\nBrakeABSactive = 1\n");
        Assert.True(Logged("wheel rev 50,3,3,3,2,0,0,0") && Logged("wheel leds 4,0,0"));
        // Cleared so the dark lines and the count below cover only what was sent after the game
        // stopped.
        File.WriteAllText(log, "");
        Game("running = 0\n");
        Assert.True(Logged("wheel rev 50,0,0,0,0,0,0,0") && Logged("wheel leds 0,0,0"));
        int sent = Sent();
        // A further 1.5 s with the game stopped must add no lines.
        Thread.Sleep(1500);
        Assert.Equal(sent, Sent());
    }

    [Fact]
    public void StaticLightSettingReachesTheWheelWithoutAGame()
    {
        Cwheel_setting s = Fx();
        Game("running = 0\n");
        TestApp.Ui(() =>
        {
            // The light form edits whichever setting current_lights holds.
            Cwheel_setting.current_lights = s;
            Clight_confg_form_A f = new Clight_confg_form_A();
            f.UpdateFeatures();
            TestApp.Press(Clight_confgA.la[0]);
            TestApp.Press(Calways_on.item[3].logol);
            f.Dispose();
        });
        Assert.True(Logged("wheel rev 50,4,4,4,4,4,4,4"));
    }

    [Fact]
    public void UnpluggedWheelIsShownDisconnectedAndGetsNothingUntilReplugged()
    {
        Cwheel_setting s = Fx();
        s.flashing = 0;
        Game("running = 1\nRPM = 7000\n");
        Assert.True(Logged("wheel rev 50,3,3,3,2,0,0,0"));
        TestApp.Plug(state, "base = 1\nbase.wheel = 0\n");
        Assert.True(TestApp.Wait(() => TestApp.Form.FX_panel.GetState() == Ct.str[21] && center_form.dockB.wheelb.Controls.Count == 0, 8000));
        File.WriteAllText(log, "");
        Game("running = 1\nRPM = 7250\n");
        // The game is still running, yet nothing reaches the unplugged wheel.
        Thread.Sleep(1500);
        Assert.DoesNotContain("wheel", TestApp.ReadShared(log));
        TestApp.Plug(state, "base = 1\nbase.wheel = 7\nbase.wheel.model = 2\n");
        // On replug the last game state (7250, 90 %) is sent without waiting for a new one.
        Assert.True(Logged("wheel rev 50,3,3,3,2,2,1,0") && Logged("wheel leds 0,0,0"));
        Assert.True(TestApp.Wait(() => TestApp.Form.FX_panel.GetState() == Ct.str[60] && center_form.dockB.wheelb.Controls.Count == 1));
    }
}
