using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// Q1 and Q1S: the button row, the settings switches under it and the worker. Both attach through
// the base like the wheels (model codes 6 and 7); their switches go out as section 7.

public partial class Cbutton_matrix_Q1
{
    public void Set()
    {
        l = Cwheel_matrix.Grid(parent1, @base, location, titlel, 10);
        @base.Height = 260;
        lp = Cwheel_matrix.Overlay(parent2, 10);
        Q1_setting.parent = @base;
        Q1_setting.Set();
        Cwheel_q1.ShowSwitches(Q1_setting.switchl, 5);
        Cwheel_matrix.Start(update_worker, UpdateDoWork, UpdateProgressChanged);
    }

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        string state = Cwheel_q1.Show(5, l, lp);
        if (CQ1_panel.GetState() != state)
        {
            CQ1_panel.SetState(state);
        }
    }
}

public partial class Cbutton_matrix_Q1S
{
    public void Set()
    {
        l = Cwheel_matrix.Grid(parent1, @base, location, titlel, 10);
        @base.Height = 260;
        lp = Cwheel_matrix.Overlay(parent2, 10);
        Q1S_setting.parent = @base;
        Q1S_setting.Set();
        Cwheel_q1.ShowSwitches(Q1S_setting.switchl, 6);
        Cwheel_matrix.Start(update_worker, UpdateDoWork, UpdateProgressChanged);
    }

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        string state = Cwheel_q1.Show(6, l, lp);
        if (CQ1S_panel.GetState() != state)
        {
            CQ1S_panel.SetState(state);
        }
    }
}

public partial class CQ1_setting
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_q1.Toggle(switchl, 5, Convert.ToInt32(((Control)sender).Name));
    }
}

public partial class CQ1S_setting
{
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_q1.Toggle(switchl, 6, Convert.ToInt32(((Control)sender).Name));
    }
}

public static class Cwheel_q1
{
    /// <summary>Switch images from the settings (switches[i] 1 = on).</summary>
    public static void ShowSwitches(Label[] switchl, int model)
    {
        int[] values = Cwheel_setting.Get(Cwheel_setting.models[model]).switches;
        for (int i = 0; i < switchl.Length; i++)
        {
            switchl[i].BackgroundImage = new Bitmap(Application.StartupPath + (values[i] == 1 ? "/images/on_icon.png" : "/images/off_icon.png"));
        }
    }

    /// <summary>Flips one switch, shows it, keeps it in the profile and sends the switches.</summary>
    public static void Toggle(Label[] switchl, int model, int i)
    {
        Cwheel_setting s = Cwheel_setting.Get(Cwheel_setting.models[model]);
        s.switches[i] = s.switches[i] == 1 ? 0 : 1;
        ShowSwitches(switchl, model);
        s.Changed(7);
    }

    /// <summary>Lights the pressed buttons; returns the connection text for the panel.</summary>
    public static string Show(int model, Label[] l, Label[] lp)
    {
        bool attached = CWheel_panel.AttachedModel() == model;
        for (int i = 0; i < l.Length; i++)
        {
            bool on = attached && Cwheel_matrix.Pressed(i + 1);
            Cwheel_matrix.Light(l[i], on);
            Cwheel_matrix.Light(lp[i], on);
        }
        return attached ? Ct.str[60] : Ct.str[21];
    }
}
