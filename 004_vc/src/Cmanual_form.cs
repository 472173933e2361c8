using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;



using System.Data.Sql;

using Newtonsoft.Json;

using System.Windows.Forms;

/// <summary>
/// Dialog for a manual update from a chosen firmware file; the caller is expected to set device.
/// </summary>
public class Cmanual_form : System.Windows.Forms.Form
{
    public MyPanel form_panel = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyLabel l2 = new MyLabel();
    public MyLabel l3 = new MyLabel();

    public MyLabel openfileb = new MyLabel();
    public MyLabelFixedA updateb = new MyLabelFixedA();

    public string device;

    /// <summary>
    /// 必需的设计器变量。
    /// </summary>
    private System.ComponentModel.Container components = null;


    /// <summary> 
    /// 清理所有正在使用的资源。
    /// </summary>
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
        if (A_0)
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

        this.Icon = new System.Drawing.Icon(Application.StartupPath + "\\images\\icon.ico");
    }
    #endregion

    /// <summary>
    /// Centres this dialog over the sender control and keeps it above other windows.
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
    /// Repaints before setting full opacity so the dialog first appears already drawn.
    /// </summary>
    private void OnShown(object sender, EventArgs e)
    {
        this.Refresh();
        Opacity = 1;
    }

}
