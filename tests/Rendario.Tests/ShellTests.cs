using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using rendario;
using rendario.device;
using Xunit;

public class ShellTests
{
    [Fact]
    public void Start_ShowsWindowWithBlurAndTitleBar()
    {
        center_form f = TestApp.Form;
        Settings.ReadSettings();
        // This is the same version string that the rewrite test waits for in settings.xml.
        Assert.Equal("1.0.0", Settings.items.version);
        TestApp.Ui(() =>
        {
            Assert.True(f.Visible);
            Assert.NotNull(f.BackgroundImage);
            // The title text is the form's Name behind two spaces.
            Assert.Equal("  " + f.Name, Bar(f).Text);
        });
    }

    [Fact]
    public void Start_FromTheExe_RewritesBadSettingsAndShowsTheWindow()
    {
        using (AppCopy app = new AppCopy())
        {
            // An older version with a language id. The program replaces both, and the language
            // falls back to 0.
            File.WriteAllText(app.SettingsFile, "<SettingItems><version>0.9</version><AppLanguageId>2</AppLanguageId></SettingItems>");
            Process p = app.Run();
            // Until retries through IOExceptions while the program is still writing the file.
            Assert.True(Until(() => File.ReadAllText(app.SettingsFile).Contains("<version>1.0.0</version>"), 60000));
            Assert.Contains("<AppLanguageId>0</AppLanguageId>", File.ReadAllText(app.SettingsFile));
            Assert.NotNull(app.Window(60000));
            // Showing the window did not end the program.
            Assert.False(p.HasExited);
        }
    }

    [Fact]
    public void Close_WithTrayOff_EndsTheProgram()
    {
        using (AppCopy app = new AppCopy())
        {
            Process p = app.Run();
            string window = app.Window(60000);
            // The click lands at y 17, the close button's middle: 2 + 4 + 11.
            Thread.Sleep(2000);
            // The close button: title bar at (2,2), button 15 px from its right end, 34x23 at y 4.
            app.Xdo("mousemove --window " + window + " 1164 17 click 1");
            // With AppMinimizeToTray off, close ends the process instead of hiding it.
            Assert.True(p.WaitForExit(30000));
        }
    }

