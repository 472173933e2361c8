using System;
using System.Windows.Forms;

public partial class CitemC {
    /// <summary>
    /// Applies this row's cloud profile to the base.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e) {
        CconfigurationD_cloud bar = CconfigurationD_cloud.Owner(parent);
        bar.confgs.@base.Hide();
        bar.Select(@base.Text);
    }

    public void DeleteItem(object sender, MouseEventArgs e) {
        CconfigurationD_cloud.Owner(parent).Delete(@base.Text);
    }
}
