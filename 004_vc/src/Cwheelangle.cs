/*
 * Builds a tab box with three tabs whose pages hold a Cauto, Ccommon or Cpersonalize panel, plus a
 * field showing 900° that becomes an edit box when pressed. Set builds everything inside base1 and
 * base2 and starts on the common tab. Each tab handler swaps the background, makes its own tab
 * look selected by hiding that tab's dim label, and shows one page by its position in base2's
 * child list. SetFeature reveals and focuses the edit box; OnKeyDown moves focus away on Enter,
 * which leads to OnLostFocus. parent and location must be set before Set.
 */
using System;
using System.Drawing;

using System.Windows.Forms;


using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Xml.Linq;


public partial class Cwheelangle
{
    public MyPanel base1 = new MyPanel();
    public MyPanel base2 = new MyPanel();
    public MyPanel base3 = new MyPanel();


    /// <summary>
    /// Tab strips along the top of base2; Set hides auto_pnlA, leaving the common and personalize
    /// tabs and the 900° field visible.
    /// </summary>
    public MyPanel auto_pnlA = new MyPanel();
    public MyPanel common = new MyPanel();
    public MyPanel personalize = new MyPanel();
    public MyPanel show = new MyPanel();

    public MyLabel autol_off = new MyLabel();
    public MyLabel autol_on = new MyLabel();

    public MyLabel commonl_off = new MyLabel();
    public MyLabel commonl_on = new MyLabel();

    public MyLabel personalizel_off = new MyLabel();
    public MyLabel personalizel_on = new MyLabel();

    public MyLabel showl_off = new MyLabel();
    public MyLabel showl_on = new MyLabel();
    
    /// <summary>
    /// Edit box inside showl_on, limited to four characters.
    /// </summary>
    public MyTextBoxA textbox = new MyTextBoxA();

    /// <summary>
    /// Page panels placed in base2 by Set; the tab handlers show one at a time.
    /// </summary>
    public Cauto auto_pnlB = new Cauto();

    public Ccommon commonB = new Ccommon();
   
    public Cpersonalize trackbarC = new Cpersonalize();



    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public Point location = new Point(0, 0);


    /*! \brief Set the panel in each page, panel path and all pictures in this panel.

    */
    public void Set()
    {
        // Order matters: the four tab strips become base2's children 0 to 3, so whatever the three
        // Set calls below add comes next, and the tab handlers reach it by index 4, 5 and 6.
        parent.Controls.Add(base1);
        base1.Controls.Add(base2);
        base2.Controls.Add(auto_pnlA);
        base2.Controls.Add(common);
        base2.Controls.Add(personalize);
        base2.Controls.Add(show);

        
        // Each tab's dim label is added before its bright one, so it lies on top; hiding it
        // reveals the bright label.
        auto_pnlA.Controls.Add(autol_off);
        auto_pnlA.Controls.Add(autol_on);
        auto_pnlA.Hide();

        common.Controls.Add(commonl_off);
        common.Controls.Add(commonl_on);

        personalize.Controls.Add(personalizel_off);
        personalize.Controls.Add(personalizel_on);

        // Here showl_on is added first, so when shown it covers the 900° label.
        show.Controls.Add(showl_on);
        show.Controls.Add(showl_off);
        

        base1.Location = location;


        base1.Size = new Size(223, 80);
        base1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/wheel_angle/base.png");

        base2.Size = new Size(223, 80);
        // The common tab starts selected: this background, the hidden commonl_off and the hidden
        // auto and personalize pages all match what Commonl_on sets.
        base2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/wheel_angle/common.png");        
        

        auto_pnlA.Size = new Size(90, 28);

        common.Location = new Point(0, 0);
        common.Size = new Size(90, 28);

        personalize.Location = new Point(90, 0);
        personalize.Size = new Size(60, 28);

        show.Location = new Point(180, 0);
        show.Size = new Size(88 - 44, 56 - 28);

        autol_off.Text = Ct.str[199];
        autol_off.AutoSize = true;
        autol_off.ForeColor = Color.FromArgb(178, 255, 255, 255);
        autol_off.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
        // Labels are centred on a 90-pixel slot with integer division: a 30-pixel label gives x =
        // 45 − 15 = 30. Width is read after text, AutoSize and font are set, so the order must
        // stay.
        var tws = autol_off.Width / 2;
        autol_off.Location = new Point(90 / 2 - tws, 4);
        

        autol_off.MouseDown += new MouseEventHandler(Autol_on);
        // Label and strip both take the press, so clicking anywhere on the tab works.
        auto_pnlA.MouseDown += new MouseEventHandler(Autol_on);

        autol_on.Text = Ct.str[199];
        autol_on.AutoSize = true;
        autol_on.ForeColor = Color.White;
        autol_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
       var ao = autol_on.Width / 2;
        autol_on.Location = new Point(90 / 2 - ao, 4);



        commonl_off.Text = Ct.str[200];
        commonl_off.AutoSize = true;
        commonl_off.ForeColor = Color.FromArgb(178, 255, 255, 255);
        commonl_off.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
        var co = commonl_off.Width / 2;
        commonl_off.Location = new Point(90 / 2 - co, 4);
        commonl_off.MouseDown += new MouseEventHandler(Commonl_on);
        common.MouseDown += new MouseEventHandler(Commonl_on);
        commonl_off.Hide();

        commonl_on.Text = Ct.str[200];
        commonl_on.AutoSize = true;
        commonl_on.ForeColor = Color.White;
        commonl_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
        var cn = commonl_on.Width / 2;
        commonl_on.Location = new Point(90 / 2 - cn, 4);



        personalizel_off.Text = Ct.str[201];
        personalizel_off.AutoSize = true;
        personalizel_off.ForeColor = Color.FromArgb(178, 255, 255, 255);
        personalizel_off.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
        var poff = personalizel_off.Width / 2;
        personalizel_off.Location = new Point(90 / 2 - poff, 4);
        personalizel_off.MouseDown += new MouseEventHandler(Personalizel_on);
        personalize.MouseDown += new MouseEventHandler(Personalizel_on);

        personalizel_on.Text = Ct.str[201];
        personalizel_on.AutoSize = true;
        personalizel_on.ForeColor = Color.White;
        personalizel_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 9);
        var pn = personalizel_on.Width / 2;
        personalizel_on.Location = new Point(90 / 2 - pn, 4);



