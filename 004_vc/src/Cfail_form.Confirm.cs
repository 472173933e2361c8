using System.Windows.Forms;

public partial class Cfail_form
{
	/// <summary>
	/// Confirm only closes the failure form; nothing else is done.
	/// </summary>
	private void OnConfirm(object sender, MouseEventArgs e)
	{
		((Form)this).Close();
	}
}
