using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class Cgame_detail
{
    /// <summary>
    /// Outer 1100x668 box on parent; a mouse-down anywhere on it closes the detail through
    /// HideDetail.
    /// </summary>
    public MyPictureBox @base;
    public MyPanel base1;
    public MyPictureBox base2;
    public Control parent;
    public Point location;
    /// <summary>
    /// Static, so each Set call replaces the array and the most recently built detail owns the
    /// labels.
    /// </summary>
    public static MyLabel[] l; //label
    public MyLabelCP[] lp;
    public string path;
    public string game_name;
    public string gameid_str;
    /// <summary>
    /// Shared by all instances; each Set moves it into that instance's base1 and sets it up again.
    /// </summary>
    public static CconfigurationF configurationF = new CconfigurationF();
    public int index;

    /// <summary>
    /// Cleared by HideDetail; nothing in this class sets it to true.
    /// </summary>
    public static bool isOpened = false;

    public Cgame_detail()
    {
        this.@base = new MyPictureBox();
        this.base1 = new MyPanel();
        this.base2 = new MyPictureBox();
        this.parent = new Control();
        this.location = new Point(100, 32);
    }

    /// <summary>
    /// Fields must be assigned before calling Set. path must be non-null because Replace is called
    /// on it. parent must be the real host, otherwise the overlay goes into the placeholder Control
    /// from the constructor.
    /// </summary>
    public void Set()
    {
        parent.Controls.Add(this.@base);
        this.@base.Location = location;
        this.@base.Size = new Size(1100, 668);
        this.@base.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HideDetail);

        #region 详情背景面板
        @base.Controls.Add(this.base1);


        this.base1.Location = new Point(18, 18);
        this.base1.BackColor = Color.Black;
        this.base1.Controls.Add(base2);
        this.base1.Size = new Size(1060, 630);
        // Must follow the Size assignment, because OnPaint sizes its bitmap from base1's current
        // width and height.
        this.base1.BackgroundImage = this.OnPaint();
        this.base2.Image = new Bitmap(Application.StartupPath + @"/images/game_panel/detail_base.png");
        this.base2.Size = new Size(1056, 344);
        this.base2.Location = new Point(2, 2);
        #endregion
    
        #region label

        l = new MyLabel[14];
        for (int i = 0; i < l.Length; i++)
        {
            l[i] = new MyLabel();
            l[i].AutoSize = true;
            this.base2.Controls.Add(l[i]);
            // Alpha 0 lets the header image show through behind the label text.
            l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            l[i].ForeColor = Color.White;
        }

        #region 关闭按钮
        // AutoSize is turned off so the fixed 38x38 size holds for the close icon.
        l[0].AutoSize = false;
        l[0].Location = new Point(1004, 20);
        l[0].Size = new Size(38, 38);
        l[0].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/close_icon.png");
        l[0].MouseDown += new System.Windows.Forms.MouseEventHandler(this.HideDetail);
        #endregion
        #region 标题
        l[1].Location = new Point(18, 215);
        l[1].Font= new Font("Source Han Sans SC Medium", 31.5f);
        l[1].Text = this.game_name;
        #endregion
        #region 路径
        l[2].Location = new Point(18, 280);
        l[2].Font = new Font("Source Han Sans SC Normal", 14);
        // Removes line breaks so the path shows on a single line.
        path = path.Replace("\n", "");
        l[2].Text = path;
        #endregion
        #region 开始游戏
        l[3].AutoSize = false;
        l[3].Location = new Point(842, 538);
        l[3].Size = new Size(200, 52);
        l[3].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/start_game_icon.png");
        // Setting Parent moves the button from base2 to base1, so its location counts in base1
        // coordinates below the header image.
        l[3].Parent = this.base1;

        l[4].Location = new Point(85, 12);
        l[4].Font = new Font("Source Han Sans SC Medium", 12f);
        l[4].Text = Ct.str[50];//"开始游戏";
        l[4].ForeColor = Color.Red;
        // Made a child of the button, so (85, 12) is measured inside the 200x52 button.
        l[4].Parent = l[3];
        #endregion
        #region 未安装
        l[5].Parent = this.base1;
        // Placed under the start button: 842+67 = 909 across and 538+52+7 = 597 down.
        l[5].Location = new Point(l[3].Left+67, l[3].Bottom+7);
        l[5].Font = new Font("Source Han Sans SC Medium", 12f);
        l[5].Text = Ct.str[51]+"...";//"未安装...";
        l[5].ForeColor = Color.FromArgb(140, 255, 255, 255);
        l[5].Hide();
        #endregion

        #region 最近玩过
        l[6].Font = new Font("Source Han Sans SC Medium", 24f,FontStyle.Italic);
        l[6].Font = new Font("Source Han Sans SC Medium", 24f); 
        l[6].Text = "00:00:00";
        l[6].Top = 230;
        // Right-aligns the text. With AutoSize, Width is measured after Text is set, so Left =
        // 1056 - 13 - Width.
        l[6].Left = this.base2.Width - 13 - l[6].Width;

        l[7].Font = new Font("Source Han Sans SC Medium", 12f);
        l[7].Text = Ct.str[52]; //"最近2周游戏时长";
        l[7].Top = 285;
        // Right-aligned the same way with a 20 px margin, so it sits slightly left of the time
        // above it.
        l[7].Left = this.base2.Width - 20 - l[7].Width;
        #endregion


        #region 组合键
        l[8].AutoSize = false;//界面2
        l[8].Location = new Point(842, 468);
        l[8].Size = new Size(200, 52);
        l[8].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/start_game_icon.png");
        l[8].Parent = this.base1;
        
        l[9].Location = new Point(85, 12);
        l[9].Font = new Font("Source Han Sans SC Medium", 12f);
        l[9].Text = Ct.str[289];//"组合键";
        l[9].ForeColor = Color.Red;
        l[9].Parent = l[8];


        
        
        l[10].AutoSize = false;//界面3
        l[10].Location = new Point(600, 538);
        l[10].Size = new Size(200, 52);
        l[10].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/start_game_icon.png");
        l[10].Parent = this.base1;
        l[11].Location = new Point(85, 12);
        l[11].Font = new Font("Source Han Sans SC Medium", 12f);
        l[11].Text = Ct.str[290];// "推荐模式";
        l[11].ForeColor = Color.Red;
        l[11].Parent = l[10];




        l[12].AutoSize = false;//界面4
        l[12].Location = new Point(600, 468);
        l[12].Size = new Size(200, 52);
        l[12].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/start_game_icon.png");
        l[12].Parent = this.base1;
        l[13].Location = new Point(85, 12);
        l[13].Font = new Font("Source Han Sans SC Medium", 12f);
        l[13].Text = Ct.str[292];// "游戏配置文件";
        l[13].ForeColor = Color.Red;
        l[13].Parent = l[12];



        // Play time, the extra buttons and their captions start hidden; the close icon, title,
        // path and start button remain visible.
        l[6].Hide();
        l[7].Hide();

        l[8].Hide();
        l[9].Hide();
        l[10].Hide();
        l[11].Hide();
        l[12].Hide();
        l[13].Hide();


        #endregion




        #endregion

        #region label[]

        this.lp = new MyLabelCP[2];

        for (int i = 0; i < 2; i++)
        {
            this.lp[i] = new MyLabelCP();
            this.base1.Controls.Add(this.lp[i]);
            this.lp[i].ForeColor = Color.FromArgb(56, 255, 255, 255);
            this.lp[i].BackColor = Color.FromArgb(0, 255, 255, 255);
        }
        #region 游戏配置
        this.lp[0].Text = Ct.str[46];// "游戏配置";
        this.lp[0].Image = new Bitmap(Application.StartupPath + @"/images/game_panel/game_set_icon.png");
        this.lp[0].Set();
        this.lp[0].Location = new Point(900, 480);
        #endregion

        #region 修改路径
        this.lp[1].Text = Ct.str[47];// "修改路径";
        this.lp[1].Image = new Bitmap(Application.StartupPath + @"/images/game_panel/change_icon.png");
        this.lp[1].Set();
        this.lp[1].Location = new Point(930, 350);
        // ChangePath is attached both to lp[1] and to its l member.
        this.lp[1].l.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChangePath);
        this.lp[1].MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChangePath);
        #endregion

        this.lp[0].Hide();
        this.lp[1].Hide();
        #endregion

        #region 背景图片显示
        try
        {
            // Steam entries load the header image by gameid_str. Other entries load it by
            // game_name, and only they show the change-path control.
            if (path.Contains("steam://"))
            {
                this.base2.BackgroundImage = new Bitmap(Application.StartupPath + @"/game/images/steam/" + this.gameid_str + "_library_hero.jpg");
            }
            else
            {
                this.lp[1].Show();
                this.base2.BackgroundImage = new Bitmap(Application.StartupPath + @"/game/images/added/" + this.game_name + "_library_hero.jpg");
            }
        }
        catch (ArgumentException) { }
        #endregion


        // Built hidden, so Set alone does not display the detail.
        this.@base.Hide(); // 未打开
        // Docks the shared configuration panel inside this panel at (20, 495).
        configurationF.parent = this.base1;
        Point point = new Point(20, 495);

        configurationF.location = point;
        configurationF.Set();

        GC.KeepAlive(this);
    } 
    public void HideDetail(object sender, MouseEventArgs e)
    {
        this.@base.Hide();
        // Sending it to the back stops the hidden overlay from sitting above parent's other
        // controls. The refresh then repaints the area it covered.
        this.@base.SendToBack();
        parent.Refresh();

        // The flag is consumed here, so the list is refreshed at most once per close and the flag
        // is cleared either way.
        if (Module1.need_update == true)
            Cgame_list.Update();
        Module1.need_update = false;
        isOpened = false;
        GC.KeepAlive(this);
    }



    /// <summary>
    /// Returns a base1-sized bitmap, 1060x630 after Set sizes the panel. The whole area is first
    /// filled with a red gradient from opaque at the top to alpha 25 near the bottom, ending at y =
    /// Height - 2. A black fill inset by 2 px then covers the middle, leaving a 2 px gradient
    /// frame.
    /// </summary>
    public Bitmap OnPaint()
    {
        Graphics graphics;
        Bitmap image;
        LinearGradientBrush linearGradientBrush;
        Color c2 = Color.FromArgb(25, 255, 0, 0);
        Color c1 = Color.FromArgb(255, 255, 0, 0);
        linearGradientBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.base1.Height - 2), c1, c2);  //若背景同色将一定透明度
        image = new Bitmap(this.base1.Width, this.base1.Height);
        graphics = Graphics.FromImage(image);
        graphics.FillRectangle(linearGradientBrush, 0, 0, this.base1.Width, this.base1.Height);
        // With both ends black, the second gradient paints solid black.
        c1 = c2 = Color.Black;
        linearGradientBrush = new LinearGradientBrush(new Point(0, 0), new Point(0, this.base1.Height - 2), c1, c2);  //若背景同色将一定透明度
        graphics.FillRectangle(linearGradientBrush, 2, 2, this.base1.Width - 4, this.base1.Height - 4);
        // The Graphics is released, but the bitmap stays alive because the caller uses it as
        // base1's background.
        if (graphics != null) graphics.Dispose();
        GC.KeepAlive(this);
        return image;
    }

}
