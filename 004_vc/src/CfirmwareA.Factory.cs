using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CfirmwareA
{
	/// <summary>
	/// Release of the factory reset button: the button looks as before and the base gets the
	/// default profile of its model, stored in the base.
	/// </summary>
	public void Factory(Object sender, MouseEventArgs e)
	{
		factoryb.ForeColor = Color.FromArgb(26,255,255,255);
		factoryb.Set();
		factoryb.Refresh();
		Cmotor_panel.configurationD.configurationD_local.Select(Ct.str[0]);
	}
}
