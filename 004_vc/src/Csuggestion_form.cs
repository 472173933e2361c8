/*
 * Builds a borderless feedback window with two text boxes and a save label. The text boxes and the
 * savef flag are static, so their contents and the flag outlive each instance and stay readable
 * after Close. Controls are stacked top to bottom, each placed from the Bottom of the one above.
 * The window stays invisible until OnShown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class Csuggestion_form : Form
{
	public Csuggestion_form()
	{
		// form_panel must exist before InitializeComponent, which configures it and adds it to the
		// form.
		form_panel = new MyPanel();
		this.inputl1 = new MyLabel();
		this.inputl2 = new MyLabel();
		this.saveb = new MyLabelFixedA();
		this.InitializeComponent();
		this.form_panel.Controls.Add(this.inputl1);
		this.inputl1.Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
		this.inputl1.AutoSize = true;
		this.inputl1.Text = Ct.str[257];
		this.inputl1.ForeColor = System.Drawing.Color.White;
		this.inputl1.Location = new System.Drawing.Point(14, 48);
		this.form_panel.Controls.Add(Csuggestion_form.textboxB1);
		Csuggestion_form.textboxB1.MaxLength = 10000;
		this.form_panel.Controls.Add(this.inputl2);
		this.inputl2.Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);
		this.inputl2.AutoSize = true;
		this.inputl2.Text = "邮箱/Email:";
		this.inputl2.ForeColor = System.Drawing.Color.White;
		// Chained layout: this label sits 10 pixels below textboxB1, textboxB2 directly under it,
		// and saveb 10 below that, so resizing one shifts the rest.
		this.inputl2.Location = new System.Drawing.Point(14, Csuggestion_form.textboxB1.Bottom + 10);
		this.form_panel.Controls.Add(Csuggestion_form.textboxB2);
		Csuggestion_form.textboxB2.MaxLength = 10000;
		Csuggestion_form.textboxB2.Location = new System.Drawing.Point(14, this.inputl2.Bottom);
		this.form_panel.Controls.Add(this.saveb);
		this.saveb.Text = Ct.str[258];
		this.saveb.ForeColor = System.Drawing.Color.Red;
		this.saveb.Location = new System.Drawing.Point(144, Csuggestion_form.textboxB2.Bottom + 10);
		this.saveb.Size = new System.Drawing.Size(112, 30);
		this.saveb.Set();
		this.saveb.MouseDown += this.OnMouseDown;
		Module1.Transparent(this);
		Module1.CreateTitlebarA(this.form_panel, false);
		Module1.Grow(this, Module1.size);
		Module1.BackgroundPicture(this);
		// Starts transparent; OnShown refreshes and then sets opacity to 1.
		base.Opacity = 0.0;
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		this.Text = Ct.str[256];
		this.form_panel.BackColor = Color.Transparent;
		this.form_panel.Dock = DockStyle.Fill;
		this.form_panel.Location = new Point(1, 1);
		this.form_panel.Name = "form_panel";
		this.form_panel.Size = new Size(398, 216);
		this.form_panel.TabIndex = 0;
		base.Controls.Add(this.form_panel);
		this.AutoScaleDimensions = new SizeF(6f, 12f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = SystemColors.ActiveCaptionText;
		this.BackgroundImageLayout = ImageLayout.Stretch;
		base.ClientSize = new Size(400, 218);
		this.FormBorderStyle = FormBorderStyle.None;
		this.StartPosition = FormStartPosition.Manual;
		this.Name = Ct.str[256];
		base.Shown += this.OnShown;
		base.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
	}

	public void Show_Csuggestion_form(Control sender)
	{
		Point location = sender.Location;
		// Centers over sender, e.g. sender 600x400 at (100,100) and form 400x218 give num 91, num2
		// 100, location (200,191).
		int num = sender.Height / 2 - base.Height / 2;
		int num2 = sender.Width / 2 - base.Width / 2;
		base.Location = new Point(location.X + num2, location.Y + num);
		Module1.BackgroundPicture(this);
		base.TopMost = true;
	}

	private void OnShown(object sender, EventArgs e)
	{
		base.Refresh();
		base.Opacity = 1.0;
	}

	private void OnMouseDown(object sender, MouseEventArgs e)
	{
		// Static and never reset here, so it stays true for later readers.
		Csuggestion_form.savef = true;
		base.Close();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			try
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
			return;
		}
		base.Dispose(disposing);
	}

	public MyPanel form_panel;

	public MyLabel inputl1;

	public MyLabel inputl2;

	private Container components;

	/// <summary>
	/// One instance shared by every form, so typed text carries over between openings.
	/// </summary>
	public static MyTextBoxB textboxB1 = new MyTextBoxB();

	public static MyTextBoxB textboxB2 = new MyTextBoxB();

	public MyLabelFixedA saveb;

	public static bool savef = false;
}
