using System;
using System.Drawing;
using System.Windows.Forms;

// The handlers of the light configuration forms A (static / telemetry / RPM), B (9 lights) and C
// (15 lights). They edit Cwheel_setting.current_lights, the settings of the wheel whose page opened
// the form, and write them to its current profile.

public static class Cwheel_lights
{
    public static Cwheel_setting S
    {
        // With no wheel page chosen, the FX settings are used and kept as the current ones.
        get { return Cwheel_setting.current_lights ?? (Cwheel_setting.current_lights = Cwheel_setting.Get("FX")); }
    }

    /// <summary>Marks one of the logo items as selected.</summary>
    public static void Select(Clogo_item[] item, int selected)
    {
        for (int i = 0; i < item.Length; i++)
        {
            // Any index outside the array marks nothing as selected.
            item[i].statusb.BackgroundImage = new Bitmap(Application.StartupPath + (i == selected ? "//images//selected_icon.png" : "//images//unselected_icon.png"));
        }
    }

    // Flashing handles: top 33 is the fastest flashing (9), bottom the slowest (0).
    public static int Flashing(int top, int bottom)
    {
        // bottom must not be 33. Handle at 33 gives 9, at bottom 0; bottom 321, top 177 gives 144
        // * 9 / 288 = 4 (truncated).
        return (bottom - top) * 9 / (bottom - 33);
    }

    public static int FlashingTop(int flashing, int bottom)
    {
        // Inverse of Flashing: 4 with bottom 321 gives 321 - 4 * 288 / 9 = 193, so a handle left
        // at 177 snaps to 193.
        return bottom - flashing * (bottom - 33) / 9;
    }

    /// <summary>The colour swatch of a grid cell (0: empty).</summary>
    public static void Cell(MyLabel colorl, int color)
    {
        // Colours 1..n map to image files color_off_n.png.
        colorl.BackgroundImage = color == 0 ? null : new Bitmap(Application.StartupPath + "/images/Cwheels/color_off_" + Convert.ToString(color) + ".png");
    }

    /// <summary>Grid, row percentages, flashing and brightness of form B or C.</summary>
    public static void ShowGrid(MyLabel[] colorl, Cpercentage percentage, CflashingB flashingB, Cbrightness brightness)
    {
        Cwheel_setting s = S;
        // Both lengths bound the loop, so a grid longer or shorter than the labels is not an
        // error.
        for (int a = 0; a < colorl.Length && a < s.grid.Length; a++)
        {
            Cell(colorl[a], s.grid[a]);
        }
        for (int i = 0; i < Cpercentage.lab.Length; i++)
        {
            Cpercentage.lab[i].Text = Convert.ToString(s.grid_percent[i]) + "%";
            // Left is set after Text so the new width is used to right-align the label.
            Cpercentage.lab[i].Left = percentage.@base.Width - Cpercentage.lab[i].Width;
            // Confirming the form takes the boxes, so they hold the kept values too.
            Cpercentage.tex[i].Text = Convert.ToString(s.grid_percent[i]);
        }
        flashingB.flashingB = s.flashing;
        // Form B/C's handle track ends at 321 (form A's at 222); the bar l[2] runs from y 30 down
        // to the handle.
        CflashingB.l[3].Top = FlashingTop(s.flashing, 321);
        CflashingB.l[2].Height = CflashingB.l[3].Top - 30;
        brightness.brightness = s.brightness;
        brightness.Update();
    }

    public static void ResetLights(Cwheel_setting s)
    {
        // A fresh instance supplies the default values.
        Cwheel_setting d = new Cwheel_setting();
        s.light_mode = d.light_mode;
        s.static_color = d.static_color;
        s.game_colors = d.game_colors;
        s.rpm_percent = d.rpm_percent;
        s.rpm_color = d.rpm_color;
        s.flashing = d.flashing;
        s.brightness = d.brightness;
        s.grid_percent = d.grid_percent;
        // The grid is set to null before Fill, and Save comes last so the file gets the filled
        // settings.
        s.grid = null;
        s.Fill();
        s.Save();
    }
}

public partial class Clight_confgA
{
    /// <summary>Shows page Static (0), Telemetry (1) or RPM (2) and keeps it.</summary>
    public void SwitchMode(object sender, MouseEventArgs e)
    {
        Cwheel_setting s = Cwheel_lights.S;
        // The tab's Name holds the mode number 0..2; a non-numeric name throws FormatException.
        s.light_mode = Convert.ToInt32(((Control)sender).Name);
        ShowMode(s.light_mode);
        s.Save();
    }

