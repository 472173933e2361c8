using System;
using System.Drawing;
using System.Windows.Forms;

// The LED slot handlers of Ccolor_GT/FX/FX_pro/GTS: a colour (swatches "1".."9") and the telemetry
// functions (l[10] data on/off, l[11..16] ABS, TC, PIT, DRS, FLAG, DRSZ) of one LED.

public static class Cwheel_color
{
    /// <summary>
    /// The order must match the bits: icon i tests ABS &lt;&lt; i and draws on l[11 + i], so ABS
    /// through DRSZ must be consecutive bits in this order.
    /// </summary>
    static readonly string[] icons = { "ABS", "TC", "PIT", "DRS", "FLAG", "DRSZ" };

    /// <summary>Picks the colour named by the swatch; the caption (no number) is ignored.</summary>
    public static void SetColor(Ccolor_panel_A panel, string model, int index, string prefix, MyLabel l, object sender)
    {
        int n;
        // The swatch number comes from the sender's Name. A caption or any name outside 1 to 9
        // leaves the setting unchanged.
        if (!int.TryParse(((Control)sender).Name, out n) || n < 1 || n > 9)
        {
            return;
        }
        Cwheel_setting s = Cwheel_setting.Get(model);
        // The setting is changed before Update, so the redraw shows the new colour.
        s.colors[index] = n;
        Update(panel, model, index, prefix, l);
        // The picker closes after a colour is chosen.
        panel.@base.Hide();
        panel.@base.SendToBack();
        // A colour change reports 2 and a function toggle reports 3.
        s.Changed(2);
    }

    /// <summary>Turns one function bit of the LED on or off.</summary>
    public static void Toggle(Ccolor_panel_A panel, string model, int index, string prefix, MyLabel l, int bit)
    {
        Cwheel_setting s = Cwheel_setting.Get(model);
        // XOR flips only this bit, so pressing twice restores the value and other bits are
        // untouched.
        s.functions[index] ^= bit;
        Update(panel, model, index, prefix, l);
        s.Changed(3);
    }

    /// <summary>The LED in its colour, the chosen swatch lit, each function icon on or off.</summary>
    public static void Update(Ccolor_panel_A panel, string model, int index, string prefix, MyLabel l)
    {
        Cwheel_setting s = Cwheel_setting.Get(model);
        int color = s.colors[index];
        int f = s.functions[index];
        string dir = Application.StartupPath + "/images/Cwheels/";
        // The LED image name is prefix + "color" + number, e.g. prefix "9" and colour 3 give
        // "9color3.png". An empty prefix gives "color3.png".
        l.BackgroundImage = new Bitmap(dir + prefix + "color" + Convert.ToString(color) + ".png");
        for (int n = 1; n <= 9; n++)
        {
            // l[0]..l[8] are the swatches for colours 1 to 9; only the one equal to the current
            // colour is lit. A colour outside 1 to 9 lights none.
            panel.l[n - 1].BackgroundImage = new Bitmap(dir + (n == color ? "color_on_" : "color_off_") + Convert.ToString(n) + ".png");
        }
        // l[10] shows the DATA bit.
        panel.l[10].BackgroundImage = new Bitmap(Application.StartupPath + ((f & Cwheel_setting.DATA) != 0 ? "/images/on_icon.png" : "/images/off_icon.png"));
        for (int i = 0; i < icons.Length; i++)
        {
            bool on = (f & (Cwheel_setting.ABS << i)) != 0;
            panel.l[11 + i].BackgroundImage = new Bitmap(dir + icons[i] + (on ? "_on_icon.png" : "_off_icon.png"));
        }
    }
}

public partial class Ccolor_GT
{
    string Prefix
    {
        // GT slots 8 and 9 use their own LED images, named by index + 1 ("9", "10"). Every other
        // slot uses the plain image.
        get { return index == 8 ? "9" : index == 9 ? "10" : ""; }
    }

    public void SetColor(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "GT", index, Prefix, l, sender);
    }

    public void ToggleData(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.DATA);
    }

    public void ABSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.ABS);
    }

    public void TCOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.TC);
    }

    public void PITOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.PIT);
    }

    public void DRSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.DRS);
    }

    public void FLAGOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.FLAG);
    }

    public void DRSZOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GT", index, Prefix, l, Cwheel_setting.DRSZ);
    }

    public void Update()
    {
        Cwheel_color.Update(color_panel_A, "GT", index, Prefix, l);
    }
}

public partial class Ccolor_FX
{
    string Prefix
    {
        // FX slots 12 to 14 use their own images, "13" to "15" (index + 1).
        get { return index == 12 ? "13" : index == 13 ? "14" : index == 14 ? "15" : ""; }
    }

    /// <summary>
    /// All nine SetColor handlers are identical. The colour comes from the sender's name, not from
    /// which handler ran.
    /// </summary>
    public void SetColor1(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor2(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor3(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor4(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor5(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor6(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor7(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor8(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void SetColor9(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX", index, Prefix, l, sender);
    }

    public void ToggleData(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.DATA);
    }

    public void ABSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.ABS);
    }

    public void TCOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.TC);
    }

    public void PITOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.PIT);
    }

    public void DRSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.DRS);
    }

    public void FLAGOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.FLAG);
    }

    public void DRSZOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX", index, Prefix, l, Cwheel_setting.DRSZ);
    }

    public void Update()
    {
        Cwheel_color.Update(color_panel_A, "FX", index, Prefix, l);
    }
}

public partial class Ccolor_FX_pro
{
    string Prefix
    {
        // FX_pro slots 12 to 16 use "FX_pro_" + (index + 1), e.g. slot 15 in colour 4 gives
        // "FX_pro_16color4.png". Slots 17 to 22 share the "speed" images.
        get { return index >= 12 && index <= 16 ? "FX_pro_" + Convert.ToString(index + 1) : index >= 17 && index <= 22 ? "speed" : ""; }
    }

    public void SetColor(object sender, MouseEventArgs e)
    {
        Cwheel_color.SetColor(color_panel_A, "FX_pro", index, Prefix, l, sender);
    }

    public void ToggleData(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.DATA);
    }

    public void ABSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.ABS);
    }

    public void TCOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.TC);
    }

    public void PITOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.PIT);
    }

    public void DRSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.DRS);
    }

    public void FLAGOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.FLAG);
    }

    public void DRSZOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "FX_pro", index, Prefix, l, Cwheel_setting.DRSZ);
    }

    public void Update()
    {
        Cwheel_color.Update(color_panel_A, "FX_pro", index, Prefix, l);
    }
}

public partial class Ccolor_GTS
{
    public void SetColor(object sender, MouseEventArgs e)
    {
        // GTS passes no prefix, so every slot uses the plain LED images.
        Cwheel_color.SetColor(color_panel_A, "GTS", index, "", l, sender);
    }

    public void ToggleData(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.DATA);
    }

    public void ABSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.ABS);
    }

    public void TCOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.TC);
    }

    public void PITOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.PIT);
    }

    public void DRSOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.DRS);
    }

    public void FLAGOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.FLAG);
    }

    public void DRSZOn(object sender, MouseEventArgs e)
    {
        Cwheel_color.Toggle(color_panel_A, "GTS", index, "", l, Cwheel_setting.DRSZ);
    }

    public void Update()
    {
        Cwheel_color.Update(color_panel_A, "GTS", index, "", l);
    }
}
