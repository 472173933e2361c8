using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// The games page's cards. The list lives in game\game_list.txt beside the exe, most recent
/// first, one game a line: name TAB path (the name is empty for Steam games, whose name comes
/// from GetGameName). A line "-appid" marks a Steam game the user removed, so a new scan does
/// not bring it back.
/// </summary>
public static class Cgame_list
{
    public static Cgame_card[] game_card = new Cgame_card[0];
    public static Control parent = new Control();

    public static string list_path
    {
        get { return Application.StartupPath + "/game/game_list.txt"; }
    }

    public static void Update()
    {
        List<string> removed;
        List<string[]> games = Load(out removed);

        parent.Controls.Clear();
        game_card = new Cgame_card[games.Count];
        for (int i = 0; i < games.Count; i++)
        {
            game_card[i] = new Cgame_card();
            game_card[i].parent = parent;
            game_card[i].location = new Point(i % 4 * 270, i / 4 * 310);
            game_card[i].game_name = games[i][0];
            game_card[i].path = games[i][1];
            game_card[i].index = i;
            game_card[i].@base.Size = new Size(270, 310);
            game_card[i].Set();
        }
        parent.Height = (games.Count + 3) / 4 * 310;
        Cgame_panel.ShowEmpty(games.Count == 0);

        Chome_game.Update();
    }

    /// The stored list, with the installed Steam games not listed yet appended.
    public static List<string[]> Load(out List<string> removed)
    {
        List<string[]> games = new List<string[]>();
        removed = new List<string>();
        if (File.Exists(list_path))
        {
            foreach (string line in File.ReadAllLines(list_path, Encoding.UTF8))
            {
                if (line.StartsWith("-"))
                    removed.Add(line.Substring(1));
                else if (line.Contains("\t"))
                    games.Add(line.Split('\t'));
            }
        }

        bool found = false;
        foreach (string id in FindSteamGames())
        {
            string url = "steam://rungameid/" + id;
            if (!removed.Contains(id) && IndexOf(games, url) < 0)
            {
                games.Add(new string[] { "", url });
                found = true;
            }
        }
        if (found)
            Save(games, removed);
        return games;
    }

