using System;
using System.Windows.Forms;
namespace BRAVOLIA
{
    public partial class Cpersonalize
    {
        public void MouseUp(object sender, MouseEventArgs e)
        {
            Module1.personalize_drag = false;
            // Feature 0 is sent once on release, from the current percentage value.
            Cmotor_panel.SendFeature(0, Module1.PercentageToFeature(0, this.value));
            // Keeps this control reachable until SendFeature has returned.
            GC.KeepAlive(this);
        }
    }
}