    void ShowMode(int mode)
    {
        for (int i = 0; i < 3; i++)
        {
            la[i].wordcolor = i == mode ? Color.FromArgb(91, 91, 91) : Color.FromArgb(178, 255, 255, 255);
            la[i].backcolor = i == mode ? Color.FromArgb(255, 255, 255, 255) : Color.FromArgb(0, 255, 255, 255);
            la[i].Set();
            // lf[1..3] are the three pages; lf[0] is never hidden.
            lf[i + 1].Visible = i == mode;
        }
    }

    /// <summary>The settings on all three pages.</summary>
    public void Update()
    {
        Cwheel_setting s = Cwheel_lights.S;
        ShowMode(s.light_mode);
        Cwheel_lights.Select(Calways_on.item, s.static_color);
        game_data.ShowMode();
        speed_lightA.UpdateFeatures();
        brightness.brightness = s.brightness;
        brightness.Update();
    }

    public void Reset(object sender, MouseEventArgs e)
    {
        Cwheel_lights.ResetLights(Cwheel_lights.S);
        Update();
    }
}

public partial class Calways_on
{
    public void SelectColor(object sender, MouseEventArgs e)
    {
        int i = Convert.ToInt32(((Control)sender).Name);
        Cwheel_lights.Select(item, i);
        Cwheel_setting s = Cwheel_lights.S;
        s.static_color = i;
        s.Save();
    }
}

public partial class Cgame_data
{
    /// <summary>l[1..4] pick the signal (ABS, TC, PIT, DRS) whose colour the items show.</summary>
    public void SwitchMode(object sender, MouseEventArgs e)
    {
        // l[0] is not a signal button, so l[i] maps to mode i - 1.
        mode = Array.IndexOf(l, sender) - 1;
        ShowMode();
    }

    public void ShowMode()
    {
        for (int i = 1; i < l.Length; i++)
        {
            l[i].BackColor = i - 1 == mode ? Color.FromArgb(60, 255, 255, 255) : Color.FromArgb(0, 255, 255, 255);
        }
        // game_colors is indexed by mode, so mode must be 0..3 here.
        Cwheel_lights.Select(item, Cwheel_lights.S.game_colors[mode]);
    }

    public void SelectColor(object sender, MouseEventArgs e)
    {
        int i = Convert.ToInt32(((Control)sender).Name);
        Cwheel_lights.Select(item, i);
        Cwheel_setting s = Cwheel_lights.S;
        s.game_colors[mode] = i;
        s.Save();
    }
}

public partial class Clogo_item
{
    /// <summary>Repaints the grid so the selection marks set on mouse down show at once.</summary>
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        parent.Refresh();
    }
}

public partial class Ctrackbar_light
{
    /// <summary>
    /// A short click opens the colour panel; the end of a drag keeps the new threshold.
    /// </summary>
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.trackbar_light_drag = false;
        Cwheel_setting s = Cwheel_lights.S;
        // A release within 200 Module1.clock units counts as a click, and the threshold is not
        // saved.
        if (Module1.clock() - Module1.trackbar_light_pressed_at < 200)
        {
            color_panel_B.@base.Show();
            color_panel_B.@base.BringToFront();
            color_panel_B.@base.Focus();
            return;
        }
        s.rpm_percent[index] = percentage;
        s.Save();
    }
}

public partial class Ccolor_panel_B
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        int n = Convert.ToInt32(((Control)sender).Name);
        // Names outside 1..9 are not colour swatches and are ignored.
        if (n < 1 || n > 9)
        {
            return;
        }
        Cspeed_lightA.item[index].color = n;
        Cspeed_lightA.item[index].Update();
        @base.Hide();
        @base.SendToBack();
        Cwheel_setting s = Cwheel_lights.S;
        s.rpm_color[index] = n;
        s.Save();
    }
}

public partial class CflashingA
{
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.flashingA_drag = false;
        // 222 is form A's track bottom, matching UpdateFeatures.
        flashingA = Cwheel_lights.Flashing(l[3].Top, 222);
        Cwheel_setting s = Cwheel_lights.S;
        s.flashing = flashingA;
        s.Save();
    }
}

public partial class Cspeed_lightA
{
    /// <summary>Thresholds, colours and flashing from the settings.</summary>
    public void UpdateFeatures()
    {
        Cwheel_setting s = Cwheel_lights.S;
        for (int i = 0; i < item.Length; i++)
        {
            item[i].percentage = s.rpm_percent[i];
            item[i].color = s.rpm_color[i];
            item[i].Update();
        }
        flashingA.flashingA = s.flashing;
        CflashingA.l[3].Top = Cwheel_lights.FlashingTop(s.flashing, 222);
        CflashingA.l[2].Height = CflashingA.l[3].Top - 30;
    }
}

