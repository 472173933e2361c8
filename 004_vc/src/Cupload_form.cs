/*
 * Builds a 400 by 262 borderless dialog for choosing a .sini file. The dialog has a file row with
 * a small picker control inside it, a message line, and a bottom control that starts dimmed. The
 * chosen path goes into the static filename, so any code can read it after the form closes.
 * OnOpenfile updates the row, the message line and the bottom control's colour from the dialog
 * result. OnUpdate handles presses on the bottom control. The form starts at zero opacity and
 * OnShown makes it visible.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public partial class Cupload_form : Form
{
	public MyPanel form_panel;

	public MyLabel l1;

	public MyLabel l2;

	public MyLabel l3;

	public MyLabel openfileb;

	public MyLabelFixedA updateb;

	/// <summary>
	/// Static, so the value is shared by every instance and kept after the form is disposed; it
	/// changes only when a chosen path passes the .sini check.
	/// </summary>
	public static string filename;

	public static bool updatef;

	private System.ComponentModel.Container components = null;

	public Cupload_form(string name)
	{
		form_panel = new MyPanel();
		l1 = new MyLabel();
		l2 = new MyLabel();
		l3 = new MyLabel();
		openfileb = new MyLabel();
		updateb = new MyLabelFixedA();
		bool flag = false;
		try
		{
			InitializeComponent();
			form_panel.Controls.Add(l1);
			l1.Font = new Font("Source Han Sans SC Normal", 10.5f);
			((Label)l1).AutoSize = true;
			((Label)l1).Text = Ct.str[194];
			l1.ForeColor = Color.FromArgb(155, 155, 155);
			l1.Location = new Point(15, 74);
			form_panel.Controls.Add(l2);
			l2.Font = new Font("Source Han Sans SC Normal", 12f);
			((Label)l2).AutoSize = false;
			l2.Location = new Point(15, 102);
			l2.Size = new Size(370, 32);
			((Label)l2).BackgroundImage = new Bitmap(Application.StartupPath + "/images/forms/openfile_icon.png");
			((Label)l2).Text = Ct.str[195];
			l2.ForeColor = Color.White;
			l2.Controls.Add(openfileb);
			openfileb.Size = new Size(24, 24);
			// Places the 24-pixel picker inside the row's right edge with a 2-pixel margin: X =
			// 370 + (-2 - 24) = 344, Y = 2.
			int num = -2 - openfileb.Width;
			Point location = new Point(l2.Width + num, 2);
			openfileb.Location = location;
			openfileb.MouseDown += OnOpenfile;
			form_panel.Controls.Add(l3);
			l3.Font = new Font("Source Han Sans SC Medium", 10.5f);
			((Label)l3).AutoSize = true;
			((Label)l3).Text = "";
			l3.ForeColor = Color.Red;
			l3.Location = new Point(15, 145);
			form_panel.Controls.Add(updateb);
			((Label)updateb).Text = Ct.str[196];
			// Alpha 50 white draws the control dimmed until a valid file is picked; OnOpenfile
			// switches it between this colour and red, calling Set after each change.
			updateb.ForeColor = Color.FromArgb(50, 255, 255, 255);
			updateb.Size = new Size(370, 32);
			updateb.Set();
			updateb.Location = new Point(15, 204);
			updateb.MouseDown += OnUpdate;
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
		((Form)this).Text = Ct.str[197];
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
		base.Name = Ct.str[197];
		base.Shown += OnShown;
		base.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
		GC.KeepAlive(this);
	}

	public void Show_Cupload_form(Control sender)
	{
		Point location = sender.Location;
		Point location2 = sender.Location;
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

	private void OnOpenfile(object sender, MouseEventArgs e)
	{
		OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.InitialDirectory = "C:\\Users\\Administrator\\Downloads";
		openFileDialog.Filter = "文本文件|*.sini";
		openFileDialog.RestoreDirectory = true;
		// The dialog result is not checked; Cancel leaves FileName empty, which fails the
		// substring test, so cancelling takes the same branch as picking a non-.sini file.
		openFileDialog.ShowDialog();
		if (!openFileDialog.FileName.Contains(".sini"))
		{
			updateb.ForeColor = Color.FromArgb(50, 255, 255, 255);
			updateb.Set();
			((Label)l3).Text = Ct.str[198];
		}
		else
		{
			// Valid pick: the control turns red, the message line is cleared, and the full path is
			// stored and also shown in the file row.
			updateb.ForeColor = Color.Red;
			updateb.Set();
			((Label)l3).Text = "";
			filename = openFileDialog.FileName;
			((Label)l2).Text = openFileDialog.FileName;
		}
		((Control)this).Refresh();
	}

	[HandleProcessCorruptedStateExceptions]
	protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		// Components are released before the base form is disposed, and the finally block ensures
		// the base disposal runs even if releasing them throws.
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