    [Fact]
    public void TrayMenuExit_EndsTheProgram()
    {
        // The test starts itself again in a separate runner with SHELLTESTS_EXIT=1. Only that
        // runner takes this branch.
        if (Environment.GetEnvironmentVariable("SHELLTESTS_EXIT") == "1")
        {
            // In the runner started below: the menu item's press, as the tray menu gives it. It ends
            // this process, so nothing after it runs.
            center_form f = TestApp.Form;
            // OnMouseDown is protected, so it is reached by reflection.
            TestApp.Ui(() => typeof(ToolStripItem).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f.退出ToolStripMenuItem, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) }));
            // If the exit did not end the process, the runner would go on after 60 s and report,
            // which the parent would see.
            Thread.Sleep(60000);
            return;
        }
        string output;
        Process p = TestApp.RunAlone("ShellTests.TrayMenuExit_EndsTheProgram", "SHELLTESTS_EXIT", out output);
        Assert.True(p.WaitForExit(60000));
        // Killed (SIGKILL) before the runner could report the test.
        Assert.Equal(137, p.ExitCode);
        // "Total:" is the runner's summary, so its absence means the run never reached it.
        Assert.DoesNotContain("Total:", output);
    }

    [Fact]
    public void Close_WithTrayOn_HidesAndTrayDoubleClickRestores()
    {
        center_form f = TestApp.Form;
        Settings.items.AppMinimizeToTray = true;
        // At the origin the window lies on the screen, which RealClick needs.
        TestApp.Ui(() => f.Location = new Point(0, 0));
        try
        {
            // Held as a user holds it: the window is hidden before the button is let go.
            RealClick(Bar(f).Controls[0], 5, 5, "mousedown 1 sleep 0.3 mouseup 1");
            Assert.True(TestApp.Wait(() => !f.Visible));
            Thread.Sleep(1000);
            // Nothing of the window is left on screen.
            Assert.Equal("", Xdotool(null, "search --onlyvisible --name center_form"));
            // NotifyIcon raises DoubleClick only from its protected OnDoubleClick, reached here by
            // reflection.
            TestApp.Ui(() => typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f.notifyicon, new object[] { EventArgs.Empty }));
            Assert.True(TestApp.Wait(() => f.Visible && f.WindowState == FormWindowState.Normal));
            // Back whole: the dock takes a plain click.
            RealClick(TestApp.Ui(() => center_form.dockA.l[1]));
            Assert.True(TestApp.Wait(() => f.game_panel.Visible));
            TestApp.Ui(() => TestApp.Press(center_form.dockA.l[0]));
        }
        finally
        {
            // Reset in finally, so a failing assert does not leave closing set to hide for later
            // tests.
            Settings.items.AppMinimizeToTray = false;
        }
    }

    [Fact]
    public void TitleBar_DragMovesWindow()
    {
        center_form f = TestApp.Form;
        Control bar = TestApp.Ui(() => Bar(f));
        Point start = TestApp.Ui(() => f.Location);
        TestApp.Ui(() =>
        {
            // The cursor sits 300, 200 from the window's corner when the bar is pressed at 40, 10.
            // With start (0, 0) the window goes to (259, 189).
            Cursor.Position = new Point(start.X + 300, start.Y + 200);
            TestApp.Press(bar, 40, 10);
        });
        // The grab point stays under the cursor, 1 px inset.
        Assert.True(TestApp.Wait(() => f.Location == new Point(start.X + 300 - 41, start.Y + 200 - 11)));
        TestApp.Ui(() => TestApp.Release(bar, 40, 10));
    }

    [Fact]
    public void Docks_SwitchPagesAndDevicePanels()
    {
        center_form f = TestApp.Form;
        TestApp.Ui(() =>
        {
            // Dock slots: l[0] home, l[1] games, l[2] device, l[3] options.
            TestApp.Press(center_form.dockA.l[1]);
            Assert.True(f.game_panel.Visible && !f.home_panel.Visible && !f.device_panel.Visible && !f.software_panel.Visible);
            TestApp.Press(center_form.dockA.l[3]);
            Assert.True(f.software_panel.Visible && !f.game_panel.Visible);

            TestApp.Press(center_form.dockA.l[2]);
            TestApp.Press(center_form.dockB.pedalsb);
            Assert.True(center_form.dockB.pedals.Visible && !f.motor_panel.@base.Visible && !center_form.dockB.wheel.Visible);
            TestApp.Press(center_form.dockB.motorb);
            Assert.True(f.motor_panel.@base.Visible && !center_form.dockB.pedals.Visible);

            // The wheel card's picture opens the device page on the wheel tab.
            TestApp.Press(center_form.dockA.l[0]);
            Assert.True(f.home_panel.Visible && !f.device_panel.Visible);
            TestApp.Press(Chome_wheel.label[3]);
            Assert.True(f.device_panel.Visible && center_form.dockB.wheel.Visible && !f.motor_panel.@base.Visible);

            TestApp.Press(center_form.dockA.l[0]);
        });
    }

    [Fact]
    public void DeviceTab_LightsTakeTheFirstSlots()
    {
        TestApp.Ui(() =>
        {
            CdockB dock = center_form.dockB;
            // A tab whose device is not plugged in the stand-in state now (the workers light the others).
            MyLabel tab = new[] { dock.motorb, dock.pedalsb, dock.wheelb, dock.shifterb }.First(t => t.Controls.Count == 0);
            // device_connected counts the lit tabs.
            int lit = Module1.device_connected;
            dock.Light(tab, true);
            // Lighting twice counts once and adds a single light.
            dock.Light(tab, true);
            Assert.Equal(lit + 1, Module1.device_connected);
            // Slots are 100 px apart from 40. With one tab already lit, this one takes 140.
            Assert.Equal(lit * 100 + 40, tab.Left);
            Assert.Single(tab.Controls.Cast<Control>());
            dock.Light(tab, false);
            Assert.Equal(lit, Module1.device_connected);
            Assert.Empty(tab.Controls.Cast<Control>());
            // Put out, it takes the first unlit slot; the tabs still fill the four slots.
            Assert.Equal(lit * 100 + 40, tab.Left);
            Assert.Equal(new[] { 40, 140, 240, 340 }, CdockB.@base.Controls.Cast<Control>().Select(c => c.Left).OrderBy(x => x).ToArray());
        });
    }

    [Fact]
    public void Options_LanguageAutostartAndTrayPersist()
    {
        center_form f = TestApp.Form;
        Csoftware_panel options = f.software_base;
        string folder = Path.Combine(TestApp.Dir, "pedals", "TB1");
        string first = TestApp.Ui(() => Ct.language);
        int id = Array.IndexOf(Csoftware_panel.languages, first);
        // Any language but the current one: 2, or 3 when the current is 2.
        int next = id == 2 ? 3 : 2;
        // Indexed by language id, the same as AppLanguageId.
        string[] table = { "简体中文", "繁體中文", "English", "Español" };
        TestApp.Ui(() => Ct.Set());

        TestApp.Ui(() => TestApp.Press(options.language_name[next]));
        try
        {
            Settings.ReadSettings();
            Assert.Equal(next, Settings.items.AppLanguageId);
            // The pedal default profile under pedals/TB1 is renamed to the new language's default
            // name.
            Assert.True(File.Exists(Path.Combine(folder, Ct.GetDefault(table[next]) + ".inf")));
            Assert.False(File.Exists(Path.Combine(folder, Ct.GetDefault(first) + ".inf")));
            // What the next start does: main reads the settings, then Ct.Set.
            TestApp.Ui(() => Ct.Set());
            Assert.Equal(Ct.GetDefault(table[next]), Ct.str[0]);
        }
        finally
        {
            // Switched back in finally, so later tests keep the first language and its default
            // file.
            TestApp.Ui(() => TestApp.Press(options.language_name[id]));
        }
        Assert.True(File.Exists(Path.Combine(folder, Ct.GetDefault(first) + ".inf")));
        Assert.Equal(first, Ct.language);

        TestApp.Ui(() => TestApp.Click(options.autostartb.switch_button));
        Settings.ReadSettings();
        Assert.True(Settings.items.AppAutoStartup);
        // The switch changes both the setting and the system's autostart entry.
        Assert.True(Module1.isAutoStartUpAlreadySet());
        TestApp.Ui(() => TestApp.Click(options.autostartb.switch_button));
        Settings.ReadSettings();
        Assert.False(Settings.items.AppAutoStartup);
        Assert.False(Module1.isAutoStartUpAlreadySet());

        TestApp.Ui(() => TestApp.Click(options.trayb.switch_button));
        Settings.ReadSettings();
        Assert.True(Settings.items.AppMinimizeToTray);
        TestApp.Ui(() => TestApp.Click(options.trayb.switch_button));
        Settings.ReadSettings();
        Assert.False(Settings.items.AppMinimizeToTray);
    }

    [Fact]
    public void Start_WithAutostartAndTray_ShowsNoWindow()
    {
        using (AppCopy app = new AppCopy())
        {
            // Version 1.0.0 here, so the settings are kept and not rewritten.
            File.WriteAllText(app.SettingsFile, "<SettingItems><version>1.0.0</version><AppAutoStartup>true</AppAutoStartup><AppMinimizeToTray>true</AppMinimizeToTray></SettingItems>");
            // The base is plugged so that its worker writes to log.txt.
            File.WriteAllText(Path.Combine(app.Dir, "state.txt"), "base = 1\n");
            Process p = app.Run();
            // The base's worker starts when the window is first shown.
            Assert.True(Until(() => File.ReadAllText(Path.Combine(app.Dir, "log.txt")).Contains("129"), 60000));
            Thread.Sleep(2000);
            // An empty result means no visible window, although the log shows the window was
            // already shown once.
            Assert.Equal("", app.Xdo("search --onlyvisible --name center_form"));
            Assert.False(p.HasExited);
        }
    }

    [Fact]
    public void SliderValue_PlainClickOpensItForTyping()
    {
        MotorTests.Connect();
        TrackBarA bar = TestApp.Ui(() => Cmotor_panel.configurationA.total_force);
        TestApp.Ui(() => TestApp.Form.Location = new Point(0, 0));
        try
        {
            // A click on the percentage opens the text box, and 37 with Return sends 37 to the
            // base.
            RealClick(bar.percentage_label);
            Assert.True(TestApp.Wait(() => bar.textbox.Focused));
            Xdotool(null, "type 37");
            Xdotool(null, "key Return");
            Assert.True(TestApp.Wait(() => MotorTests.Kept(1) == 37));
        }
        finally
        {
            // Back to Home even when an assert fails.
            TestApp.Ui(() => center_form.dockA.Home(null, null));
        }
    }

    [Fact]
    public void PedalDirection_ChoiceGivesTheMainWindowBack()
    {
        center_form f = TestApp.Form;
        Plug("p1000 = 1\np1000.raw = 4095,0,2048,0\np1000.out = 4095,2048,0\np1000.version = 101\n");
        // Both the pedal model and the dock's pedal panel must be set before the page is opened.
        Assert.True(TestApp.Wait(() => Cpedal_panel.currentPedalDevice == PedalDevice.P1000 && center_form.dockB.pedals == Cpedal_panel.@base, 20000));
        TestApp.Ui(() => { f.Location = new Point(0, 0); center_form.dockA.Device(null, null); center_form.dockB.Pedals(null, null); });
        RealClick(TestApp.Ui(() => Cpedal_panel.pconfigurationA.PedalPostion));
        CPedalPostion dialog = null;
        // Only a dialog at full opacity is taken.
        Assert.True(TestApp.Wait(() => (dialog = Application.OpenForms.OfType<CPedalPostion>().FirstOrDefault(d => d.Opacity == 1)) != null));
        // PedalDown is a private field, read by reflection. The click lands at 77, 77 inside it.
        RealClick((Control)typeof(CPedalPostion).GetField("PedalDown", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog), 77, 77);
        Assert.True(TestApp.Wait(() => TestApp.ReadShared(Log).Contains("p1000 set 241 51 1")));
        // The main window takes a real click again, so the dialog no longer holds it.
        RealClick(TestApp.Ui(() => center_form.dockA.l[1]));
        Assert.True(TestApp.Wait(() => f.game_panel.Visible));
        TestApp.Ui(() => TestApp.Press(center_form.dockA.l[0]));
        // An empty state unplugs the devices for the next test.
        Plug("");
    }

    [Fact]
    public void DashPagesDialog_CloseButtonTakesAPlainClick()
    {
        Plug("base = 1\nbase.wheel = 7\nbase.wheel.model = 3\n");
        Assert.True(TestApp.Wait(() => center_form.dockB.wheel == CWheel_panel.Current() && CWheel_panel.AttachedModel() == 2, 20000));
        TestApp.Ui(() => { TestApp.Form.Location = new Point(0, 0); center_form.dockA.Device(null, null); center_form.dockB.Wheel(null, null); });
        RealClick(TestApp.Ui(() => CFX_pro_panel.button_matrix_FX_pro.screenb));
        Cscreen_form dialog = null;
        Assert.True(TestApp.Wait(() => (dialog = Application.OpenForms.OfType<Cscreen_form>().FirstOrDefault(d => d.Opacity == 1)) != null));
        RealClick((Control)typeof(Cscreen_form).GetField("closeb", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
        Assert.True(TestApp.Wait(() => !dialog.Visible));
        TestApp.Ui(() => TestApp.Press(center_form.dockA.l[0]));
        Plug("");
    }

    // Own files per test process: other test runs on the machine may be using the same folder.
    static readonly string State = Path.Combine(Path.GetTempPath(), "rendario-shell-state-" + Process.GetCurrentProcess().Id + ".txt");
    static readonly string Log = Path.Combine(Path.GetTempPath(), "rendario-shell-log-" + Process.GetCurrentProcess().Id + ".txt");

    // Plugs the stand-in devices through this class's own state file.
    static void Plug(string text)
    {
        // Emptied on each plug, so the log holds only what followed this plug.
        File.WriteAllText(Log, "");
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", State);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", Log);
        TestApp.Plug(State, text);
    }

    [Fact]
    public void Options_FeedbackDialogOpensAndCloses()
    {
        center_form f = TestApp.Form;
        // BeginInvoke is used, not TestApp.Ui, because the button opens a modal dialog and a
        // blocking call would wait for it to close.
        f.BeginInvoke(new Action(() => TestApp.Press(f.software_base.feedbackb)));
        Assert.True(TestApp.Wait(() => Application.OpenForms.OfType<Csuggestion_form>().Any(x => x.Visible), 20000));
        TestApp.Ui(() => TestApp.Press(Application.OpenForms.OfType<Csuggestion_form>().First().saveb));
        Assert.True(TestApp.Wait(() => !Application.OpenForms.OfType<Csuggestion_form>().Any()));
        Assert.True(Csuggestion_form.savef);
    }

    // The title bar: the control of form_panel holding the close and mini buttons (the ctor makes it
    // form_panel.Controls[0]; a calibration screen shown later goes in front of it).
    static Control Bar(center_form f)
    {
        // First throws when no control holds both buttons.
        return f.form_panel.Controls.Cast<Control>().First(c => c.Controls.Count == 2 && c.Controls[0].Name == "close" && c.Controls[1].Name == "mini");
    }

    /// <summary>
    /// A plain click (xdotool, on this run's display; or the given button steps) at x, y in the
    /// control, as a user's. The window must lie on the screen.
    /// </summary>
    internal static void RealClick(Control c, int x = 5, int y = 5, string click = "click 1")
    {
        // PointToScreen runs on the UI thread, and xdotool then works in screen coordinates.
        Point p = TestApp.Ui(() => c.PointToScreen(new Point(x, y)));
        Xdotool(null, "mousemove " + p.X + " " + p.Y + " " + click);
    }

    /// <summary>
    /// Runs xdotool on the display (null: this run's) and returns what it printed, trimmed.
    /// </summary>
    static string Xdotool(string display, string args)
    {
        ProcessStartInfo info = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true };
        if (display != null)
        {
            info.EnvironmentVariables["DISPLAY"] = display;
        }
        Process p = Process.Start(info);
        // Output is read to the end before the wait, so a full pipe cannot hold xdotool up.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output.Trim();
    }

    static bool Until(Func<bool> condition, int ms)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < ms)
        {
            try
            {
                // IOException covers a file not yet made or still being written, and the condition
                // is simply tried again.
                if (condition())
                {
                    return true;
                }
            }
            catch (IOException)
            {
            }
            // Polled every 200 ms. The result is false once ms have passed.
            Thread.Sleep(200);
        }
        return false;
    }

    /// <summary>
    /// The program beside the tests, as a copy of its own (own exe name, so its single-instance
    /// kill meets only its own instances, own settings) on a private X display.
    /// </summary>
    sealed class AppCopy : IDisposable
    {
        /// <summary>
        /// A random eight-hex-digit suffix, so runs do not share a folder.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "rendario_shelltest_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        public string SettingsFile { get { return Path.Combine(Dir, "software", "settings.xml"); } }
        readonly string display;
        readonly Process xvfb;
        readonly List<Process> runs = new List<Process>();

        public AppCopy()
        {
            Directory.CreateDirectory(Dir);
            // Folders real, files linked; the exe a real copy (Mono names a process after it).
            Exec("cp", "-rs \"" + TestApp.Dir + "/.\" \"" + Dir + "/\"");
            File.Copy(Path.Combine(TestApp.Dir, "rendario.exe"), Path.Combine(Dir, "rendario_shelltest.exe"));
            // The software folder is made real and empty, so the settings.xml the copy writes is
            // its own file and not a link into TestApp.Dir.
            Directory.Delete(Path.Combine(Dir, "software"), true);
            Directory.CreateDirectory(Path.Combine(Dir, "software"));
            // Displays from 150 to 249, stepped up past any number whose socket or lock file
            // exists.
            int n = 150 + new Random().Next(100);
            while (File.Exists("/tmp/.X11-unix/X" + n) || File.Exists("/tmp/.X" + n + "-lock"))
            {
                n++;
            }
            display = ":" + n;
            xvfb = Process.Start(new ProcessStartInfo("Xvfb", display + " -screen 0 1280x800x24 -nolisten tcp") { UseShellExecute = false });
            // Runs start only once the display's socket exists, or after 10 s.
            Until(() => File.Exists("/tmp/.X11-unix/X" + n), 10000);
        }

        public Process Run()
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(Dir, "rendario_shelltest.exe") + "\"") { UseShellExecute = false };
            info.EnvironmentVariables["DISPLAY"] = display;
            // Lets Mono map backslashes and mismatched case in paths.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            // The copy keeps its own device state and log in its folder.
            info.EnvironmentVariables["RENDARIO_DEVICE_STATE"] = Path.Combine(Dir, "state.txt");
            info.EnvironmentVariables["RENDARIO_DEVICE_LOG"] = Path.Combine(Dir, "log.txt");
            Process p = Process.Start(info);
            runs.Add(p);
            return p;
        }

        public string Xdo(string args)
        {
            return Xdotool(display, args);
        }

        public string Window(int ms)
        {
            string window = null;
            // xdotool prints nothing when no window matches. The first line is the first match.
            Until(() => (window = Xdo("search --name center_form").Split('\n')[0]) != "", ms);
            // Returns null when no window turned up in time.
            return window == "" ? null : window;
        }

        static void Exec(string file, string args)
        {
            Process.Start(new ProcessStartInfo(file, args) { UseShellExecute = false }).WaitForExit();
        }

        public void Dispose()
        {
            foreach (Process p in runs)
            {
                // Runs still going are killed before the display and the folder are removed.
                if (!p.HasExited)
                {
                    p.Kill();
                }
            }
            xvfb.Kill();
            Directory.Delete(Dir, true);
        }
    }
}
