using rendario;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

// The wheel base's profile bars (device page, home card, game detail) against the stand-in base.
public class ProfileTests : IDisposable
{
    /// <summary>
    /// Set only by CloudBarLoggedOutAndLoggedIn, which shows its own cloud bar inside it; Dispose
    /// takes it off the form again.
    /// </summary>
    MyPanel host;

    public ProfileTests()
    {
        MotorTests.Connect();
    }

    public void Dispose()
    {
        // Runs after every test; going back to Home gives the next test the page it expects at the
        // start.
        TestApp.Ui(() =>
        {
            TestApp.Form.Controls.Remove(host);
            center_form.dockA.Home(null, null);
        });
    }

    // A getter, so Mono runs Cmotor_panel's type initializer only once the program is up.
    static CconfigurationD_local local
    {
        get { return Cmotor_panel.configurationD.configurationD_local; }
    }

    static string Folder(string store)
    {
        // motor_type picks the model's folder and must be 0 to 3. Model 1, for example, reads and
        // writes under local/sini/alpha_mini.
        return TestApp.Dir + "/" + store + "/sini/" + new[] { "alpha", "alpha_mini", "alpha_u", "m10" }[Cmotor_panel.motor_type];
    }

    static void Write(string path, int force, int id)
    {
        // A minimal profile. The tests find wheel_angle, total_force and local_id again at
        // Kept(0), Kept(1) and Kept(38).
        File.WriteAllText(path, "wheel_angle=540\ntotal_force=" + force + "\nlimit_angel=540\nlocal_id=" + id + "\n");
    }

    /// <summary>
    /// Runs a handler that opens a modal dialog, then acts in the dialog once it is open.
    /// </summary>
    static void Dialog<T>(Action open, Action<T> act) where T : Form
    {
        // The handler reaches the UI thread from a pool task because the modal dialog it opens
        // keeps the call from returning until the dialog closes.
        Task task = Task.Run(() => TestApp.Ui(open));
        Assert.True(TestApp.Wait(() => Application.OpenForms.OfType<T>().Any(f => f.Visible)));
        TestApp.Ui(() => act(Application.OpenForms.OfType<T>().First(f => f.Visible)));
        // The handler returns only once the dialog is closed, so act must close it within the 5 s.
        Assert.True(task.Wait(5000));
    }

    static ComboLabelA Row(Control box, string name)
    {
        // First throws when no row carries the name, so a missing profile fails the test here.
        return TestApp.Ui(() => box.Controls.OfType<ComboLabelA>().First(r => r.Text == name));
    }

    [Fact]
    public void PickingALocalProfileSendsItAndShowsIt()
    {
        Write(Folder("local") + "/Rally.sini", -20, 4242);
        // Update rereads the folder, so the file just written gets a row. Pressing the bar opens
        // the list.
        TestApp.Ui(() => { local.confgs.Update(); TestApp.Press(local.confgs.itemA.@base); });
        Assert.True(TestApp.Ui(() => local.confgs.@base.Visible));
        TestApp.Ui(() => TestApp.Press(Row(local.confgs.box, "Rally")));
        Assert.Equal(-20, MotorTests.Kept(1));
        Assert.Equal(540, MotorTests.Kept(0));
        Assert.Equal(4242, MotorTests.Kept(38));
        // The device page slider and the home card follow the choice on their own time, hence the
        // wait.
        Assert.True(TestApp.Wait(() => Cmotor_panel.configurationA.total_force.percentage_label.Text == "-20%"
            && Chome_motor.configurationF_local.confgs.itemA.textl.Text == "Rally"));
        Assert.Equal("Rally", TestApp.Ui(() => local.confgs.itemA.textl.Text));
        File.Delete(Folder("local") + "/Rally.sini");
    }

