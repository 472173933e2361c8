using System;

// Each list shows the profile of its folder whose local_id the base reports (the id of the profile
// applied last). When no file has it, the header stays if its folder lists that name, and shows
// Ct.str[0] otherwise, so Save and Revert act on a file of this folder.
public partial class MyComboBoxB
{
    public void GetID(int motor_type, int local_id)
    {
        String found = CconfigurationD_local.NameOfLocalId(ini_path, name, local_id, itemA.textl.Text);
        if (found != null)
        {
            itemA.textl.Text = found;
            @base.Text = found;
        }
    }
}

public partial class MyComboBoxC
{
    public void GetID(int motor_type, int local_id)
    {
        String found = CconfigurationD_local.NameOfLocalId(ini_path, name, local_id, itemA.textl.Text);
        if (found != null)
        {
            itemA.textl.Text = found;
            @base.Text = found;
        }
    }
}

public partial class MyComboBoxJ
{
    public void GetID(int motor_type, int local_id)
    {
        String found = CconfigurationD_local.NameOfLocalId(ini_path, name, local_id, itemA.textl.Text);
        if (found != null)
        {
            itemA.textl.Text = found;
            @base.Text = found;
        }
    }
}

public partial class MyComboBoxK
{
    public void GetID(int motor_type, int local_id)
    {
        String found = CconfigurationD_local.NameOfLocalId(ini_path, name, local_id, itemA.textl.Text);
        if (found != null)
        {
            itemA.textl.Text = found;
            @base.Text = found;
        }
    }
}
