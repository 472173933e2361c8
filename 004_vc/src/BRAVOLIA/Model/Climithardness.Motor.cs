using System;
using System.Windows.Forms;
namespace bravolia.Model
{
	public partial class Climithardness
	{
		/// <summary>
		/// Soft, Default and Firm are 0, 0.25 and 0.5 of the strength range: slot 15 gets 0, 1 or 2.
		/// </summary>
		public void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (sender == easyl)
			{
				value = 0;
			}
			else if (sender == defaultl)
			{
				value = 0.25;
			}
			else
			{
				value = 0.5;
			}
			Switch();
			Cmotor_panel.SendFeature(index, Module1.PercentageToFeature(index, value));
		}
	}
}