    [Fact]
    public void SaveSaveAsRevertDeleteAndImport()
    {
        string folder = Folder("local");
        // Save-as: an empty name is refused by the dialog, then "Mine" is made and selected.
        Dialog<Csave_form>(() => local.SaveAs(null, null), f =>
        {
            Csave_form.textboxB.Text = "";
            TestApp.Press(f.saveb);
            Assert.Equal(Ct.str[175], f.inputl.Text);
            Csave_form.textboxB.Text = "Mine";
            TestApp.Press(f.saveb);
        });
        // Save-as gave the new profile an id. The id in its file is the one the base was sent.
        int id = CconfigurationD_local.ReadSini(folder + "/Mine.sini")[38];
        Assert.Equal(id, MotorTests.Kept(38));
        Assert.Equal("Mine", TestApp.Ui(() => local.confgs.itemA.textl.Text));

        // Save to current writes the base's settings into it; revert brings them back.
        TestApp.Ui(() => { Cmotor_panel.configurationA.total_force.value = 0.6; Cmotor_panel.configurationA.total_force.MouseUp(null, null); });
        TestApp.Ui(() => local.Save(null, null));
        // The slider's 0..1 value is kept as 200·v − 100 percent: 0.6 gives 20 and 0.1 gives -80.
        Assert.Equal(20, CconfigurationD_local.ReadSini(folder + "/Mine.sini")[1]);
        TestApp.Ui(() => { Cmotor_panel.configurationA.total_force.value = 0.1; Cmotor_panel.configurationA.total_force.MouseUp(null, null); });
        // MouseUp sends the value at once, so the base holds -80 before the revert.
        Assert.Equal(-80, MotorTests.Kept(1));
        TestApp.Ui(() => local.Reset(null, null));
        Assert.Equal(20, MotorTests.Kept(1));

        // The default profile is not written over.
        string before = File.ReadAllText(folder + "/" + Ct.str[0] + ".sini");
        // Ct.str[0] is the default profile's name. Saving onto it leaves its file as it was.
        TestApp.Ui(() => { local.Select(Ct.str[0]); local.Save(null, null); });
        Assert.Equal(before, File.ReadAllText(folder + "/" + Ct.str[0] + ".sini"));

        // Import: a file naming no setting is refused with the code's message, a profile is copied in.
        string bad = Path.Combine(Path.GetTempPath(), "notes.sini");
        string good = Path.Combine(Path.GetTempPath(), "Imported.sini");
        File.WriteAllText(bad, "hello\n");
        Write(good, 10, 77);
        Dialog<Cupload_form>(() => local.Upload(null, null), f =>
        {
            Cupload_form.filename = bad;
            f.updateb.ForeColor = System.Drawing.Color.Red;
            TestApp.Press(f.updateb);
            Assert.Equal(Ct.str[198], f.l3.Text);
            Cupload_form.filename = good;
            TestApp.Press(f.updateb);
        });
        Assert.True(File.Exists(folder + "/Imported.sini"));
        Assert.NotNull(Row(local.confgs.box, "Imported"));

        // Delete: the default row asks nothing and stays; "Mine" goes after the confirmation.
        TestApp.Ui(() => local.Delete(Ct.str[0]));
        Assert.True(File.Exists(folder + "/" + Ct.str[0] + ".sini"));
        TestApp.Ui(() => local.Select("Mine"));
        // The row's first control is its delete button, and the press opens the confirmation.
        Dialog<Cdelete_form>(() => TestApp.Press(Row(local.confgs.box, "Mine").Controls[0]), f => TestApp.Press(f.confirmb));
        Assert.False(File.Exists(folder + "/Mine.sini"));
        Assert.Equal(Ct.str[0], TestApp.Ui(() => local.confgs.itemA.textl.Text));
        File.Delete(folder + "/Imported.sini");
    }

