using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// A .sini profile holds the 39 settings of the base as lines "key=value", named as GameParameter's
/// fields. Applying one sends the settings (slots 0..16) and its local_id to the base.
/// </summary>
public partial class CconfigurationD_local {
    public static string[] keys = { "wheel_angle", "total_force", "smooth_level", "wheel_speed", "wheel_spring", "wheel_damper", "wheel_inertia", "wheel_friction", "game_spring", "game_inertia", "game_damper", "game_friction", "limit_angel", "suspension", "interpolation_level", "limit_hardness", "sync", "x_raw", "y_raw", "z_raw", "rx_raw", "z_max", "z_min", "rx_max", "rx_min", "n_degree", "p_degree", "e_degree", "r_degree", "seria_date", "distr_date", "seria_numa", "seria_numb", "seria_dist", "chanl_numb", "voltage", "system_state", "firmware_version", "local_id" };

    public static string[] presets = { "AC_default", "AC_Sim", "ACC_default", "ACC_Sim", "AMS_Sim", "BeamNG", "DR2_default", "DR2_Esport", "DR2_Sim", "EuroTrucks", "F1_2022", "F1_2023", "FH5", "iRacing_default", "iRacing_Sim", "KartKraft", "RF2_Sim" };

    /// <summary>
    /// The default profile and the built-in presets are never written or deleted.
    /// </summary>
    public static bool IsBuiltIn(String name) {
        return name == Ct.str[0] || Array.IndexOf(presets, name) >= 0;
    }

    /// <summary>
    /// Keys the file does not hold stay 0.
    /// </summary>
    public static int[] ReadSini(String path) {
        int[] values = new int[39];
        foreach (String line in File.ReadAllLines(path)) {
            String[] pair = line.Split('=');
            int index = Array.IndexOf(keys, pair[0].Trim());
            if (index >= 0 && pair.Length == 2) {
                int.TryParse(pair[1].Trim(), out values[index]);
            }
        }
        return values;
    }

