/*
 * Hosts the color grid in a borderless 750 by 460 window with a custom title bar that drags the
 * window, plus a close button. The constructor builds the panel, runs the grid's Set, hooks the
 * grid's la[0] label to HideForm and adds the title bar. If any step throws, the flag a stays
 * false and the form is disposed. The window starts at zero opacity and becomes opaque in OnShown
 * after a refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public class Clight_confg_form_C : Form
{
  protected MyPictureBox form_panel;
  protected MyLabel closeb;
  protected Label titlebar;
  protected Clight_confgC light_confgC;
  private IContainer components;
  public Clight_confg_form_C()
  {
    form_panel = new MyPictureBox();
    closeb = new MyLabel();
    titlebar = new Label();
    light_confgC = new Clight_confgC();
    var a = false;
    try
    {
      InitializeComponent();
      light_confgC.parent = form_panel;
      light_confgC.Set();
      Clight_confgC.la[0].MouseDown += new MouseEventHandler(HideForm);
      Module1.Transparent(this);
      // CreateTitlebar reads form_panel.Parent.Name, so it must run after InitializeComponent has
      // added the panel to the form.
      CreateTitlebar();
      Opacity = 0;
      a = true;
    }
    finally
    {
      if (!a)
      {
        base.Dispose(true);
      }
    }
  }
  private void DisposeComponents()
  {
    IContainer a;
    a = components;
    if (a != null)
    {
      a.Dispose();
    }
    GC.KeepAlive(this);
  }
  private void InitializeComponent()
  {
    components = new Container();
    Text = Ct.str[144];
    form_panel.BackColor = Color.Transparent;
    form_panel.Size = new Size(750, 460);
    form_panel.BackColor = Color.FromArgb(23, 23, 23);
    Controls.Add(form_panel);
    AutoScaleDimensions = new SizeF(6f, 12f);
    // No scaling: under Mono the font scale grew the fixed-size panel past the window.
    AutoScaleMode = AutoScaleMode.None;
    BackgroundImageLayout = ImageLayout.Stretch;
    ClientSize = new Size(750, 460);
    FormBorderStyle = FormBorderStyle.None;
    StartPosition = FormStartPosition.Manual;
    Name = Ct.str[144];
    Shown += new EventHandler(OnShown);
    Icon = new Icon(Application.StartupPath + "/images/icon.ico");
    GC.KeepAlive(this);
  }
  private void OnShown(object sender, EventArgs e)
  {
    Refresh();
    Opacity = 1;
  }
  public void CreateTitlebar()
  {
    Point a;
    Size b;
    Size k;
    titlebar.BackColor = Color.Black;
    titlebar.Location = new Point(2, 2);
    b = new Size(form_panel.Width - 4, 32);
    titlebar.Size = b;
    titlebar.MouseDown += new MouseEventHandler(OnMouseDown);
    titlebar.MouseMove += new MouseEventHandler(OnMouseMove);
    titlebar.MouseUp += new MouseEventHandler(OnMouseUp);
    form_panel.Controls.Add(titlebar);
    titlebar.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
    titlebar.ForeColor = Color.White;
    titlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
    // form_panel's parent is this form, whose Name was set to Ct.str[144].
    titlebar.Text = "  " + form_panel.Parent.Name;
    titlebar.BringToFront();
    k = new Size(34, 23);
    closeb.Size = k;
    a = new Point(titlebar.Right - closeb.Width, 4);
    closeb.Location = a;
    closeb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
    closeb.MouseDown += new MouseEventHandler(OnHide);
    closeb.MouseEnter += new EventHandler(OnMouseEnter);
    closeb.MouseLeave += new EventHandler(OnMouseLeave);
    titlebar.Controls.Add(closeb);
    GC.KeepAlive(this);
  }
  public void UpdateFeatures()
  {
    light_confgC.Update();
    GC.KeepAlive(this);
  }
  public void Showlight_confg_form_C(Control sender)
  {
    Point a;
    Size d;
    Point f;
    int g;
    int h;
    a = sender.Location;
    // Centers the form on sender using the form's current size, before ClientSize is changed
    // below.
    h = sender.Height / 2 - Height / 2;
    g = sender.Width / 2 - Width / 2;
    f = new Point(a.X + g, a.Y + h);
    Location = f;
    d = new Size(750, 500);
    ClientSize = d;
    TopMost = true;
  }
  public void OnHide(object sender, MouseEventArgs e)
  {
    // Climbs from the close label through titlebar and form_panel up to the form.
    var a = (Form)(sender as MyLabel).Parent.Parent.Parent;
    a.Close();
    GC.KeepAlive(this);
  }
  public void OnMouseEnter(object sender, EventArgs e)
  {
    var b = sender as MyLabel;
    b.BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_hover.png");
    GC.KeepAlive(this);
  }
  public void OnMouseLeave(object sender, EventArgs e)
  {
    var b = sender as MyLabel;
    b.BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
    GC.KeepAlive(this);
  }
  public void OnMouseDown(object sender, MouseEventArgs e)
  {
    Module1.mouse_down = true;
    Module1.mouse_location_to_controller = e.Location;
    GC.KeepAlive(this);
  }
  public void OnMouseMove(object sender, MouseEventArgs e)
  {
    Point a;
    int c, f;
    Point g;
    Form i;
    Point j;
    var k = sender as Label;
    if (Module1.mouse_down)
    {
      a = Control.MousePosition;
      // Keeps the grab point under the cursor: a cursor at screen (500, 300), grabbed at (40, 10)
      // in the title bar, moves the form to (459, 289).
      f = a.X + (-1 - Module1.mouse_location_to_controller.X);
      g = Control.MousePosition;
      c = g.Y + (-1 - Module1.mouse_location_to_controller.Y);
      i = (Form)k.Parent.Parent;
      j = new Point(f, c);
      i.Location = j;
      GC.KeepAlive(this);
    }
  }
  public void OnMouseUp(object sender, MouseEventArgs e)
  {
    Module1.mouse_down = false;
  }
  public void HideForm(object sender, MouseEventArgs e)
  {
    // Setting stop ends the worker loop in Clight_confgC after its current sleep, and the
    // percentage confirm runs before the form closes.
    light_confgC.stop = true;
    light_confgC.percentage.OnConfirm(sender, e);
    Close();
  }
  protected override void Dispose(bool disposing)
  {
    // Only the disposing path releases components; both paths call the base Dispose.
    if (disposing)
    {
      try
      {
        DisposeComponents();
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
