/*
 * Builds a borderless dialog that asks whether to delete a named item and records the answer in
 * the static deletef flag. The constructor creates the panel, message label and two buttons, then
 * calls InitializeComponent to size the form and hook OnShown. After that it lays out the controls
 * and passes the form to the Module1 helpers for transparency, title bar and background. The form
 * starts invisible, and Show_Cdelete_form centres it over a caller's control. Callers read deletef
 * after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class Cdelete_form : Form
{
    private IContainer components;

    public MyPanel form_panel;

    /// <summary>
    /// Shared by every instance and only written by OnCancel and OnConfirm, so closing the form any
    /// other way leaves the previous answer in place.
    /// </summary>
    public static bool deletef = false;

    public MyLabel warningl;

    public MyLabelFixedA cancelb;

    public MyLabelFixedA confirmb;

    public Cdelete_form(string name)
    {
        this.form_panel = new MyPanel();
        this.warningl = new MyLabel();
        this.cancelb = new MyLabelFixedA();
        this.confirmb = new MyLabelFixedA();
        this.InitializeComponent();
        MyPanel myPanel = this.form_panel;
        myPanel.Controls.Add(warningl);
        warningl.Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
        warningl.AutoSize = true;
        warningl.Text = Ct.str[101] + "“" + name + "”？";
        warningl.ForeColor = Color.White;
        // The label is AutoSize, so its Width already fits the text here; with the 400-wide form
        // and a 120-wide label, X = 200 - 60 = 140 centres the message.
        int halfWidth = warningl.Width / 2;
        System.Drawing.Point location = new System.Drawing.Point(this.Width / 2 - halfWidth, 55);
        warningl.Location = location;
        cancelb.Text = Ct.str[102];
        cancelb.ForeColor = Color.FromArgb(56, 255, 255, 255);
        location = new System.Drawing.Point(75, 125);
        cancelb.Location = location;
        System.Drawing.Size size = new System.Drawing.Size(112, 30);
        cancelb.Size = size;
        cancelb.Set();
        cancelb.MouseDown += this.OnCancel;
        myPanel.Controls.Add(cancelb);
        confirmb.Text = Ct.str[103];
        confirmb.ForeColor = Color.Red;
        location = new System.Drawing.Point(230, 125);
        confirmb.Location = location;
        size = new System.Drawing.Size(112, 30);
        confirmb.Size = size;
        confirmb.Set();
        confirmb.MouseDown += this.OnConfirm;
        myPanel.Controls.Add(confirmb);
        Module1.Transparent(this);
        Module1.CreateTitlebarA(myPanel, false);
        Module1.Grow(this, Module1.size);
        Module1.BackgroundPicture(this);
        // Zero opacity keeps the form hidden until OnShown has refreshed it and set full opacity.
        base.Opacity = 0.0;
    }

    private void DisposeComponents()
    {
        IContainer container = this.components;
        if (container != null)
        {
            container.Dispose();
        }
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Text = Ct.str[104];
        form_panel.BackColor = Color.Transparent;
        form_panel.Dock = DockStyle.Fill;
        System.Drawing.Point location = new System.Drawing.Point(1, 1);
        form_panel.Location = location;
        form_panel.Name = "form_panel";
        System.Drawing.Size size = new System.Drawing.Size(398, 206);
        form_panel.Size = size;
        form_panel.TabIndex = 0;
        Controls.Add(this.form_panel);
        System.Drawing.SizeF sizeF = new System.Drawing.SizeF(6f, 12f);
        AutoScaleDimensions = sizeF;
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        BackColor = SystemColors.ActiveCaptionText;
        BackgroundImageLayout = ImageLayout.Stretch;
        size = new System.Drawing.Size(400, 208);
        ClientSize = size;
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        Name = Ct.str[104];
        Shown += this.OnShown;
        Icon = new System.Drawing.Icon(Application.StartupPath + "/images/icon.ico");
    }

    public void Show_Cdelete_form(Control sender)
    {
        // Centres the dialog over sender; for example, a sender 800 wide at X = 100 and this
        // 400-wide form give X = 100 + 400 - 200 = 300.
        int offsetY = sender.Height / 2 - Height / 2;
        int offsetX = sender.Width / 2 - Width / 2;
        System.Drawing.Point location = new System.Drawing.Point(sender.Location.X + offsetX, sender.Location.Y + offsetY);
        Location = location;
        Module1.BackgroundPicture(this);
        TopMost = true;
    }

    private void OnShown(object sender, EventArgs e)
    {
        Refresh();
        Opacity = 1.0;
    }

    private void OnCancel(object sender, MouseEventArgs e)
    {
        deletef = false;
        Close();
    }

    private void OnConfirm(object sender, MouseEventArgs e)
    {
        deletef = true;
        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                DisposeComponents();
            }
            finally
            {
                base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
}
