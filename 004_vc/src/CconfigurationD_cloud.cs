/*
 * Builds the cloud configuration bar: an 842x58 area holding two overlapping panels, base1 with a
 * centred login button and red hint, and base2 with the preset toolbar. The preset combo box
 * shares the bar's parent, and its drop-down list is moved up to the grandparent so it can open
 * outside the bar. UpDate picks the preset folder for a motor type, reloads the list and restyles
 * the save button. userID is parsed from the first command-line argument.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

public partial class CconfigurationD_cloud {

    /// <summary>
    /// Static, so every instance sees the value parsed from args[0] in Set.
    /// </summary>
    public static string userID;

    public static string http = "http://cloudapi.altavia.example";

    public Control parent = new Control();

    public MyPanel @base = new MyPanel();

    public Point location = new Point();

    public MyPanel base1 = new MyPanel();

    public MyPanel base2 = new MyPanel();

    public MyLabelAP logb = new MyLabelAP();

    public MyLabel l1 = new MyLabel();

    public MyLabel refreshb = new MyLabel();

    public MyLabel allb = new MyLabel();

    public MyLabel detailb = new MyLabel();

    public MyLabelAP saveb = new MyLabelAP();

    public MyLabelAP resetb = new MyLabelAP();

    public MyLabelAP save_as = new MyLabelAP();

    public MyComboBoxB confgs = new MyComboBoxB();

    public void Set(bool login,String[] args) {
        confgs.parent = parent;

        Point location_local = new Point(location.X + 10, location.Y + 8);
        confgs.location = location_local;
        // The initial folder is the same one UpDate picks for motor_type 0.
        confgs.ini_path = Application.StartupPath + @"\cloud\sini\alpha";
        confgs.Set();
        confgs.itemA.@base.MouseDown += OnMouseDown;
        

        // Set placed the list 191 pixels above the header, at y = 8 - 191 = -183 inside the bar,
        // so it is moved to parent.Parent at a fixed point; parent must already have a parent
        // here.
        confgs.@base.Parent = parent.Parent;
        confgs.@base.Location = new Point(353, 339);

        parent.Controls.Add(@base);
        @base.Size = new Size(842, 58);
        @base.Location = location;
     
        // base1 and base2 overlap exactly; base1 was added first, so it is on top, and hiding it
        // at login reveals the base2 toolbar.
        @base.Controls.Add(base1);
        base1.Size = new Size(842, 58);

        @base.Controls.Add(base2);
        base2.Size = new Size(842, 58);

        #region 登录面板
        base1.Controls.Add(logb);
        logb.Text = Ct.str[94];
        logb.Image = new Bitmap(Application.StartupPath + @"/images/log_icon.png");
        logb.ForeColor = Color.FromArgb(33, 255, 255, 255);
        logb.Set();
        // Centres the button using the width Set has just given it: a 120-pixel button lands at
        // 842 / 2 - 60 = 361.
        int x1 = logb.Width / 2;
        logb.Location = new Point((base1.Width / 2 - x1), 2);
        logb.MouseDown += LoginCloud;
        logb.l.MouseDown += LoginCloud;

        base1.Controls.Add(l1);
        l1.Text = Ct.str[282];
        l1.ForeColor = Color.Red;
        l1.Font = new Font("Source Han Sans SC Normal", 8.5F);
        // AutoSize lets Width follow the text, so the centring below uses the real width; the +5
        // nudges it right.
        l1.AutoSize = true;
        int x2 = l1.Width / 2;
        l1.Location = new Point(base1.Width / 2 - x2 + 5, 37);
        #endregion

        #region 配置栏

        base2.Controls.Add(refreshb);
        refreshb.Location = new Point(227, 13);
        refreshb.Size = new Size(32, 32);
        refreshb.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/refresh_icon.png");
        refreshb.MouseDown += Refresh;

        base2.Controls.Add(allb);
        // Icons are chained 6 pixels apart: refresh spans 227 to 259, so all starts at 265 and
        // detail at 303.
        allb.Location = new Point(refreshb.Right + 6, 13);
        allb.Size = new Size(32, 32);
        allb.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/all_icon.png");

        base2.Controls.Add(detailb);
        detailb.Location = new Point(allb.Right + 6, 13);
        detailb.Size = new Size(32, 32);
        detailb.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/detail_icon.png");

        base2.Controls.Add(saveb);
        saveb.Text = Ct.str[96];
        saveb.ForeColor = Color.Red;
        saveb.Location = new Point(detailb.Right + 6, 13);
        saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_on.png");
        saveb.Set();
        // Press and release are handled apart: the press only restyles the button, and the release
        // runs Save.
        saveb.MouseDown += SavePressed;
        saveb.l.MouseDown += SavePressed;
        saveb.MouseUp += Save;
        saveb.l.MouseUp += Save;

        base2.Controls.Add(save_as);
        save_as.Text = Ct.str[97];
        save_as.ForeColor = Color.FromArgb(33, 255, 255, 255);
        save_as.Image = new Bitmap(Application.StartupPath + @"/images/cloud_icon.png");
        save_as.Set();
        save_as.MouseDown += SaveAs;
        save_as.l.MouseDown += SaveAs;

        // Right-aligned 6 pixels from the bar's edge; resetb is placed relative to save_as, so
        // save_as must be positioned first.
        save_as.Location = new Point(@base.Width - save_as.Width - 6, 13);

        base2.Controls.Add(resetb);
        resetb.Text = Ct.str[98];
        resetb.ForeColor = Color.FromArgb(33, 255, 255, 255);
        resetb.Image = new Bitmap(Application.StartupPath + @"/images/reset_icon.png");
        resetb.Set();
        resetb.Location = new Point(save_as.Left - resetb.Width - 6, 13);
        resetb.MouseDown += Reset;
        resetb.l.MouseDown += Reset;
        #endregion

        // A logged-in user never sees the login panel.
        if (login == true) {
            base1.Hide();
        }

        if (args.Length > 0) {
            // Skips the first 10 characters, keeps the text before the first '&', and takes what
            // follows the first '='. For example "abcdefghijid=7&x=1" gives "id=7&x=1", then
            // "id=7", then "7". A shorter argument or one with no '=' throws.
            userID = args[0].Substring(10).Split('&')[0].Split('=')[1];
        }
    }

    //登录
    public void LoginCloud(object sender, MouseEventArgs e) {
        try {
            Process.Start("https://www.altavia.example/cloud/");
        }
        catch (System.ComponentModel.Win32Exception) {
            // No shell handler for URLs (Mono): xdg-open opens the page.
            Process.Start("xdg-open", "https://www.altavia.example/cloud/");
        }
    }

    public void SavePressed(object sender, MouseEventArgs e) {
        // When the selected preset is Ct.str[0], the press leaves the button unchanged.
        if (confgs.itemA.textl.Text == Ct.str[0]) {
            return;
        }

        // Dims the text and turns the icon off to show the button as pressed.
        saveb.wordcolor = Color.FromArgb(100, 255, 255, 255);
        saveb.ForeColor = Color.FromArgb(180, 255, 0, 0);

        saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_off.png");
        saveb.Set();
        @base.Refresh();
    }

    /// <summary>
    /// The motor type chooses the subfolder under cloud\sini: 0 alpha, 1 alpha_mini, 2 alpha_u, 3
    /// m10. Any other value leaves the path at sini itself.
    /// </summary>
    public void UpDate(int local_id, int motor_type) {
        confgs.ini_path = Application.StartupPath + @"\cloud\sini";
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

        // The list is re-read from the new folder before GetID selects the entry for this motor
        // type and local id.
        confgs.Update();
        confgs.GetID(motor_type, local_id);

        // The save button is greyed for the Ct.str[0] entry and shown active for any other preset.
        if (confgs.itemA.textl.Text == Ct.str[0]) {
            saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_off.png");
            saveb.wordcolor = Color.FromArgb(40, 255, 255, 255);
            saveb.ForeColor = Color.FromArgb(31, 255, 255, 255);
        }
        else {
            saveb.Image = new Bitmap(Application.StartupPath + @"/images/save_icon_on.png");
            saveb.wordcolor = Color.White;
            saveb.ForeColor = Color.Red;
        }
        saveb.Set();
        @base.Show();
    }
}
