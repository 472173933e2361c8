/*
 * A borderless dialog for adding a launcher entry: the user picks an executable and two JPG images
 * through clickable box labels, types a name, and confirms. The constructor builds every control
 * into the static arrays l, lp and lf and wires the mouse and key handlers. Each file pick writes
 * its path into a label's text, and the typed name ends up in l[6]. On confirm, two images are
 * copied under game/images/added, named after l[6], and the static add flag reports the outcome.
 * Because the arrays and textboxB are static, every instance of this form shares them, and a new
 * form replaces the arrays.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#pragma warning disable IDE1006

/// <summary>
/// 定义前置路径窗体。
/// </summary>
public class Cchange_path_form : Form
{
    /// <summary>
    /// 面板。
    /// </summary>
    public MyPanel form_panel;

    /// <summary>
    /// 控件列表
    /// </summary>
    public static MyLabel[] l;

    /// <summary>
    /// 控件列表
    /// </summary>
    public static MyLabelAP[] lp;

    /// <summary>
    /// 控件列表
    /// </summary>
    public static MyLabelFixedA[] lf;

    /// <summary>
    /// 游戏名。
    /// </summary>
    public static string game_name;

    /// <summary>
    /// 文本框。
    /// </summary>
    public static MyTextBoxB textboxB = new MyTextBoxB();

    /// <summary>
    /// 启动器添加状态
    /// </summary>
    public static bool add = false;

    /// <summary>
    /// 设计师对象。
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// 窗体初始化。
    /// </summary>
    public Cchange_path_form()
    {
        // form_panel must exist before InitializeComponent, which sets its properties and adds it
        // to the form.
        form_panel = new MyPanel();
        // If any step throws, for example a Bitmap whose image file is missing, completed stays
        // false and the finally block disposes the half-built form before the exception
        // propagates.
        bool completed = false;
        try
        {
            InitializeComponent();

            // Nine labels: 0–2 are the three file boxes, 3–5 show the chosen paths inside them, 6
            // shows the name, and 7–8 are hidden red messages.
            l = new MyLabel[9];
            for (int i = 0; i < 9; i++)
            {
                l[i] = new MyLabel();
                // AutoSize is off so the fixed Size values below stick; l[7] and l[8] turn it back
                // on later.
                l[i].AutoSize = false;
                form_panel.Controls.Add(l[i]);
            }

            for (int i = 0; i < 3; i++)
            {
                l[i].Size = new Size(313, 40);
                l[i].Left = 16;
            }
            l[0].Top = 52;
            l[1].Top = 240;
            l[2].Top = 335;
            l[0].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/exe_box.png");
            l[1].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/jpg_box.png");
            l[2].BackgroundImage = new Bitmap(Application.StartupPath + @"/images/game_panel/jpg_box.png");

            for (int i = 3; i < 6; i++)
            {
                // l[3] goes inside l[0], l[4] inside l[1] and l[5] inside l[2], so Location (8,8)
                // is relative to the box and not to the panel.
                l[i].Parent = l[i - 3];
                l[i].Size = new Size(264, 24);
                l[i].Location = new Point(8, 8);
                l[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
            }
            // OnConfirm compares l[4] and l[5] with Ct.str[2] and Ct.str[3] to detect that no
            // image was chosen, so these starting texts must stay the same strings.
            l[3].Text = Ct.str[1];
            l[4].Text = Ct.str[2];
            l[5].Text = Ct.str[3];

            // l[6] is skipped here because it goes into lf[0], which is created further down.
            for (int i = 7; i < 9; i++)
            {
                l[i].AutoSize = true;
                l[i].Left = 22;
                l[i].Font = new Font("Source Han Sans SC Normal", 9);
                l[i].ForeColor = System.Drawing.Color.Red;
            }
            l[7].Top = 96;
            l[8].Top = 166;
            l[7].Text = Ct.str[4];
            l[8].Text = Ct.str[5];
            l[7].Hide();
            l[8].Hide();

            lp = new MyLabelAP[2];
            for (int i = 0; i < 2; i++)
            {
                lp[i] = new MyLabelAP();
                lp[i].Image = new Bitmap(Application.StartupPath + @"/images/game_panel/jpg_icon.png");
                form_panel.Controls.Add(lp[i]);
                lp[i].Left = 16;
                lp[i].ForeColor =System.Drawing.Color.FromArgb(0,255,255,255);
            }
            lp[0].Top = 200;
            lp[0].Text = Ct.str[6];
            lp[0].Set();
            lp[1].Top = 300;
            lp[1].Text = Ct.str[7];
            lp[1].Set();

            lf = new MyLabelFixedA[2];
            for (int i = 0; i < 2; i++)
            {
                lf[i] = new MyLabelFixedA();
                form_panel.Controls.Add(lf[i]);
                lf[i].Left = 16;
            }
            lf[0].Top = 120;
            // This alpha-25 white is the idle colour; ShowTextBox switches it to red while
            // editing, and OnKeyPress and GetFilename restore it, each followed by Set().
            lf[0].ForeColor = System.Drawing.Color.FromArgb(25,255,255,255);
            lf[0].Size = new Size(313, 40);
            lf[0].Set();
            lf[1].Top = 400;
            lf[1].Text = Ct.str[48];
            lf[1].ForeColor = Color.Red;
            lf[1].Size = new Size(313, 36);
            lf[1].Set();
            // l[6] holds either the entered name or the placeholder Ct.str[9], which OnConfirm
            // treats as "no name entered".
            l[6].Parent = lf[0];
            l[6].Text = Ct.str[9];
            l[6].Location = new Point(8, 8);
            l[6].Font = new Font("Source Han Sans SC Normal", 10.5f);
            l[6].ForeColor = System.Drawing.Color.FromArgb(148, 255, 255, 255);

            // Both the box and the label inside it subscribe, because the inner label covers most
            // of the box and would otherwise swallow the click.
            l[0].MouseUp += OnOpenEXEfile;
            l[3].MouseUp += OnOpenEXEfile;
            l[1].MouseUp += OnOpenJPGfile1;
            l[4].MouseUp += OnOpenJPGfile1;
            l[2].MouseUp += OnOpenJPGfile2;
            l[5].MouseUp += OnOpenJPGfile2;
            lf[1].MouseDown += OnConfirm;

            // The text box sits inside lf[0] over l[6] and stays hidden until ShowTextBox brings
            // it forward.
            lf[0].Controls.Add(textboxB);
            textboxB.BorderStyle = BorderStyle.None;
            textboxB.BackColor = Color.Red;
            textboxB.Size = new Size(295, 28);
            textboxB.Location = new Point(8, 6);
            lf[0].MouseDown += ShowTextBox;
            l[6].MouseDown += ShowTextBox;
            textboxB.KeyPress += OnKeyPress;
            textboxB.LostFocus += GetFilename;
            // textboxB is one static instance reused by every form, so the handlers are removed on
            // close; otherwise each new form would add another OnKeyPress and GetFilename to the
            // same box.
            FormClosed += (sender, e) => { textboxB.KeyPress -= OnKeyPress; textboxB.LostFocus -= GetFilename; };
            textboxB.Hide();
            
            Module1.Transparent(this);
            Module1.CreateTitlebarB(form_panel);
            Module1.Grow(this, Module1.size);
            Module1.BackgroundPicture(this);

            // The form stays invisible until OnShown has painted it.
            Opacity = 0;
            completed = true;
        }
        finally
        {
            if (!completed)
            {
                base.Dispose(true);
            }
        }
    }

    #region 设计师生成的代码

    /// <summary>
    /// 设计师支持所需的方法 - 不要修改
    /// 使用代码编辑器修改此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        Text = Ct.str[47];

        form_panel.BackColor = Color.Transparent;
        form_panel.Dock = System.Windows.Forms.DockStyle.Fill;
        form_panel.Location = new System.Drawing.Point(1, 1);
        form_panel.Size = new System.Drawing.Size(342, 451);
        form_panel.TabIndex = 0;
        this.Controls.Add(form_panel);

        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        ClientSize = new Size(344, 453);
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        this.Name = Ct.str[47];
        Shown += OnShown;
        Icon = new Icon(Application.StartupPath + @"/images/icon.ico");
    }
    #endregion 代码段结束

    /// <summary>
    /// 设置定义窗体位置。
    /// </summary>
    /// <param name="sender">发送者。</param>
    public void Show_Cchange_path_form(Control sender)
    {
        // Centres this form on sender. Example: a 1000×600 sender and this form at 344×453 give dv
        // = 300 − 226 = 74 and dh = 500 − 172 = 328, so the form goes to (sender.X + 328, sender.Y
        // + 74).
        Point location = sender.Location;
        Point point = sender.Location;
        int dv = sender.Height / 2 - this.Height / 2;
        int dh = sender.Width / 2 - this.Width / 2;
        Point point1 = new Point(point.X + dh, location.Y + dv);
        this.Location = point1;
        Module1.BackgroundPicture(this);
        this.TopMost = true;
    }

    /// <summary>
    /// 窗体显示时设为不透明。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void OnShown(object sender, EventArgs e)
    {
        // Painting first and then raising Opacity avoids showing the form before its content is
        // drawn.
        Refresh();
        Opacity = 1;
    }

    /// <summary>
    /// EXE文件夹按钮(l0,l3)按下事件。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void OnOpenEXEfile(object sender, MouseEventArgs e)
    {
        // A fresh dialog opens on each click; cancelling leaves l[3] unchanged.
        OpenFileDialog exefile = new OpenFileDialog();
        exefile.InitialDirectory = @"C:\Program Files (x86)\Steam";
        exefile.Filter = "文本文件|*.exe";
        if (exefile.ShowDialog() == DialogResult.OK)
        {
            l[3].Text = exefile.FileName;
        }
    }

    /// <summary>
    /// JPG竖图文件夹按钮(l1,l4)按下事件。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void OnOpenJPGfile1(object sender, MouseEventArgs e)
    {
        // Only l[4], the portrait image path, is updated; it is later copied as the 600x900
        // library image.
        OpenFileDialog jpgfile1 = new OpenFileDialog();
        jpgfile1.InitialDirectory = @"C:\Program Files (x86)\Steam";
        jpgfile1.Filter = "图片文件|*.jpg";
        if (jpgfile1.ShowDialog() == DialogResult.OK)
        {
            l[4].Text = jpgfile1.FileName;
        }
    }

    /// <summary>
    /// JPG横图文件夹按钮(l2,l5)按下事件。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void OnOpenJPGfile2(object sender, MouseEventArgs e)
    {
        // Only l[5] is updated; it is later copied as the hero image.
        OpenFileDialog jpgfile2 = new OpenFileDialog();
        jpgfile2.InitialDirectory = @"C:\Program Files (x86)\Steam";
        jpgfile2.Filter = "图片文件|*.jpg";
        if (jpgfile2.ShowDialog() == DialogResult.OK)
        {
            l[5].Text = jpgfile2.FileName;
        }
    }

    /// <summary>
    /// 文本框中按下回车键。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void OnKeyPress(object sender, KeyPressEventArgs e)
    {
        // '\r' is the Enter key; other keys pass through to the text box unchanged.
        if (e.KeyChar == '\r')
        {
            // An empty entry puts back the placeholder and shows the l[8] warning, so l[6] is
            // never left blank by this path.
            if (textboxB.Text == "")
            {
                l[6].Text = Ct.str[9];
                l[8].Show();
            }
            else
            {
                l[6].Text = textboxB.Text;
                l[8].Hide();
            }
            lf[0].ForeColor = System.Drawing.Color.FromArgb(25, 255, 255, 255);
            lf[0].Set();
            textboxB.Hide();
            // Sending the hidden box back lets l[6] show again in the same spot.
            textboxB.SendToBack();
            Refresh();
        }
    }

    /// <summary>
    /// 确认文件按钮(lf1)按下事件。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void OnConfirm(object sender, MouseEventArgs e)
    {
        // Rejects the confirmation while l[6] still holds the placeholder; the empty-text test
        // covers the case where both are blank.
        if ((textboxB.Text == "" && l[6].Text == "") || l[6].Text == Ct.str[9])
        {
            l[6].Text = Ct.str[9];
            l[8].Text = Ct.str[5];
            l[8].Show();
        }
        else
        {
            // add is set before copying and reset to false if a copy fails, so
            // callers see true only after both copies succeed or the name is unchanged.
            add = true;
            // If the entered name equals game_name, the form closes without copying and add stays
            // true.
            if (l[6].Text == game_name)
            {
                Close();
            }
            else
            {
                    try
                    {
                        // When the label still shows its starting text, no image was picked, so
                        // the bundled default PNG is copied instead. Its destination still ends in
                        // .jpg, and overwrite = true replaces any existing file of that name.
                        if (l[4].Text == Ct.str[2])
                        {
                            // The destination is named from the typed game name, so a name
                            // containing characters invalid in a path makes File.Copy throw; the
                            // catch below shows that as a failed copy.
                            File.Copy(Application.StartupPath + @"/images/game_panel/default_library_600x900.png", Application.StartupPath + @"/game/images/added/" + l[6].Text + "_library_600x900.jpg", true);
                        }
                        else
                        {
                            File.Copy(l[4].Text, Application.StartupPath + @"/game/images/added/" + l[6].Text + "_library_600x900.jpg", true);
                        }
                        // The hero image follows the same rule, using l[5] and its starting text
                        // Ct.str[3].
                        if (l[5].Text == Ct.str[3])
                        {
                            File.Copy(Application.StartupPath + @"/images/game_panel/default_library_hero.png", Application.StartupPath + @"/game/images/added/" + l[6].Text + "_library_hero.jpg", true);
                        }
                        else
                        {
                            File.Copy(l[5].Text, Application.StartupPath + @"/game/images/added/" + l[6].Text + "_library_hero.jpg", true);
                        }
                    }
                    catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException || ex is NotSupportedException)
                    {
                    // The form stays open with message Ct.str[11], so the user can change the name
                    // or the files and confirm again; if the first copy already succeeded, that
                    // file is left in place.
                    l[8].Text = Ct.str[11];
                    l[8].Show();
                    add = false;
                    return;
                    }
                Close();
            }
        }
    }

    /// <summary>
    /// 从文本框获取文本。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void GetFilename(object sender, EventArgs e)
    {
        // Runs on LostFocus, so clicking elsewhere commits the name the same way Enter does in
        // OnKeyPress.
        if (textboxB.Text == "")
        {
            l[6].Text = Ct.str[9];
            l[8].Show();
        }
        else
        {
            l[6].Text = textboxB.Text;
            l[8].Hide();
        }
        lf[0].ForeColor = System.Drawing.Color.FromArgb(25, 255, 255, 255);
        lf[0].Set();
        textboxB.Hide();
        textboxB.SendToBack();
        Refresh();
    }

    /// <summary>
    /// 显示文本框(lf0, l6)。
    /// </summary>
    /// <param name="sender">发送者。</param>
    /// <param name="e">参数。</param>
    private void ShowTextBox(object sender, MouseEventArgs e)
    {
        // Red marks the name box as being edited until the entry is committed.
        lf[0].ForeColor = System.Drawing.Color.Red;
        lf[0].Set();
        textboxB.BringToFront();
        // The box is shown before Focus is called, because a hidden control cannot take focus.
        textboxB.Show();
        Refresh();
        textboxB.Focus();
    }

    /// <summary>
    /// 清理所有正在使用的资源。
    /// </summary>
    /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        // Designer components are released first; the return inside try still runs the finally, so
        // base.Dispose(true) runs even if components.Dispose throws.
        if (disposing)
        {
            try
            {
                if (components != null)
                {
                    components.Dispose();
                }
                return;
            }
            finally
            {
                base.Dispose(true);
            }
        }
        // The finalizer path skips components and only calls the base with false.
        base.Dispose(false);
    }
}
