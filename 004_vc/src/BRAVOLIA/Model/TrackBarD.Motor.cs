using System;
using System.Windows.Forms;
using System.Drawing;
namespace bravolia.Model
{
	public partial class TrackBarD
	{
		public void MouseUp(object sender, MouseEventArgs e)
		{
			Module1.trackbarD_drag = false;
			Cmotor_panel.SendFeature(index, Module1.PercentageToFeature(index, value));
		}
		/// <summary>
		/// Typed limit angle in degrees, held inside 90..2520; text that is not a whole number
		/// leaves the limit as it was.
		/// </summary>
		public void OnLostFocus(object sender, EventArgs e)
		{
			textbox_panel.Hide();
			int angle;
			if (int.TryParse(textbox.Text, out angle))
			{
				angle = angle < 90 ? 90 : angle > 2520 ? 2520 : angle;
				value = Module1.FeatureToPercentage(index, angle);
				Move();
				Cmotor_panel.SendFeature(index, angle);
			}
			textbox.Text = "";
		}
		/// <summary>
		/// Turns Sync (slot 16) on or off; while on, the limit angle follows the steering angle.
		/// </summary>
		public unsafe void Sync(object sender, MouseEventArgs e)
		{
			int* cfg = (int*)((byte*)Module1.motor + 1204);
			int on = cfg[16] == 0 ? 1 : 0;
			ShowSync(on != 0);
			Cmotor_panel.SendFeature(16, on);
		}
		public void ShowSync(bool on)
		{
			sync.BackgroundImage = new Bitmap(Application.StartupPath
						   + (on ? @"/images/wheel_angle/sync_on.png" : @"/images/wheel_angle/sync_off.png"));
		}
	}
}
