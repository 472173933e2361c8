using System;
using System.Management;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Runtime.ExceptionServices;
using System.Drawing.Imaging;
using bravolia.Model;
using BRAVOLIA.Common;

public class Cwheel_clutch_form : Form
{
	private System.ComponentModel.Container components;
	public MyPanel form_panel;
	public MyLabel l1;
	public MyLabel l2;
	public MyLabel p1;
	public MyLabelAuto cancelb;
	public MyLabelAuto confirmb;
	public int page = 1;

	public Cwheel_clutch_form()
	{
		form_panel = new MyPanel();
		l1 = new MyLabel();
		l2 = new MyLabel();
		p1 = new MyLabel();
		cancelb = new MyLabelAuto();
		confirmb = new MyLabelAuto();

		InitializeComponent();

		#region Title
		form_panel.Controls.Add(this.l1);
		this.l1.Font = new Font("Source Han Sans SC Normal", 12f);
		this.l1.AutoSize = true;
		this.l1.ForeColor = Color.White;
		this.l1.Text = Ct.str[204];
		l1.Location = new Point(20, 70);
		#endregion
		#region Prompt
		form_panel.Controls.Add(this.l2);
		this.l2.Font = new Font("Source Han Sans SC Normal", 9f);
		this.l2.AutoSize = true;
		this.l2.ForeColor = Color.FromArgb(159, 159, 159);
		this.l2.Text = $"{Ct.str[205]}\n{Ct.str[206]}";
		l2.Location = new Point(20, 110);
		#endregion
		#region Prompt Picture
		form_panel.Controls.Add(this.p1);
		p1.AutoSize = false;
		p1.Location = new Point(210, 50);
		p1.Size = new Size(141, 142);
		p1.BackgroundImage = new Bitmap(Application.StartupPath + "//images//Cwheels//left_clutch.png");
		#endregion
		#region Cancel
		this.cancelb.Text = Ct.str[207];
		cancelb.wordcolor = Color.FromArgb(171, 171, 171);
		cancelb.ForeColor = Color.FromArgb(49, 49, 49);
		cancelb.backcolor = Color.FromArgb(49, 49, 49);
		cancelb.Location = new Point(20, 215);
		cancelb.Height = 32;
		cancelb.Width = 60;
		cancelb.Set();
		cancelb.MouseDown += OnCancel;
		form_panel.Controls.Add(this.cancelb);
		#endregion
		#region Calibrate
		this.confirmb.Text = Ct.str[208];
		confirmb.ForeColor = Color.Red;
		confirmb.backcolor = Color.Red;
		confirmb.wordcolor = Color.White;
		confirmb.Height = 32;
		confirmb.Set();
		confirmb.Location = new Point(380 - confirmb.Width, 215);
		confirmb.MouseDown += OnConfirm;
		form_panel.Controls.Add(this.confirmb);
		#endregion
		#region Window
		Module1.Transparent(this);
		Module1.CreateTitlebarA(form_panel, false);
		Module1.Grow(this, Module1.size);
		Module1.BackgroundPicture(this);
		this.Opacity = 0;
		#endregion
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				this.DisposeComponents();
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

	private void DisposeComponents()
	{
		if (this.components != null)
		{
			this.components.Dispose();
		}
		GC.KeepAlive(this);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		Text = Ct.str[214];
		form_panel.BackColor = Color.Transparent;
		form_panel.Dock = System.Windows.Forms.DockStyle.Fill;
		form_panel.Location = new System.Drawing.Point(1, 1);
		form_panel.Name = "form_panel";
		form_panel.Size = new System.Drawing.Size(398, 206);
		form_panel.TabIndex = 0;
		this.Controls.Add(this.form_panel);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		BackColor = System.Drawing.SystemColors.ActiveCaptionText;
		BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		ClientSize = new System.Drawing.Size(400, 260);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		Name = Ct.str[214];
		Shown += OnShown;
		Icon = new Icon(Application.StartupPath + "/images/icon.ico");
		GC.KeepAlive(this);
	}

	public void Show_Cwheel_clutch_form(Control sender)
	{
		int num, num2;
		Point location = sender.Location;
		Point location2 = sender.Location;
		num = sender.Height / 2 - Height / 2;
		num2 = sender.Width / 2 - Width / 2;
		Location = new Point(location2.X + num2, location.Y + num);
		Module1.BackgroundPicture(this);
		TopMost = true;
	}

	private void OnShown(object sender, System.EventArgs e)
	{
		this.Refresh();
		Opacity = 1;
	}

	private void OnCancel(object sender, MouseEventArgs e)
	{
		if (page == 1)
		{
			Close();
		}

		if (page == 2)
		{
			l1.Text = Ct.str[204];
			l2.Text = $"{Ct.str[205]}\n{Ct.str[206]}";
			cancelb.Text = Ct.str[207];
			confirmb.Text = Ct.str[208];
			p1.BackgroundImage = new Bitmap(Application.StartupPath + "//images//Cwheels//left_clutch.png");
			page = 1;
		}

		this.Refresh();
	}

	private void OnConfirm(object sender, MouseEventArgs e)
	{
		if (page == 2)
		{
			DialogResult = DialogResult.OK;
		}

		if (page == 1)
		{
			l1.Text = Ct.str[209];
			l2.Text = $"{Ct.str[210]}\n{Ct.str[206]}";
			cancelb.Text = Ct.str[211];
			confirmb.Text = Ct.str[191];
			p1.BackgroundImage = new Bitmap(Application.StartupPath + "//images//Cwheels//right_clutch.png");
			page = 2;
		}

		this.Refresh();
	}
}
