/*
 * Shows a borderless progress dialog that writes a firmware file to a device. The constructor
 * creates four worker threads, one per update mode, and does not start them. It also lays out a
 * status label, a percentage label, a progress track with a zero-width fill, and a bottom button.
 * A caller positions the form with Show_Cdownload_form and then shows it. The Shown event makes
 * the form visible and starts only the thread whose mode matches device, so the work begins once
 * the dialog is on screen.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


using System.Data.Sql;

using Newtonsoft.Json;
using System.Threading;

using System.Windows.Forms;

public partial class Cdownload_form : System.Windows.Forms.Form
{
    /// <summary>
    /// Each ThreadStart wraps one update routine and each Thread runs one of them. All four are
    /// built in the constructor, but OnShown starts at most one.
    /// </summary>
    public ThreadStart pedal_update, pedal_manual_update, motor_update, motor_manual_update;
    public Thread pedals_thread, pedals_manual_thread, motor_thread, motor_manual_thread;

    public MyPanel form_panel = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyLabel l2 = new MyLabel();
    public MyLabel l3 = new MyLabel();

    public MyLabel p1 = new MyLabel();
    public MyLabel p2 = new MyLabel();

    /// <summary>
    /// Selects the worker in OnShown and must equal "Pedals", "Pedals Manual", "Motor" or "Motor
    /// Manual" exactly. Any other value shows the dialog with no thread started. bin_path holds the
    /// firmware file passed in by the caller.
    /// </summary>
    public string device;
    public string bin_path;
    public MyLabelFixedA b1 = new MyLabelFixedA();
    public bool erase_flash_result;

    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;


    /// <summary>
    /// A Thread can be started only once, so each instance of this form runs at most one update. A
    /// second run needs a new form.
    /// </summary>
    public Cdownload_form(string name, string path)
    {
        pedal_update = new ThreadStart(StartUpdatePedals);
        pedals_thread = new Thread(pedal_update);

        pedal_manual_update = new ThreadStart(StartUpdatePedalsManual);
        pedals_manual_thread = new Thread(pedal_manual_update);

        motor_update = new ThreadStart(StartUpdateMotor);
        motor_thread = new Thread(motor_update);

        motor_manual_update = new ThreadStart(StartUpdateMotorManual);
        motor_manual_thread = new Thread(motor_manual_update);


        InitializeComponent();

        device = name;
        bin_path = path;

        form_panel.Controls.Add(l1);
        l1.Font = new Font("Source Han Sans SC Medium", 15);
        l1.AutoSize = true;
        l1.Text = Ct.str[110];
        l1.ForeColor = Color.White;
        l1.Location = new Point(15, 60);

        form_panel.Controls.Add(l2);
        l2.Font = new Font("Source Han Sans SC Medium", 15);
        l2.AutoSize = true;
        l2.Text = "0%";
        l2.ForeColor = Color.White;
        // Right-aligns l2 with a 15-pixel margin, using the width set by InitializeComponent (400,
        // no border). For example, a 30-pixel label lands at x = 400 - 15 - 30 = 355.
        int temp = -15 - l2.Width;
        l2.Location = new Point(this.Width + temp, l1.Top);

        form_panel.Controls.Add(l3);
        l3.Font = new Font("Source Han Sans SC Normal", 10.5f);
        l3.AutoSize = true;
        l3.Text = Ct.str[111];
        l3.ForeColor = Color.White;
        l3.Location = new Point(15, 90);

        form_panel.Controls.Add(p1);
        p1.BackColor = Color.FromArgb(25, 255, 255, 255);
        p1.Size = new Size(370, 12);
        p1.Location = new Point(15, 124);

        // p2 is the fill inside the 370-pixel track p1. It starts at width 0 to match the "0%"
        // text, so progress shows by widening p2 toward 370.
        p1.Controls.Add(p2);
        p2.BackColor = Color.Red;
        p2.Size = new Size(0, 12);

        form_panel.Controls.Add(b1);
        b1.Text = Ct.str[112];
        b1.ForeColor = Color.FromArgb(32, 255, 255, 255);
        b1.wordcolor = Color.FromArgb(114, 114, 114);
        b1.Size = new Size(370, 30);
        b1.Set();

        // Centres b1 horizontally: 400 / 2 - 370 / 2 = 15, the same left margin as the other
        // controls.
        int temp2 = b1.Width / 2;
        Point temp3 = new Point(this.Width / 2 - temp2, 205);
        b1.Location = temp3;

        Module1.Transparent(this);
        Module1.CreateTitlebarA(form_panel, false);
        Module1.Grow(this, Module1.size);
        Module1.BackgroundPicture(this);
        // Keeps the form invisible until OnShown sets Opacity to 1 after a refresh.
        Opacity = 0;
    }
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

    public void Show_Cdownload_form(Control sender)
    {
        // Centres this form over sender: each coordinate is sender's position plus half the size
        // difference. A 400x262 form over an 800x600 sender at (100, 50) lands at (300, 219).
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

        // The chosen thread runs at Highest priority. The string comparisons are exact and
        // case-sensitive.
        if (device == "Pedals")
        {
            pedals_thread.Priority = ThreadPriority.Highest;
            pedals_thread.Start();
        }
        else if (device == "Pedals Manual")
        {
            pedals_manual_thread.Priority = ThreadPriority.Highest;
            pedals_manual_thread.Start();
        }
        else if (device == "Motor")
        {
            motor_thread.Priority = ThreadPriority.Highest;
            motor_thread.Start();

        }
        else if (device == "Motor Manual")
        {
            motor_manual_thread.Priority = ThreadPriority.Highest;
            motor_manual_thread.Start();

        }
    }

    public static bool forcef = false;

}
