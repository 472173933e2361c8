using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using rendario;

// Game centre: the games page's list (Steam games found, added ones), add / change path / remove,
// launching from a card, the detail and the home page, the detail page and its registry entries.
public class GameTests : IDisposable
{
    static string Tmp;
    readonly Action<object, MouseEventArgs> shown;
    readonly System.Drawing.Point location = TestApp.Ui(() => TestApp.Form.Location);
    static string List => Path.Combine(TestApp.Dir, "game", "game_list.txt");
    static readonly object SteamPath = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Valve\Steam", "SteamPath", null);

    public GameTests()
    {
        // The detail's backdrop is a capture of the window, which must lie on the screen.
        shown = TestApp.Ui(() => TestApp.Form.home_panel.Visible ? (Action<object, MouseEventArgs>)center_form.dockA.Home
            : TestApp.Form.device_panel.Visible ? center_form.dockA.Device
            : TestApp.Form.software_panel.Visible ? (Action<object, MouseEventArgs>)center_form.dockA.Software : center_form.dockA.Game);
        TestApp.Ui(() => { TestApp.Form.Location = new System.Drawing.Point(0, 0); center_form.dockA.Game(null, null); });
        // Each test its own folder: a launched game may still be writing to the last one.
        Tmp = Path.Combine(Path.GetTempPath(), "rendario-games", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Tmp);
        File.Delete(List);
        SetSteam(null);
    }

    public void Dispose()
    {
        if (SteamPath != null)
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Valve\Steam", "SteamPath", SteamPath);
        else
            Registry.CurrentUser.OpenSubKey(@"Software\Valve\Steam", true).DeleteValue("SteamPath", false);
        File.Delete(List);
        TestApp.Ui(() => { Cgame_list.Update(); shown(null, null); TestApp.Form.Location = location; });
        try { Directory.Delete(Tmp, true); } catch (IOException) { }
    }

    /// A Steam folder with Assetto Corsa in its own library, Forza Horizon 5 in a second one
    /// (listed in libraryfolders.vdf) and an id the cards do not know; null: no Steam.
    static void SetSteam(string steam)
    {
        if (steam == null)
        {
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Valve\Steam", "SteamPath", Path.Combine(Tmp, "none"));
            return;
        }
        string lib2 = Path.Combine(Tmp, "lib2");
        Directory.CreateDirectory(Path.Combine(steam, "steamapps"));
        Directory.CreateDirectory(Path.Combine(lib2, "steamapps"));
        Directory.CreateDirectory(Path.Combine(steam, "appcache", "librarycache"));
        File.WriteAllText(Path.Combine(steam, "steamapps", "libraryfolders.vdf"), "\"libraryfolders\"\n{\n\t\"1\"\n\t{\n\t\t\"path\"\t\t\"" + lib2 + "\"\n\t}\n}\n");
        File.WriteAllText(Path.Combine(steam, "steamapps", "appmanifest_244210.acf"), "\"AppState\" { }");
        File.WriteAllText(Path.Combine(steam, "steamapps", "appmanifest_999.acf"), "\"AppState\" { }");
        File.WriteAllText(Path.Combine(lib2, "steamapps", "appmanifest_1551360.acf"), "\"AppState\" { }");
        File.Copy(Path.Combine(TestApp.Dir, "images", "game_panel", "default_library_600x900.png"), Path.Combine(steam, "appcache", "librarycache", "244210_library_600x900.jpg"), true);
        Registry.SetValue(@"HKEY_CURRENT_USER\Software\Valve\Steam", "SteamPath", steam);
    }

    /// Presses a control whose handler opens a modal dialog: the press runs later on the UI thread.
    /// Dialogs open before the press (say, left by another test) are not the ones it opens.
    static Form[] before = new Form[0];

    static void PressLater(Control c)
    {
        TestApp.Ui(() => { before = Application.OpenForms.Cast<Form>().ToArray(); TestApp.Form.BeginInvoke((Action)(() => TestApp.Press(c))); });
    }

