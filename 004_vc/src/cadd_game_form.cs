/// <summary>
/// Builds a borderless dialog for adding a game: the user picks an executable and up to two JPG
/// images, and types a name. Confirming copies the picked images, or bundled default images, into
/// the program's game/images/added folder under that name, then closes. The constructor lays out
/// nine MyLabel slots, two MyLabelAP captions, two MyLabelFixedA boxes and two text boxes, then
/// wires the handlers that fill those slots. Every control array, both text boxes and the add flag
/// are static, so their values outlive the instance. The form starts fully transparent and becomes
/// visible in OnShown.
/// </summary>
public class Cadd_game_form : System.Windows.Forms.Form
{
    public Cadd_game_form()
    {
        // If setup throws, the partly built form is disposed before the exception propagates.
        try
        {
            InitializeComponent();
            l = new MyLabel[9];
            int i;
            for (i = 0; i < 9; i++)
            {
                l[i] = new MyLabel();
                l[i].AutoSize = false;
                // Slot 3 is not put on the panel; the shared nameText takes its place. Below, l[3]
                // is parented to l[0] and hidden, and on confirm it only holds the EXE path.
                if (i == 3) form_panel.Controls.Add(nameText);
                else form_panel.Controls.Add(l[i]);
            }

            // Slots 0 to 2 are the three clickable boxes: the EXE picker at top 52 and the two
            // image pickers at 240 and 335.
            for (i = 0; i < 3; i++)
            {
                l[i].Size = new System.Drawing.Size(313, 40);
                l[i].Left = 16;
            }

            l[0].Top = 52;
            l[1].Top = 240;
            l[2].Top = 335;
            l[0].BackgroundImage = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + @"/images/game_panel/exe_box.png");
            l[1].BackgroundImage = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + @"/images/game_panel/jpg_box.png");
            l[2].BackgroundImage = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + @"/images/game_panel/jpg_box.png");
            
            // Each slot i from 3 to 5 sits inside box i-3 at offset (8,8); slots 4 and 5 display
            // the chosen image paths.
            for (i = 3; i < 6; i++)
            {
                l[i].Parent = l[i - 3];
                l[i].Size = new System.Drawing.Size(264, 24);
                l[i].Location = new System.Drawing.Point(8, 8);
                l[i].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5F);
            }

            // nameText covers the whole EXE box and shows the picked path, capped at 100
            // characters.
            nameText.Parent = l[0];
            nameText.AutoSize = false;
            nameText.Size = new System.Drawing.Size(264, 40);
            nameText.Location = new System.Drawing.Point(0, 0);
            nameText.Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5F);
            nameText.Text = Ct.str[1];
            nameText.MaxLength = 100;
            // OnConfirm compares against these placeholder texts to decide whether to copy a
            // default image instead.
            l[4].Text = Ct.str[2];
            l[5].Text = Ct.str[3];
            // Slots 7 and 8 are red error lines, hidden until needed: 7 for a missing EXE, 8 for a
            // missing name or a failed copy.
            for (i = 7; i < 9; i++)
            {
                l[i].AutoSize = true;
                l[i].Left = 22;
                l[i].Font = new System.Drawing.Font("Source Han Sans SC Normal", 9F);
                l[i].ForeColor = System.Drawing.Color.Red;
            }
            l[7].Top = 96;
            l[8].Top = 166;
            l[7].Text = Ct.str[4];
            l[8].Text = Ct.str[5];
            l[7].Hide();
            l[8].Hide();
            l[3].Hide();
           
            lp = new MyLabelAP[2];
            for (i = 0; i < 2; i++)
            {
                lp[i] = new MyLabelAP();
                lp[i].Image = new System.Drawing.Bitmap(System.Windows.Forms.Application.StartupPath + @"/images/game_panel/jpg_icon.png");
                form_panel.Controls.Add(lp[i]);
                lp[i].Left = 16;
                lp[i].ForeColor = System.Drawing.Color.FromArgb(000, 255, 255, 255);
            }
            lp[0].Top = 200;
            lp[0].Text = Ct.str[6];
            lp[0].Set();
            lp[1].Top = 300;
            lp[1].Text = Ct.str[7];
            lp[1].Set();

            lf = new MyLabelFixedA[2];
            for (i = 0; i < 2; i++)
            {
                lf[i] = new MyLabelFixedA();
                form_panel.Controls.Add(lf[i]);
                lf[i].Left = 16;
            }
            // lf[0] is the name field and lf[1] the confirm button. The field's faint white colour
            // is switched to red by ShowTextBox and back by the commit handlers, each time
            // followed by Set().
            lf[0].Top = 120;
            lf[0].ForeColor = System.Drawing.Color.FromArgb(25, 255, 255, 255);
            lf[0].Size = new System.Drawing.Size(313, 40);
            lf[0].Set();
            lf[1].Top = 400;
            lf[1].Text = Ct.str[8];
            lf[1].ForeColor = System.Drawing.Color.Red;
            lf[1].Size = new System.Drawing.Size(313, 36);
            lf[1].Set();
            // l[6] shows either the committed name or the placeholder Ct.str[9]; OnConfirm builds
            // the target file names from its text.
            l[6].Parent = lf[0];
            l[6].Text = Ct.str[9];
            l[6].Location = new System.Drawing.Point(8, 8);
            l[6].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5F);
            l[6].ForeColor = System.Drawing.Color.FromArgb(148, 255, 255, 255);

            // The image handlers are also bound to l[4] and l[5] because those child labels cover
            // part of their boxes and would otherwise take the click.
            l[0].MouseUp += new System.Windows.Forms.MouseEventHandler(OnOpenEXEfile);
            l[1].MouseUp += new System.Windows.Forms.MouseEventHandler(OnOpenJPGfile1);
            l[4].MouseUp += new System.Windows.Forms.MouseEventHandler(OnOpenJPGfile1);
            l[2].MouseUp += new System.Windows.Forms.MouseEventHandler(OnOpenJPGfile2);
            l[5].MouseUp += new System.Windows.Forms.MouseEventHandler(OnOpenJPGfile2);
            lf[1].MouseDown += new System.Windows.Forms.MouseEventHandler(OnConfirm);

            // textboxB is the hidden editor over the name field. Clicking the field or its label
            // shows it, and Enter or loss of focus hides it again.
            lf[0].Controls.Add(textboxB);
            textboxB.Text = "";
            textboxB.BorderStyle = System.Windows.Forms.BorderStyle.None;
            textboxB.BackColor = System.Drawing.Color.Red; 
            textboxB.Size = new System.Drawing.Size(295, 28);
            textboxB.Location = new System.Drawing.Point(8, 6);
            lf[0].MouseDown += new System.Windows.Forms.MouseEventHandler(ShowTextBox);
            l[6].MouseDown += new System.Windows.Forms.MouseEventHandler(ShowTextBox);
            textboxB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnKeyPress);
            textboxB.LostFocus += new System.EventHandler(GetFilename);
            // textboxB is static and reused by later instances, so this instance's handlers are
            // removed on close; otherwise the next form's editor would still call into this closed
            // one.
            FormClosed += (sender, e) => { textboxB.KeyPress -= OnKeyPress; textboxB.LostFocus -= GetFilename; };
            textboxB.Hide();

            Module1.Transparent(this);
            Module1.CreateTitlebarB(form_panel);
            Module1.Grow(this, Module1.size);
            Module1.BackgroundPicture(this);
            // ShowTextBox and OnShown are the counterparts: OnShown refreshes first and only then
            // sets opacity to 1.
            Opacity = 0;
        }
        catch
        {
            Dispose(true);
            throw;
        }
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.Text = Ct.str[10];
        this.form_panel = new MyPanel();
        this.form_panel.BackColor = System.Drawing.Color.Transparent;
        this.form_panel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.form_panel.Location = new System.Drawing.Point(1, 1);
        this.form_panel.Size = new System.Drawing.Size(342, 451);
        this.form_panel.TabIndex = 0;
        Controls.Add(this.form_panel);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.ClientSize = new System.Drawing.Size(344, 453);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Name = Ct.str[10];
        Shown += new System.EventHandler(OnShown);
        Icon = new System.Drawing.Icon(System.Windows.Forms.Application.StartupPath + @"/images/icon.ico");
    }

    /// <summary>
    /// Releases the components container, then lets the base class dispose the rest.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    public MyPanel form_panel;

    public void Show_Cadd_game_form(System.Windows.Forms.Control sender)
    {
        // For example, a sender of 800x600 at (100,50) and a 344x453 form give offsets 228 and 74
        // (integer division), so the location is (328,124).
        int height = sender.Height / 2 - this.Height / 2;
        int width = sender.Width / 2 - this.Width / 2;
        this.Location = new System.Drawing.Point(sender.Location.X + width, sender.Location.Y + height); //显示窗口跟随调用它的窗口
        Module1.BackgroundPicture(this);
        TopMost = true;
    }

    private void OnShown(object sender, System.EventArgs e)
    {
        Refresh();
        Opacity = 1;
    }

    private void OnOpenEXEfile(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        System.Windows.Forms.OpenFileDialog fo = new System.Windows.Forms.OpenFileDialog();
        fo.InitialDirectory = @"C:\Program Files (x86)\Steam";
        fo.Filter = "文本文件|*.exe";
        // A cancelled dialog leaves the previous path unchanged.
        if (fo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            nameText.Text = fo.FileName;
    }

    /// <summary>
    /// Fills slot 4, the source of the 600x900 library image; OnOpenJPGfile2 fills slot 5, the
    /// source of the hero image.
    /// </summary>
    private void OnOpenJPGfile1(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        System.Windows.Forms.OpenFileDialog fo = new System.Windows.Forms.OpenFileDialog();
        fo.InitialDirectory = @"C:\Program Files (x86)\Steam";
        fo.Filter = "图片文件|*.jpg";
        if (fo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            l[4].Text = fo.FileName;
    }

    private void OnOpenJPGfile2(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        System.Windows.Forms.OpenFileDialog fo = new System.Windows.Forms.OpenFileDialog();
        fo.InitialDirectory = @"C:\Program Files (x86)\Steam";
        fo.Filter = "图片文件|*.jpg";
        if (fo.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            l[5].Text = fo.FileName;
    }

    private void OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
        // Only Enter commits; other keys reach the text box as usual. An empty text restores the
        // placeholder and shows the l[8] error.
        if (e.KeyChar == '\r')
        {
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
            // Restores the idle field colour and hides the editor behind the label.
            lf[0].ForeColor = System.Drawing.Color.FromArgb(25, 255, 255, 255);
            lf[0].Set();
            textboxB.Hide();
            textboxB.SendToBack();
            Refresh();
        }
    }

    private void OnConfirm(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        // Without an EXE there is nothing to launch: l[7] says so.
        if (!nameText.Text.ToLower().EndsWith(".exe"))
        {
            l[7].Show();
            return;
        }
        l[7].Hide();
        // Whether a name exists is judged from textboxB, but the file names below are built from
        // l[6].Text.
        if (textboxB.Text == "")
        {
            l[6].Text = Ct.str[9];
            // l[8] is reset to the missing-name message because a failed copy may have left
            // Ct.str[11] in it.
            l[8].Text = Ct.str[5];
            l[8].Show();
        }
        else
        {
            // The public static add flag is set before the copies run, and reset when a copy fails.
            add = true;
            l[3].Text = nameText.Text;

            try
            {
                // If the placeholder is still there, no image was picked and the bundled default
                // is copied. Overwrite is on, so an existing file with the same name is replaced.
                // For the name Foo, the target is
                // <startup>/game/images/added/Foo_library_600x900.jpg.
                if (l[4].Text == Ct.str[2])
                {
                    System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + @"/images/game_panel/default_library_600x900.png",
                        System.Windows.Forms.Application.StartupPath + "/game/images/added/" + l[6].Text + "_library_600x900.jpg", true);
                }
                else
                {
                    System.IO.File.Copy(l[4].Text, System.Windows.Forms.Application.StartupPath + "/game/images/added/" + l[6].Text + "_library_600x900.jpg", true);
                }

                if (l[5].Text == Ct.str[3])
                {
                    System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + @"/images/game_panel/default_library_hero.png", 
                        System.Windows.Forms.Application.StartupPath + "/game/images/added/" + l[6].Text + "_library_hero.jpg", true);
                }
                else
                {
                    System.IO.File.Copy(l[5].Text, System.Windows.Forms.Application.StartupPath + "/game/images/added/" + l[6].Text + "_library_hero.jpg", true);
                }
            }
            catch (System.Exception ex) when (ex is System.IO.IOException || ex is System.UnauthorizedAccessException || ex is System.ArgumentException || ex is System.NotSupportedException)
            {
                // Reached on a bad source or target path, including a name with invalid path
                // characters. The form stays open with add false. If the first copy succeeded
                // before the second failed, its file remains. Exceptions of other types propagate.
                l[8].Text = Ct.str[11];
                l[8].Show();
                add = false;
                return;
            }
            
            // Reached only after both copies succeed, with add still true.
            Close();
        }
    }

    /// <summary>
    /// Runs when the editor loses focus. It performs the same steps as Enter in OnKeyPress, so both
    /// paths leave the same state.
    /// </summary>
    private void GetFilename(object sender, System.EventArgs e)
    {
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

    private void ShowTextBox(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        lf[0].ForeColor = System.Drawing.Color.Red;
        lf[0].Set();
        // Brought to the front and shown before Focus, since a hidden control cannot take focus.
        textboxB.BringToFront();
        textboxB.Show();
        Refresh();
        textboxB.Focus();
    }

    /// <summary>
    /// Each new form replaces these arrays. nameText and textboxB are created once and placed into
    /// every instance, which is why the constructor resets their text.
    /// </summary>
    public static MyLabel[] l; 
    public static MyLabelAP[] lp;
    public static MyLabelFixedA[] lf;
    public static MyTextBoxB nameText = new MyTextBoxB(), textboxB = new MyTextBoxB();
    /// <summary>
    /// Set true by a confirm that has a name and reset only in the copy failure branch, so it stays
    /// true after a successful add.
    /// </summary>
    public static bool add = false;
    private System.ComponentModel.Container components = null;
}
