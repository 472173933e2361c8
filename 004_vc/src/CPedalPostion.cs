/*
 * A borderless dialog asks for a pedal position through two image labels. Releasing the mouse on
 * the left label sets position to 1 and on the right one sets it to 0; either choice then hides
 * the panel and closes the form. The constructor creates the controls, and OnInit lays them out
 * and wires the handlers. The form starts at Opacity 0, and OnShown repaints it before making it
 * visible. Show_Csave_form places it centered over a given control, and the caller reads position
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class CPedalPostion : Form
{
    // Required designer variable.
    private System.ComponentModel.Container components = null;
    private MyLabel PedalDown;
    private MyLabel PedalUp;
    private MyPanel form_panel;

    /// <summary>
    /// The caller reads this after closing: 1 for the down label, 0 for the up label. It stays 0 if
    /// the form closes without either label being clicked.
    /// </summary>
    public int position = 0;

    private void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }
        GC.KeepAlive(this);
    }

    public CPedalPostion()
    {
        PedalDown = new MyLabel();
        PedalUp = new MyLabel();
        form_panel = new MyPanel();
        position = 0;
        OnInit();
    }


    /// <summary>
    /// Centers the form on sender by adding half the size difference to sender.Location. For
    /// example, an 800x600 sender at (100,50) and a 400x208 form give (100+200, 50+196) =
    /// (300,246). It also makes the form topmost but does not show it.
    /// </summary>
    public void Show_Csave_form(Control sender)
    {
        int yPadding, xPadding;
        yPadding = sender.Height / 2 - this.Height / 2;
        xPadding = sender.Width / 2 - this.Width / 2;
        Point mousePoint = new Point(sender.Location.X + xPadding, sender.Location.Y + yPadding);
        this.Location = mousePoint;
        this.TopMost = true;
    }
    public void OnInit()
    {
        this.Size = new Size(400, 200);
        components = new System.ComponentModel.Container();
        form_panel.BackColor = Color.Transparent;
        form_panel.Dock = DockStyle.Fill;
        form_panel.Location = new Point(1, 1);
        form_panel.Name = "PedalPostion";
        form_panel.Size = new Size(400, 200);
        form_panel.TabIndex = 0;

        this.Controls.Add(form_panel);

        this.AutoScaleDimensions = new SizeF(6F, 12F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        ClientSize = new Size(400, 208);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        this.Name = Ct.str[321];
        this.Shown += new EventHandler(this.OnShown);
        this.Icon = new System.Drawing.Icon(Application.StartupPath + @"/images/" + "icon.ico");


        PedalDown.Size = new Size(155, 155);
        PedalDown.Location = new Point(25, 22);
        PedalDown.AutoSize = false;
        PedalDown.Font = new System.Drawing.Font("Source Han Sans SC Medium", 14F);
        PedalDown.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cpedal/" + "PedalDown1.png");
        this.form_panel.Controls.Add(this.PedalDown);

        PedalUp.Size = new Size(155, 155);
        PedalUp.Location = new Point(205, 22);
        PedalUp.AutoSize = false;
        PedalUp.Font = new System.Drawing.Font("Source Han Sans SC Medium", 14F);
        PedalUp.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/Cpedal/" + "PedalUp1.png");
        this.form_panel.Controls.Add(this.PedalUp);

        Module1.Transparent(this);
        Module1.CreateTitlebarA(this.form_panel, false);
        Module1.Grow(this, Module1.size);
        Module1.BackgroundPicture(this);
        // Kept invisible until OnShown has repainted it, so the form does not appear before its
        // first full paint.
        Opacity = 0;
        // MouseUp rather than MouseDown, so the choice is taken when the button is released.
        PedalDown.MouseUp += onGetPositionDown;
        PedalUp.MouseUp += onGetPositionUp;
        GC.KeepAlive(this);
    }

    private void OnShown(object sender, EventArgs e)
    {
        this.Refresh();
        Opacity = 1;
    }
    private void onGetPositionDown(object sender, MouseEventArgs e)
    {
        // Both choices close the dialog. ShowDialog does not dispose it, so position stays
        // readable by the caller; under Mono only Close gives the main window back its clicks.
        position = 1;
        form_panel.Hide();
        Close();
    }

    private void onGetPositionUp(object sender, MouseEventArgs e)
    {
        position = 0;
        form_panel.Hide();
        Close();
    }
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected override void Dispose(bool disposing)
    {
        // The components are disposed inside try so that base.Dispose still runs in finally if
        // that call throws.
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