    [Fact]
    public void LocalTabKeepsItsProfileWhenTheBaseIsReplugged()
    {
        CconfigurationD_cloud cloud = Cmotor_panel.configurationD.configurationD_cloud;
        Write(Folder("local") + "/Replug.sini", 30, 6161);
        // The Local tab is chosen with Replug selected. The loop then checks that neither replug
        // moves the page back to Cloud.
        TestApp.Ui(() => { local.confgs.Update(); local.Select("Replug"); TestApp.Press(Cmotor_panel.configurationD.localb); });
        // Replugged as another model, then as the first again: the cloud list follows the model too,
        // and the Local bar shows the default where the folder lacks the user profile.
        foreach (var (model, folder, shown) in new[] { (1, @"\alpha_mini", Ct.str[0]), (0, @"\alpha", "Replug") })
        {
            // The base is unplugged and waited on first, so the next plug is seen as a new
            // connection.
            TestApp.Plug(MotorTests.State, "base = 0\n");
            Assert.True(TestApp.Wait(() => !Cmotor_panel.connected, 10000));
            TestApp.Plug(MotorTests.State, "base = 1\nbase.usb = 1155:1314:512\nbase.model = " + model + "\n");
            // ini_path ends in a backslash form of the model folder, for example "\alpha_mini" for
            // model 1.
            Assert.True(TestApp.Wait(() => Cmotor_panel.connected && cloud.confgs.ini_path.EndsWith(folder), 10000));
            Assert.True(TestApp.Ui(() => !cloud.@base.Visible && !cloud.confgs.itemA.@base.Visible && local.@base.Visible && local.confgs.itemA.@base.Visible));
            // Replug.sini lies only in the folder of the model present at the start. Model 1
            // therefore shows the default, and the return to model 0 shows Replug again.
            Assert.Equal(shown, TestApp.Ui(() => local.confgs.itemA.textl.Text));
        }
        TestApp.Ui(() => local.Select(Ct.str[0]));
        File.Delete(Folder("local") + "/Replug.sini");
        TestApp.Ui(() => TestApp.Press(Cmotor_panel.configurationD.cloudb));
        Assert.True(TestApp.Ui(() => cloud.@base.Visible));
    }

    [Fact]
    public void CloudBarLoggedOutAndLoggedIn()
    {
        CconfigurationD_cloud page = Cmotor_panel.configurationD.configurationD_cloud;
        // Without a user id the page shows base1 instead of the profile bar.
        TestApp.Ui(() => Cmotor_panel.configurationD.OnCloud(null, null));
        Assert.True(TestApp.Ui(() => page.base1.Visible && !page.confgs.itemA.@base.Visible));

        // Launched with the user id argument: the bar is logged in and works on cloud\sini.
        CconfigurationD_cloud cloud = new CconfigurationD_cloud();
        // A fresh bar in its own panel on the form, so the shared device page is left as it was.
        TestApp.Ui(() =>
        {
            host = new MyPanel();
            host.Size = new System.Drawing.Size(900, 700);
            TestApp.Form.Controls.Add(host);
            cloud.parent = new MyPanel();
            host.Controls.Add(cloud.parent);
            // The launch argument carries the user id, and Set takes "42" from userID=42.
            cloud.Set(true, new[] { "rendario://userID=42&lang=zh" });
            cloud.UpDate(0, Cmotor_panel.motor_type);
        });
        Assert.Equal("42", CconfigurationD_cloud.userID);
        Assert.False(TestApp.Ui(() => cloud.base1.Visible));
        string folder = Folder("cloud");
        Write(folder + "/Track.sini", 30, 555);
        // Refresh rereads cloud\sini, where Track.sini was just written.
        TestApp.Ui(() => { cloud.Refresh(null, null); cloud.Select("Track"); });
        Assert.Equal(30, MotorTests.Kept(1));
        Assert.Equal(555, MotorTests.Kept(38));
        Dialog<Csave_form>(() => cloud.SaveAs(null, null), f => { Csave_form.textboxB.Text = "Track"; TestApp.Press(f.saveb); });
        // Saved as over its own name, the profile keeps id 555.
        Assert.Equal(555, CconfigurationD_local.ReadSini(folder + "/Track.sini")[38]);
        TestApp.Ui(() => { Cmotor_panel.configurationA.total_force.value = 0.25; Cmotor_panel.configurationA.total_force.MouseUp(null, null); cloud.Save(null, null); });
        Assert.Equal(-50, CconfigurationD_local.ReadSini(folder + "/Track.sini")[1]);
        Dialog<Cdelete_form>(() => cloud.Delete("Track"), f => TestApp.Press(f.confirmb));
        Assert.False(File.Exists(folder + "/Track.sini"));
        Assert.Equal(Ct.str[0], TestApp.Ui(() => cloud.confgs.itemA.textl.Text));
    }

