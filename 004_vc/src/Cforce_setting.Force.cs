using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Cforce_setting
{
    /// <summary>
    /// Ends the knob drag and hands the brake force (the percentage OnMouseMove shows) to the pedal.
    /// </summary>
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.force_setting_drag = false;
        Cpedal_panel.SetBrakeForce((Cforce_setting.l[6].Left - 7) * 100 / 266);
    }

    /// <summary>
    /// Shows a brake force the pedal holds: the knob, the fill and both percentages.
    /// </summary>
    public void SetForce(int percent)
    {
        Cforce_setting.l[6].Left = 7 + percent * 266 / 100;
        Cforce_setting.l[7].Width = Cforce_setting.l[6].Right - 6;
        Cforce_setting.l[1].Text = Convert.ToString(percent) + "%";
        Cforce_setting.l[5].Text = Cforce_setting.l[1].Text;
    }
}
