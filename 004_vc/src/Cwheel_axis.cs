using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// What the clutch-paddle panels (Caxis_input_GT/GTS/FX/FX_pro and the home card's
/// Chome_wheel_axis) share: l[7]/l[10] tracks with l[6]/l[9] as the live paddle bars, l[18]/l[19]
/// bite-point handle and marker, l[12]/l[13] sync switch, l[14]/l[17] button/axis switches. The
/// handlers each panel's Set wires hand on to Cwheel_axis.
/// </summary>
public abstract class Cclutch_panel
{
    public abstract MyLabel[] Labels { get; }
    public abstract MyLabel Base1 { get; }
    public abstract MyLabel Base2 { get; }
    public abstract Label Button24 { get; }
    public abstract Label Button27 { get; }
    public abstract int Percentage { get; set; }
    public abstract int Mode { get; set; }
    public abstract bool Adjusting { get; set; }
    // Index into Cwheel_setting.models of the wheel whose paddles this panel shows.
    public abstract int Model { get; }
    public abstract void Update();

    // Images of the sync switch: on and off (the wheel pages'; the home card has its own).
    public virtual string SyncImage(bool on)
    {
        return on ? "/images/Cwheels/syn_on_icon.png" : "/images/Cwheels/syn_off_icon.png";
    }

    public void StartCalibration(object sender, MouseEventArgs e)
    {
        // The top-level control owns the calibration dialog.
        Cwheel_axis.StartCalibration(this, Base1.TopLevelControl);
    }

    public void OnSwitchMode(object sender, MouseEventArgs e)
    {
        Cwheel_axis.OnSwitchMode(this, e);
    }

    public void SwitchToButton(object sender, MouseEventArgs e)
    {
        Cwheel_axis.SwitchToButton(this, e);
    }

    public void SwitchToAxis(object sender, MouseEventArgs e)
    {
        Cwheel_axis.SwitchToAxis(this, e);
    }

    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Cwheel_axis.OnMouseDown(this, e);
    }

    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        Cwheel_axis.OnMouseMove(this, e);
    }

    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Cwheel_axis.OnMouseUp(this, e);
    }
}

public static class Cwheel_axis
{
    /// <summary>
    /// Static, so only one paddle drag at a time is tracked across all panels.
    /// </summary>
    static int grab_x;
    static bool caption_shown;
    // Every panel Load has shown: a wheel's page and the home card.
    static List<Cclutch_panel> panels = new List<Cclutch_panel>();

    public static Cwheel_setting Setting(Cclutch_panel a)
    {
        return Cwheel_setting.Get(Cwheel_setting.models[a.Model]);
    }

    /// <summary>Shows the bite point, sync mode and button mode of the model's settings.</summary>
    public static void Load(Cclutch_panel a)
    {
        // Each panel is registered once so Changed can reload it.
        if (!panels.Contains(a))
        {
            panels.Add(a);
        }
        Cwheel_setting s = Setting(a);
        a.Percentage = s.bite_point;
        a.Mode = s.clutch_mode;
        ShowMode(a);
        // button_mode 1 shows buttons; any other value shows the axis.
        if (s.button_mode == 1)
        {
            ShowButtons(a);
        }
        else
        {
            ShowAxis(a);
        }
        // Update runs last, after all fields are set.
        a.Update();
    }

    public static void OnMouseDown(Cclutch_panel a, MouseEventArgs e)
    {
        a.Adjusting = true;
        // Offset of the cursor from the handle's centre, so the handle does not jump under the
        // cursor.
        grab_x = a.Labels[18].PointToClient(Control.MousePosition).X - a.Labels[18].Width / 2;
        // The caption shows while dragging; its earlier visibility is restored on release.
        caption_shown = a.Labels[20].Visible;
        a.Labels[20].Show();
    }

    public static void OnMouseMove(Cclutch_panel a, MouseEventArgs e)
    {
        if (a.Adjusting)
        {
            MyLabel track = a.Labels[7];
            int x = track.PointToClient(Control.MousePosition).X - grab_x;
            // x is the handle centre on the track: centre at 100 on a 400 px track gives 25.
            a.Percentage = x * 100 / track.Width;
            a.Update();
            // Repaints at once so the handle follows the cursor.
            a.Labels[18].Parent.Refresh();
        }
    }

    public static void OnMouseUp(Cclutch_panel a, MouseEventArgs e)
    {
        if (a.Adjusting)
        {
            // The bite point is saved only on release, and only after a drag that started on this
            // panel.
            a.Adjusting = false;
            a.Labels[20].Visible = caption_shown;
            Cwheel_setting s = Setting(a);
            s.bite_point = a.Percentage;
            Changed(a, s);
        }
    }