    [Fact]
    public void GameBoundProfileShowsAgainAndGoesToTheBaseAtLaunch()
    {
        string folder = Folder("local");
        Write(folder + "/Drift.sini", 40, 9090);
        string game = Path.Combine(Path.GetTempPath(), "rendario-drift.exe");
        File.WriteAllText(game, "#!/bin/sh\n");
        // The game is a shell script, and launching it needs the execute bit.
        System.Diagnostics.Process.Start("chmod", "+x " + game).WaitForExit();
        string list = Path.Combine(TestApp.Dir, "game", "game_list.txt");
        // The game list is restored at the end to what it held, or deleted if it was absent.
        string before = File.Exists(list) ? File.ReadAllText(list) : null;
        // One game per line: the name, a tab, then the program's path.
        File.WriteAllText(list, "Drift Game\t" + game + "\n");
        System.Drawing.Point location = TestApp.Ui(() => TestApp.Form.Location);
        // The detail's backdrop is a capture of the window, which must lie on the screen.
        TestApp.Ui(() => { TestApp.Form.Location = new System.Drawing.Point(0, 0); center_form.dockA.Game(null, null); Cgame_list.Update(); });
        Cgame_card card = TestApp.Ui(() => Cgame_list.game_card.First(c => c.game_name == "Drift Game"));
        CconfigurationF bar = Cgame_detail.configurationF;

        TestApp.Ui(() => TestApp.Press(card.base1));
        TestApp.Ui(() => TestApp.Press(bar.configurationF_local.confgs.itemA.@base));
        TestApp.Ui(() => TestApp.Press(Row(bar.configurationF_local.confgs.box, "Drift")));
        // The binding is stored in local/game.ini as the game's id set to the profile's local_id.
        Assert.Contains(card.gameid + "=9090", File.ReadAllLines(TestApp.Dir + "/local/game.ini"));
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));
        // Another game id with no binding makes the bar fall back to the default.
        TestApp.Ui(() => { Module1.GAMEID = 31338; bar.Update(); });
        Assert.Equal(Ct.str[0], TestApp.Ui(() => bar.configurationF_local.confgs.itemA.textl.Text));
        // Saved as over its own name, the bound profile keeps its id.
        TestApp.Ui(() => local.Select("Drift"));
        Dialog<Csave_form>(() => local.SaveAs(null, null), f => { Csave_form.textboxB.Text = "Drift"; TestApp.Press(f.saveb); });
        TestApp.Ui(() => local.Select(Ct.str[0]));

        TestApp.Ui(() => TestApp.Press(card.base1));
        // The binding holds through the save-as because it keys on local_id, which stayed 9090.
        Assert.Equal("Drift", TestApp.Ui(() => bar.configurationF_local.confgs.itemA.textl.Text));
        // Launching the game sends its bound profile to the base.
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[3]));
        Assert.Equal(40, MotorTests.Kept(1));
        Assert.Equal(9090, MotorTests.Kept(38));
        TestApp.Ui(() => TestApp.Press(Cgame_detail.l[0]));

        if (before == null) File.Delete(list); else File.WriteAllText(list, before);
        TestApp.Ui(() => { Cgame_list.Update(); TestApp.Form.Location = location; });
        File.Delete(folder + "/Drift.sini");
    }
}
