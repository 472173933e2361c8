using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

// Pedal profiles: one .inf file per profile under pedals\<model> (see Cpedal_panel.SaveProfile).
public partial class CpconfigurationA
{
    /// <summary>
    /// Writes the pedal's settings over the selected profile; the default profile is never
    /// overwritten (SavebPressed shows nothing for it either).
    /// </summary>
    public void Save(object sender, MouseEventArgs e)
    {
        save.wordcolor = Color.FromArgb(40, 255, 255, 255);
        save.ForeColor = Color.FromArgb(33, 255, 255, 255);
        save.Set();
        if (confgs.itemA.textl.Text == Ct.str[0])
            return;
        Cpedal_panel.SaveProfile(confgs.inf_path + "\\" + confgs.itemA.textl.Text + ".inf");
    }

    /// <summary>
    /// Asks for a name (Csave_form), writes the settings under it and selects the new profile.
    /// </summary>
    public void SaveAs(object sender, MouseEventArgs e)
    {
        Csave_form.savef = false;
        Csave_form.textboxB.Text = "";
        Csave_form form = new Csave_form();
        form.Show_Csave_form(parent.FindForm());
        form.ShowDialog();
        if (!Csave_form.savef)
            return;
        string name = Csave_form.textboxB.Text;
        Cpedal_panel.SaveProfile(confgs.inf_path + "\\" + name + ".inf");
        confgs.Update();
        Cpedal_panel.SelectProfile(confgs, name);
    }

    /// <summary>
    /// Reverts to the selected profile as saved.
    /// </summary>
    public void Reset(object sender, MouseEventArgs e)
    {
        Cpedal_panel.SelectProfile(confgs, confgs.itemA.textl.Text);
    }

    /// <summary>
    /// P1000 only: asks which way the pedals are mounted, shows it on the button and sends it.
    /// </summary>
    public unsafe void onPedalPostion(object sender, MouseEventArgs e)
    {
        CPedalPostion form = new CPedalPostion();
        form.Show_Csave_form(parent.FindForm());
        form.ShowDialog();
        PedalPostion.Image = new Bitmap(Application.StartupPath + (form.position == 1 ? "/images/Cpedal/PedalDown.png" : "/images/Cpedal/PedalUp.png"));
        PedalPostion.Set();
        Module1.SendPedalDataP1000(Module1.pedal, Module1.P1000_DIRECTION, new int[] { form.position });
        form.Dispose();
    }
}
