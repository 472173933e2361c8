/*
 * Drives the local configuration bar's preset combo box and save button. UpDate points the combo
 * at local\sini plus the motor type's subfolder, reloads it, and greys the save button for
 * protected presets. Protected presets are Ct.str[0] and a fixed list of built-in names.
 * SavebPressed uses the same list to decide whether a press shows the pressed look.
 * onGetCurrentSiniName reads back the name in the combo header.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CconfigurationD_local {
    public Control parent = new Control();

    public MyPanel @base = new MyPanel();

    public Point location = new Point();

    public MyPanel base1 = new MyPanel();

    public MyPanel base2 = new MyPanel();

    public MyLabelAP logb = new MyLabelAP();

    public MyLabel l1 = new MyLabel();

    public MyLabelAP saveb = new MyLabelAP();

    public MyLabelAP uploadb = new MyLabelAP();

    public MyLabelAP resetb = new MyLabelAP();

    public MyLabelAP save_asb = new MyLabelAP();

    public MyComboBoxC confgs = new MyComboBoxC();

    public void SavebPressed(object sender, MouseEventArgs e) {
        // Only a preset outside Ct.str[0] and these 17 built-in names gets the pressed look. The
        // comparison is exact and case-sensitive, and the list must match the one in UpDate.
        if (confgs.itemA.textl.Text != Ct.str[0] && confgs.itemA.textl.Text != "AC_default" && confgs.itemA.textl.Text != "AC_Sim" && confgs.itemA.textl.Text != "ACC_default" && confgs.itemA.textl.Text != "ACC_Sim" && confgs.itemA.textl.Text != "AMS_Sim" && confgs.itemA.textl.Text != "BeamNG" && confgs.itemA.textl.Text != "DR2_default" && confgs.itemA.textl.Text != "DR2_Esport" && confgs.itemA.textl.Text != "DR2_Sim" && confgs.itemA.textl.Text != "EuroTrucks" && confgs.itemA.textl.Text != "F1_2022" && confgs.itemA.textl.Text != "F1_2023" && confgs.itemA.textl.Text != "FH5" && confgs.itemA.textl.Text != "iRacing_default" && confgs.itemA.textl.Text != "iRacing_Sim" && confgs.itemA.textl.Text != "KartKraft" && confgs.itemA.textl.Text != "RF2_Sim") {
            String name = confgs.itemA.textl.Text;
            saveb.wordcolor = Color.FromArgb(100, 255, 255, 255);
            saveb.ForeColor = Color.FromArgb(180, 255, 0, 0);

            saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_off.png");
            saveb.Set();
            @base.Refresh();
        }
    }

    public void UpDate(int local_id, int motor_type) {

        // Same motor-type-to-subfolder mapping as the cloud bar, rooted at local\sini instead.
        confgs.ini_path = Application.StartupPath + @"\local\sini";
        switch (motor_type) {
            case 0:
                confgs.ini_path += @"\alpha";
                break;
            case 1:
                confgs.ini_path += @"\alpha_mini";
                break;
            case 2:
                confgs.ini_path += @"\alpha_u";
                break;
            case 3:
                confgs.ini_path += @"\m10";
                break;
        }

        confgs.Update();
        confgs.GetID(motor_type, local_id);

        // Same protected-name list as SavebPressed: a protected preset gets a greyed save button.
        if (confgs.itemA.textl.Text != Ct.str[0] && confgs.itemA.textl.Text != "AC_default" && confgs.itemA.textl.Text != "AC_Sim" && confgs.itemA.textl.Text != "ACC_default" && confgs.itemA.textl.Text != "ACC_Sim" && confgs.itemA.textl.Text != "AMS_Sim" && confgs.itemA.textl.Text != "BeamNG" && confgs.itemA.textl.Text != "DR2_default" && confgs.itemA.textl.Text != "DR2_Esport" && confgs.itemA.textl.Text != "DR2_Sim" && confgs.itemA.textl.Text != "EuroTrucks" && confgs.itemA.textl.Text != "F1_2022" && confgs.itemA.textl.Text != "F1_2023" && confgs.itemA.textl.Text != "FH5" && confgs.itemA.textl.Text != "iRacing_default" && confgs.itemA.textl.Text != "iRacing_Sim" && confgs.itemA.textl.Text != "KartKraft" && confgs.itemA.textl.Text != "RF2_Sim") {
            saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_on.png");
            saveb.wordcolor = Color.White;
            saveb.ForeColor = Color.Red;
        }
        else {
            saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_off.png");
            saveb.wordcolor = Color.FromArgb(40, 255, 255, 255);
            saveb.ForeColor = Color.FromArgb(31, 255, 255, 255);
        }
        saveb.Set();
        @base.Show();
    }

    /// <summary>
    /// Returns the header text, which is whatever name the combo box last displayed.
    /// </summary>
    public String onGetCurrentSiniName() {
        return confgs.itemA.textl.Text;
    }
}
