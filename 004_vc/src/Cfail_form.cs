/*
 * Builds a borderless 400 by 262 dialog with an icon image, two text lines and a wide bottom
 * control, all laid out on form_panel. The constructor runs InitializeComponent first, because
 * form_panel must already fill the form before children are added and centred. It then calls the
 * Module1 helpers and leaves the form at zero opacity. OnShown repaints the form and makes it
 * visible. Show_Cfail_form only positions the form and sets TopMost, so the caller still has to
 * show it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class Cfail_form : Form
{
	public MyPanel form_panel;

	public MyLabel l1;

	public MyLabel l2;

	public MyLabel p1;

	public string device;

	public MyLabelFixedA b1;

	private System.ComponentModel.Container components = null;

	public Cfail_form(string name)
	{
		form_panel = new MyPanel();
		l1 = new MyLabel();
		l2 = new MyLabel();
		p1 = new MyLabel();
		b1 = new MyLabelFixedA();
		// flag becomes true only after the last setup step, so if any earlier step throws, the
		// finally block disposes the half-built form and the exception still propagates.
		bool flag = false;
		try
		{
			InitializeComponent();
			device = name;
			form_panel.Controls.Add(p1);
			p1.Size = new Size(50, 50);
			p1.Location = new Point(175, 60);
			((Label)p1).BackgroundImage = new Bitmap(Application.StartupPath + "/images/forms/fail_icon.png");
			form_panel.Controls.Add(l1);
			l1.Font = new Font("Source Han Sans SC Medium", 10.5f);
			((Label)l1).AutoSize = true;
			((Label)l1).Text = Ct.str[114];
			l1.ForeColor = Color.White;
			// Centring uses the width AutoSize gave the label for its text: in a form 400 wide, a
			// label 120 wide gets X = 200 - 60 = 140.
			int num = l1.Width / 2;
			Point location = new Point(this.Width / 2 - num, 120);
			l1.Location = location;
			form_panel.Controls.Add(l2);
			l2.Font = new Font("Source Han Sans SC Normal", 10.5f);
			((Label)l2).AutoSize = true;
			((Label)l2).Text = Ct.str[115];
			l2.ForeColor = Color.White;
			int num2 = l2.Width / 2;
			Point location2 = new Point(this.Width / 2 - num2, 150);
			l2.Location = location2;
			form_panel.Controls.Add(b1);
			b1.Font = new Font("Source Han Sans SC Medium", 10.5f);
			((Label)b1).Text = Ct.str[103];
			b1.ForeColor = Color.Red;
			b1.Size = new Size(370, 30);
			b1.Set();
			int num3 = b1.Width / 2;
			Point location3 = new Point(this.Width / 2 - num3, 205);
			b1.Location = location3;
			b1.MouseDown += OnConfirm;
			Module1.Transparent(this);
			Module1.CreateTitlebarA(form_panel, false);
			Module1.Grow(this, Module1.size);
			Module1.BackgroundPicture(this);
			base.Opacity = 0.0;
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				base.Dispose(true);
			}
		}
	}

	private void ReleaseComponents()
	{
		if (components != null)
		{
			components.Dispose();
		}
		GC.KeepAlive(this);
	}

	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		((Form)this).Text = Ct.str[113];
		form_panel.BackColor = Color.Transparent;
		form_panel.Dock = DockStyle.Fill;
		form_panel.Location = new Point(1, 1);
		form_panel.Name = "form_panel";
		form_panel.Size = new Size(398, 260);
		form_panel.TabIndex = 0;
		base.Controls.Add(form_panel);
		base.AutoScaleDimensions = new SizeF(6f, 12f);
		base.AutoScaleMode = AutoScaleMode.Font;
		((Form)this).BackColor = SystemColors.ActiveCaptionText;
		base.BackgroundImageLayout = ImageLayout.Stretch;
		base.ClientSize = new Size(400, 262);
		base.FormBorderStyle = FormBorderStyle.None;
		base.StartPosition = FormStartPosition.Manual;
		base.Name = Ct.str[113];
		base.Shown += OnShown;
		base.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
		GC.KeepAlive(this);
	}

	public void Show_Cfail_form(Control sender)
	{
		Point location = sender.Location;
		Point location2 = sender.Location;
		// With sender at (100, 50) sized 800 by 600 and this form 400 by 262, the result is (300,
		// 219); sender.Location is taken as given, so it is a screen position only for a top-level
		// sender.
		int num = sender.Height / 2 - base.Height / 2;
		int num2 = sender.Width / 2 - base.Width / 2;
		Point location3 = new Point(location2.X + num2, location.Y + num);
		base.Location = location3;
		Module1.BackgroundPicture(this);
		base.TopMost = true;
	}

	private void OnShown(object sender, EventArgs e)
	{
		((Control)this).Refresh();
		base.Opacity = 1.0;
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// The finally block ensures base disposal still runs if releasing components throws.
		if (disposing)
		{
			try
			{
				ReleaseComponents();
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
