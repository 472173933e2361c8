/*
 * A borderless dialog asks for a name in a text box shared by every instance, and accepts it on
 * Enter or on a press of the save label. Empty text, or text equal to Ct.str[0], is rejected: the
 * box is cleared and the prompt turns red with a warning. Otherwise the static savef flag is set
 * and the form closes, so the caller reads savef and textboxB.Text afterwards. Like the pedal
 * dialog, it starts at Opacity 0 and becomes visible in OnShown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class Csave_form : Form
{
    /// <summary>
    /// Static, so one text box moves into whichever dialog's panel was built last, and it keeps its
    /// text from one dialog to the next.
    /// </summary>
    public static MyTextBoxB textboxB = new MyTextBoxB();
    /// <summary>
    /// This class only ever sets it to true.
    /// </summary>
    public static bool savef = false;
    public MyPanel form_panel;
    public MyLabel inputl;
    public MyLabelFixedA saveb;
    #region 窗体设计器生成的代码

    private System.ComponentModel.Container components = null;

    public Csave_form()
    {
        form_panel = new MyPanel();
        inputl = new MyLabel();
        saveb = new MyLabelFixedA();
        // Windows 窗体设计器支持所必需的
        InitializeComponent();
        form_panel.Controls.Add(inputl);
        inputl.Font = new Font("Source Han Sans SC Normal", 10.5F);
        inputl.Text = Ct.str[172];
        inputl.ForeColor = Color.White;
        inputl.Location = new Point(14, 48);
        // The text box is shared between instances, so the handler added here is removed again
        // when the dialog closes.
        form_panel.Controls.Add(textboxB);
        textboxB.KeyPress += new KeyPressEventHandler(OnKeyPress);
        // A new delegate for the same method and target compares equal to the one added, so this
        // removes the handler added above.
        FormClosed += (sender, e) => textboxB.KeyPress -= new KeyPressEventHandler(OnKeyPress);
        saveb.Text = Ct.str[173];
        saveb.ForeColor = Color.Red;
        saveb.Location = new Point(144, 143);
        saveb.Size = new Size(112, 30);
        saveb.Set();
        saveb.MouseDown += OnMouseDown;
        form_panel.Controls.Add(saveb);
        Module1.Transparent(this);
        Module1.CreateTitlebarA(this.form_panel,  false);
        Module1.Grow(this, Module1.size);
        Module1.BackgroundPicture(this);
        Opacity = 0;
    }
    private void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }
        GC.KeepAlive(this);
    }
    #endregion

 
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        this.Text = Ct.str[174];
        // form_panel
        this.form_panel.BackColor = System.Drawing.Color.Transparent;
        this.form_panel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.form_panel.Location = new System.Drawing.Point(1, 1);
        this.form_panel.Name = "form_panel";
        this.form_panel.Size = new System.Drawing.Size(398, 206);
        this.form_panel.TabIndex = 0;
        
        this.Controls.Add(this.form_panel);
        
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        ClientSize = new System.Drawing.Size(400, 208);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Name = Ct.str[174];
        this.Shown += new System.EventHandler(this.OnShown);
        this.Icon = new System.Drawing.Icon(Application.StartupPath + @"/images/" + "icon.ico");
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Uses the same centering as the pedal dialog: half the size difference added to
    /// sender.Location.
    /// </summary>
    public void Show_Csave_form(Control sender)
    {
        int yPadding, xPadding;
        yPadding = sender.Height / 2 - this.Height / 2;
        xPadding = sender.Width / 2 - this.Width / 2;
        Point mousePoint = new Point(sender.Location.X + xPadding, sender.Location.Y + yPadding);
        this.Location = mousePoint;
        Module1.BackgroundPicture(this);
        this.TopMost = true;
    }

    private void OnShown(object sender, EventArgs e)
    {
        this.Refresh();
        Opacity = 1;
    }

    private void OnKeyPress(object sender, KeyPressEventArgs e)
    {
        // Char 13 is the carriage return sent by the Enter key.
        if (e.KeyChar == (char)13)
        {
            if (textboxB.Text == Ct.str[0] || textboxB.Text == "")
            {
                textboxB.Text = "";
                inputl.ForeColor = Color.Red;
                inputl.Text = Ct.str[175];

                GC.KeepAlive(this);
            }
            else
            {
                savef = true;
                Close();
            }


        }
    }

    /// <summary>
    /// Runs the same check as the Enter path, so the save label and Enter behave alike.
    /// </summary>
    private void OnMouseDown(object sender, MouseEventArgs e)
    {
        if (textboxB.Text == Ct.str[0] || textboxB.Text == "")
        {
            textboxB.Text = "";
            inputl.ForeColor = Color.Red;
            inputl.Text = Ct.str[175];

            GC.KeepAlive(this);
        }
        else
        {
            savef = true;
            Close();
        }


    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                DisposeComponents();
            }
            finally { base.Dispose(disposing); }
        }
        else
        {
            base.Dispose(disposing);
        }
    }
}
