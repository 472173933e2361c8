using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Device panel of a wheel model (GT, FX, FX pro, GTS, GT1): the CQ1_panel layout (icon, name,
/// version, settings and book icons, divider, wheel picture, connection state) with the model's
/// name and images, plus its clutch-paddle and button-matrix parts.
/// </summary>
public abstract class CWheel_panel
{
    public MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location;
    public MyLabel[] l;
    public MyLabelAP state = new MyLabelAP();
    public string model;

    // The panels in the order of Cwheel_setting.models, filled by Set.
    public static CWheel_panel[] panels = new CWheel_panel[Cwheel_setting.models.Length];

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Size = parent.Size;
        panels[Cwheel_setting.ModelIndex(model)] = this;

        // Seven fixed slots: icon, name, version, settings, book, divider and wheel picture.
        l = new MyLabel[7];
        for (int i = 0; i < 7; i++)
        {
            l[i] = new MyLabel();
            l[i].AutoSize = false;
            @base.Controls.Add(l[i]);
        }
        l[0].Location = new Point(115, 38);
        l[0].Size = new Size(50, 50);
        l[0].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/{model}/{model}_icon.png");
        l[1].Location = new Point(166, 53);
        l[1].AutoSize = true;
        l[1].Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);
        l[1].ForeColor = Color.White;
        l[1].Text = model.Replace("_", " ");
        l[2].AutoSize = true;
        l[2].Left = l[1].Right + 10;
        l[2].Top = l[1].Top;
        l[2].Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);
        l[2].ForeColor = Color.White;
        l[2].Text = "V1.0.12";
        l[3].Size = new Size(40, 40);
        l[3].Location = new Point(@base.Width - 20 - l[3].Width, 38);
        l[3].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/setting_icon_off.png");
        l[3].Hide();
        l[4].Size = new Size(40, 40);
        l[4].Location = new Point(l[3].Left - 20 - l[4].Width, 38);
        l[4].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/book_icon.png");
        l[5].Location = new Point(100, 88);
        l[5].Size = new Size(1100, 2);
        l[5].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/info_lineA.png");
        l[6].Location = new Point(84, 95);
        l[6].Size = new Size(560, 560);
        l[6].BackgroundImageLayout = ImageLayout.Stretch;
        l[6].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/{model}/{model}_base.png");

        @base.Controls.Add(state);
        state.Location = new Point(l[2].Right, l[2].Top - 5);
        state.Image = new Bitmap($"{Application.StartupPath}/images/state_icon_red.png");
        state.wordcolor = Color.FromArgb(126, 255, 255, 255);
        state.ForeColor = Color.FromArgb(0, 255, 255, 255);
        state.Text = Ct.str[21];
        state.Set();
        SetParts();
        SetState(Ct.str[21]);
        GC.KeepAlive(this);
    }

    // The model's clutch-paddle panel and button matrix.
    protected abstract void SetParts();

    public void SetState(string str)
    {
        if (str == Ct.str[21])
        {
            l[2].Hide();
            state.Location = new Point(l[1].Right, l[1].Top - 5);
            state.Image = new Bitmap($"{Application.StartupPath}/images/state_icon_red.png");
        }
        else if (str == Ct.str[60])
        {
            l[2].Show();
            state.Location = new Point(l[2].Right, l[2].Top - 5);
            state.Image = new Bitmap($"{Application.StartupPath}/images/state_icon_green.png");
        }
        else
        {
            return;
        }
        state.Text = str;
        state.Set();
        state.Refresh();
    }

    public string GetState()
    {
        return state.Text;
    }

    /// <summary>The page of the attached wheel (the GT page when none is attached).</summary>
    public static MyPanel Current()
    {
        int m = AttachedModel();
        if (m == 5 || m == 6)
        {
            MyLabel[] q = m == 5 ? CQ1_panel.l : CQ1S_panel.l;
            return q == null ? null : (MyPanel)q[0].Parent;
        }
        CWheel_panel p = panels[m < 0 ? 0 : m];
        return p == null ? null : p.@base;
    }

    static int docked = -2;

    /// <summary>
    /// Points the device page's wheel tab at the attached wheel's page and lights the tab while a
    /// wheel is attached; a wheel that comes gets its current settings. Run by the GT page's worker.
    /// </summary>
    public static void Dock()
    {
        int m = AttachedModel();
        if (m == docked || Current() == null)
        {
            return;
        }
        docked = m;
        center_form.dockB.wheel = Current();
        center_form.dockB.Light(center_form.dockB.wheelb, m >= 0);
        if (m >= 0)
        {
            Cwheel_setting.Get(Cwheel_setting.models[m]).SendAll();
        }
    }

    /// <summary>
    /// Index into Cwheel_setting.models of the wheel the base reports attached (device type 7 at
    /// CMotor +1152, model code at +1156), or -1.
    /// </summary>
    public static int AttachedModel()
    {
        if (!Cwheel_device.Open() || Cwheel_device.Int(1152) != 7)
        {
            return -1;
        }
        int code = Cwheel_device.Int(1156);
        return code >= 1 && code <= Cwheel_setting.models.Length ? code - 1 : -1;
    }

    /// <summary>Sends one settings section to the wheel through the base.</summary>
    public static void Send(int section, int[] values)
    {
        byte[] payload = new byte[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            payload[i] = (byte)values[i];
        }
        Cwheel_device.Send(section, payload);
    }
}

