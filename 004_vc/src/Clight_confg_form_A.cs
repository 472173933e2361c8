/*
 * Builds a borderless WinForms settings window and several control groups that are placed onto a
 * parent control. Clight_confg_form_A creates a fixed-size dark panel and hands it to a
 * Clight_confgA as its parent. It then lays a draggable black title bar with a close button across
 * the top of that panel, and the window stays fully transparent until it has been shown and
 * repainted. Cpercentage, CflashingB and Ccolor_panel_C each expect the caller to assign parent
 * (and location) before calling Set, which creates their child labels and text boxes under that
 * parent. Drag state lives in static Module1 fields shared by the handlers, and the label and
 * text-box arrays of Cpercentage and CflashingB are static, so each Set call replaces them for
 * every instance.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using Microsoft.Win32;
using System.IO.Compression;



public class Clight_confg_form_A : Form
{
    protected MyPictureBox form_panel = new MyPictureBox();
    protected MyLabel closeb = new MyLabel();
    protected Label titlebar = new Label();
    protected Clight_confgA light_confgA = new Clight_confgA();
    private Container components;

    public Clight_confg_form_A()
    {
        // InitializeComponent must run first: it adds form_panel to the form and sets the form's
        // Name, and CreateTitlebar later reads that Name through form_panel.Parent.
        InitializeComponent();
        // The parent is assigned before Set so that the controls Set creates land on this form's
        // panel rather than on the default bare Control.
        light_confgA.parent = form_panel;
        light_confgA.Set();
        // Pressing the left-hand control la[3] closes the window through HideForm, the same way
        // the title-bar close button does.
        Clight_confgA.la[3].MouseDown += new MouseEventHandler(HideForm);
        Module1.Transparent(this);
        CreateTitlebar();
        // Starting at zero opacity keeps the half-built window invisible; OnShown repaints and
        // then sets opacity to 1, so the window first appears already drawn.
        this.Opacity = 0;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The client area is 680x412, matching form_panel exactly, and the form's title and Name both
    /// come from Ct.str[144]. The icon is read from the images folder under the startup path, so a
    /// missing file throws during construction.
    /// </summary>
    void InitializeComponent()
    {
        this.components = new Container();
        this.Text = (string)Ct.str[144];
        Color transparent = Color.Transparent;
        this.form_panel.BackColor = transparent;
        Size size = new Size(680, 412);
        this.form_panel.Size = size;
        Color color = Color.FromArgb(16, 16, 16);
        this.form_panel.BackColor = color;
        this.Controls.Add(this.form_panel);
        SizeF sizef = new SizeF(6f, 12f);
        this.AutoScaleDimensions = sizef;
        // No scaling: under Mono the font scale grew the fixed-size panel past the window.
        this.AutoScaleMode = AutoScaleMode.None;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        size = new Size(680, 412);
        base.ClientSize = size;
        this.FormBorderStyle = FormBorderStyle.None;
        this.StartPosition = FormStartPosition.Manual;
        this.Name = (string)Ct.str[144];
        this.Shown += new EventHandler(this.OnShown);
        this.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
    }

    void OnShown(object sender, EventArgs e)
    {
        Refresh();
        this.Opacity = 1;
    }

    /// <summary>
    /// The title bar is inset 2 px on the panel and is 4 px narrower, so with the 680-wide panel it
    /// spans 676 px and is 32 px high. The close button is a child of the title bar, and its x
    /// position is derived from titlebar.Right minus the button width.
    /// </summary>
    public void CreateTitlebar()
    {
        Color black = Color.Black;
        this.titlebar.BackColor = black;
        Point point = new Point(2, 2);
        this.titlebar.Location = point;
        Size size = new Size(this.form_panel.Width - 4, 32);
        this.titlebar.Size = size;
        this.titlebar.MouseDown += new MouseEventHandler(OnMouseDown);
        this.titlebar.MouseMove += new MouseEventHandler(OnMouseMove);
        this.titlebar.MouseUp += new MouseEventHandler(OnMouseUp);
        this.form_panel.Controls.Add(this.titlebar);
        this.titlebar.Font = new Font("Source Han Sans SC Normal", 9f);
        Color white = Color.White;
        this.titlebar.ForeColor = white;
        this.titlebar.TextAlign = ContentAlignment.MiddleLeft;
        // form_panel.Parent is the form here, so the bar shows the form's Name with two leading
        // spaces; calling this before the panel is added would throw.
        this.titlebar.Text = "  " + this.form_panel.Parent.Name;
        this.titlebar.BringToFront();
        Size size2 = new Size(34, 23);
        this.closeb.Size = size2;
        Point point2 = new Point(this.titlebar.Right - this.closeb.Width, 4);
        this.closeb.Location = point2;
        this.closeb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
        this.closeb.MouseDown += new MouseEventHandler(OnHide);
        this.closeb.MouseEnter += new EventHandler(this.OnMouseEnter);
        this.closeb.MouseLeave += new EventHandler(this.OnMouseLeave);
        this.titlebar.Controls.Add(this.closeb);
    }

    public void UpdateFeatures()
    {
        this.light_confgA.Update();
    }

    /// <summary>
    /// Centres the window over sender: X = sender.X + sender.Width/2 − Width/2. For example, a
    /// sender at (100,50) sized 800x600 with this 680x412 window gives (160,144). The client height
    /// grows to 512 only after placement, so the centring uses the earlier height.
    /// </summary>
    public void Showlight_confg_form_A(Control sender)
    {
        Point location = sender.Location;
        Point location2 = sender.Location;
        int height = sender.Height / 2 - base.Height / 2;
        int width = sender.Width / 2 - base.Width / 2;
        Point location3 = new Point(location2.X + width, location.Y + height);
        base.Location = location3;
        Size size = new Size(680, 512);
        base.ClientSize = size;
        base.TopMost = true;
    }

    /// <summary>
    /// Walks close label → title bar → form_panel → form; the cast fails if the label is ever
    /// placed at a different depth.
    /// </summary>
    public void OnHide(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        ((Clight_confg_form_A)((MyLabel)sender).Parent.Parent.Parent).Close();
    }

    /// <summary>
    /// Each hover loads a fresh bitmap from disk; OnMouseLeave restores the resting image the same
    /// way.
    /// </summary>
    public void OnMouseEnter(object sender, EventArgs e)
    {
        ((MyLabel)sender).BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_hover.png");
    }

    public void OnMouseLeave(object sender, EventArgs e)
    {
        ((MyLabel)sender).BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
    }

    /// <summary>
    /// Records the press offset inside the title bar in shared Module1 state, which OnMouseMove
    /// reads while the button is held.
    /// </summary>
    public void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        Module1.mouse_down = true;
        Module1.mouse_location_to_controller = e.Location;
    }

    public void OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        if (Module1.mouse_down)
        {
            Point mouse_location_to_screen = Control.MousePosition;
            // The window's new corner is the screen pointer minus the grab offset minus 1. For
            // example, a grab at (100,10) with the pointer at screen (500,300) moves the form to
            // (399,289).
            int x = (int)(mouse_location_to_screen.X - Module1.mouse_location_to_controller.X - 1);
            mouse_location_to_screen = Control.MousePosition;
            int y = (int)(mouse_location_to_screen.Y - Module1.mouse_location_to_controller.Y - 1);
            ((Form)((Label)sender).Parent.Parent).Location = new Point(x, y);
        }
    }
    
    /// <summary>
    /// Clearing the flag stops OnMouseMove from moving the window after release.
    /// </summary>
    public void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        Module1.mouse_down = false;
    }

    public void HideForm(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        base.Close();
    }
    

}





public partial class Cpercentage
{
    /// <summary>
    /// Until a caller replaces it, this is a detached Control, so Set would build the group
    /// somewhere never shown.
    /// </summary>
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public MyPanel @base = new MyPanel();
    public MyPanel base1 = new MyPanel();
    public MyLabel showb = new MyLabel();
    public MyLabel hideb = new MyLabel();
    

    public Point location = new Point(15, 74);
    
    /// <summary>
    /// Static: every Cpercentage shares these arrays, and each Set call allocates new ones.
    /// </summary>
    public static MyLabel[] lab;
    public static MyTextBoxA[] tex;

    public void Set()
    {
        this.parent.Controls.Add(this.@base);
        this.@base.Controls.Add(this.base1);
        this.@base.Controls.Add(this.showb);
        this.base1.Controls.Add(this.hideb);

        lab = new MyLabel[10];
        tex = new MyTextBoxA[10];

        Size size2 = new Size(100, 330);
        this.@base.Size = size2;
        this.@base.Location = this.location;
        this.@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpercentage/base.png");


        Size size3 = this.@base.Size;
        this.base1.Size = size3;
        this.base1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpercentage/base.png");

        int labIndex = 0;
        if (labIndex < Cpercentage.lab.Length)
        {
            int percent = 0;
            // Rows are filled bottom-up, 32 px apart: 0% sits at top 296 and 90% (index 9) at 296
            // − 9×32 = 8.
            int top = 296;
            do
            {
                Cpercentage.lab[labIndex] = new MyLabel();
                this.@base.Controls.Add(Cpercentage.lab[labIndex]);
                Cpercentage.lab[labIndex].AutoSize = true;
                Cpercentage.lab[labIndex].Text = Convert.ToString(percent) + "%";
                Color foreColor = Color.FromArgb(153, 255, 255, 255);
                Cpercentage.lab[labIndex].ForeColor = foreColor;
                Color backColor = Color.Transparent;
                Cpercentage.lab[labIndex].BackColor = backColor;
                Cpercentage.lab[labIndex].Font = new Font("Source Han Sans SC Normal", 10.5f);
                Cpercentage.lab[labIndex].Top = top;
                int width = Cpercentage.lab[labIndex].Width;
                // Width is read after the text and font are set, so with AutoSize each label is
                // right-aligned against the panel edge.
                Cpercentage.lab[labIndex].Left = (this.@base.Width - width);

                labIndex = labIndex + 1;
                percent = percent + 10;
                top = top - 32;
            }
            while (labIndex < Cpercentage.lab.Length);
        }

        int texIndex = 0;
        if (texIndex < Cpercentage.tex.Length)
        {
            do
            {
                Cpercentage.tex[texIndex] = new MyTextBoxA();
                this.base1.Controls.Add(Cpercentage.tex[texIndex]);
                // Each text box starts with its label's number without the percent sign, aligned
                // on the same row.
                Cpercentage.tex[texIndex].Text = Cpercentage.lab[texIndex].Text.Replace("%", "");
                Cpercentage.tex[texIndex].BorderStyle = BorderStyle.None;
                Color foreColor2 = Color.White;
                Cpercentage.tex[texIndex].ForeColor = foreColor2;
                Cpercentage.tex[texIndex].Font = new Font("Source Han Sans SC Normal", 10.5f);
                Color backColor2 = Color.Black;
                Cpercentage.tex[texIndex].BackColor = backColor2;
                Size size4 = new Size(45, 25);
                Cpercentage.tex[texIndex].Size = size4;
                Cpercentage.tex[texIndex].Top = Cpercentage.lab[texIndex].Top;
                int width2 = Cpercentage.tex[texIndex].Width;
                Cpercentage.tex[texIndex].Left = (this.@base.Width - width2);
                // The name is the row index as a string, for GoToNext, which handles every box's
                // KeyDown.
                Cpercentage.tex[texIndex].Name = Convert.ToString(texIndex);
                Cpercentage.tex[texIndex].KeyDown += new KeyEventHandler(this.GoToNext);
                texIndex = texIndex + 1;
            }
            while (texIndex < Cpercentage.tex.Length);
        }

        Size size5 = new Size(40, 40);
        this.showb.Size = size5;
        Point point2 = new Point(2, 139);
        this.showb.Location = point2;
        this.showb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpercentage/setting_button.png");
        this.showb.MouseDown += new MouseEventHandler(this.OnSetting);

        Size size4_3 = new Size(40, 40);
        this.hideb.Size = size4_3;
        Point point1 = new Point(2, 139);
        this.hideb.Location = point1;
        this.hideb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpercentage/confirm_button.png");
        this.hideb.MouseDown += new MouseEventHandler(this.OnConfirm);

        // Only the label view is visible at first; OnSetting swaps in the overlay.
        this.base1.Hide();
        this.@base.BringToFront();
    }

    /// <summary>
    /// Reloads every text box from the current label texts, so the overlay always opens with the
    /// shown values. It then raises the overlay and focuses the 0% row at the bottom.
    /// </summary>
    public void OnSetting(object sender, MouseEventArgs e)
    {

        int i = 0;
        if (i < Cpercentage.tex.Length)
        {
            do
            {
                Cpercentage.tex[i].Text = Cpercentage.lab[i].Text.Replace("%", "");
                i = i + 1;
            }
            while (i < Cpercentage.tex.Length);
        }

        this.base1.Show();
        this.base1.BringToFront();
        Cpercentage.tex[0].Focus();
    }

}






public partial class CflashingB
{
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public MyPanel @base = new MyPanel();
    public int flashingB = 9;

    /// <summary>
    /// Not initialised, so the group sits at (0,0) unless a caller sets it before Set.
    /// </summary>
    public Point location;

    public static MyLabel[] l;

    /// <summary>
    /// Builds a 50x350 vertical slider. l[0] is the caption, l[1] is a 36x2 white rule at y 28,
    /// l[2] is a 4 px white bar starting at y 30, and l[3] is the 36x20 draggable knob starting at
    /// y 33.
    /// </summary>
    public void Set()
    {
        this.parent.Controls.Add(this.@base);
        this.@base.Location = this.location;


        Size size = new Size(50, 350);
        this.@base.Size = size;
        this.@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cflashing/base.png");

        CflashingB.l = new MyLabel[4];
        int i = 0;
        if (i < CflashingB.l.Length)
        {
            do
            {
                CflashingB.l[i] = new MyLabel();
                Color backColor = Color.FromArgb(0, 255, 255, 255);
                CflashingB.l[i].BackColor = backColor;
                // Setting Parent adds each label to the panel in creation order.
                CflashingB.l[i].Parent = this.@base;
                i = i + 1;
            }
            while (i < CflashingB.l.Length);
        }

        CflashingB.l[0].Text = "Flash";
        Color foreColor = Color.White;
        CflashingB.l[0].ForeColor = foreColor;
        CflashingB.l[0].Font = new Font("Source Han Sans SC Normal", 9f);
        Point point = new Point(6, 0);
        CflashingB.l[0].Location = point;

        Size size2 = new Size(36, 2);
        CflashingB.l[1].Size = size2;
        Point point2 = new Point(7, 28);
        CflashingB.l[1].Location = point2;
        Color backColor2 = Color.White;
        CflashingB.l[1].BackColor = backColor2;

        Size size3 = new Size(4, 3);
        CflashingB.l[2].Size = size3;
        Point point3 = new Point(23, 30);
        CflashingB.l[2].Location = point3;
        Color backColor3 = Color.White;
        CflashingB.l[2].BackColor = backColor3;

        Size size4 = new Size(36, 20);
        CflashingB.l[3].Size = size4;
        CflashingB.l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cflashing/flash_on.png");
        Point point4 = new Point(7, 33);
        CflashingB.l[3].Location = point4;
        // Only the knob takes mouse input; its handlers share the Module1 drag fields.
        CflashingB.l[3].MouseDown += new MouseEventHandler(this.OnMouseDown);
        CflashingB.l[3].MouseMove += new MouseEventHandler(this.OnMouseMove);
        CflashingB.l[3].MouseUp += new MouseEventHandler(this.OnMouseUp);
    }

    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        // Stores when the press began, along with the grab point inside the knob, in shared
        // Module1 state.
        Module1.flashingB_pressed_at = Module1.clock();
        Module1.flashingB_drag = true;
        Module1.flashingB_grab = e.Location;
        this.@base.Focus();
    }

    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.flashingB_drag)
        {
            MyLabel myLabel = (MyLabel)sender;
            Point position = Control.MousePosition;
            Point client = this.@base.PointToClient(position);
            // Converts the pointer to panel coordinates and subtracts the grab offset, so the knob
            // keeps the same point under the cursor.
            int top = client.Y - Module1.flashingB_grab.Y;
            if (top < 33)
            {
                top = 33;
            }
            else
            {
                // Keeps the knob top between 33 and 321, so its 20 px body stays within the
                // 350-high panel.
                top = ((top <= 321) ? top : 321);
            }
            CflashingB.l[3].Top = top;
            // The bar runs from y 30 down to the knob top; for example, knob top 195 gives bar
            // height 165, and at the minimum of 33 the bar height is 3.
            CflashingB.l[2].Height = (CflashingB.l[3].Top - 30);
            this.@base.Refresh();
        }
    }
}




public partial class Ccolor_panel_C
{
    public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();
    public Point location;
    public MyPanel @base = new MyPanel();
    public MyLabel[] l;
    public Point p1;
    public Point p2;
    public int index = 0;

    /// <summary>
    /// Builds a hidden 96x96 panel and creates fifteen 20x20 transparent labels. Each label is
    /// named with its 1-based index and shares one MouseDown handler.
    /// </summary>
    public void Set()
    {
        this.parent.Controls.Add(@base);
        @base.Location = location;
        
        Size size1 = new Size(96, 96);
        this.@base.Size = size1;
        Color backColor = Color.FromArgb(23, 23, 23);
        this.@base.BackColor = backColor;
        this.@base.BorderStyle = BorderStyle.FixedSingle;
        MyLabel[] array2 = new MyLabel[15];
        this.l = array2;
        int i = 0;
        if (i < array2.Length)
        {
            do
            {
                this.l[i] = new MyLabel();
                this.l[i].AutoSize = false;
                this.@base.Controls.Add(this.l[i]);
                Size size2 = new Size(20, 20);
                this.l[i].Size = size2;
                Color backColor2 = Color.FromArgb(0, 255, 255, 255);
                this.l[i].BackColor = backColor2;
                int next = i + 1;
                this.l[i].Name = Convert.ToString(next);
                this.l[i].MouseDown += new MouseEventHandler(this.OnMouseDown);
                i = next;
            }
            while (i < this.l.Length);
        }

        int imageIndex = 0;
        // The loop has no entry check and runs for indexes 0 to 8, giving l[0]..l[8] the images
        // color_off_1 to color_off_9; l[9]..l[14] get no image or position here.
        do
        {
            int imageNumber = imageIndex + 1;
            this.l[imageIndex].BackgroundImage = new Bitmap(string.Concat(new string[]
            {
                Application.StartupPath,
                "/images/Cwheels/color_off_",
                    Convert.ToString(imageNumber),
                ".png"
            }));
            imageIndex = imageNumber;
        }
        while (imageIndex < 9);

        // The first nine labels form a 3x3 grid at offsets 7, 38 and 69 (20 px cells with 11 px
        // gaps). The order is row-major except that l[8] takes the centre, and the bottom row runs
        // l[5], l[7], l[6].
        Point point1 = new Point(7, 7);
        this.l[0].Location = point1;
        Point point2 = new Point(38, 7);
        this.l[1].Location = point2;
        Point point3 = new Point(69, 7);
        this.l[2].Location = point3;
        Point point4 = new Point(7, 38);
        this.l[3].Location = point4;
        Point point9 = new Point(38, 38);
        this.l[8].Location = point9;
        Point point5 = new Point(69, 38);
        this.l[4].Location = point5;
        Point point6 = new Point(7, 69);
        this.l[5].Location = point6;
        Point point8 = new Point(38, 69);
        this.l[7].Location = point8;
        Point point7 = new Point(69, 69);
        this.l[6].Location = point7;

        this.@base.BringToFront();
        // The panel starts hidden, and losing focus triggers OnLostFocus.
        this.@base.Hide();
        this.@base.LostFocus += new EventHandler(this.OnLostFocus);

    }
}
