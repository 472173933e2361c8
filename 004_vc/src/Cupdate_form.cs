/*
 * Offers to install the newest firmware bundled with the application. The constructor shows the
 * device's current version, which CurrentVersion reads from native memory. It also shows the
 * latest bundled version: LatestFile scans the firmware folder and ranks files by the number in
 * their names through FileVersion. The update button hands the latest file and the unchanged
 * device name to Cdownload_form, waits for it modally, then closes; the skip button just closes.
 * Both versions are read once in the constructor and are not refreshed while the form is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


using System.Data.Sql;

using Newtonsoft.Json;

using System.Windows.Forms;

public class Cupdate_form : System.Windows.Forms.Form
{
    public MyPanel form_panel = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyLabel l2 = new MyLabel();
    public MyLabel l3 = new MyLabel();

    public MyLabel p1 = new MyLabel();

    public MyLabelAP updateb = new MyLabelAP();
    public MyLabelFixedA skipb = new MyLabelFixedA();
    /// <summary>
    /// Any name starting with "Motor" is treated as the wheel base and every other one as pedals.
    /// The name goes unchanged to Cdownload_form, which starts a thread only for "Motor" or
    /// "Pedals".
    /// </summary>
    public string device;

    public Cupdate_form(string name)
    {
        InitializeComponent();
        device = name;

        form_panel.Controls.Add(p1);
        p1.Size = new Size(50, 50);
        p1.Location = new Point(175, 50);
        p1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/forms/update_icon.png");

        form_panel.Controls.Add(l1);
        l1.Font = new Font("Source Han Sans SC Medium", 10.5f);
        l1.AutoSize = true;
        l1.Text = Ct.str[128];
        l1.ForeColor = Color.White;
        // Centres the auto-sized label at x = Width / 2 - label width / 2. The width is read after
        // Text is set, so it fits the text.
        l1.Location = new Point(this.Width / 2 - l1.Width / 2, 110);

        form_panel.Controls.Add(l2);
        l2.Font = new Font("Source Han Sans SC Normal", 10.5f);
        l2.AutoSize = true;
        // A missing firmware folder or file makes the latest version read V0.
        l2.Text = Ct.str[125] + ": V" + CurrentVersion(device);
        l2.ForeColor = Color.FromArgb(119, 119, 119);
        l2.Location = new Point(this.Width / 2 - l2.Width / 2, 140);

        form_panel.Controls.Add(l3);
        l3.Font = new Font("Source Han Sans SC Normal", 10.5f);
        l3.AutoSize = true;
        l3.Text = Ct.str[126] + ": V" + LatestVersion(device);
        l3.ForeColor = Color.FromArgb(119, 119, 119);
        l3.Location = new Point(this.Width / 2 - l3.Width / 2, 165);

        form_panel.Controls.Add(skipb);
        skipb.Text = Ct.str[193];
        skipb.ForeColor = Color.FromArgb(56, 255, 255, 255);
        skipb.Size = new Size(112, 30);
        skipb.Location = new Point(15, 210);
        skipb.Set();
        skipb.MouseDown += OnCancel;

        form_panel.Controls.Add(updateb);
        updateb.Text = Ct.str[137];
        updateb.ForeColor = Color.Red;
        updateb.Image = new Bitmap(Application.StartupPath + "/images/forms/update_icon.png");
        updateb.Set();
        // Right-aligns the update button with a 15-pixel margin.
        updateb.Location = new Point(this.Width - 15 - updateb.Width, 208);
        updateb.MouseDown += OnUpdate;
        // Also hooked on the inner label l, so a click on the button's text starts the update too.
        updateb.l.MouseDown += OnUpdate;

        Module1.Transparent(this);
        Module1.CreateTitlebarA(form_panel, false);
        Module1.Grow(this, Module1.size);
        Module1.BackgroundPicture(this);
        Opacity = 0;
    }

    /// <summary>
    /// The newest firmware file bundled beside the exe: firmware\motor\*.fw for the wheel base,
    /// firmware\pedals\*.bin for the pedals; the number in a file's name is its version.
    /// </summary>
    public static string LatestFile(string device)
    {
        // Returns null when the folder is missing or holds no matching file. Only a strictly
        // higher version replaces the current pick, so among equal versions the first one listed
        // by GetFiles wins. For example, fw_98.fw and fw_105.fw give 105 > 98, so fw_105.fw is
        // returned.
        string folder = Application.StartupPath + (device.StartsWith("Motor") ? "/firmware/motor" : "/firmware/pedals");
        string latest = null;
        if (System.IO.Directory.Exists(folder))
        {
            foreach (string file in System.IO.Directory.GetFiles(folder, device.StartsWith("Motor") ? "*.fw" : "*.bin"))
            {
                if (latest == null || FileVersion(file) > FileVersion(latest))
                    latest = file;
            }
        }
        return latest;
    }

    public static int FileVersion(string file)
    {
        // Uses the first run of digits in the name without its extension, so "pedal_v2_103.bin"
        // gives 2, not 103. A name with no digits gives 0. A digit run beyond int range makes
        // int.Parse throw OverflowException.
        System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(System.IO.Path.GetFileNameWithoutExtension(file), "[0-9]+");
        return m.Success ? int.Parse(m.Value) : 0;
    }

    public static int LatestVersion(string device)
    {
        string file = LatestFile(device);
        // Gives 0 when no bundled file exists, the same value FileVersion gives for a name without
        // digits.
        return file == null ? 0 : FileVersion(file);
    }

    /// The device's own version: cfg[37] of the wheel base, the P2000's version read on open.
    public static unsafe int CurrentVersion(string device)
    {
        // Reads a 4-byte int at byte offset 1204 + 37 * 4 = 1352 from Module1.motor, or at offset
        // 528 from Module1.pedal. The pointer must reference memory at least that large, and the
        // result is whatever those bytes hold at the time of the call.
        if (device.StartsWith("Motor"))
            return *(int*)((byte*)Module1.motor + 1204 + 37 * 4);
        return *(int*)((byte*)Module1.pedal + 528);
    }

    private void OnUpdate(object sender, MouseEventArgs e)
    {
        // Looks the file up again at click time instead of reusing the constructor's result. With
        // no file, the click is ignored.
        string file = LatestFile(device);
        if (file == null)
            return;
        Hide();
        // ShowDialog blocks until the download ends, so this form closes only afterwards.
        Cdownload_form download = new Cdownload_form(device, file);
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

    public void Show_Cupdate_form(Control sender)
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

    private void OnShown(object sender, EventArgs e)
    {
        this.Refresh();
        Opacity = 1;
    }
    /// <summary>
    /// Closes without installing anything.
    /// </summary>
    private void OnCancel(object sender, MouseEventArgs e)
    {
        Close();

    }
}
