using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


using System.Data.Sql;

using Newtonsoft.Json;

using System.Windows.Forms;

/// <summary>
/// Prompt that offers to update a device or skip; the caller is expected to set device before
/// showing it.
/// </summary>
public class Cupdate_form : System.Windows.Forms.Form
{
    public MyPanel form_panel = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyLabel l2 = new MyLabel();
    public MyLabel l3 = new MyLabel();

    public MyLabel p1 = new MyLabel();

    public MyLabelAP updateb = new MyLabelAP();
    public MyLabelFixedA skipb = new MyLabelFixedA();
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
    /// Centres this dialog over sender, using the same arithmetic as the download form.
    /// </summary>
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
    /// Closes the dialog without starting any update.
    /// </summary>
    private void OnCancel(object sender, MouseEventArgs e)
    {
        Close();

    }
}