    public static void OnSwitchMode(Cclutch_panel a, MouseEventArgs e)
    {
        Cwheel_setting s = Setting(a);
        // Toggles between 0 and 1; any other stored value becomes 0.
        s.clutch_mode = s.clutch_mode == 0 ? 1 : 0;
        Changed(a, s);
    }

    // Sends the clutch settings and shows them on every panel of that wheel.
    static void Changed(Cclutch_panel a, Cwheel_setting s)
    {
        s.Changed(4);
        // Load does not add p again, since it is already registered, so the list does not change
        // during this loop.
        foreach (Cclutch_panel p in panels)
        {
            if (p.Model == a.Model)
            {
                Load(p);
            }
        }
    }

    // Mode 0: both paddles synced (one caption per track); mode 1: clutch 1 and clutch 2 apart.
    static void ShowMode(Cclutch_panel a)
    {
        MyLabel[] l = a.Labels;
        bool apart = a.Mode == 1;
        l[1].Visible = apart;
        l[3].Visible = apart;
        l[2].Visible = !apart;
        l[4].Visible = !apart;
        // The image paths are virtual because the home card uses its own.
        l[12].BackgroundImage = new Bitmap(Application.StartupPath + a.SyncImage(!apart));
    }

    public static void SwitchToButton(Cclutch_panel a, MouseEventArgs e)
    {
        Cwheel_setting s = Setting(a);
        s.button_mode = 1;
        Changed(a, s);
    }

    public static void SwitchToAxis(Cclutch_panel a, MouseEventArgs e)
    {
        Cwheel_setting s = Setting(a);
        s.button_mode = 0;
        Changed(a, s);
    }

    static void ShowButtons(Cclutch_panel a)
    {
        a.Base1.Hide();
        a.Base2.Show();
        a.Base2.BringToFront();
    }

    static void ShowAxis(Cclutch_panel a)
    {
        a.Base2.Hide();
        a.Base1.Show();
        a.Base1.BringToFront();
    }

    /// <summary>
    /// Runs the two-page paddle calibration wizard; when Confirm ends it on its last page the wheel
    /// is told to take the paddle travel just shown as its range.
    /// </summary>
    public static void StartCalibration(Cclutch_panel a, Control owner)
    {
        Cwheel_clutch_form form = new Cwheel_clutch_form();
        form.Show_Cwheel_clutch_form(owner);
        // Only OK from the wizard sends anything to the wheel.
        if (form.ShowDialog() == DialogResult.OK)
        {
            Cwheel_setting s = Setting(a);
            // Sent only while the attached wheel is this panel's model.
            if (CWheel_panel.AttachedModel() == s.model)
            {
                CWheel_panel.Send(9, new int[] { 1 });
            }
        }
        // A form shown with ShowDialog is not disposed on close, so it is disposed here.
        form.Dispose();
    }

    /// <summary>
    /// Live paddles as the red bars over the tracks, and buttons 24/27 in button mode.
    /// </summary>
    public static void Live(Cclutch_panel a)
    {
        MyLabel[] l = a.Labels;
        // Null until the panel's labels are built.
        if (l == null)
        {
            return;
        }
        bool attached = Bars(l, a.Model);
        // Lit only while this model is attached and the value read is 1.
        Cwheel_matrix.Light(a.Button24, attached && Cwheel_device.Int(912 + 23 * 4) == 1);
        Cwheel_matrix.Light(a.Button27, attached && Cwheel_device.Int(912 + 26 * 4) == 1);
    }

    /// <summary>
    /// Live paddles from the base report (type 7: left +1188, right +1184, 12 bits) as the bars
    /// l[6]/l[9] over the tracks l[7]/l[10] (Caxis_input_GT1's too); true while the model is
    /// attached.
    /// </summary>
    public static bool Bars(MyLabel[] l, int model)
    {
        bool attached = CWheel_panel.AttachedModel() == model;
        int left = attached ? Cwheel_device.Int(1188) : 0;
        int right = attached ? Cwheel_device.Int(1184) : 0;
        // Full scale 4095 fills the track plus 2 px; 2048 on a 300 px track gives 2 + 150 = 152.
        // The bar is 2 px at rest.
        int w1 = 2 + left * l[7].Width / 4095;
        int w2 = 2 + right * l[10].Width / 4095;
        // Widths are set only on change, so an unchanged poll does not trigger a layout.
        if (l[6].Width != w1)
        {
            l[6].Width = w1;
        }
        if (l[9].Width != w2)
        {
            l[9].Width = w2;
        }
        return attached;
    }
}