    static void Save(List<string[]> games, List<string> removed)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(list_path));
        List<string> lines = new List<string>();
        foreach (string[] g in games)
            lines.Add(g[0] + "\t" + g[1]);
        foreach (string id in removed)
            lines.Add("-" + id);
        File.WriteAllLines(list_path, lines.ToArray(), new UTF8Encoding(false));
    }

    /// The position of the game with this path in the list, or -1.
    static int IndexOf(List<string[]> games, string path)
    {
        for (int i = 0; i < games.Count; i++)
        {
            if (games[i][1] == path)
                return i;
        }
        return -1;
    }

    /// Writes the edited list back, then refreshes the cards (later, when a detail is open:
    /// HideDetail does it).
    static void Edit(List<string[]> games, List<string> removed)
    {
        Save(games, removed);

        if (Cgame_detail.isOpened)
            Module1.need_update = true;
        else
            Update();
    }

    public static void Add(string name, string path)
    {
        List<string> removed;
        List<string[]> games = Load(out removed);
        games.Insert(0, new string[] { name, path });
        Edit(games, removed);
    }

    public static void Remove(string path)
    {
        List<string> removed;
        List<string[]> games = Load(out removed);
        for (int i = games.Count - 1; i >= 0; i--)
        {
            if (games[i][1] == path)
                games.RemoveAt(i);
        }
        if (path.StartsWith("steam://rungameid/"))
            removed.Add(path.Replace("steam://rungameid/", ""));
        Edit(games, removed);
    }

    public static void Replace(string old_path, string name, string path)
    {
        List<string> removed;
        List<string[]> games = Load(out removed);
        int i = IndexOf(games, old_path);
        if (i >= 0)
            games[i] = new string[] { name, path };
        Edit(games, removed);
    }

    public static void MoveToFront(string path)
    {
        List<string> removed;
        List<string[]> games = Load(out removed);
        int i = IndexOf(games, path);
        if (i > 0)
        {
            string[] g = games[i];
            games.RemoveAt(i);
            games.Insert(0, g);
        }
        Edit(games, removed);
    }

    /// Ids of the installed Steam games the cards know by name. Steam's folder comes from the
    /// registry; a game is installed when a library folder holds its appmanifest. Covers are
    /// copied from Steam's library cache (else the default ones) into game\images\steam.
    public static List<string> FindSteamGames()
    {
        List<string> ids = new List<string>();
        string steam = Registry.GetValue(@"HKEY_CURRENT_USER\Software\Valve\Steam", "SteamPath", null) as string;
        if (steam == null || !Directory.Exists(steam))
            return ids;

        List<string> libraries = new List<string> { steam };
        string vdf = Path.Combine(steam, "steamapps/libraryfolders.vdf");
        if (File.Exists(vdf))
        {
            foreach (Match m in Regex.Matches(File.ReadAllText(vdf), "\"path\"\\s+\"([^\"]+)\""))
            {
                string lib = m.Groups[1].Value.Replace("\\\\", "\\");
                if (!libraries.Contains(lib))
                    libraries.Add(lib);
            }
        }

        string images = Application.StartupPath + "/game/images/steam/";
        foreach (string lib in libraries)
        {
            string apps = Path.Combine(lib, "steamapps");
            if (!Directory.Exists(apps))
                continue;
            foreach (string acf in Directory.GetFiles(apps, "appmanifest_*.acf"))
            {
                string id = Path.GetFileNameWithoutExtension(acf).Replace("appmanifest_", "");
                Cgame_card known = new Cgame_card();
                known.path = "steam://rungameid/" + id;
                if (!Regex.IsMatch(id, "^[0-9]+$") || ids.Contains(id) || known.GetGameName() == "Failed")
                    continue;
                ids.Add(id);

                Directory.CreateDirectory(images);
                foreach (string kind in new string[] { "library_600x900.jpg", "library_hero.jpg" })
                {
                    string cache = Path.Combine(steam, "appcache/librarycache/" + id + "_" + kind);
                    if (!File.Exists(cache))
                        cache = Path.Combine(steam, "appcache/librarycache/" + id + "/" + kind);
                    // No art in Steam's cache: the default covers, as added games get them.
                    if (!File.Exists(cache))
                        cache = Application.StartupPath + "/images/game_panel/default_" + kind.Replace(".jpg", ".png");
                    if (File.Exists(cache) && !File.Exists(images + id + "_" + kind))
                        File.Copy(cache, images + id + "_" + kind);
                }
            }
        }
        return ids;
    }
}

/// <summary>
/// The home page's game cards: the big card (game_1) shows the most recent game, the small ones
/// the first three of the games page's list.
/// </summary>
public static class Chome_game
{
    public static Chome_game_card[] home_game_card = new Chome_game_card[0];
    public static Chome_game_1 game_1 = new Chome_game_1();
    public static Control parent = new Control();

    public static void Update()
    {
        foreach (Chome_game_card card in home_game_card)
            parent.Controls.Remove(card.page_pic);

        int count = Math.Min(3, Cgame_list.game_card.Length);
        home_game_card = new Chome_game_card[count];
        for (int i = 0; i < count; i++)
        {
            home_game_card[i] = new Chome_game_card();
            home_game_card[i].parent = parent;
            home_game_card[i].location = new Point(game_1.location.X + 433 + i * 208, game_1.location.Y);
            home_game_card[i].path = Cgame_list.game_card[i].path;
            home_game_card[i].game_name = Cgame_list.game_card[i].game_name;
            home_game_card[i].index = i;
            home_game_card[i].Set();
        }

        if (count == 0)
        {
            Chome_game_1.@base.Hide();
            return;
        }
        Chome_game_1.@base.Show();
        game_1.Update();
    }
}
