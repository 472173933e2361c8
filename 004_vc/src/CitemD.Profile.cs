using System;
using System.Windows.Forms;

public partial class CitemD
{
	/// <summary>
	/// Applies this row's local profile to the base.
	/// </summary>
	public void OnMouseDown(Object sender, MouseEventArgs e)
	{
		CconfigurationD_local bar = CconfigurationD_local.Owner(parent);
		bar.confgs.@base.Hide();
		bar.Select(@base.Text);
	}

	public void DeleteItem(Object sender, MouseEventArgs e)
	{
		CconfigurationD_local.Owner(parent).Delete(@base.Text);
	}
}
