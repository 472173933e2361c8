using System;
using System.Windows.Forms;

// Pedals connected through the wheel base: each row's bar and value follow the base's 12-bit
// axis (CMotor +868.., axis = the row's index - 1) and its Min/Max buttons go to the base.
public partial class Calpha_pedal_panel
{
    /// <summary>
    /// Also shows the base's connection state and makes the dock's Pedals tab open this page while
    /// the base is connected and no pedal is connected by USB.
    /// </summary>
    public static unsafe void UpdateAxes(bool usbPedals)
    {
        if (E == null)
            return;
        byte* data = (byte*)Module1.motor;
        center_form.dockB.pedals = (usbPedals || data[4217] == 0) ? Cpedal_panel.@base : E[0].parent;
        string text = data[4217] != 0 ? Ct.str[60] : Ct.str[21];
        if (state.Text != text)
        {
            state.Text = text;
            state.Image = new System.Drawing.Bitmap(Application.StartupPath + (data[4217] != 0 ? "/images/state_icon_green.png" : "/images/state_icon_red.png"));
            state.Set();
        }
        for (int i = 0; i < E.Length; i++)
        {
            int value = *(int*)(data + 868 + (E[i].index - 1) * 4);
            E[i].l[3].Width = value * 456 / 4095;
            E[i].l[4].Text = Convert.ToString(value);
        }
    }
}

public partial class CconfigurationE
{
    /// <summary>
    /// Min (l[1]) sends the row's operation, Max (l[2]) the one after it.
    /// </summary>
    public unsafe void OnMouseDown(object sender, MouseEventArgs e)
    {
        Module1.SendPedalLimitBase(Module1.motor, sender == l[2] ? operation + 1 : operation);
    }
}
