/*
 * Lets the user pick a firmware file by hand and passes it to the download dialog. OpenFile
 * accepts a path only if its extension matches the device: .fw for "Motor", .bin for anything
 * else. An accepted path is stored in filename and turns the update button red. A wrong type
 * clears filename, dims the button and shows the expected type. OnUpdate does nothing until a file
 * is accepted. It then hides this form, runs Cdownload_form modally with device plus " Manual",
 * and closes this form when the download dialog ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;



using System.Data.Sql;

using Newtonsoft.Json;

using System.Windows.Forms;

public class Cmanual_form : System.Windows.Forms.Form
{
    public MyPanel form_panel = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyLabel l2 = new MyLabel();
    public MyLabel l3 = new MyLabel();

    public MyLabel openfileb = new MyLabel();
    public MyLabelFixedA updateb = new MyLabelFixedA();

    /// <summary>
    /// Only "Motor" selects the .fw type and the motor texts; every other value is treated as
    /// pedals. " Manual" is appended for the download form, so pedals must be named "Pedals" for a
    /// download thread to start.
    /// </summary>
    public string device;

    /// The chosen firmware file; null until a file of the device's type is picked.
    public string filename;

    public Cmanual_form(string name)
    {
        InitializeComponent();
        device = name;

        form_panel.Controls.Add(l1);
        l1.Font = new Font("Source Han Sans SC Normal", 10.5f);
        l1.AutoSize = true;
        l1.Text = Ct.str[145];
        l1.ForeColor = Color.FromArgb(155, 155, 155);
        l1.Location = new Point(15, 74);

        form_panel.Controls.Add(l2);
        l2.Font = new Font("Source Han Sans SC Normal", 12f);
        l2.AutoSize = false;
        l2.Location = new Point(15, 102);
        l2.Size = new Size(370, 32);
        l2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/forms/openfile_icon.png");
        // l2 shows a prompt until a file is accepted, then the chosen path.
        l2.Text = device == "Motor" ? Ct.str[147] : Ct.str[146];
        l2.ForeColor = Color.White;
        l2.Controls.Add(openfileb);
        openfileb.Size = new Size(24, 24);
        // Puts the 24-pixel open button 2 pixels inside l2's right edge: 370 - 2 - 24 = 344.
        openfileb.Location = new Point(l2.Width - 2 - openfileb.Width, 2);
        openfileb.MouseDown += OnOpenfile;

        form_panel.Controls.Add(l3);
        l3.Font = new Font("Source Han Sans SC Medium", 10.5f);
        l3.AutoSize = true;
        l3.Text = "";
        l3.ForeColor = Color.Red;
        l3.Location = new Point(15, 145);

        form_panel.Controls.Add(updateb);
        updateb.Text = Ct.str[148];
        updateb.ForeColor = Color.FromArgb(50, 255, 255, 255);
        updateb.Size = new Size(370, 32);
        updateb.Set();
        updateb.Location = new Point(15, 204);
        updateb.MouseDown += OnUpdate;

        Module1.Transparent(this);
        Module1.CreateTitlebarA(form_panel, false);
        Module1.Grow(this, Module1.size);
        Module1.BackgroundPicture(this);
        Opacity = 0;
    }

    private void OnOpenfile(object sender, MouseEventArgs e)
    {
        OpenFileDialog openFileDialog = new OpenFileDialog();
        // The filter only narrows what the dialog lists. OpenFile checks the extension again
        // because it is public and can receive any path.
        openFileDialog.Filter = device == "Motor" ? "固件|*.fw" : "固件|*.bin";
        openFileDialog.RestoreDirectory = true;
        openFileDialog.ShowDialog();
        // The dialog result is not checked, so whatever FileName holds goes to OpenFile, which
        // does the validation.
        OpenFile(openFileDialog.FileName);
    }

    /// Takes the file if it has the device's firmware type (.fw base, .bin pedals), else says
    /// which type the device needs.
    public void OpenFile(string file)
    {
        string type = device == "Motor" ? ".fw" : ".bin";
        // The name is lowered before the test, so "FW_V12.BIN" passes for pedals.
        if (!file.ToLower().EndsWith(type))
        {
            // Clearing filename also discards any file accepted earlier, so OnUpdate ignores
            // clicks. The message joins the generic text, the device-specific text and the
            // expected extension.
            filename = null;
            updateb.ForeColor = Color.FromArgb(50, 255, 255, 255);
            updateb.Set();
            l3.Text = Ct.str[149] + "\n" + (device == "Motor" ? Ct.str[151] : Ct.str[150]) + " " + type;
        }
        else
        {
            filename = file;
            updateb.ForeColor = Color.Red;
            updateb.Set();
            l3.Text = "";
            l2.Text = file;
        }
        Refresh();
    }

    /// <summary>
    /// ShowDialog blocks until the download dialog closes, so Close runs only afterwards. The
    /// download form is centred over this one first; this form keeps its location while hidden.
    /// </summary>
    private void OnUpdate(object sender, MouseEventArgs e)
    {
        if (filename == null)
            return;
        Hide();
        Cdownload_form download = new Cdownload_form(device + " Manual", filename);
        download.Show_Cdownload_form(this);
        download.ShowDialog();
        Close();
    }

    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;


    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // base.Dispose sits in finally, so it still runs if disposing components throws.
        if (disposing)
        {
            try
            {
                if (components != null)
                {
                    components.Dispose();
                }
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

    #region Windows 窗体设计器生成的代码
    /// <summary>
    /// 设计器支持所需的方法 - 不要使用代码编辑器修改
    /// 此方法的内容。
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.Text = Ct.str[113];

        this.form_panel.BackColor = System.Drawing.Color.Transparent;
        this.form_panel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.form_panel.Location = new System.Drawing.Point(1, 1);
        this.form_panel.Name = "form_panel";
        this.form_panel.Size = new System.Drawing.Size(398, 260);
        this.form_panel.TabIndex = 0;
        this.Controls.Add(this.form_panel);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

        this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.ClientSize = new System.Drawing.Size(400, 262);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.Name = Ct.str[113];
        this.Shown += new System.EventHandler(this.OnShown);

        this.Icon = new System.Drawing.Icon(Application.StartupPath + "/images/icon.ico");
    }
    #endregion

    /// <summary>
    /// Centres over sender the same way as the download form (sender's position plus half the size
    /// difference), then keeps the form on top.
    /// </summary>
    public void Show_Cmanual_form(Control sender)
    {
        Point point = sender.Location;
        Point location = sender.Location;
        int height = sender.Height / 2 - this.Height / 2;
        int width = sender.Width / 2 - this.Width / 2;
        Point loca = new Point(location.X + width, point.Y + height);
        this.Location = loca;
        Module1.BackgroundPicture(this);
        this.TopMost = true;

    }


    /// <summary>
    /// Shows the form only after it repaints, since the constructor left Opacity at 0.
    /// </summary>
    private void OnShown(object sender, EventArgs e)
    {
        this.Refresh();
        Opacity = 1;
    }

}
