using System;
using System.IO;
using System.Windows.Forms;
using Newtonsoft.Json;

/// <summary>
/// Settings of one wheel model: button numbers, LED colours and functions, clutch paddles and the
/// light configuration. A wheel profile file (GT\*.gt, FX\*.fx, FX_pro\*.fxpro, GTS\*.gts, Q1\*.q1,
/// Q1S\*.q1s) holds one of these as JSON; a field missing from the file keeps its default. Every
/// change is written to the current profile and sent to the wheel through the base.
/// </summary>
public class Cwheel_setting
{
    // Wheel models in the order of their code in the base report (CMotor +1156): 1 GT, 2 FX,
    // 3 FX pro, 4 GTS, 5 GT1, 6 Q1, 7 Q1S.
    public static readonly string[] models = { "GT", "FX", "FX_pro", "GTS", "GT1", "Q1", "Q1S" };
    public static readonly string[] extensions = { ".gt", ".fx", ".fxpro", ".gts", null, ".q1", ".q1s" };
    // LED slots and button slots per model, and the rev lights its light configuration drives
    // (7: form A, 9: form B, 15: form C).
    public static readonly int[] led_count = { 10, 15, 23, 12, 0, 0, 0 };
    public static readonly int[] button_count = { 35, 33, 36, 35, 0, 0, 0 };
    public static readonly int[] rev_count = { 9, 7, 15, 15, 0, 0, 0 };

    // The settings the open light configuration form edits.
    public static Cwheel_setting current_lights;

    // LED function bits (Ccolor_panel_A l[10..16]).
    public const int DATA = 1, ABS = 2, TC = 4, PIT = 8, DRS = 16, FLAG = 32, DRSZ = 64;

    public int[] buttons;
    public int[] colors;
    public int[] functions;
    public int clutch_mode = 0;
    public int bite_point = 50;
    public int button_mode = 0;
    // Light configuration A: page (0 static, 1 telemetry, 2 RPM), static colour, the colour picked
    // for ABS/TC/PIT/DRS, 7 RPM thresholds with colours, flashing and brightness.
    public int light_mode = 2;
    public int static_color = 0;
    public int[] game_colors = { 0, 1, 2, 3 };
    public int[] rpm_percent = { 95, 90, 85, 80, 75, 70, 65 };
    public int[] rpm_color = { 1, 1, 2, 2, 3, 3, 3 };
    public int flashing = 9;
    public int brightness = 50;
    // Light configuration B/C: colour (0 off, 1..9) of each rev light at each of the 10 rows,
    // cell index = light * 10 + row, and the RPM percentage of each row.
    public int[] grid;
    public int[] grid_percent = { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90 };
    // FX pro dash: the template number (0..23, CRdock) of each screen page, in page order.
    public int[] screens = { 0 };
    // Q1/Q1S switches: sync with paddles, invert lever, invert display.
    public int[] switches = { 1, 0, 0 };

    [JsonIgnore] public int model;
    [JsonIgnore] public string profile;

    static Cwheel_setting[] loaded = new Cwheel_setting[models.Length];

    public static int ModelIndex(string name)
    {
        return Array.IndexOf(models, name);
    }

    /// <summary>The settings of a model, read from its current profile the first time.</summary>
    public static Cwheel_setting Get(string name)
    {
        int m = ModelIndex(name);
        // The UI and the telemetry thread both ask.
        lock (loaded)
        {
            if (loaded[m] == null)
            {
                loaded[m] = Load(m, Ct.str[0]);
            }
            return loaded[m];
        }
    }

    public static string Folder(int m)
    {
        return Application.StartupPath + "\\" + models[m];
    }

    public static string FileOf(int m, string profile)
    {
        return Folder(m) + "\\" + profile + extensions[m];
    }

    public static Cwheel_setting Load(int m, string profile)
    {
        Cwheel_setting s = null;
        if (extensions[m] != null && File.Exists(FileOf(m, profile)))
        {
            s = JsonConvert.DeserializeObject<Cwheel_setting>(File.ReadAllText(FileOf(m, profile)));
        }
        if (s == null)
        {
            s = new Cwheel_setting();
        }
        s.model = m;
        s.profile = profile;
        s.Fill();
        return s;
    }

    // Arrays the file does not hold get their defaults: buttons numbered in slot order, LEDs in
    // colour 1, rev lights in the grid coloured by thirds.
    public void Fill()
    {
        if (buttons == null || buttons.Length != button_count[model])
        {
            buttons = new int[button_count[model]];
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i] = i + 1;
            }
        }
        if (colors == null || colors.Length != led_count[model])
        {
            colors = new int[led_count[model]];
            for (int i = 0; i < colors.Length; i++)
            {
                colors[i] = 1;
            }
        }
        if (functions == null || functions.Length != led_count[model])
        {
            functions = new int[led_count[model]];
        }
        if (grid == null || grid.Length != rev_count[model] * 10)
        {
            grid = new int[rev_count[model] * 10];
            // Row 0 is the top row (highest RPM, grid_percent[9]); the higher the row, the more
            // lights are lit, coloured by thirds of the strip.
            for (int light = 0; light < rev_count[model]; light++)
            {
                for (int row = 0; row < 10; row++)
                {
                    if (light < rev_count[model] * (10 - row) / 10)
                    {
                        grid[light * 10 + row] = 1 + light * 3 / rev_count[model];
                    }
                }
            }
        }
    }

    /// <summary>Makes a profile the current one of its model and sends it to the wheel.</summary>
    public static Cwheel_setting Pick(int m, string profile)
    {
        loaded[m] = Load(m, profile);
        loaded[m].SendAll();
        return loaded[m];
    }

    /// <summary>Writes the settings to the current profile and sends the changed section.</summary>
    public void Changed(int section)
    {
        Save();
        Send(section);
    }

    public void Save()
    {
        if (extensions[model] == null)
        {
            return;
        }
        Directory.CreateDirectory(Folder(model));
        File.WriteAllText(FileOf(model, profile), JsonConvert.SerializeObject(this, Formatting.Indented));
    }

    public void SendAll()
    {
        if (button_count[model] == 0)
        {
            // GT1 has no settings of its own; Q1 and Q1S only their switches.
            if (model != 4)
            {
                Send(7);
            }
            return;
        }
        for (int section = 1; section <= 4; section++)
        {
            Send(section);
        }
        if (model == 2)
        {
            Send(8);
        }
    }

    /// <summary>
    /// Sends one section to the wheel when this model is the one attached: 1 button numbers,
    /// 2 LED colours, 3 LED functions, 4 clutch (mode, bite point, button mode), 7 Q1 switches,
    /// 8 dash screen pages.
    /// </summary>
    public void Send(int section)
    {
        if (CWheel_panel.AttachedModel() != model)
        {
            return;
        }
        int[] values;
        switch (section)
        {
            case 1: values = buttons; break;
            case 2: values = colors; break;
            case 3: values = functions; break;
            case 7: values = switches; break;
            case 8: values = screens; break;
            default: values = new int[] { clutch_mode, bite_point, button_mode }; break;
        }
        CWheel_panel.Send(section, values);
    }
}
