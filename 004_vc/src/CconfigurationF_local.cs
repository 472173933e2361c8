/*
 * Local counterpart of the cloud view: UpDate points its MyComboBoxK list at the local folder for
 * the motor type, reloads the file list, passes both ids to GetID and shows the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public partial class CconfigurationF_local
{
    public Control parent = new Control();
    public MyPanel @base = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyComboBoxK confgs = new MyComboBoxK();
    public Point location;
    public void UpDate(int local_id, int motor_type)
    {
        // Rebuilt from the local root each call; a motor_type outside 0 to 3 leaves the root
        // folder itself.
        confgs.ini_path = Application.StartupPath + "\\local\\sini";
        switch (motor_type)
        {
            case 0:
                confgs.ini_path = confgs.ini_path + "\\alpha";
                break;
            case 1:
                confgs.ini_path = confgs.ini_path + "\\alpha_mini";
                break;
            case 2:
                confgs.ini_path = confgs.ini_path + "\\alpha_u";
                break;
            case 3:
                confgs.ini_path = confgs.ini_path + "\\m10";
                break;
        }
        confgs.Update();
        confgs.GetID(motor_type, local_id);
        @base.Show();
        GC.KeepAlive(this);
    }
}
