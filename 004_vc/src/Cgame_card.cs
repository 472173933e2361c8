using System;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

using Newtonsoft.Json;


using File = System.IO.File;

using Application = System.Windows.Forms.Application;
using bravolia;
using Button = System.Windows.Forms.Button;


using System.Drawing.Drawing2D;


public partial class Cgame_card {
    /// <summary>
    /// Outer panel added to `parent`. Its background switches between the rest and hover bitmaps,
    /// and its `LostFocus` event resets the whole card.
    /// </summary>
    public MyPanel @base = new MyPanel();
    /// <summary>
    /// A 240x280 picture box at (15,15). It holds the cover art as its background image, the labels
    /// and the menu icon, and a click on it opens the detail view.
    /// </summary>
    public MyPictureBox base1 = new MyPictureBox();
    public Point location;
    /// <summary>
    /// `ShowDetail` climbs three `Parent` levels above this control to find the detail view's host,
    /// so the card must sit at least that deep in the control tree.
    /// </summary>
    public Control parent = new Control();
    /// <summary>
    /// A single detail view per card, refilled from this card's fields each time `ShowDetail` runs.
    /// </summary>
    public Cgame_detail game_detail = new Cgame_detail();

    //名字  游戏图标
    public Label l0 = new Label();
    public Label[] lf;

    /// <summary>
    /// Filled with six labels by `Set`: 0 stays hidden, 1 is the name, 2 the path, 3 the start
    /// button, 4 the menu background and 5 the menu container.
    /// </summary>
    public MyLabel[] l = null;

    public string path; // 快捷方式
    public string game_name;
    public string gameid_str;
    /// <summary>
    /// Holds the Steam app id, or the value from `Module1.GenerateIdByName`. It stays 0 if the try
    /// block in `Set` throws before it is assigned.
    /// </summary>
    public int gameid = 0;
    public int index = 0;

    /// <summary>
    /// Call once only, after the fields above are assigned; a second call would add another set of
    /// controls and handlers.
    /// </summary>
    public void Set() {


        //设置块的属性
        this.parent.Controls.Add(this.@base);
        this.@base.Location = this.location;
        // An alpha of 0 makes the panel colour fully transparent, so only the background bitmap is
        // visible.
        this.@base.BackColor = Color.FromArgb(0, 255, 255, 255);
        this.@base.Controls.Add(this.base1);
        this.@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/game_panel/card_base_rest.png");
        this.@base.MouseMove += this.OnMouseMove;
        this.@base.LostFocus += this.OnLostFocus;

        this.base1.Size = new System.Drawing.Size(240, 280);
        this.base1.Location = new Point(15, 15); ;
        this.base1.BackColor = System.Drawing.Color.Black;
        this.base1.Image = new Bitmap(Application.StartupPath + "/images/game_panel/base.png");

        this.base1.MouseMove += this.OnMouseMove;
        this.base1.MouseDown += this.ShowDetail;


        //路径 游戏名字
        this.l = new MyLabel[6];
        // Every label forwards `MouseMove` so that hovering anywhere on the card triggers the
        // hover state, not just hovering the bare panel.
        for (int i = 0; i < 6; i++) {
            this.l[i] = new MyLabel();
            this.l[i].AutoSize = false;
            this.base1.Controls.Add(this.l[i]);
            this.l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            this.l[i].MouseMove += this.OnMouseMove;
        }
        // `l[0]` is built and wired like the other labels but is never shown.
        l[0].Hide();

        //游戏图标
        this.l0.AutoSize = false;
        this.l0.Size = new System.Drawing.Size(60, 60);
        this.l0.BackColor = Color.FromArgb(0, 255, 255, 255);
        l0.BackgroundImage = new Bitmap(Application.StartupPath + "/images/game_panel/menu_icon.png");
        this.l0.MouseMove += this.OnMouseMove;
        l0.BackgroundImageLayout = ImageLayout.Stretch;
        this.base1.Controls.Add(this.l0);

        //路径
        this.l[2].Text = this.path;
        this.l[2].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5F);
        this.l[2].Location = new System.Drawing.Point(15, 248);
        this.l[2].ForeColor = System.Drawing.Color.FromArgb(155, 255, 255, 255);
        this.l[2].Size = new System.Drawing.Size(140, 50);

        //游戏名字
        try {
            if (path.Contains("steam://rungameid/")) {
                game_name = GetGameName();
                this.base1.BackgroundImage = new Bitmap(Application.StartupPath + "/game/images/steam/" + gameid_str + "_library_600x900.jpg");
            } else {
                // Non-Steam entries rely on a `game_name` set beforehand, both to derive the id
                // and to find the cover under game/images/added.
                gameid = Module1.GenerateIdByName(game_name);
                this.base1.BackgroundImage = new Bitmap(Application.StartupPath + "/game/images/added/" + game_name + "_library_600x900.jpg");
            }
        } catch (ArgumentException) {
        } catch (OverflowException) {
        }

