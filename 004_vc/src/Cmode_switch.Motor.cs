using System;
using System.Windows.Forms;

public partial class Cmode_switch
{
    /// <summary>
    /// Attached to the dim "normal mode" label of base1: the base goes to normal mode.
    /// </summary>
    public void 兼容模式(object sender, MouseEventArgs e)
    {
        base1.Hide();
        SendMode(0);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Attached to the dim "compatibility mode" label of base2: the base goes to compatibility mode.
    /// </summary>
    public void 正常模式(object sender, MouseEventArgs e)
    {
        base1.Show();
        SendMode(1);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Report 128/9, byte 2 = 1 compatibility, 0 normal. The base then reconnects with the other
    /// identity (rev 0x300 in compatibility mode), which the worker shows.
    /// </summary>
    static unsafe void SendMode(byte mode)
    {
        byte* data = (byte*)Module1.motor;
        byte* report = stackalloc byte[64];
        for (int i = 0; i < 64; i++)
        {
            report[i] = 0;
        }
        report[0] = 128;
        report[1] = 9;
        report[2] = mode;
        if (Module1.HidD_SetFeature(*(void**)data, report, 64U) == 0)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }
}
