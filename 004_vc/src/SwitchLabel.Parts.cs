using System.Windows.Forms;

public partial class SwitchLabel
{
	/// <summary>
	/// The icon and the switch that Set places and SetValue swaps the image of.
	/// </summary>
	public SwitchLabel()
	{
		image = new Label();
		switch_button = new Label();
	}
}