    /// <summary>
    /// A profile file names at least one of the settings.
    /// </summary>
    public static bool IsSini(String path) {
        foreach (String line in File.ReadAllLines(path)) {
            if (Array.IndexOf(keys, line.Split('=')[0].Trim()) >= 0) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The listed profile whose local_id is the given one. When no file has it: null if the name
    /// shown is listed (it stays), else Ct.str[0], so the bar names a file of this folder.
    /// </summary>
    internal static String NameOfLocalId(String ini_path, String[] name, int local_id, String shown) {
        foreach (String profile in name) {
            if (ReadSini(ini_path + "\\" + profile + ".sini")[38] == local_id) {
                return profile;
            }
        }
        return Array.IndexOf(name, shown) < 0 ? Ct.str[0] : null;
    }

    public static void WriteSini(String path, int[] values) {
        String[] lines = new String[39];
        for (int i = 0; i < 39; i++) {
            lines[i] = keys[i] + "=" + values[i];
        }
        File.WriteAllLines(path, lines);
    }

    public static unsafe int[] Current() {
        int* cfg = (int*)((byte*)Module1.motor + 1204);
        int[] values = new int[39];
        for (int i = 0; i < 39; i++) {
            values[i] = cfg[i];
        }
        return values;
    }

    /// <summary>
    /// Sends the profile's settings and id to the base and stores them there.
    /// </summary>
    public static unsafe void Apply(int[] values) {
        lock (Cmotor_panel.settings_lock) {
            int* cfg = (int*)((byte*)Module1.motor + 1204);
            for (int i = 0; i <= 16; i++) {
                cfg[i] = values[i];
            }
            cfg[38] = values[38];
            Cmotor_panel.SendFeatures();
        }
        Module1.StoreEEPROM(Module1.motor);
    }

    /// <summary>
    /// Id of a new profile: made from its name, and not used by another file of the folder.
    /// </summary>
    public static int NewID(String folder, String name) {
        int id = Module1.GenerateIdByName(name);
        bool used = true;
        while (used) {
            used = false;
            foreach (String file in Directory.GetFiles(folder)) {
                if (ReadSini(file)[38] == id) {
                    used = true;
                    id++;
                }
            }
        }
        return id;
    }

    /// <summary>
    /// Asks for a new profile name (Csave_form refuses an empty one and the default's); null when
    /// the dialog is closed without saving.
    /// </summary>
    public static String AskName(Control sender) {
        Csave_form form = new Csave_form();
        form.Show_Csave_form(sender.FindForm());
        Csave_form.savef = false;
        Csave_form.textboxB.Text = "";
        form.ShowDialog();
        if (!Csave_form.savef) {
            return null;
        }
        Csave_form.savef = false;
        return Csave_form.textboxB.Text;
    }

    /// <summary>
    /// Deletes the file after the confirmation dialog; true when it was deleted.
    /// </summary>
    public static bool AskDelete(Control sender, String path, String name) {
        Cdelete_form form = new Cdelete_form(name);
        form.Show_Cdelete_form(sender.FindForm());
        Cdelete_form.deletef = false;
        form.ShowDialog();
        if (!Cdelete_form.deletef) {
            return false;
        }
        File.Delete(path);
        return true;
    }

    /// <summary>
    /// The bar whose list holds the given row box: the device page's or the home card's.
    /// </summary>
    public static CconfigurationD_local Owner(Control box) {
        if (Cmotor_panel.configurationD.configurationD_local.confgs.box == box) {
            return Cmotor_panel.configurationD.configurationD_local;
        }
        return Chome_motor.configurationF_local;
    }

    public void Set() {
        confgs.parent = parent;
        confgs.location = new Point(location.X + 10, location.Y + 8);
        confgs.ini_path = Application.StartupPath + @"\local\sini\alpha";
        confgs.Set();
        confgs.itemA.@base.MouseDown += OnMouseDown;
        // Like the cloud bar, the list opens on the grandparent so it can reach above this bar.
        confgs.@base.Parent = parent.Parent;
        confgs.@base.Location = new Point(353, 339);

        parent.Controls.Add(@base);
        @base.Size = new Size(842, 58);
        @base.Location = location;

        @base.Controls.Add(saveb);
        saveb.Text = Ct.str[96];
        saveb.ForeColor = Color.Red;
        saveb.Location = new Point(227, 13);
        saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_on.png");
        saveb.Set();
        saveb.MouseDown += SavebPressed;
        saveb.l.MouseDown += SavebPressed;
        saveb.MouseUp += Save;
        saveb.l.MouseUp += Save;

        @base.Controls.Add(save_asb);
        save_asb.Text = Ct.str[100];
        save_asb.ForeColor = Color.FromArgb(33, 255, 255, 255);
        save_asb.Image = new Bitmap(Application.StartupPath + @"/images/save_as_icon.png");
        save_asb.Set();
        save_asb.Location = new Point(@base.Width - save_asb.Width - 6, 13);
        save_asb.MouseDown += SaveAs;
        save_asb.l.MouseDown += SaveAs;

        @base.Controls.Add(resetb);
        resetb.Text = Ct.str[98];
        resetb.ForeColor = Color.FromArgb(33, 255, 255, 255);
        resetb.Image = new Bitmap(Application.StartupPath + @"/images/reset_icon.png");
        resetb.Set();
        resetb.Location = new Point(save_asb.Left - resetb.Width - 6, 13);
        resetb.MouseDown += Reset;
        resetb.l.MouseDown += Reset;

        @base.Controls.Add(uploadb);
        uploadb.Text = Ct.str[99];
        uploadb.ForeColor = Color.FromArgb(33, 255, 255, 255);
        uploadb.Image = new Bitmap(Application.StartupPath + @"/images/upload_icon.png");
        uploadb.Set();
        uploadb.Location = new Point(resetb.Left - uploadb.Width - 6, 13);
        uploadb.MouseDown += Upload;
        uploadb.l.MouseDown += Upload;
    }

    /// <summary>
    /// Opens the list with the current profile in its header.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e) {
        confgs.@base.Text = confgs.itemA.textl.Text;
        confgs.@base.BringToFront();
        confgs.@base.Show();
        confgs.@base.Focus();
    }

    /// <summary>
    /// Release of the save button: the base's present settings go into the selected profile (not
    /// into a built-in one) and are stored in the base.
    /// </summary>
    public unsafe void Save(object sender, MouseEventArgs e) {
        String name = confgs.itemA.textl.Text;
        if (IsBuiltIn(name)) {
            return;
        }
        String path = confgs.ini_path + "\\" + name + ".sini";
        int[] values = Current();
        values[38] = ReadSini(path)[38];
        WriteSini(path, values);
        Module1.StoreEEPROM(Module1.motor);
        UpDate(values[38], Cmotor_panel.motor_type);
    }

    public void SaveAs(object sender, MouseEventArgs e) {
        String name = AskName(parent);
        if (name == null || IsBuiltIn(name)) {
            return;
        }
        String path = confgs.ini_path + "\\" + name + ".sini";
        int[] values = Current();
        // Over an existing profile its id stays, so the games bound to it still find it.
        values[38] = File.Exists(path) ? ReadSini(path)[38] : NewID(confgs.ini_path, name);
        WriteSini(path, values);
        Select(name);
    }

    /// <summary>
    /// Reverts the base to the selected profile as saved.
    /// </summary>
    public void Reset(object sender, MouseEventArgs e) {
        Select(confgs.itemA.textl.Text);
    }

    /// <summary>
    /// Imports a profile file (Cupload_form) into the model's folder; a built-in name is not replaced.
    /// </summary>
    public void Upload(object sender, MouseEventArgs e) {
        Cupload_form form = new Cupload_form(Ct.str[99]);
        form.Show_Cupload_form(parent.FindForm());
        Cupload_form.updatef = false;
        form.ShowDialog();
        if (!Cupload_form.updatef) {
            return;
        }
        Cupload_form.updatef = false;
        String file = Path.GetFileName(Cupload_form.filename);
        if (IsBuiltIn(file.Replace(".sini", ""))) {
            return;
        }
        File.Copy(Cupload_form.filename, confgs.ini_path + "\\" + file, true);
        confgs.Update();
    }

    /// <summary>
    /// Applies the named profile of this bar's folder to the base and shows it as selected.
    /// </summary>
    public void Select(String name) {
        int[] values = ReadSini(confgs.ini_path + "\\" + name + ".sini");
        Apply(values);
        UpDate(values[38], Cmotor_panel.motor_type);
        confgs.itemA.textl.Text = name;
    }

    /// <summary>
    /// Deleting the selected profile goes back to the default one.
    /// </summary>
    public void Delete(String name) {
        if (IsBuiltIn(name) || !AskDelete(parent, confgs.ini_path + "\\" + name + ".sini", name)) {
            return;
        }
        if (confgs.itemA.textl.Text == name) {
            Select(Ct.str[0]);
        }
        else {
            confgs.Update();
        }
    }
}
