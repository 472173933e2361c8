using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// The cloud bar keeps its profiles in cloud\sini\&lt;model&gt; (the code has no server client); the
/// files have the local bar's form.
/// </summary>
public partial class CconfigurationD_cloud {
    /// <summary>
    /// The motor panel's cloud bar owns only its own list box; any other box is taken to be the
    /// home card's.
    /// </summary>
    public static CconfigurationD_cloud Owner(Control box) {
        if (Cmotor_panel.configurationD.configurationD_cloud.confgs.box == box) {
            return Cmotor_panel.configurationD.configurationD_cloud;
        }
        return Chome_motor.configurationF_cloud;
    }

    public void OnMouseDown(object sender, MouseEventArgs e) {
        confgs.@base.Text = confgs.itemA.textl.Text;
        confgs.@base.BringToFront();
        confgs.@base.Show();
        confgs.@base.Focus();
    }

    /// <summary>
    /// Reads the folder again and shows the profile the base uses.
    /// </summary>
    public unsafe void Refresh(object sender, MouseEventArgs e) {
        // Entry 38 of the int array at byte 1204 of the motor block; Module1.motor must point at a
        // live block here.
        UpDate(*(int*)((byte*)Module1.motor + 1204 + 38 * 4), Cmotor_panel.motor_type);
    }

    public unsafe void Save(object sender, MouseEventArgs e) {
        String name = confgs.itemA.textl.Text;
        // The default profile is never overwritten.
        if (name == Ct.str[0]) {
            return;
        }
        String path = confgs.ini_path + "\\" + name + ".sini";
        int[] values = CconfigurationD_local.Current();
        // Index 38 holds the profile's ID, so it is taken from the file being overwritten and
        // stays the same.
        values[38] = CconfigurationD_local.ReadSini(path)[38];
        CconfigurationD_local.WriteSini(path, values);
        Module1.StoreEEPROM(Module1.motor);
        UpDate(values[38], Cmotor_panel.motor_type);
    }

    public void SaveAs(object sender, MouseEventArgs e) {
        String name = CconfigurationD_local.AskName(parent);
        if (name == null) {
            return;
        }
        String path = confgs.ini_path + "\\" + name + ".sini";
        int[] values = CconfigurationD_local.Current();
        // Overwriting an existing name keeps its ID; a new name gets a fresh one from NewID.
        values[38] = File.Exists(path) ? CconfigurationD_local.ReadSini(path)[38] : CconfigurationD_local.NewID(confgs.ini_path, name);
        CconfigurationD_local.WriteSini(path, values);
        // Reloads the file just written and makes it the current profile.
        Select(name);
    }

    public void Reset(object sender, MouseEventArgs e) {
        // Drops unsaved edits by reloading the current profile's file.
        Select(confgs.itemA.textl.Text);
    }

    public void Select(String name) {
        int[] values = CconfigurationD_local.ReadSini(confgs.ini_path + "\\" + name + ".sini");
        CconfigurationD_local.Apply(values);
        UpDate(values[38], Cmotor_panel.motor_type);
        confgs.itemA.textl.Text = name;
    }

    public void Delete(String name) {
        // The default profile can't be deleted, and nothing changes unless AskDelete returns true.
        if (name == Ct.str[0] || !CconfigurationD_local.AskDelete(parent, confgs.ini_path + "\\" + name + ".sini", name)) {
            return;
        }
        // Deleting the current profile falls back to the default; otherwise only the list is
        // rebuilt.
        if (confgs.itemA.textl.Text == name) {
            Select(Ct.str[0]);
        }
        else {
            confgs.Update();
        }
    }
}
