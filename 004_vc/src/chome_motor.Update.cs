using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Chome_motor
{
    /// 顯示基座狀態和設置
    public unsafe void Update()
    {
        // Reads ints that start 1204 bytes into Module1.motor; each panel's index selects which
        // one it shows.
        int* cfg = (int*)((byte*)Module1.motor + 1204);
        if (Cmotor_panel.connected)
        {
            ((Label)label[0]).BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
            ((Label)label[1]).Text = Ct.str[60];
            // The sliders are refreshed only while connected; otherwise they keep their last
            // position.
            total_force.value = Module1.FeatureToPercentage(total_force.index, cfg[total_force.index]);
            total_force.Move();
            wheel_angle.value = Module1.FeatureToPercentage(wheel_angle.index, cfg[wheel_angle.index]);
            wheel_angle.Move();
        }
        else
        {
            ((Label)label[0]).BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
            ((Label)label[1]).Text = Ct.str[21];
        }
        GC.KeepAlive(this);
    }
}
