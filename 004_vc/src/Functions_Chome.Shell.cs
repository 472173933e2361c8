using System;
using System.Windows.Forms;

public partial class Chome_wheel
{
    /// 整體呈現
    public void ShowDetails(Object sender, MouseEventArgs e)
    {
        // KeepAlive below keeps this object reachable until both dock calls return.
        center_form.dockB.Wheel(sender, e);
        center_form.dockA.Device(sender, e);
        GC.KeepAlive(this);
    }
}

public partial class Chome_handbrake
{
    /// 整體呈現
    public void ShowDetails(Object sender, MouseEventArgs e)
    {
        center_form.dockB.Pedals(sender, e);
        center_form.dockA.Device(sender, e);
        GC.KeepAlive(this);
    }
}