public class CGT_panel : CWheel_panel
{
    public static Caxis_input_GT axis_input_GT = new Caxis_input_GT();
    public static Cbutton_matrix_GT button_matrix_GT = new Cbutton_matrix_GT();

    public CGT_panel() { model = "GT"; }

    protected override void SetParts()
    {
        axis_input_GT.parent = @base;
        axis_input_GT.location = new Point(720, 100);
        axis_input_GT.Set();
        Cwheel_axis.Load(axis_input_GT);
        button_matrix_GT.parent1 = @base;
        button_matrix_GT.parent2 = l[6];
        button_matrix_GT.panel = this;
        button_matrix_GT.Set();
    }
}

public class CFX_panel : CWheel_panel
{
    public static Caxis_input_FX axis_input_FX = new Caxis_input_FX();
    public static Cbutton_matrix_FX button_matrix_FX = new Cbutton_matrix_FX();

    public CFX_panel() { model = "FX"; }

    protected override void SetParts()
    {
        axis_input_FX.parent = @base;
        axis_input_FX.location = new Point(720, 100);
        axis_input_FX.Set();
        Cwheel_axis.Load(axis_input_FX);
        button_matrix_FX.parent1 = @base;
        button_matrix_FX.parent2 = l[6];
        button_matrix_FX.panel = this;
        button_matrix_FX.Set();
    }
}

public class CFX_pro_panel : CWheel_panel
{
    public static Caxis_input_FX_pro axis_input_FX_pro = new Caxis_input_FX_pro();
    public static Cbutton_matrix_FX_pro button_matrix_FX_pro = new Cbutton_matrix_FX_pro();

    public CFX_pro_panel() { model = "FX_pro"; }

    protected override void SetParts()
    {
        axis_input_FX_pro.parent = @base;
        axis_input_FX_pro.location = new Point(720, 100);
        axis_input_FX_pro.Set();
        Cwheel_axis.Load(axis_input_FX_pro);
        button_matrix_FX_pro.parent1 = @base;
        button_matrix_FX_pro.parent2 = l[6];
        button_matrix_FX_pro.panel = this;
        button_matrix_FX_pro.Set();
    }
}

public class CGTS_panel : CWheel_panel
{
    public static Caxis_input_GTS axis_input_GTS = new Caxis_input_GTS();
    public static Cbutton_matrix_GTS button_matrix_GTS = new Cbutton_matrix_GTS();

    public CGTS_panel() { model = "GTS"; }

    protected override void SetParts()
    {
        // The GTS clutch panel starts hidden (Caxis_input_GTS.Set), so its matrix sits higher.
        axis_input_GTS.parent = @base;
        axis_input_GTS.location = new Point(720, 100);
        axis_input_GTS.Set();
        Cwheel_axis.Load(axis_input_GTS);
        button_matrix_GTS.parent1 = @base;
        button_matrix_GTS.parent2 = l[6];
        button_matrix_GTS.panel = this;
        button_matrix_GTS.Set();
    }
}

public class CGT1_panel : CWheel_panel
{
    public static Caxis_input_GT1 axis_input_GT1 = new Caxis_input_GT1();
    public static Cbutton_matrix_GT1 button_matrix_GT1 = new Cbutton_matrix_GT1();

    public CGT1_panel() { model = "GT1"; }

    protected override void SetParts()
    {
        axis_input_GT1.parent = @base;
        axis_input_GT1.location = new Point(720, 100);
        axis_input_GT1.Set();
        button_matrix_GT1.parent1 = @base;
        button_matrix_GT1.panel = this;
        button_matrix_GT1.Set();
    }
}
