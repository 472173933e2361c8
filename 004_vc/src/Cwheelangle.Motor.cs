using System;
using System.Windows.Forms;

public partial class Cwheelangle
{
    /*! \brief 文本框失去焦点时的操作：输入的角度（90..2520°）发送到基座。不是整数时保持原角度。
    */
    public void OnLostFocus(object sender, EventArgs e)
    {
        showl_on.Hide();
        int angle;
        if (int.TryParse(textbox.Text, out angle))
        {
            // Out-of-range input is clamped rather than rejected: 3000 is sent as 2520, and 45 as
            // 90.
            angle = angle < 90 ? 90 : angle > 2520 ? 2520 : angle;
            commonB.value = Module1.FeatureToPercentage(0, angle);
            trackbarC.value = commonB.value;
            trackbarC.Move();
            commonB.Switch();
            showl_off.Text = angle + "°";
            Cmotor_panel.SendFeature(0, angle);
        }
        // Cleared in every case, so the box is empty after each edit.
        textbox.Text = "";
        GC.KeepAlive(this);
    }
}
