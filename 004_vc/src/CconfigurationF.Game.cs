using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// A game's bound profiles are kept in local\game.ini and cloud\game.ini, one line
/// "GAMEID=local_id" per game.
/// </summary>
public partial class CconfigurationF
{
    /// <summary>
    /// Shows the profiles bound to Module1.GAMEID; a game bound to none shows the default (id 0).
    /// </summary>
    public void Update()
    {
        configurationF_local.UpDate(Bound("local", Module1.GAMEID), Cmotor_panel.motor_type);
        configurationF_cloud.UpDate(Bound("cloud", Module1.GAMEID), Cmotor_panel.motor_type);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The bar whose list holds the given row box: the game detail's or the home game card's.
    /// </summary>
    public static CconfigurationF Owner(Control box)
    {
        if (Cgame_detail.configurationF.configurationF_local.confgs.box == box || Cgame_detail.configurationF.configurationF_cloud.confgs.box == box)
        {
            return Cgame_detail.configurationF;
        }
        return Chome_game_1.configurationF;
    }

    /// <summary>
    /// Applies the local profile bound to the game to the base; a game bound to none changes nothing.
    /// </summary>
    public static void Apply(int gameid)
    {
        string path = Application.StartupPath + "\\local\\game.ini";
        if (!File.Exists(path) || Array.FindIndex(File.ReadAllLines(path), line => line.Split('=')[0] == gameid.ToString()) < 0)
        {
            return;
        }
        int id = Bound("local", gameid);
        foreach (string file in Directory.GetFiles(Cmotor_panel.configurationD.configurationD_local.confgs.ini_path))
        {
            int[] values = CconfigurationD_local.ReadSini(file);
            if (values[38] == id)
            {
                CconfigurationD_local.Apply(values);
                return;
            }
        }
    }

    public static int Bound(string store, int gameid)
    {
        string path = Application.StartupPath + "\\" + store + "\\game.ini";
        if (File.Exists(path))
        {
            foreach (string line in File.ReadAllLines(path))
            {
                string[] pair = line.Split('=');
                if (pair.Length == 2 && pair[0] == gameid.ToString())
                {
                    return int.Parse(pair[1]);
                }
            }
        }
        return 0;
    }

    public static void Bind(string store, int gameid, int local_id)
    {
        string path = Application.StartupPath + "\\" + store + "\\game.ini";
        string line = gameid + "=" + local_id;
        string[] lines = File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].Split('=')[0] == gameid.ToString())
            {
                lines[i] = line;
                File.WriteAllLines(path, lines);
                return;
            }
        }
        File.AppendAllText(path, line + Environment.NewLine);
    }
}
