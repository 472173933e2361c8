/*
 * Shows a borderless 900x532 dialog: a dark panel handed to two dock objects, a black title bar
 * that drags the window, and a close button with hover images. The form starts at opacity 0 and
 * turns visible only after Shown, once it has repainted. Callers place it with Showscreen_form,
 * which also starts Ldock's timer, before calling ShowDialog; the close button stops that timer.
 * Drag state lives in Module1's static fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

public class Cscreen_form : Form
{
	protected MyPictureBox form_panel;
	protected MyLabel closeb;
	protected Label titlebar;
	protected CLdock Ldock;
	protected CRdock Rdock;

	private System.ComponentModel.Container components;

	public Cscreen_form()
	{
		form_panel = new MyPictureBox();
		closeb = new MyLabel();
		titlebar = new Label();
		Ldock = new CLdock();
		Rdock = new CRdock();
		

		//
		// Windows-Formular-Designer-Unterstützung
		//
		InitializeComponent();

		// 将所需引用赋值给 dock 类
		Ldock.parent = form_panel;
		Ldock.Set();

		Rdock.parent = form_panel;
		Rdock.Set();

		Module1.Transparent(this);

		// Must follow InitializeComponent, because the title text reads form_panel.Parent.Name and
		// form_panel is added to the form there.
		CreateTitlebar();
		Opacity = 0;
	}

	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		this.Text = Ct.str[176];

		form_panel.BackColor = System.Drawing.Color.Transparent;
		form_panel.Size = new Size(900, 532);
		form_panel.BackColor = Color.FromArgb(16, 16, 16);

		this.Controls.Add(form_panel);

		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
		// No scaling: under Mono the font scale grew the fixed-size panel past the window.
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		ClientSize = new System.Drawing.Size(900, 532);
		FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Name = Ct.str[176];

		Shown += new EventHandler(OnShown);
		Icon = new Icon(System.Windows.Forms.Application.StartupPath + "/images/icon.ico");
	}

	/// <summary>
	/// The finally block runs the base disposal even if disposing components throws.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		try
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
		}
		finally
		{
			base.Dispose(disposing);
		}
	}

	/// <summary>
	/// Refreshing before raising opacity keeps an unpainted frame from showing.
	/// </summary>
	private void OnShown(object sender, EventArgs e)
	{
		Refresh();
		Opacity = 1;
	}

	public void CreateTitlebar()
	{
		titlebar.BackColor = Color.Black;
		titlebar.Location = new Point(2, 2);
		// Inset 2 pixels from the panel edge: 900 - 4 = 896 wide and 32 high.
		titlebar.Size = new Size(form_panel.Width - 4, 32);
		titlebar.MouseDown += new MouseEventHandler(OnMouseDown);
		titlebar.MouseMove += new MouseEventHandler(OnMouseMove);
		titlebar.MouseUp += new MouseEventHandler(OnMouseUp);
		form_panel.Controls.Add(titlebar);

		titlebar.Font = new Font("Source Han Sans SC Normal", 9);
		titlebar.ForeColor = Color.White;
		titlebar.TextAlign = ContentAlignment.MiddleLeft;
		titlebar.Text = "  " + form_panel.Parent.Name;
		titlebar.BringToFront();

		closeb.Size = new Size(34, 23);
		// titlebar.Right is 2 + 896 = 898, so the button sits at x 898 - 4 - 34 = 860 inside the
		// title bar.
		Point location = new Point(titlebar.Right - 4 - closeb.Width, 4);
		closeb.Location = location;
		closeb.BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/close_rest.png");
		closeb.MouseDown += new MouseEventHandler(OnHide);
		closeb.MouseEnter += new EventHandler(OnMouseEnter);
		closeb.MouseLeave += new EventHandler(OnMouseLeave);
		titlebar.Controls.Add(closeb);
	}

	public void UpdateFeatures()
	{

	}

	/// <summary>
	/// Centers this form over sender by adding half the sender's size minus half the form's size. A
	/// sender at (100,50) sized 1280x720 gives (100+640-450, 50+360-266) = (290,144).
	/// sender.Location is used as is, so this is a screen position only when sender is a top-level
	/// window.
	/// </summary>
	public void Showscreen_form(Control sender)
	{
		Point location0 = sender.Location;
		Point location = sender.Location;

		int a, b;
		b = sender.Height / 2 - this.Height / 2;
		a = sender.Width / 2 - this.Width / 2;

		location = new Point(location.X + a, location0.Y + b);
		Location = location;

		ClientSize = new Size(900, 532);
		TopMost = true;
		Ldock.timer.Enabled = true;
	}

	public void OnHide(object sender, MouseEventArgs e)
	{
		// closeb sits in titlebar, which sits in form_panel, which sits in the form, so three
		// Parent steps reach this form.
		Form form = (Form)((MyLabel)sender).Parent.Parent.Parent;
		Ldock.timer.Enabled = false;
		form.Close();
	}

	public void OnMouseEnter(object sender, EventArgs e)
	{
		((MyLabel)sender).BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/close_hover.png");
	}

	public void OnMouseLeave(object sender, EventArgs e)
	{
		((MyLabel)sender).BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/close_rest.png");
	}

	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		Module1.mouse_down = true;
		// Records where in the title bar the press happened; OnMouseMove places the form's corner
		// that far, less one pixel, from the cursor.
		Module1.mouse_location_to_controller = e.Location;
	}

	public void OnMouseMove(object sender, MouseEventArgs e)
	{
		if (Module1.mouse_down)
		{
			Control control = ((Control)sender).Parent.Parent;

			Point mousePosition = System.Windows.Forms.Control.MousePosition;
			// Example: a press at (100,10) with the cursor at screen (500,300) moves the form to
			// (399,289).
			int newLeft = mousePosition.X - 1 - Module1.mouse_location_to_controller.X;

			Point mousePosition2 = System.Windows.Forms.Control.MousePosition;
			int newTop = mousePosition2.Y - 1 - Module1.mouse_location_to_controller.Y;

			control.Location = new Point(newLeft, newTop);
		}
	}

	public void OnMouseUp(object sender, MouseEventArgs e)
	{
		Module1.mouse_down = false;
	}

	public void HideForm(object sender, MouseEventArgs e)
	{
		Close();
	}
}
