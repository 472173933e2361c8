using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Cupload_form : Form
{
	/// <summary>
	/// The button is red only once a .sini file was picked here; a file naming none of the
	/// profile's settings is refused with the same message as a wrong type.
	/// </summary>
	public void OnUpdate(object sender, MouseEventArgs e)
	{
		if (updateb.ForeColor != Color.Red)
		{
			return;
		}
		if (!CconfigurationD_local.IsSini(filename))
		{
			((Label)l3).Text = Ct.str[198];
			((Control)this).Refresh();
			return;
		}
		updatef = true;
		Close();
	}
}