        // If the try block threw (a missing cover file raises `ArgumentException` from `Bitmap`,
        // an oversized id raises `OverflowException`), `game_name` keeps whatever it held before
        // and the card has no cover art.
        this.l[1].Text = game_name;
        this.l[1].Font = new System.Drawing.Font("Source Han Sans SC Medium", 13.5F);
        this.l[1].Location = new System.Drawing.Point(15, 218);
        this.l[1].ForeColor = System.Drawing.Color.White;
        this.l[1].Size = new System.Drawing.Size(140, 30);


        //添加按钮
        this.l[3].Size = new System.Drawing.Size(60, 60);
        this.l[3].Location = new System.Drawing.Point(174, 213);
        this.l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/game_panel/start_icon.png");
        this.l[3].Hide();
        // The start button stays hidden until the card is hovered; clicking it launches through
        // `OpenURL`.
        this.l[3].MouseDown += this.OpenURL;

        //菜单背景
        this.l[4].Size = new System.Drawing.Size(102, 72);
        this.l[4].Location = new Point(19, 49);

        //菜单
        this.l[5].Size = new System.Drawing.Size(102, 72);
        // Placing `l[5]` inside `l[4]` means hiding `l[4]` hides the whole menu at once.
        this.l[5].Parent = this.l[4];
        this.l[4].Hide();
        this.l0.MouseDown += this.ShowMenu;