    static Form Dialog(Func<Form, bool> which)
    {
        Form form = null;
        Assert.True(TestApp.Wait(() => (form = TestApp.Ui(() => Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !before.Contains(f) && which(f)))) != null));
        return form;
    }

    static void DismissMessageBox()
    {
        Form box = Dialog(f => f.GetType().Name.Contains("MessageBox"));
        TestApp.Ui(() => box.Close());
    }

    /// An "EXE" that notes where it ran (its working folder) in ran.txt.
    static string FakeGame(string name)
    {
        string dir = Path.Combine(Tmp, name);
        Directory.CreateDirectory(dir);
        string exe = Path.Combine(dir, name + ".exe");
        File.WriteAllText(exe, "#!/bin/sh\npwd > ran.txt\n");
        Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
        return exe;
    }

    static string[] Names() => TestApp.Ui(() => Cgame_list.game_card.Select(c => c.game_name).ToArray());

    [Fact]
    public void Games_page_lists_steam_games_found_and_added_ones_or_the_empty_state()
    {
        TestApp.Ui(() => Cgame_list.Update());
        Assert.Empty(Names());
        Assert.True(TestApp.Ui(() => Cgame_panel.steamb.Visible));

        SetSteam(Path.Combine(Tmp, "steam"));
        File.WriteAllText(List, "My Game\t/games/my.exe\n-1551360\n");
        TestApp.Ui(() => Cgame_list.Update());
        Assert.Equal(new[] { "My Game", "Assetto Corsa" }, Names());
        Assert.False(TestApp.Ui(() => Cgame_panel.steamb.Visible));
        Assert.True(File.Exists(Path.Combine(TestApp.Dir, "game", "images", "steam", "244210_library_600x900.jpg")));
        Assert.NotNull(TestApp.Ui(() => Cgame_list.game_card[1].base1.BackgroundImage));

        File.WriteAllText(List, "");
        TestApp.Ui(() => Cgame_list.Update());
        Assert.Equal(new[] { "Assetto Corsa", "Forza Horizon 5" }, Names());
        Assert.Equal("Assetto Corsa", TestApp.Ui(() => Chome_game.home_game_card[0].game_name));
        // No art in Steam's cache: the default cover.
        Assert.NotNull(TestApp.Ui(() => Cgame_list.game_card[1].base1.BackgroundImage));
    }

    [Fact]
    public void Add_game_takes_exe_and_name_and_refuses_a_missing_name()
    {
        string exe = FakeGame("added");
        TestApp.Ui(() => Cgame_list.Update());
        PressLater(TestApp.Form.game_base.addb);
        Form form = Dialog(f => f is Cadd_game_form);

        TestApp.Ui(() => { Cadd_game_form.nameText.Text = exe; TestApp.Press(Cadd_game_form.lf[1]); });
        Assert.True(TestApp.Ui(() => form.Visible && Cadd_game_form.l[8].Text == Ct.str[5]));

        // A name the covers cannot be copied under: the dialog says so, and closing it with its close
        // button adds nothing and gives the window back to the mouse.
        TestApp.Ui(() => { Cadd_game_form.textboxB.Text = Cadd_game_form.l[6].Text = "a/b"; TestApp.Press(Cadd_game_form.lf[1]); });
        Assert.True(TestApp.Ui(() => form.Visible && Cadd_game_form.l[8].Text == Ct.str[11]));
        TestApp.Ui(() => TestApp.Press(((Cadd_game_form)form).form_panel.Controls.OfType<Label>().First(c => c.GetType() == typeof(Label)).Controls[0]));
        Assert.True(TestApp.Wait(() => TestApp.Ui(() => !form.Visible)));
        Assert.DoesNotContain("a/b", Names());
        ShellTests.RealClick(TestApp.Form.game_base.addb);
        form = Dialog(f => f is Cadd_game_form && f != form);
        TestApp.Ui(() => Cadd_game_form.nameText.Text = exe);

        TestApp.Ui(() => { Cadd_game_form.textboxB.Text = "Added Game"; Cadd_game_form.l[6].Text = "Added Game"; TestApp.Press(Cadd_game_form.lf[1]); });
        Assert.True(TestApp.Wait(() => Names().FirstOrDefault() == "Added Game"));
        Assert.Equal(exe, TestApp.Ui(() => Cgame_list.game_card[0].path));
        Assert.True(File.Exists(Path.Combine(TestApp.Dir, "game", "images", "added", "Added Game_library_hero.jpg")));
    }

    [Fact]
    public void Change_path_and_name_then_remove_with_confirmation()
    {
        string exe = FakeGame("one"), exe2 = FakeGame("two");
        File.WriteAllText(List, "One\t" + exe + "\n");
        TestApp.Ui(() => Cgame_list.Update());

        PressLater(TestApp.Ui(() => Cgame_list.game_card[0].lf[1]));
        Dialog(f => f is Cchange_path_form);
        TestApp.Ui(() => { Cchange_path_form.l[3].Text = exe2; Cchange_path_form.textboxB.Text = Cchange_path_form.l[6].Text = "Two"; TestApp.Press(Cchange_path_form.lf[1]); });
        Assert.True(TestApp.Wait(() => Names().FirstOrDefault() == "Two"));
        Assert.Equal(exe2, TestApp.Ui(() => Cgame_list.game_card[0].path));

        PressLater(TestApp.Ui(() => Cgame_list.game_card[0].lf[2]));
        Cdelete_form confirm = (Cdelete_form)Dialog(f => f is Cdelete_form);
        TestApp.Ui(() => TestApp.Press(confirm.confirmb));
        Assert.True(TestApp.Wait(() => Names().Length == 0));

        // A removed Steam game stays removed when Steam is scanned again.
        SetSteam(Path.Combine(Tmp, "steam"));
        TestApp.Ui(() => Cgame_list.Update());
        PressLater(TestApp.Ui(() => Cgame_list.game_card[0].lf[2]));
        confirm = (Cdelete_form)Dialog(f => f is Cdelete_form);
        TestApp.Ui(() => TestApp.Press(confirm.confirmb));
        Assert.True(TestApp.Wait(() => Names().SequenceEqual(new[] { "Forza Horizon 5" })));
        TestApp.Ui(() => Cgame_list.Update());
        Assert.Equal(new[] { "Forza Horizon 5" }, Names());
    }

    [Fact]
    public void Launch_from_card_detail_and_home_puts_the_game_first_on_both_pages()
    {
        string a = FakeGame("a"), b = FakeGame("b");
        File.WriteAllText(List, "A\t" + a + "\nB\t" + b + "\n");
        TestApp.Ui(() => Cgame_list.Update());

        TestApp.Ui(() => TestApp.Press(Cgame_list.game_card[1].l[3]));
        Assert.True(TestApp.Wait(() => File.Exists(Path.Combine(Tmp, "b", "ran.txt"))));
        Assert.Equal(Path.Combine(Tmp, "b"), File.ReadAllText(Path.Combine(Tmp, "b", "ran.txt")).Trim());
        Assert.Equal(new[] { "B", "A" }, Names());
        Assert.Equal("B", TestApp.Ui(() => Chome_game.home_game_card[0].game_name));

        TestApp.Ui(() => TestApp.Press(Chome_game.home_game_card[1].runb));
        Assert.True(TestApp.Wait(() => File.Exists(Path.Combine(Tmp, "a", "ran.txt"))));
        Assert.Equal(new[] { "A", "B" }, Names());

        // From the detail: the list is reordered once the detail is closed.
        TestApp.Ui(() => TestApp.Press(Cgame_list.game_card[1].base1));
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[3]));
        Assert.Equal(new[] { "A", "B" }, Names());
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));
        Assert.Equal(new[] { "B", "A" }, Names());

        // A Steam game goes through xdg-open on Mono.
        string bin = Path.Combine(Tmp, "bin");
        Directory.CreateDirectory(bin);
        File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> " + Path.Combine(Tmp, "xdg-open.log") + "\n");
        Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            SetSteam(Path.Combine(Tmp, "steam"));
            TestApp.Ui(() => Cgame_list.Update());
            TestApp.Ui(() => TestApp.Press(Cgame_list.game_card.First(c => c.gameid == 244210).l[3]));
            Assert.True(TestApp.Wait(() => File.Exists(Path.Combine(Tmp, "xdg-open.log"))));
            Assert.Contains("steam://rungameid/244210", File.ReadAllText(Path.Combine(Tmp, "xdg-open.log")));
            Assert.Equal("Assetto Corsa", Names()[0]);
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void Detail_shows_name_path_and_hero_and_closes()
    {
        SetSteam(Path.Combine(Tmp, "steam"));
        TestApp.Ui(() => Cgame_list.Update());
        Cgame_card card = TestApp.Ui(() => Cgame_list.game_card[0]);
        TestApp.Ui(() => TestApp.Press(card.base1));
        Assert.True(TestApp.Ui(() => card.game_detail.@base.Visible && Cgame_detail.isOpened));
        Assert.Equal("Assetto Corsa", TestApp.Ui(() => Cgame_detail.l[1].Text));
        Assert.Equal("steam://rungameid/244210", TestApp.Ui(() => Cgame_detail.l[2].Text));
        Assert.Equal(244210, TestApp.Ui(() => Module1.GAMEID));

        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));
        Assert.False(TestApp.Ui(() => card.game_detail.@base.Visible || Cgame_detail.isOpened));

        // The home page's picture opens the games page with the most recent game's detail.
        TestApp.Ui(() => center_form.dockA.Home(null, null));
        TestApp.Ui(() => TestApp.Press(Chome_game.game_1.page_pic));
        Assert.True(TestApp.Ui(() => card.game_detail.@base.Visible && Cgame_detail.l[1].Text == "Assetto Corsa"));
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));
    }

    [Fact]
    public void Forza_and_rbr_registry_entries_are_written_and_removed()
    {
        const string forza = @"HKEY_CURRENT_USER\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD";
        const string rbr = @"HKEY_CURRENT_USER\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_0483&PID_0522";
        SetSteam(Path.Combine(Tmp, "steam"));
        File.WriteAllText(List, "RBR\t/games/rbr/richardburnsrally.exe\n");
        TestApp.Ui(() => Cgame_list.Update());

        // Removing before anything was written just completes.
        TestApp.Ui(() => TestApp.Press(Cgame_list.game_card.First(c => c.gameid == 1551360).base1));
        Assert.True(TestApp.Ui(() => Cgame_detail.l[8].Visible && Cgame_detail.l[10].Visible));
        PressLater(TestApp.Ui(() => Cgame_detail.l[10]));
        DismissMessageBox();

        PressLater(TestApp.Ui(() => Cgame_detail.l[8]));
        DismissMessageBox();
        Assert.Equal(new byte[] { 0x43, 0, 0x88, 1, 0xFE, 0, 0, 0 }, (byte[])Registry.GetValue(forza, "OEMData", null));
        Assert.NotNull(Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD"));

        PressLater(TestApp.Ui(() => Cgame_detail.l[10]));
        DismissMessageBox();
        Assert.Null(Registry.GetValue(forza, "OEMData", null));
        Assert.Null(Registry.LocalMachine.OpenSubKey(@"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD"));
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));

        TestApp.Ui(() => TestApp.Press(Cgame_list.game_card.First(c => c.game_name == "RBR").base1));
        Assert.False(TestApp.Ui(() => Cgame_detail.l[10].Visible));
        PressLater(TestApp.Ui(() => Cgame_detail.l[8]));
        DismissMessageBox();
        Assert.NotNull(Registry.GetValue(rbr, "OEMData", null));
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));
        Registry.CurrentUser.DeleteSubKeyTree(@"System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_0483&PID_0522", false);
    }

    [Fact]
    public void Empty_page_steam_button_takes_a_plain_click()
    {
        TestApp.Ui(() => Cgame_list.Update());
        string path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(TestApp.Dir, "../../../../../stubs")) + ":" + path);
        Environment.SetEnvironmentVariable("XDG_OPEN_LOG", Path.Combine(Tmp, "xdg-open.log"));
        try
        {
            ShellTests.RealClick(Cgame_panel.steamb);
            Assert.True(TestApp.Wait(() => File.Exists(Path.Combine(Tmp, "xdg-open.log"))));
            Assert.Contains("steam://open/games", File.ReadAllText(Path.Combine(Tmp, "xdg-open.log")));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }
}
