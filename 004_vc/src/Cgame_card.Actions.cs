using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

public partial class Cgame_card
{
    /// Starts a game: an EXE in its own folder, or a steam:// link through the shell. Mono cannot
    /// hand a link to the shell and throws Win32Exception; xdg-open does it there.
    public static void Launch(string path)
    {
        try
        {
            ProcessStartInfo start = new ProcessStartInfo(path);
            if (!path.Contains("://"))
                start.WorkingDirectory = Path.GetDirectoryName(path);
            Process.Start(start);
        }
        catch (Win32Exception)
        {
            Process.Start(new ProcessStartInfo("xdg-open", "\"" + path + "\"") { UseShellExecute = false });
        }
    }

    public void OpenURL(object sender, MouseEventArgs e)
    {
        // The profile bound to this game goes to the base before the game starts.
        CconfigurationF.Apply(this.gameid);
        Launch(this.path);
        Cgame_list.MoveToFront(this.path);
    }

    public void OpenURL_Detail(object sender, MouseEventArgs e)
    {
        Cgame_detail.l[5].Show();
        OpenURL(sender, e);
    }

    public void ChangePath(object sender, MouseEventArgs e)
    {
        Cchange_path_form.add = false;
        Cchange_path_form.game_name = this.game_name;
        Cchange_path_form form = new Cchange_path_form();
        Cchange_path_form.l[3].Text = this.path;
        Cchange_path_form.l[6].Text = this.game_name;
        Cchange_path_form.textboxB.Text = this.game_name;
        form.Show_Cchange_path_form(this.parent.FindForm());
        form.ShowDialog();
        if (Cchange_path_form.add)
        {
            Cgame_list.Replace(this.path, Cchange_path_form.l[6].Text, Cchange_path_form.l[3].Text);
            this.game_name = Cchange_path_form.l[6].Text;
            this.path = Cchange_path_form.l[3].Text;
        }
    }

    public void DeleteGame(object sender, MouseEventArgs e)
    {
        Cdelete_form.deletef = false;
        Cdelete_form form = new Cdelete_form(this.game_name);
        form.Show_Cdelete_form(this.parent.FindForm());
        form.ShowDialog();
        if (Cdelete_form.deletef)
        {
            Cgame_list.Remove(this.path);
        }
    }

    /// The game sees the wheel base only in its compatibility mode (the VID/PID the Forza
    /// registry entry is written for): switch the base to it, as the device page's mode switch does.
    public void onForza_Horizon_RegEditd_Compatibility(object sender, MouseEventArgs e)
    {
        Cmotor_info.mode_switch.正常模式(sender, e);

        MessageBox.Show(Ct.str[291], "", MessageBoxButtons.OK);
    }
}

public partial class Cgame_detail
{
    public void ChangePath(object sender, MouseEventArgs e)
    {
        Cgame_card card = Cgame_list.game_card[this.index];
        card.ChangePath(sender, e);
        if (Cchange_path_form.add)
        {
            this.game_name = Cchange_path_form.l[6].Text;
            this.path = Cchange_path_form.l[3].Text;
            l[1].Text = this.game_name;
            l[2].Text = this.path;
        }
    }
}

public partial class Chome_game_card
{
    public void RunGame(object sender, MouseEventArgs e)
    {
        for (int game_i = 0; game_i < Cgame_list.game_card.Length; game_i++)
        {
            if (Cgame_list.game_card[game_i].game_name == this.game_name)
            {
                Cgame_list.game_card[game_i].OpenURL(sender, e);
                break;
            }
        }
        Chome_game.Update();
    }
}
