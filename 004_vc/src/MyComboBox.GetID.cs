using System;

public partial class MyComboBoxB
{
    /// <summary>
    /// Shows the profile of the folder whose local_id is the given one (the base reports the id of
    /// the profile applied last); the header stays as it was when no file has it.
    /// </summary>
    public void GetID(int motor_type, int local_id)
    {
        for (int i = 0; i < name.Length; i++)
        {
            if (CconfigurationD_local.ReadSini(ini_path + "\\" + name[i] + ".sini")[38] == local_id)
            {
                itemA.textl.Text = name[i];
                @base.Text = name[i];
                return;
            }
        }
    }
}

public partial class MyComboBoxC
{
    /// <summary>
    /// Shows the profile of the folder whose local_id is the given one (the base reports the id of
    /// the profile applied last); the header stays as it was when no file has it.
    /// </summary>
    public void GetID(int motor_type, int local_id)
    {
        for (int i = 0; i < name.Length; i++)
        {
            if (CconfigurationD_local.ReadSini(ini_path + "\\" + name[i] + ".sini")[38] == local_id)
            {
                itemA.textl.Text = name[i];
                @base.Text = name[i];
                return;
            }
        }
    }
}

public partial class MyComboBoxJ
{
    /// <summary>
    /// Shows the profile of the folder whose local_id is the given one (the base reports the id of
    /// the profile applied last); the header stays as it was when no file has it.
    /// </summary>
    public void GetID(int motor_type, int local_id)
    {
        for (int i = 0; i < name.Length; i++)
        {
            if (CconfigurationD_local.ReadSini(ini_path + "\\" + name[i] + ".sini")[38] == local_id)
            {
                itemA.textl.Text = name[i];
                @base.Text = name[i];
                return;
            }
        }
    }
}

public partial class MyComboBoxK
{
    /// <summary>
    /// Shows the profile of the folder whose local_id is the given one (the base reports the id of
    /// the profile applied last); the header stays as it was when no file has it.
    /// </summary>
    public void GetID(int motor_type, int local_id)
    {
        for (int i = 0; i < name.Length; i++)
        {
            if (CconfigurationD_local.ReadSini(ini_path + "\\" + name[i] + ".sini")[38] == local_id)
            {
                itemA.textl.Text = name[i];
                @base.Text = name[i];
                return;
            }
        }
    }
}