public partial class Caxis_input_GT : Cclutch_panel
{
    public override MyLabel[] Labels
    {
        get { return l; }
    }

    public override MyLabel Base1
    {
        get { return base1; }
    }

    public override MyLabel Base2
    {
        get { return base2; }
    }

    public override Label Button24
    {
        get { return button24; }
    }

    public override Label Button27
    {
        get { return button27; }
    }

    public override int Percentage
    {
        get { return percentage; }
        set { percentage = value; }
    }

    public override int Mode
    {
        get { return clutch_mode; }
        set { clutch_mode = value; }
    }

    public override bool Adjusting
    {
        get { return isAdjusting; }
        set { isAdjusting = value; }
    }

    public override int Model
    {
        // Index 0 of Cwheel_setting.models; FX 1, FX_pro 2, GTS 3.
        get { return 0; }
    }
}

public partial class Caxis_input_FX : Cclutch_panel
{
    public override MyLabel[] Labels
    {
        get { return l; }
    }

    public override MyLabel Base1
    {
        get { return base1; }
    }

    public override MyLabel Base2
    {
        get { return base2; }
    }

    public override Label Button24
    {
        get { return button24; }
    }

    public override Label Button27
    {
        get { return button27; }
    }

    public override int Percentage
    {
        get { return percentage; }
        set { percentage = value; }
    }

    public override int Mode
    {
        get { return clutch_mode; }
        set { clutch_mode = value; }
    }

    public override bool Adjusting
    {
        get { return isAdjusting; }
        set { isAdjusting = value; }
    }

    public override int Model
    {
        get { return 1; }
    }
}

public partial class Caxis_input_FX_pro : Cclutch_panel
{
    public override MyLabel[] Labels
    {
        get { return l; }
    }

    public override MyLabel Base1
    {
        get { return base1; }
    }

    public override MyLabel Base2
    {
        get { return base2; }
    }

    public override Label Button24
    {
        get { return button24; }
    }

    public override Label Button27
    {
        get { return button27; }
    }

    public override int Percentage
    {
        get { return percentage; }
        set { percentage = value; }
    }

    public override int Mode
    {
        get { return clutch_mode; }
        set { clutch_mode = value; }
    }

    public override bool Adjusting
    {
        get { return isAdjusting; }
        set { isAdjusting = value; }
    }

    public override int Model
    {
        get { return 2; }
    }
}

public partial class Caxis_input_GTS : Cclutch_panel
{
    public override MyLabel[] Labels
    {
        get { return l; }
    }

    public override MyLabel Base1
    {
        get { return base1; }
    }

    public override MyLabel Base2
    {
        get { return base2; }
    }

    public override Label Button24
    {
        get { return button24; }
    }

    public override Label Button27
    {
        get { return button27; }
    }

    public override int Percentage
    {
        get { return percentage; }
        set { percentage = value; }
    }

    public override int Mode
    {
        get { return clutch_mode; }
        set { clutch_mode = value; }
    }

    public override bool Adjusting
    {
        get { return isAdjusting; }
        set { isAdjusting = value; }
    }

    public override int Model
    {
        get { return 3; }
    }
}

/// <summary>The home card's paddles follow the attached wheel (GT when none is attached).</summary>
public partial class Chome_wheel_axis : Cclutch_panel
{
    public bool isAdjusting = false;

    public override MyLabel[] Labels
    {
        get { return l; }
    }

    public override MyLabel Base1
    {
        get { return base1; }
    }

    public override MyLabel Base2
    {
        get { return base2; }
    }

    public override Label Button24
    {
        get { return button24; }
    }

    public override Label Button27
    {
        get { return button27; }
    }

    public override int Percentage
    {
        get { return percentage; }
        set { percentage = value; }
    }

    public override int Mode
    {
        get { return clutch_mode; }
        set { clutch_mode = value; }
    }

    public override bool Adjusting
    {
        get { return isAdjusting; }
        set { isAdjusting = value; }
    }

    public override int Model
    {
        // A negative AttachedModel, with no wheel attached, falls back to GT (0).
        get { return Math.Max(0, CWheel_panel.AttachedModel()); }
    }

    public override string SyncImage(bool on)
    {
        return on ? "/images/home/syn_on.png" : "/images/home/syn_off.png";
    }
}
