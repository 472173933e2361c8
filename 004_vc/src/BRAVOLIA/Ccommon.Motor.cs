using System;
using System.Windows.Forms;
namespace BRAVOLIA
{
    public partial class Ccommon
    {
        public void onShow360(object sender, MouseEventArgs e)
        {
            SetAngle(360);
            this.Show1();
        }
        public void onShow540(object sender, MouseEventArgs e)
        {
            SetAngle(540);
            this.Show2();
        }
        public void onShow900(object sender, MouseEventArgs e)
        {
            SetAngle(900);
            this.Show3();
        }
        public void onShow1080(object sender, MouseEventArgs e)
        {
            SetAngle(1080);
            this.Show4();
        }
        /// <summary>
        /// The preset angle goes to the base as it is, so no rounding of value can change it.
        /// </summary>
        void SetAngle(int angle)
        {
            this.value = Module1.FeatureToPercentage(0, angle);
            Cmotor_panel.SendFeature(0, angle);
            GC.KeepAlive(this);
        }
    }
}