        showl_off.Text = "900°";
        showl_off.AutoSize = true;
        showl_off.ForeColor = Color.Red;
        showl_off.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
        var sof = showl_off.Width / 2;
        // Centred on the 44-pixel field rather than 90.
        showl_off.Location = new Point(44 / 2 - sof, 4);
        showl_off.MouseDown += new MouseEventHandler(SetFeature);

        // The edit frame sits 8 pixels left and 2 up from the 900° label, so it covers it.
        showl_on.Location = new Point(showl_off.Location.X - 8, showl_off.Location.Y - 2);
        showl_on.Size = new Size(40, 24);
        showl_on.BackgroundImage = new Bitmap(Application.StartupPath + "/images/textboxB.png");
        showl_on.Controls.Add(textbox);
        showl_on.Hide();

        textbox.Location = new Point(2, 2);
        textbox.Width = 35;
        textbox.Height = 20;
        textbox.BackColor = Color.Red;
        textbox.ForeColor = Color.White;
        textbox.Font = new Font("Source Han Sans SC Medium", 9);
        textbox.BorderStyle = BorderStyle.None;
        textbox.MaxLength = 4;
        textbox.Multiline = false;
        // Focus leaving the box, including through Enter in OnKeyDown, runs OnLostFocus.
        textbox.LostFocus +=     new EventHandler(OnLostFocus);
        textbox.KeyDown += new KeyEventHandler(OnKeyDown);





        

        // Each page goes at y 29, just under the 28-pixel tab row, with base2 as its parent.
        auto_pnlB.parent = base2;
        auto_pnlB.location = new Point(0, 56 - 27);
        auto_pnlB.Set();
        // Auto and personalize pages start hidden, so the common page is the visible one.
        auto_pnlB.@base.Hide();

        commonB.parent = base2;
        commonB.location = new Point(0,  56 - 27);
        commonB.Set();

        trackbarC.parent = base2;
        trackbarC.location = new Point(0, 56 - 27);
        trackbarC.Set();
        trackbarC.@base.Hide();

        



        GC.KeepAlive(this);
       
    }
    /*! \brief 设备权力系数框架的“自动”位置标签鼠标按下的动作。

   \param Control：发出事件的控件，参数
   \param MouseEventArgs：鼠标事件的参数
   */
    public void Autol_on(object sender, MouseEventArgs e)
    {
       
        // Showing the other tabs' dim labels covers their bright ones, so only this tab looks
        // selected.
        autol_off.Hide();
        commonl_off.Show();
        personalizel_off.Show();
        showl_off.Show();


        base2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/wheel_angle/auto_pnlA.png");
        // Shows child 4 and hides 5 and 6, so one page is visible.
        base2.Controls[4].Show();
        base2.Controls[5].Hide();
        base2.Controls[6].Hide();
        GC.KeepAlive(this);
    }
    /*! \brief 设备权力系数框架的“常见”位置标签鼠标按下的动作。

   \param Control：发出事件的控件，参数
   \param MouseEventArgs：鼠标事件的参数
   */
    public void Commonl_on(object sender, MouseEventArgs e)
    {
       
        autol_off.Show();
        commonl_off.Hide();
        personalizel_off.Show();
        showl_off.Show();
        


        base2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/wheel_angle/common.png");//使用path的路径
        // Same pattern with child 5 shown alone.
        base2.Controls[4].Hide();
        base2.Controls[5].Show();
        base2.Controls[6].Hide();
        GC.KeepAlive(this);
    }
    /*! \brief 设置设备权力系数框架的位置标签鼠标按下时的操作”个性化“。

   \param Control：发出事件的控件，参数
   \param MouseEventArgs：鼠标事件的参数
   */
    public void Personalizel_on(object sender, MouseEventArgs e)
    {
       
        autol_off.Show();
        commonl_off.Show();
        personalizel_off.Hide();
        showl_off.Show();
        



        base2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/wheel_angle/personalize.png");
        base2.Controls[4].Hide();
        base2.Controls[5].Hide();
        // Child 6 is shown alone.
        base2.Controls[6].Show();
        GC.KeepAlive(this);
    }
    /*! \brief 设置权力反馈系数构架的位置标签鼠标按下时的操作900°。

   \param Control：发出事件的控件，参数
   \param MouseEventArgs：鼠标事件的参数
   */
    public void SetFeature(object sender, MouseEventArgs e) 
    {
        // Shows the edit frame over the 900° label and puts the cursor in the box.
        showl_on.Show();
        textbox.Focus();
        GC.KeepAlive(this);
    }
    /*! \brief 文本框按下回车键时的操作。

   \param Control：发出事件的控件，参数
   \param KeyEventArgs：键盘事件的参数
   */
    public void OnKeyDown(object sender, KeyEventArgs e)
    {
        // Only Enter is handled here; other keys go to the box as usual.
        if (e.KeyCode == Keys.Enter)
        {
            // Moving focus to another control takes it from the text box, which raises LostFocus
            // and so runs OnLostFocus.
            trackbarC.trackbarC1.Focus();
            GC.KeepAlive(this);
        }
    }

}
