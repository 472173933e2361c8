using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using rendario;

// Firmware: the options panels' versions, update to latest, manual update (wrong type, refused
// transfer), and the too-old blockers, against the device stand-in's flash loader.
public unsafe class FirmwareTests : IDisposable
{
    // Each test its own folder: the device workers keep writing to the last one's log.
    readonly string Tmp = Path.Combine(Path.GetTempPath(), "rendario-firmware", Guid.NewGuid().ToString("N"));
    string State => Path.Combine(Tmp, "state.txt");
    string Log => Path.Combine(Tmp, "log.txt");
    readonly string oldState = Environment.GetEnvironmentVariable("RENDARIO_DEVICE_STATE");
    readonly string oldLog = Environment.GetEnvironmentVariable("RENDARIO_DEVICE_LOG");
    static string Folder(string kind) => Path.Combine(TestApp.Dir, "firmware", kind);

    public FirmwareTests()
    {
        Directory.CreateDirectory(Tmp);
        foreach (string kind in new[] { "motor", "pedals" })
        {
            // Emptied before each test, so a file left by another test is never taken as the
            // latest version.
            if (Directory.Exists(Folder(kind))) Directory.Delete(Folder(kind), true);
            Directory.CreateDirectory(Folder(kind));
        }
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", State);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", Log);
        // An empty call on the UI thread, made before the devices are unplugged.
        TestApp.Ui(() => { });
        Plug("");
        // Starts every test with both devices disconnected: motor byte 4217 and pedal byte 517
        // back at 0, within 10 s.
        Assert.True(TestApp.Wait(() => ((byte*)Module1.motor)[4217] == 0 && ((byte*)Module1.pedal)[517] == 0, 10000));
    }

    /// The devices (re)connect: the panels read their versions and look for newer files.
    void Plug(string state)
    {
        TestApp.Plug(State, state);
    }

    const string Devices = "base = 1\nbase.version = 158\np2000 = 1\np2000.version = 3620\n";

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", oldState);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", oldLog);
        // Removes both the motor and pedals folders made in the constructor.
        Directory.Delete(Path.Combine(TestApp.Dir, "firmware"), true);
        // The device workers may still hold this folder's log open, so a failed delete is ignored.
        try { Directory.Delete(Tmp, true); } catch (IOException) { }
    }

    string Image(string name, int size)
    {
        string file = Path.Combine(Tmp, name);
        // Bytes follow i * 7 cut to a byte, for example i = 37 gives 259, kept as 3, so the
        // content is fixed but not constant.
        File.WriteAllBytes(file, Enumerable.Range(0, size).Select(i => (byte)(i * 7)).ToArray());
        return file;
    }

    /// Dialogs open before the press (say, left by another test) are not the ones it opens.
    static Form[] before = new Form[0];

    static void PressLater(Control c)
    {
        // The snapshot is taken first, and the press is queued with BeginInvoke so the modal
        // dialog does not block this call.
        TestApp.Ui(() => { before = Application.OpenForms.Cast<Form>().ToArray(); TestApp.Form.BeginInvoke((Action)(() => TestApp.Press(c))); });
    }

    static T Dialog<T>() where T : Form
    {
        T form = null;
        // Polls up to 15 s for the newest visible form of type T that was not open before the
        // press.
        Assert.True(TestApp.Wait(() => (form = TestApp.Ui(() => Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && !before.Contains(f)))) != null, 15000));
        return form;
    }

    [Fact]
    public void Options_panels_show_device_and_latest_versions()
    {
        File.Copy(Image("a", 100), Path.Combine(Folder("motor"), "V158.fw"));
        File.Copy(Image("b", 100), Path.Combine(Folder("pedals"), "V3626.bin"));
        Plug(Devices);
        // V158.fw matches the base's 158, so the base's update button stays unlit; the pedals'
        // 3626 is newer than 3620 and lights theirs.
        Assert.True(TestApp.Wait(() => TestApp.Ui(() => CfirmwareA.l[14].Text == "V158" && CfirmwareA.l[15].Text == "V158"
            && CfirmwareB.l[4].Text == "V3620" && CfirmwareB.l[5].Text == "V3626" && CfirmwareB.updateb.wordcolor == Color.White), 10000));

        // The panel's backdrop is a capture of the window, which must lie on the screen.
        Point location = TestApp.Ui(() => TestApp.Form.Location);
        TestApp.Ui(() => TestApp.Form.Location = new Point(0, 0));
        TestApp.Ui(() => TestApp.Press(Cmotor_info.setting));
        Assert.True(TestApp.Ui(() => TestApp.Form.firmwareA.@base.Visible && !CfirmwareA.l[16].Visible && CfirmwareA.updateb.wordcolor != Color.White));
        // Dismisses the panel, so the next press opens it again and looks for files afresh.
        TestApp.Ui(() => TestApp.Form.firmwareA.OnMouseDown(null, null));
        // A newer file put in while running is seen when the panel opens.
        File.Copy(Image("a", 100), Path.Combine(Folder("motor"), "V159.fw"));
        TestApp.Ui(() => TestApp.Press(Cmotor_info.setting));
        Assert.True(TestApp.Ui(() => CfirmwareA.l[15].Text == "V159" && CfirmwareA.l[16].Visible && CfirmwareA.updateb.wordcolor == Color.White));
        TestApp.Ui(() => { TestApp.Form.firmwareA.OnMouseDown(null, null); TestApp.Form.Location = location; });
    }

    [Fact]
    public void Update_to_latest_shows_progress_then_success_and_the_base_reports_the_new_version()
    {
        File.Copy(Image("new", 1000), Path.Combine(Folder("motor"), "V159.fw"));
        Plug(Devices);
        Assert.True(TestApp.Wait(() => TestApp.Ui(() => CfirmwareA.updateb.wordcolor == Color.White), 10000));

        PressLater(CfirmwareA.updateb);
        Cupdate_form update = Dialog<Cupdate_form>();
        // The dialog's l3 reads Ct.str[126] followed by the file's version.
        Assert.Equal(Ct.str[126] + ": V159", TestApp.Ui(() => update.l3.Text));
        PressLater(update.updateb);
        Csuccess_form success = Dialog<Csuccess_form>();
        Assert.Contains("base firmware end accepted, version 159", File.ReadAllText(Log));
        TestApp.Ui(() => TestApp.Press(success.b1));
        // The version comes back from the base once it has accepted the transfer.
        Assert.True(TestApp.Wait(() => TestApp.Ui(() => Cupdate_form.CurrentVersion("Motor")) == 159, 10000));
    }

    [Fact]
    public void Manual_update_refuses_wrong_type_and_a_refused_transfer_fails()
    {
        Plug(Devices);
        // Both devices connected before the manual dialog opens.
        Assert.True(TestApp.Wait(() => ((byte*)Module1.motor)[4217] == 1 && ((byte*)Module1.pedal)[517] == 1, 10000));
        PressLater(TestApp.Form.firmwareA.manual_updateb);
        Cmanual_form manual = Dialog<Cmanual_form>();
        TestApp.Ui(() => manual.OpenFile(Image("pedal.bin", 100)));
        // A .bin on the base panel is turned down: the message starts with Ct.str[149] and no file
        // is kept.
        Assert.StartsWith(Ct.str[149], TestApp.Ui(() => manual.l3.Text));
        Assert.Null(manual.filename);

        TestApp.Ui(() => manual.OpenFile(Image("empty.fw", 0)));
        PressLater(manual.updateb);
        Cfail_form fail = Dialog<Cfail_form>();
        Assert.Contains("base firmware begin 0 bytes, version 0 refused", File.ReadAllText(Log));
        TestApp.Ui(() => TestApp.Press(fail.b1));
        // Pressing the fail dialog's button closes it together with the manual dialog.
        Assert.True(TestApp.Wait(() => TestApp.Ui(() => !Application.OpenForms.OfType<Form>().Any(f => f is Cmanual_form || f is Cfail_form))));

        // The pedals take a .bin of their own the same way.
        PressLater(TestApp.Form.firmwareB.manual_updateb);
        manual = Dialog<Cmanual_form>();
        // The log below reports version 3630, the number in this file's name.
        TestApp.Ui(() => manual.OpenFile(Image("P3630.bin", 777)));
        PressLater(manual.updateb);
        Csuccess_form success = Dialog<Csuccess_form>();
        TestApp.Ui(() => TestApp.Press(success.b1));
        Assert.Contains("p2000 firmware end accepted, version 3630", File.ReadAllText(Log));
    }

    [Fact]
    public void Too_old_firmware_blockers_open_the_update()
    {
        File.Copy(Image("p", 500), Path.Combine(Folder("pedals"), "V3626.bin"));
        // Base 150 and pedals 3612 both count as too old here, so both blockers come up; a V3626
        // file is on hand for the pedals.
        Plug("base = 1\nbase.version = 150\np2000 = 1\np2000.version = 3612\n");
        Assert.True(TestApp.Wait(() => ((byte*)Module1.pedal)[517] == 1 && Cmotor_panel.force_panel_motor != null, 10000));

        PressLater(Cpedal_panel.force_panel_pedals.updateb);
        Cupdate_form update = Dialog<Cupdate_form>();
        Assert.Equal("Pedals", update.device);
        PressLater(update.updateb);
        Csuccess_form success = Dialog<Csuccess_form>();
        TestApp.Ui(() => TestApp.Press(success.b1));
        Assert.Contains("p2000 firmware end accepted, version 3626", File.ReadAllText(Log));

        PressLater(Cmotor_panel.force_panel_motor.updateb);
        update = Dialog<Cupdate_form>();
        Assert.Equal("Motor", update.device);
        // Skip closes the motor update without a transfer.
        TestApp.Ui(() => TestApp.Press(update.skipb));
        Assert.True(TestApp.Wait(() => !update.Visible));
    }
}
