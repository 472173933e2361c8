/*
 * Sets up the cloud configuration view: a transparent 842x58 strip with two icon labels, plus a
 * MyComboBoxJ drop-down of configuration files. Set first loads the list from the alpha folder.
 * UpDate later points it at the folder for a motor type, reloads it, passes both ids to GetID and
 * shows the strip.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

public partial class CconfigurationF_cloud
{
    public Control parent = new Control();
    public MyPanel @base = new MyPanel();
    public MyLabel allb = new MyLabel();
    public MyLabel detailb = new MyLabel();
    public MyComboBoxJ confgs = new MyComboBoxJ();
    public Point location;
    public static string userID;
    public static string http = "http://cloud-racing.example";
    public void Set()
    {
        confgs.parent = @base;
        confgs.location = new Point(location.X + 10, location.Y - 34);
        // Must be set before confgs.Set, which reads this folder at once through Update.
        confgs.ini_path = Application.StartupPath + "\\cloud\\sini\\alpha";
        confgs.Set();
        confgs.itemA.@base.BackColor = Color.FromArgb(0, 255, 255, 255);
        confgs.itemA.@base.MouseDown += OnMouseDown;
        // After Set, the pop-up list is moved to the grandparent control at a fixed (30, 354),
        // replacing the position computed from location.
        confgs.@base.Parent = parent.Parent;
        confgs.@base.Location = new Point(30, 354);

        parent.Controls.Add(@base);
        @base.Size = new Size(842, 58);
        @base.BackColor = Color.FromArgb(0, 255, 255, 255);
        @base.Location = location;
        @base.Controls.Add(allb);
        allb.Location = new Point(227, 13);
        allb.Size = new Size(32, 32);
        allb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/all_icon.png");

        @base.Controls.Add(detailb);
        // Sits 6 pixels right of allb: 227 + 32 + 6 = 265.
        detailb.Location = new Point(allb.Right + 6, 13);
        detailb.Size = new Size(32, 32);
        detailb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/detail_icon.png");
        GC.KeepAlive(this);
    }
    public void UpDate(int local_id, int motor_type)
    {
        // Rebuilt from the cloud root on each call; a motor_type outside 0 to 3 leaves the path at
        // the root itself.
        confgs.ini_path = Application.StartupPath + "\\cloud\\sini";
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