        this.lf = new Label[3];
        for (int i = 0; i < 3; i++) {
            this.lf[i] = new Label();
            this.l[5].Controls.Add(this.lf[i]);
            this.lf[i].BackColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
            this.lf[i].ForeColor = System.Drawing.Color.White;
            this.lf[i].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5F);
            this.lf[i].AutoSize = false;
            this.lf[i].Size = new System.Drawing.Size(100, 24);
            this.lf[i].TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lf[i].MouseEnter += this.MenuEnter;
            this.lf[i].MouseLeave += this.MenuLeave;
        }
        // Stacks the entries 24 px apart, matching their height: tops of 0, 24 and 48 fill the 72
        // px menu.
        for (int i = 1; i < 3; i++) {
            this.lf[i].Top = this.lf[i - 1].Top + 24;
        }

        this.lf[2].ForeColor = System.Drawing.Color.Red;
        this.lf[0].Text = Ct.str[45];
        if (this.path.Contains("steam://")) {
            this.lf[1].Text = Ct.str[46];
            // Steam entries keep the change-path entry hidden and attach no click handler to it.
            this.lf[1].Hide();
        } else {
            this.lf[1].Text = Ct.str[47];
            this.lf[1].MouseDown += this.ChangePath;
        }
        this.lf[2].Text = Ct.str[49];
        this.lf[0].MouseDown += this.ShowDetail;
        this.lf[2].MouseDown += this.DeleteGame;

        // Newlines are removed only after the path label and the Steam id have been built; later
        // readers such as `ShowDetail` get the cleaned path.
        this.path = this.path.Replace("\n", "");
    }

    //获取游戏id
    public string GetGameName() {
        string game_id_str = this.path.Replace("steam://rungameid/", "");
        this.gameid_str = game_id_str;
        string game_id_str2 = game_id_str.Replace("\n", "");
        this.gameid_str = game_id_str2;
        // Convert.ToInt32 throws FormatException on a non-numeric id; only ArgumentException and
        // OverflowException are caught in Set, so that would escape.
        int gameid = System.Convert.ToInt32(game_id_str2);
        this.gameid = gameid;

        // Any id not listed falls through to "Failed", which then becomes the card's visible name.
        switch (gameid) {
            case 244210:
                return "Assetto Corsa";
            case 211500:
                return "Raceroom Racing Experience";
            case 227300:
                return "Euro truck simulator 2";
            case 234630:
                return "Project Cars 1";
            case 266410:
                return "iRacing";
            case 273840:
                return "Stock Car Extreme";
            case 284160:
                return "Beam NG Driver";
            case 310560:
                return "Dirt Rally";
            case 388990:
                return "Automobilista Beta";
            case 339790:
                return "Rfactor 1";
            case 365960:
                return "Rfactor 2";
            case 378860:
                return "Project Cars 2";
            case 406350:
                return "KartKraft";
            case 421020:
                return "Dirt 4";
            case 431600:
                return "Automobilista";
            case 493490:
                return "City Car Driving";
            case 635260:
                return "CarX Drift Racing Online";
            case 690790:
                return "Dirt Rally 2";
            case 737800:
                return "F1 2018";
            case 805550:
                return "Assetto Corsa Competizione";
            case 928600:
                return "F1 2019";
            case 958400:
                return "Project Cars 3";
            case 1038250:
                return "Dirt 5";
            case 1066890:
                return "Automobilista 2";
            case 1080110:
                return "F1 2020";
            case 1134570:
                return "F1 2021";
            case 1462810:
                return "WRC 10";
            case 1551360:
                return "Forza Horizon 5";
            case 1692250:
                return "F1 22";
            case 2108330:
                return "F1 23";
            default:
                break;
        }
        return "Failed";
    }

    //鼠标在块上时
    public void OnMouseMove(object sender, MouseEventArgs e) {
        //菜单展开时不产生效果
        if (!this.l[3].Visible) {
            // The start button's visibility doubles as the hover flag, so the hover bitmap is
            // loaded once per hover. Focusing the panel arms `OnLostFocus` as the reset.
            this.@base.Focus();
            this.@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/game_panel/card_base_hover.png");
            this.l[3].Show();
            this.@base.Refresh();
        }
    }

    /// <summary>
    /// Restores the rest background, hides the start button and closes the menu if it is open,
    /// ending the hover state.
    /// </summary>
    public void OnLostFocus(object sender, EventArgs e) {
        //丢失焦点
        this.@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/game_panel/card_base_rest.png");
        this.l[3].Hide();
        this.@base.Refresh();
        if (this.l[4].Visible) {
            this.l[4].Hide();
            this.l[4].SendToBack();
        }
    }

    //设置菜单
    public void ShowMenu(object sender, MouseEventArgs e) {
        // Toggles the menu. When opening, it passes `l[4]`'s screen origin to
        // `Module1.BackgroundPictureB` before bringing the menu to the front.
        if (!this.l[4].Visible) {
            System.Drawing.Point menu_point = this.l[4].PointToScreen(new Point(0, 0));
            Module1.BackgroundPictureB(this.l[4], menu_point);
            this.l[4].BringToFront();
            this.l[4].Show();


        } else {
            this.l[4].Hide();
            this.l[4].SendToBack();
        }
    }

    /// <summary>
    /// Hover highlight for menu entries: alpha 38 white on enter, back to fully transparent on
    /// leave.
    /// </summary>
    public void MenuEnter(object sender, EventArgs e) {
        ((Label)sender).BackColor = Color.FromArgb(38, 255, 255, 255);
    }
    public void MenuLeave(object sender, EventArgs e) {
        ((Label)sender).BackColor = Color.FromArgb(0, 255, 255, 255);
    }

    //游戏详情面板
    public void ShowDetail(object sender, MouseEventArgs e) {
        // Publishes this card's id into the `Module1` globals before the detail view's `Set` runs.
        Module1.GAMEID = this.gameid;
        Module1.tmp_detail_GAMEID = this.gameid;

        Bitmap screenshot = new Bitmap(game_detail.@base.Width, game_detail.@base.Height);

        // The detail view is hosted three levels above the card's parent so it can cover more than
        // the card area.
        game_detail.parent = this.parent.Parent.Parent.Parent;
        game_detail.gameid_str = this.gameid_str;
        game_detail.game_name = this.game_name;
        game_detail.path = this.path;
        game_detail.index = this.index;
        Cgame_detail.isOpened = true;
        game_detail.Set();
        // `Cgame_detail.l` is static and shared across cards; here its start buttons are routed to
        // this card's `OpenURL_Detail`.
        Cgame_detail.l[3].MouseDown += this.OpenURL_Detail;
        Cgame_detail.l[4].MouseDown += this.OpenURL_Detail;

        Graphics graphics = Graphics.FromImage(screenshot);
        // Copies the screen area under the detail view, after `Set`, into a bitmap used as its
        // background. A black mask at alpha 122 is then drawn over it as `Image` to dim it.
        graphics.CopyFromScreen(game_detail.@base.PointToScreen(new Point(0, 0)), new Point(0, 0), new Size(game_detail.@base.Width, game_detail.@base.Height));
        game_detail.@base.BackgroundImage = screenshot;

        Bitmap mask = new Bitmap(game_detail.@base.Width, game_detail.@base.Height);
        Graphics maskgraphic = Graphics.FromImage(mask);
        maskgraphic.Clear(Color.FromArgb(122, 0, 0, 0));

        game_detail.@base.Image = mask;

        Cgame_detail.configurationF.Update();
        game_detail.@base.BringToFront();
        game_detail.@base.Show();

        Module1.game_detail_exist = true;


        string game_path = Cgame_detail.l[2].Text;
        // The condition is equivalent to `gameid == 1551360` or the detail path containing
        // ForzaHorizon5.exe. A Steam entry with id 1551360 passes whatever its path text.
        if (!(1551360 != this.gameid && !game_path.Contains("ForzaHorizon5.exe"))) {
            Cgame_detail.l[8].Show();
            Cgame_detail.l[9].Show();
            Cgame_detail.l[10].Show();
            Cgame_detail.l[11].Show();
            Cgame_detail.l[12].Show();
            Cgame_detail.l[13].Show();
            // Labels 8/9 add the registry value, 10/11 remove it and 12/13 run the compatibility
            // handler; each action has two labels.
            Cgame_detail.l[8].MouseDown += this.onForza_Horizon_RegEdit_Add;
            Cgame_detail.l[9].MouseDown += this.onForza_Horizon_RegEdit_Add;
            Cgame_detail.l[10].MouseDown += this.onForza_Horizon_RegEdit_Remove;
            Cgame_detail.l[11].MouseDown += this.onForza_Horizon_RegEdit_Remove;
            Cgame_detail.l[12].MouseDown += this.onForza_Horizon_RegEditd_Compatibility;
            Cgame_detail.l[13].MouseDown += this.onForza_Horizon_RegEditd_Compatibility;

        } else {
            // Only when the Forza test fails: paths containing either launcher name get just the
            // add pair, wired to the `onRBR_RegEdit_Add` handler.
            bool flag2 = game_path.Contains("richardburnsrally.exe") || game_path.Contains("RSF_Launcher.exe");
            if (flag2) {
                Cgame_detail.l[8].Show();
                Cgame_detail.l[9].Show();
                Cgame_detail.l[8].MouseDown += this.onRBR_RegEdit_Add;
                Cgame_detail.l[9].MouseDown += this.onRBR_RegEdit_Add;
            }
        }

    }

    public void onForza_Horizon_RegEdit_Add(object sender, MouseEventArgs e) {
        WR_RegEdit write_regedit = new WR_RegEdit();
        // Writes the same 8-byte `OEMData` value under both the current-user and local-machine
        // joystick OEM keys, then shows `Ct.str[291]`.
        byte[] gecnew = new byte[] { 0x43, 0x00, 0x88, 0x01, 0xFE, 0x00, 0x00, 0x00 };
        write_regedit.write(@"HKEY_CURRENT_USER\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD", "OEMData", gecnew, Microsoft.Win32.Registry.CurrentUser);
        write_regedit.write(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD", "OEMData", gecnew, Microsoft.Win32.Registry.LocalMachine);

        MessageBox.Show(Ct.str[291], "", MessageBoxButtons.OK);
    }

    public void onForza_Horizon_RegEdit_Remove(object sender, MouseEventArgs e) {
        // `IsRegPathExist` is always true, so the comparison deletes the current-user value only
        // when `IsRegeditKeyExist` reports it exists.
        bool IsRegPathExist = true;
        WR_RegEdit write_regedit = new WR_RegEdit();
        bool IsKeyExist = write_regedit.IsRegeditKeyExist(@"HKEY_CURRENT_USER\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD", "OEMData", Microsoft.Win32.Registry.CurrentUser);
        if (IsRegPathExist == IsKeyExist) {
            write_regedit.DeleteValue(@"HKEY_CURRENT_USER\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD", "OEMData", Microsoft.Win32.Registry.CurrentUser);
        }
        // On the local machine, the whole device subkey is removed rather than just the value,
        // after checking for it under its parent key.
        bool IsExists = write_regedit.IsRegeditExit(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM", "VID_1234&PID_BEAD", Microsoft.Win32.Registry.LocalMachine);
        if (IsExists) {
            write_regedit.DeleteRegistKey(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_1234&PID_BEAD", Microsoft.Win32.Registry.LocalMachine);
        }

        MessageBox.Show(Ct.str[291], "", MessageBoxButtons.OK);
    }

    /// <summary>
    /// Same steps as the Forza add handler, with a different device subkey in both registry hives.
    /// </summary>
    public void onRBR_RegEdit_Add(object sender, MouseEventArgs e) {
        WR_RegEdit write_regedit = new WR_RegEdit();
        byte[] gecnew = new byte[] { 0x43, 0x00, 0x88, 0x01, 0xFE, 0x00, 0x00, 0x00 };
        write_regedit.write(@"HKEY_CURRENT_USER\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_0483&PID_0522", "OEMData", gecnew, Microsoft.Win32.Registry.CurrentUser);
        write_regedit.write(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\MediaProperties\PrivateProperties\Joystick\OEM\VID_0483&PID_0522", "OEMData", gecnew, Microsoft.Win32.Registry.LocalMachine);

        MessageBox.Show(Ct.str[291], "", MessageBoxButtons.OK);
    }
}
