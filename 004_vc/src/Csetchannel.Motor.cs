using System;
using System.Windows.Forms;

public partial class Csetchannel
{
    public void OnMinus(object sender, MouseEventArgs e)
    {
        SendChannel(channel - 1);
        GC.KeepAlive(this);
    }

    public void OnAdd(object sender, MouseEventArgs e)
    {
        SendChannel(channel + 1);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Typed channel; text that is not a whole number keeps the channel as it was.
    /// </summary>
    public void SetChannel(object sender, EventArgs e)
    {
        int typed;
        textbox.Hide();
        if (int.TryParse(textbox.Text, out typed))
        {
            SendChannel(typed);
        }
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The wireless channel (slot 34) stays inside 1..127.
    /// </summary>
    void SendChannel(int value)
    {
        channel = value < 1 ? 1 : value > 127 ? 127 : value;
        l[1].Text = channel.ToString();
        l[1].Set();
        Cmotor_panel.SendFeature(34, channel);
    }
}
