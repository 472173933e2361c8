using System;
using System.IO;
using System.Windows.Forms;

// Rows of the pedal profile lists (MyComboBoxA on the pedal page and on the home cards).
public partial class CitemB
{
    /// <summary>
    /// Picks this row's profile in the list it belongs to.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        MyComboBoxA combo = Cpedal_panel.FindProfileList(parent);
        combo.@base.Hide();
        Cpedal_panel.SelectProfile(combo, @base.Text);
    }

    /// <summary>
    /// Deletes this row's profile after confirmation (Cdelete_form); the default one stays.
    /// </summary>
    public void DeleteItem(object sender, MouseEventArgs e)
    {
        MyComboBoxA combo = Cpedal_panel.FindProfileList(parent);
        if (@base.Text == Ct.str[0])
            return;
        Cdelete_form form = new Cdelete_form(@base.Text);
        form.Show_Cdelete_form(parent.FindForm());
        Cdelete_form.deletef = false;
        form.ShowDialog();
        if (!Cdelete_form.deletef)
            return;
        File.Delete(combo.inf_path + "\\" + @base.Text + ".inf");
        bool current = combo.itemA.textl.Text == @base.Text;
        combo.Update();
        if (current)
            Cpedal_panel.SelectProfile(combo, Ct.str[0]);
    }
}
