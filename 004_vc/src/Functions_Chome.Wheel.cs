using System.Drawing;
using System.Windows.Forms;

public partial class Chome_wheel
{
    static int shown_model = -2;

    /// <summary>
    /// Keeps the home wheel card on the attached wheel: state dot and text, that wheel's profile
    /// list (GT's when none is attached), its paddles; run by the GT page's worker.
    /// </summary>
    public static void Live()
    {
        if (label == null)
        {
            return;
        }
        int m = CWheel_panel.AttachedModel();
        if (m != shown_model)
        {
            shown_model = m;
            label[0].BackgroundImage = new Bitmap(Application.StartupPath + (m >= 0 ? "/images/state_icon_green.png" : "/images/state_icon_red.png"));
            label[1].Text = m >= 0 ? Ct.str[60] : Ct.str[21];
            confgs_fx.itemA.@base.Visible = m == 1;
            confgs_fx_pro.itemA.@base.Visible = m == 2;
            confgs_gts.itemA.@base.Visible = m == 3;
            confgs_gt.itemA.@base.Visible = m != 1 && m != 2 && m != 3;
            Cwheel_axis.Load(home_wheel_axis);
        }
        Cwheel_axis.Live(home_wheel_axis);
    }
}
