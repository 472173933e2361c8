/*
 * Builds the home page's motor panel, featured-game panel and game cards, then routes clicks on
 * them to other screens. Each class is built once by Set; its fields must be assigned before that.
 * The motor panel lays out an angle dial, two slider bars, local and cloud FFB configuration
 * panels and status labels. The featured-game panel is refreshed by Update from the first entry of
 * Chome_game.home_game_card. Game cards derive a Steam id, name and cover image from their launch
 * path. Several fields are static, so every instance of a class shares them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// 主頁左側面板的具體功能
public partial class Chome_motor
{
    public Point location = new Point();

    /// 總面板
    public MyLabelFixedB @base = new MyLabelFixedB();
    public Control parent = new Control();
    
    /// 力矩和角度設置
    public TrackBarA total_force = new TrackBarA();
    public TrackBarA wheel_angle = new TrackBarA();

    /// 角度顯示和設置
    public Cangle angle = new Cangle();

    /// <summary>
    /// Static, so every Chome_motor instance shares these two configuration panels; calling Set on
    /// a second instance rebuilds the same objects.
    /// </summary>
    public static CconfigurationD_local configurationF_local = new CconfigurationD_local();

    public static CconfigurationD_cloud configurationF_cloud = new CconfigurationD_cloud();

    //定義設置項目
    public static MyLabel[] label;
    
    /// 設置總面板
    public void Set()
    {
        @base.Parent = this.parent;

        /// 設置尺寸
        @base.Size = new Size(521, 173);
        /// 設置位置
        @base.Location = this.location;
        /// 設置背景透明度
        @base.ForeColor = Color.FromArgb(50, 255, 255, 255);
        /// 設置圓角
        @base.radius = 15;
        // 設置直線筆桿寬度
        @base.penwidth = 2;
        /// 激活設置
        @base.Set();

        /// 初始化FFB設置位置
        configurationF_local.location = new Point(289, 119);
        // The local panel is built inside @base so its Set can create its controls. Its
        // confgs.@base is then moved into Chome_panel.@base, converting its position to outer
        // coordinates by adding this.location. For example, a location of (20, 300) places it at
        // (319, 236).
        configurationF_local.parent = this.@base;
        /// 激活FFB設置
        configurationF_local.Set();
        /// 修改位置並綁定面板
        configurationF_local.confgs.@base.Location = new Point(this.location.X + 299, this.location.Y - 64);
        //修改父對象為外部
        configurationF_local.confgs.@base.Parent = Chome_panel.@base;
        //重置圓形指針位置
        {
            //吸底的間距
            int distance = configurationF_local.confgs.itemA.@base.Height / 2;
            //修改位置
            configurationF_local.confgs.itemA.textl.Top = distance
                            - configurationF_local.confgs.itemA.textl.Height / 2+2;
        }

        /// 初始化FFB設置位置
        configurationF_cloud.location = new Point(289, 119);
        // Same steps as the local panel, except Set gets false and an empty array. The block that
        // follows centres textl vertically with a 2px drop: Top = Height/2 − textl.Height/2 + 2,
        // so a height of 40 and a text height of 16 give 14.
        configurationF_cloud.parent = this.@base;
        /// 激活FFB設置
        configurationF_cloud.Set(false, new string[]{});
        /// 修改位置並綁定面板
        configurationF_cloud.confgs.@base.Location = new Point(this.location.X + 299, this.location.Y - 64);
        //修改父對象為外部
        configurationF_cloud.confgs.@base.Parent = Chome_panel.@base;
        //重置圓形指針位置
        {
            //吸底的間距
            int distance = configurationF_cloud.confgs.itemA.@base.Height / 2;
            //修改位置
            configurationF_cloud.confgs.itemA.textl.Top = distance
                            - configurationF_cloud.confgs.itemA.textl.Height / 2+2;
        }

        //通用角度設置
        angle.parent = @base;
        angle.location = new Point(18, 18);
        // Setangle runs first; the sizes below then force the base and both layers to 137×137,
        // whatever Setangle chose.
        angle.Setangle();
        angle.@base.Size = new Size(137, 137);
        angle.layer1.Size = new Size(137, 137);
        angle.layer2.Size = new Size(137, 137);
        angle.start = true;

        //個性化設置顯示的文字
        angle.layer1.Font = new Font("Source Han Sans SC Medium", 11.536842f);
        // Fonts are replaced before the centring code below reads the label widths, so the
        // positions use the widths current after this change.
        angle.label1.Font = new Font("Source Han Sans SC Heavy", 19.468422f);
        angle.label2.Font = new Font("Source Han Sans SC Normal", 9.373684f);

        //顯示的文字
        //计算文字位置
        int label1_width = angle.label1.Width / 2;
        // Horizontal centre with a fixed rightward nudge, using integer half-widths. With a base
        // width of 137 and a label width of 60: 68 − 30 + 10.8 = 48.8, truncated to 48.
        angle.label1.Location = new Point((int)((angle.@base.Width / 2 - label1_width) + 10.815789699554443f), 46);
        
        int label2_width = angle.label2.Width / 2;
        // Same centring with a smaller nudge. A label width of 40 gives 68 − 20 + 3.6 = 51.6,
        // truncated to 51.
        angle.label2.Location = new Point((int)((angle.@base.Width / 2 - label2_width) + 3.6052632331848145f), 79);


        //力矩設置
        {
            /// 指針顯示文本內容
            total_force.text = Ct.str[61];
            /// 修改位置
            total_force.location = new Point(183, 4);
            /// 設置圖片
            total_force.png1 = "home_force2";
            // Image names, text, index and str are all set before SetTrackBarA reads them; the
            // size tweaks after it override what it laid out.
            total_force.png2 = "trackbarA2";
            total_force.png3 = "home_force1";
            /// 儲存索引
            total_force.index = 1;
            /// 儲存提醒文字
            total_force.str = Ct.str[219] +
                                "\n"
                                +
                                Ct.str[220] +
                                "\n ";
            /// 激活設置
            total_force.SetTrackBarA(this.@base);
            /// 細調指針軌跡寬度1
            total_force.trackbarA1.Width = 312;
            /// 細調指針軌跡寬度2
            total_force.base_panel.Width = 314;
            // 細調指針軌跡尺寸
            total_force.trackbarA4.Size = total_force.trackbarA1.Size;
            // trackbarA4 copies trackbarA1 after A1 was widened to 312, so both end up the same
            // width; trackbarA5 copies trackbarA2 the same way.
            total_force.trackbarA5.Size = total_force.trackbarA2.Size;
            //右置貼緊軌跡尾部
            total_force.percentage_panel.Left = 250;
            // The textbox panel takes the percentage panel's position, so both sit at Left 250
            // near the track's end.
            total_force.textbox_panel.Location = total_force.percentage_panel.Location;
        }
            
        //角度設置
        {
            /// 指針顯示文本內容
            wheel_angle.text = Ct.str[62];
            /// 修改位置
            wheel_angle.location = new Point(183, 65);
            /// 設置圖片
            wheel_angle.png1 = "home_force4";
            // Mirrors the force slider 61px lower (y 65 against 4), with index 0 and three help
            // lines instead of two.
            wheel_angle.png2 = "trackbarA2";
            wheel_angle.png3 = "home_force3";
            /// 儲存索引
            wheel_angle.index = 0;
            /// 儲存提醒文字
            wheel_angle.str = Ct.str[231] +
                                "\n"
                                +
                                Ct.str[232] +
                                "\n" +
                                Ct.str[233] +
                                "\n ";
            /// 激活設置
            wheel_angle.SetTrackBarA(this.@base);
            /// 細調指針軌跡寬度1
            wheel_angle.trackbarA1.Width = 312;
            /// 細調指針軌跡寬度2
            wheel_angle.base_panel.Width = 314;
            // 細調指針軌跡尺寸
            wheel_angle.trackbarA4.Size = wheel_angle.trackbarA1.Size;
            // Copied after trackbarA1's width change, as in the force slider.
            wheel_angle.trackbarA5.Size = wheel_angle.trackbarA2.Size;
            //右置貼緊軌跡尾部
            wheel_angle.percentage_panel.Left = 250;
            // Puts the text box over the percentage readout.
            wheel_angle.textbox_panel.Location = wheel_angle.percentage_panel.Location;
        }

        //點擊角度顯示跳轉到詳情
        angle.@base.MouseDown += new MouseEventHandler(ShowDetails);
        // The base and both stacked layers get the handler, so a click reaches ShowDetails
        // whichever layer is on top.
        angle.layer1.MouseDown += new MouseEventHandler(ShowDetails);
        angle.layer2.MouseDown += new MouseEventHandler(ShowDetails);
        
        /// 初始化設置項目
        label = new MyLabel[
                    3
                ];
        /// 逐個構造
        for (int i = 0; i < label.Length; i++)
        {
            // label is static and is replaced by a new three-element array on every Set.
            label[i] = new MyLabel();
            label[i].Parent = @base;
        }
        {
            /// 設置遊戲狀態紅圓圈
            ((Label)label[0]).AutoSize = false;
            ((Label)label[0]).BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
            // An 8×8 red state icon in the bottom-left corner, next to the text label at x 22.
            label[0].Location = new Point(10, 155);
            label[0].Size = new Size(8, 8);

            /// 設置遊戲狀態文字
            ((Label)label[1]).AutoSize = true;
            ((Label)label[1]).Text = Ct.str[21];
            // Status text set from Ct.str[21]; AutoSize lets it grow to fit.
            label[1].Font = new Font("Source Han Sans SC Normal", 7.5f);
            label[1].Location = new Point(22, 152);
            label[1].ForeColor = Color.White;

            // 分割豎線
            ((Label)label[2]).AutoSize = false;
            // A 2px divider at x 177, between the dial's right edge (18 + 137 = 155) and the
            // sliders at x 183.
            label[2].Location = new Point(177, 14);
            label[2].Size = new Size(2, 145);
            label[2].BackColor = Color.FromArgb(25, 255, 255, 255);
        }
        

        /// 激活面板（強制）
        Update();
    }
    
    /// 整體呈現
    public void ShowDetails(Object sender, MouseEventArgs e)
    {
        //调整顶部和左侧背景透明度
        center_form.dockB.Motor(sender,e);

        //切换到对应栏目
        center_form.dockA.Device(sender,e);
        
        // Keeps this instance reachable until the handler has finished.
        GC.KeepAlive(this);
    }
}

/// <summary>
/// The featured-game panel. It shows the first home game card, launches it, and opens its detail
/// view.
/// </summary>
public class Chome_game_1
{
    /// 位置參數
    public Point location = new Point(0, 0);
    public Control parent = new Control();
    /// <summary>
    /// Static, as are label and configurationF, so all instances share one panel; Update
    /// re-attaches it to the calling instance's parent.
    /// </summary>
    public static MyPanel @base = new MyPanel();  // 總面板

    /// 界面圖片
    public MyPictureBox page_pic = new MyPictureBox();

    public static MyLabel[] label;  // 定義設置項目
    public static CconfigurationF configurationF = new CconfigurationF();
    
    /// 設置總面板
    public void Set()
    {
        /// 設置位置
        @base.Location = location;
        /// 設置尺寸
        @base.Size = new Size(415, 230);

        /// 設置背景
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/home/game1.png");

        //按鍵事件
        {
            // Moving the mouse over the panel focuses it (see ShowRun); the LostFocus handler does
            // nothing.
            @base.MouseMove += ShowRun;
            @base.LostFocus += HideRun;
        }
        /// 界面圖片
        {
            page_pic.Size = new Size(413, 133);
            page_pic.Location = new Point(1, 1);
            // The picture covers the top 133px of the 230px panel, inset by 1px.
            page_pic.Image = new Bitmap(Application.StartupPath + "/images/home/game2.png");
            //按鍵事件
            {
                page_pic.MouseMove += new MouseEventHandler(ShowRun);
                page_pic.LostFocus += new EventHandler(HideRun);
            }
            // A click on the picture opens the game detail view.
            page_pic.MouseDown += new MouseEventHandler(onJumpToDetial);
        }

        /// 設置FFB設置
        configurationF.parent = @base;
        configurationF.location = new Point(10, 120);
        configurationF.Set();
        configurationF.configurationF_cloud.confgs.@base.Location = new Point(140, 66);
        // Both configuration panels get the same position. Update later moves them to
        // Chome_panel.@base, where these coordinates apply.
        configurationF.configurationF_local.confgs.@base.Location = new Point(140, 66);

        /// 初始化設置項目
        label = new MyLabel[
                    4
                ];
        /// 逐個構造
        for (int i = 0; i < label.Length; i++)
        {
            label[i] = new MyLabel();
            // Every label starts inside page_pic; label[0] is moved out below.
            label[i].Parent = page_pic;
        }
        {
            /// 設置啟動圖標
            ((Label)label[0]).AutoSize = false;
            ((Label)label[0]).BackgroundImage = new Bitmap(Application.StartupPath + "/images/game_panel/start_icon.png");
            label[0].Location = new Point(345, 160);
            label[0].Size = new Size(60, 60);
            // At y 160 the icon lies below page_pic's bottom edge (1 + 133 = 134), so it is moved
            // to @base to stay visible.
            label[0].Parent = @base;
            label[0].MouseDown += new MouseEventHandler(RunGame);

            //頂部描述
            ((Label)label[1]).AutoSize = true;
            ((Label)label[1]).Text = Ct.str[53];
            label[1].Font = new Font("Source Han Sans SC Normal", 13.5f);
            label[1].Location = new Point(15, 20);
            label[1].ForeColor = Color.White;

            //底部描述
            ((Label)label[2]).AutoSize = true;
            ((Label)label[2]).Text = Ct.str[52];
            label[2].Font = new Font("Source Han Sans SC Normal", 12, FontStyle.Regular);
            label[2].Location = new Point(15, 90);
            label[2].ForeColor = Color.White;

            //使用时间显示
            ((Label)label[3]).AutoSize = true;
            ((Label)label[3]).Text = "00:00:00";
            label[3].Font = new Font("Source Han Sans SC Normal", 24, FontStyle.Regular);
            label[3].Location = new Point(15, 47);
            label[3].ForeColor = Color.White;

            //隐藏
            label[2].Hide();
            // The bottom description and the timer are created but start hidden.
            label[3].Hide();
        }
        
        // The flag Update checks; until Set has run, Update returns at once.
        Module1.game_1_exist = true;

        GC.KeepAlive(this);
    }
    
    public void Update()
    {
        // Nothing to refresh before Set has built the controls.
        if(!Module1.game_1_exist)
        {
            return ;
        }
        
        //画面常驻时更改指定启动文件
        if(Chome_game.home_game_card.Length != 0 && Chome_game.home_game_card[0].path.Contains("steam://rungameid/"))
        {
            // A Steam launch path uses the card's parsed numeric id. Other paths get an id
            // generated from the name. An empty card array leaves GAMEID and the title unchanged.
            Module1.GAMEID = Chome_game.home_game_card[0].gameid;
        }
        else if(Chome_game.home_game_card.Length != 0)
        {
            //生成ID
            Module1.GAMEID = Module1.GenerateIdByName(Chome_game.home_game_card[0].game_name);
        }
        if(Chome_game.home_game_card.Length != 0)
            ((Label)label[1]).Text = Chome_game.home_game_card[0].game_name;

        //面板顯示
        @base.Parent = this.parent;
        // Re-attached on every call because @base and page_pic are shared; the caller's parent
        // decides where they appear.
        page_pic.Parent = @base;

        //FFB设置
        //修改父對象為外部
        configurationF.configurationF_local.confgs.@base.Parent = Chome_panel.@base;
        // Moves both configuration panels out to the outer panel again before refreshing them.
        configurationF.configurationF_cloud.confgs.@base.Parent = Chome_panel.@base;

        configurationF.Update();

        //更改面板背景
        if(Chome_game.home_game_card.Length != 0)
        {
            try
            {
                //Steam来源的库文件
                if(Chome_game.home_game_card[0].path.Contains("steam://"))
                {
                    page_pic.BackgroundImage = new Bitmap(
                                Application.StartupPath
                                +
                                $"/game/images/steam/{Chome_game.home_game_card[0].gameid_str}_library_hero.jpg"  // 560 259
                            );
                }
                else
                {
                    page_pic.BackgroundImage = new Bitmap(
                                Application.StartupPath
                                +
                                $"/game/images/added/{Chome_game.home_game_card[0].game_name}_library_hero.jpg"  // 560 259
                            );
                }
            }
            //引发错误
            catch(ArgumentException)
            {
                ;
            }
        }

        // Keeps the panel above its siblings after it is re-attached.
        @base.BringToFront();
        
        GC.KeepAlive(this);
    }
    
    /// 整體呈現
    public void ShowRun(Object sender, MouseEventArgs e)
    {
        // Focusing the panel on hover lets a later focus change raise its LostFocus handler.
        @base.Focus();
        GC.KeepAlive(this);
    }
    public void HideRun(Object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Launches the first entry of Cgame_list.game_card.
    /// </summary>
    public void RunGame(Object sender, MouseEventArgs e)
    {
        //在详情里
        if(Module1.game_detail_exist && Cgame_detail.isOpened)
        {
            // While the detail view is open, launching goes through the detail view's method and
            // returns without refreshing the home list.
            Cgame_list.game_card[0].OpenURL_Detail(sender, e);
            
            GC.KeepAlive(this);
            return ;
        }
        
        //正常位置
        Cgame_list.game_card[0].OpenURL(sender, e);
        
        // After a normal launch, the home game list is refreshed.
        Chome_game.Update();
        
        GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Switches the dock to the game page, then opens the detail view of the first entry in
    /// Cgame_list.game_card.
    /// </summary>
    public void onJumpToDetial(Object sender, MouseEventArgs e)
    {
        //调整顶部和左侧背景透明度
        center_form.dockA.Game(sender, e);
        //下面加载
        Cgame_list.game_card[0].ShowDetail(sender, e);

        GC.KeepAlive(this);
    }
}

public partial class Chome_game_card
{
    public Point location = new Point(0, 0);  // 總位置參數
    public Control parent = new Control();  // 父對象參數
    public MyLabel page_pic = new MyLabel();  // 界面圖片
    public MyLabel move_pic = new MyLabel();  // 背景圖片
    public MyLabel runb = new MyLabel();  // 狀態點
    /// <summary>
    /// Must be non-null before Set runs, because Set calls path.Contains.
    /// </summary>
    public string path;  // 遊戲啟動路徑
    public string game_name;  // 遊戲名稱
    /// <summary>
    /// The numeric text after the Steam prefix; it names the Steam image files.
    /// </summary>
    public string gameid_str;
    /// <summary>
    /// Stays 0 for non-Steam paths, or when parsing fails.
    /// </summary>
    public int gameid = 0;
    public int index = 0;  // 遊戲編號

    /// 設置參數
    public void Set()
    {
        /// 設置位置
        page_pic.Location = location;
        /// 設置尺寸
        page_pic.Size = new Size(200, 230);
        /// 设置焦点
        {
            // Hovering shows the run overlay.
            page_pic.MouseMove += new MouseEventHandler(ShowRun);
        }
        /// 綁定父對象
        parent.Controls.Add(page_pic);

        /// 設置暫停圖片尺寸
        move_pic.Size = page_pic.Size;
        /// 設置暫停圖片
        move_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/home/run.png");
        // The overlay hides when it loses focus. ShowRun focuses it when showing it, so moving
        // focus elsewhere hides it again.
        move_pic.LostFocus += new EventHandler(HideRun);
        /// 設置暫停背景色
        move_pic.BackColor = Color.Transparent;
        /// 設置焦點
        {
            // A click on the overlay opens the game's detail view.
            move_pic.MouseDown += new MouseEventHandler(onJumpToDetial);
        }
        /// 綁定父對象
        page_pic.Controls.Add(move_pic);

        /// 設置啟動按鍵
        /// 設置啟動按鍵
        runb.Name = "ManualHide";  // 用於控制隱藏
        /// 設置啟動位置
        runb.Location = new Point(120, 175);
        /// 設置啟動尺寸
        runb.Size = new Size(70, 40);
        /// 綁定父對象
        move_pic.Controls.Add(runb);
        /// 事件函數
        runb.MouseDown += new MouseEventHandler(RunGame);

        /// 開始隱藏
        move_pic.Hide();
        
        /// 設置界面背景
        try
        {
            //Steam来源的库文件
            if(path.Contains("steam://rungameid/"))
            {
                string s = this.path.Replace("steam://rungameid/", "");
                this.gameid_str = s;
                string b = s.Replace("\n", "");
                this.gameid_str = b;
                // The id must contain only digits, or the conversion throws out of Set; an id too
                // large for an int is caught below.
                this.gameid = Convert.ToInt32(b);
                // Runs after gameid is parsed, so the lookup uses the new id. Non-Steam cards must
                // have game_name set beforehand, since their image path uses it.
                this.game_name = GetGameName();

                ((Label)page_pic).BackgroundImage = new Bitmap(Application.StartupPath + $"/game/images/steam/{gameid_str}_library_600x900.jpg");
            }
            else
            {
                ((Label)page_pic).BackgroundImage = new Bitmap(
                            Application.StartupPath
                            +
                            $"/game/images/added/{game_name}_library_600x900.jpg"  // 560 259
                        );
            }
        }
        //引发错误
        catch(ArgumentException)
        {
            // A missing image file leaves the card without a background.
            ;
        }
        catch(OverflowException)
        {
        }
        
        GC.KeepAlive(this);
    }

    /// 整體呈現
    public void ShowRun(Object sender, MouseEventArgs e)
    {
        // Shows and focuses the overlay only while it is hidden, so repeated MouseMove events do
        // not refocus it.
        if (!move_pic.Visible)
        {
            move_pic.Show();
            move_pic.Focus();
        }
        
        GC.KeepAlive(this);
    }
    
    public void onJumpToDetial(Object sender, MouseEventArgs e)
    {
        //调整顶部和左侧背景透明度
        center_form.dockA.Game(sender, e);
        //下面加载

        for(int game_i = 0; game_i < Cgame_list.game_card.Length; game_i++)
        {
            // Matches by name, so every list card with an equal name opens its detail; with no
            // match nothing opens.
            if(Cgame_list.game_card[game_i].game_name == this.game_name)
            {
                Cgame_list.game_card[game_i].ShowDetail(sender, e);
            }
        }

        GC.KeepAlive(this);
    }


    public void HideRun(Object sender, EventArgs e)
    {
        // Hides the overlay again when it loses focus.
        move_pic.Hide();
        
        GC.KeepAlive(this);
    }

    
    
    //steam://rungameid/386140
    public string GetGameName()
    {
        // Looks up gameid in a fixed table of Steam ids and titles. An unknown id returns
        // "Failed", which Set stores as game_name and onJumpToDetial then compares by name.
        int target_id = this.gameid;

        if(target_id == 244210)
        {
            return "Assetto Corsa";
        }
        else if(target_id == 234630)
        {
            return "Project Cars 1";
        }
        else if(target_id == 378860)
        {
            return "Project Cars 2";
        }
        else if(target_id == 310560)
        {
            return "Dirt Rally";
        }
        else if(target_id == 690790)
        {
            return "Dirt Rally 2";
        }
        else if(target_id == 421020)
        {
            return "Dirt 4";
        }
        else if(target_id == 1038250)
        {
            return "Dirt 5";
        }
        else if(target_id == 805550)
        {
            return "Assetto Corsa Competizione";
        }
        else if(target_id == 958400)
        {
            return "Project Cars 3";
        }
        else if(target_id == 635260)
        {
            return "CarX Drift Racing Online";
        }
        else if(target_id == 493490)
        {
            return "City Car Driving";
        }
        else if(target_id == 227300)
        {
            return "Euro truck simulator 2";
        }
        else if(target_id == 388990)
        {
            return "Automobilista Beta";
        }
        else if(target_id == 431600)
        {
            return "Automobilista";
        }
        else if(target_id == 1066890)
        {
            return "Automobilista 2";
        }
        else if(target_id == 266410)
        {
            return "iRacing";
        }
        else if(target_id == 211500)
        {
            return "Raceroom Racing Experience";
        }
        else if(target_id == 339790)
        {
            return "Rfactor 1";
        }
        else if(target_id == 365960)
        {
            return "Rfactor 2";
        }
        else if(target_id == 284160)
        {
            return "Beam NG Driver";
        }
        else if(target_id == 928600)
        {
            return "F1 2019";
        }
        else if(target_id == 1551360)
        {
            return "Forza Horizon 5";
        }
        else if(target_id == 273840)
        {
            return "Stock Car Extreme";
        }
        else if(target_id == 406350)
        {
            return "KartKraft";
        }
        else if(target_id == 737800)
        {
            return "F1 2018";
        }
        else if(target_id == 1080110)
        {
            return "F1 2020";
        }
        else if(target_id == 1134570)
        {
            return "F1 2021";
        }
        else if(target_id == 1462810)
        {
            return "WRC 10";
        }
        else if(target_id == 1692250)
        {
            return "F1 22";
        }
        else if(target_id == 2108330)
        {
            return "F1 23";
        }

        // Returned for any id not listed, including 0.
        return "Failed";
    }
}
