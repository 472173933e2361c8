using System.Windows.Forms;

internal partial class Cforce_panel_motor
{
    /// The base's firmware is too old for this software: offer the update, as the options panel does.
    public void OnConfirm(object sender, MouseEventArgs e)
    {
        Cupdate_form cupdate = new Cupdate_form("Motor");
        cupdate.Show_Cupdate_form(@base.FindForm());
        cupdate.ShowDialog();
    }
}

public partial class Cforce_panel_pedals
{
    public void OnConfirm(object sender, MouseEventArgs e)
    {
        Cupdate_form cupdate = new Cupdate_form("Pedals");
        cupdate.Show_Cupdate_form(@base.FindForm());
        cupdate.ShowDialog();
    }
}