public partial class Cbrightness
{
    public void Darker(object sender, MouseEventArgs e)
    {
        brightness -= 10;
        Update();
        // Every step is saved, not only the last.
        Keep();
    }

    public void Brighter(object sender, MouseEventArgs e)
    {
        brightness += 10;
        Update();
        Keep();
    }

    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        // Releasing ends the drag and keeps the value.
        Module1.mouse_down = false;
        Keep();
    }

    void Keep()
    {
        Cwheel_setting s = Cwheel_lights.S;
        s.brightness = brightness;
        s.Save();
    }
}

public partial class Clight_confgB
{
    public void Update()
    {
        Cwheel_lights.ShowGrid(colorl, percentage, flashingB, brightness);
    }

    public void Clear(object sender, MouseEventArgs e)
    {
        Cwheel_setting s = Cwheel_lights.S;
        // 0 means an empty cell; the grid keeps its length.
        Array.Clear(s.grid, 0, s.grid.Length);
        s.Save();
        Update();
    }

    public void Reset(object sender, MouseEventArgs e)
    {
        Cwheel_lights.ResetLights(Cwheel_lights.S);
        Update();
    }
}

public partial class Clight_confgC
{
    public void Update()
    {
        Cwheel_lights.ShowGrid(colorl, percentage, flashingB, brightness);
    }

    public void Clear(object sender, MouseEventArgs e)
    {
        Cwheel_setting s = Cwheel_lights.S;
        Array.Clear(s.grid, 0, s.grid.Length);
        s.Save();
        Update();
    }

    public void Reset(object sender, MouseEventArgs e)
    {
        Cwheel_lights.ResetLights(Cwheel_lights.S);
        Update();
    }
}

public partial class Ccolor_panel_C
{
    /// <summary>Colours the selected rectangle of cells (columns p1.X..p2.X, rows p1.Y..p2.Y).</summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        int n = Convert.ToInt32(((Control)sender).Name);
        if (n < 1 || n > 9)
        {
            return;
        }
        Cwheel_setting s = Cwheel_lights.S;
        for (int x = p1.X; x <= p2.X; x++)
        {
            for (int y = p1.Y; y <= p2.Y; y++)
            {
                // Cell index is column * 10 + row: x 2, y 3 is cell 23. Cells past the grid's end
                // are skipped.
                if (x * 10 + y < s.grid.Length)
                {
                    s.grid[x * 10 + y] = n;
                }
            }
        }
        s.Save();
        @base.Hide();
        @base.SendToBack();
        Form form = @base.FindForm();
        // Redraws whichever light form holds this panel.
        if (form is Clight_confg_form_B)
        {
            ((Clight_confg_form_B)form).UpdateFeatures();
        }
        else if (form is Clight_confg_form_C)
        {
            ((Clight_confg_form_C)form).UpdateFeatures();
        }
    }

    public void OnLostFocus(object sender, EventArgs e)
    {
        @base.Hide();
        @base.SendToBack();
    }
}

public partial class Cpercentage
{
    /// <summary>Takes the ten typed percentages (0..100) as the row thresholds.</summary>
    public void OnConfirm(object sender, MouseEventArgs e)
    {
        Cwheel_setting s = Cwheel_lights.S;
        for (int i = 0; i < tex.Length; i++)
        {
            int v;
            // A non-number or a value outside 0..100 keeps the old threshold, and the label shows
            // the kept one.
            if (int.TryParse(tex[i].Text, out v) && v >= 0 && v <= 100)
            {
                s.grid_percent[i] = v;
            }
            lab[i].Text = Convert.ToString(s.grid_percent[i]) + "%";
            lab[i].Left = @base.Width - lab[i].Width;
        }
        s.Save();
        base1.Hide();
        @base.BringToFront();
    }

    /// <summary>Enter moves to the next box; on the last one it confirms.</summary>
    public void GoToNext(object sender, KeyEventArgs e)
    {
        if (e.KeyCode != Keys.Enter)
        {
            return;
        }
        // The box's Name holds its index in tex.
        int i = Convert.ToInt32(((Control)sender).Name);
        if (i + 1 < tex.Length)
        {
            tex[i + 1].Focus();
        }
        else
        {
            // OnConfirm does not use its event argument, so null is passed.
            OnConfirm(sender, null);
        }
    }
}

public partial class CflashingB
{
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.flashingB_drag = false;
        flashingB = Cwheel_lights.Flashing(l[3].Top, 321);
        Cwheel_setting s = Cwheel_lights.S;
        s.flashing = flashingB;
        s.Save();
    }
}
