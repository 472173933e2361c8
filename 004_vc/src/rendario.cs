/*
 * Builds a 9-column by 10-row grid of color cells on a parent control, with per-row percentage
 * labels and action buttons, then lets the user drag out a rectangle of cells and opens a color
 * panel for it. Set lays out every control and starts a BackgroundWorker whose DoWork loop only
 * paces polls every 30 ms. ColorProgressChanged runs on the UI thread for each poll: it reads the
 * cursor and button state, detects press and release against mousestate_temp, highlights the cells
 * between the anchor p3 and the current cell p4, and on release passes the corners p1 and p2 to
 * color_panel_C. The hosting form builds the grid in its constructor, draws its own draggable
 * title bar and sets stop before closing so the polling loop ends.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;

public partial class Clight_confgB {
    // parent
    public Control parent = new Control();
    public Point location;
    /// <summary>
    /// Static, so all instances share these arrays; the form reaches la through the class name once
    /// Set has filled it.
    /// </summary>
    public static MyLabel[] l;
    public static MyLabel[] colorl;
    public static MyLabelAuto[] la;
    public static MyLabelFixedB[] lf;
    public Ccolor_panel_C color_panel_C = new Ccolor_panel_C();
    public Cpercentage percentage = new Cpercentage();
    public Cbrightness brightness = new Cbrightness();
    public CflashingB flashingB = new CflashingB();
    /// <summary>
    /// Button state at the previous accepted poll: 1 released, 0 held. Starting at 1 means a button
    /// already held at the first poll counts as a press.
    /// </summary>
    public int mousestate_temp = 1;
    /// <summary>
    /// Drag state in grid cells (column, row): p0 is the last cell under the cursor inside the
    /// grid, p3 the cell where the press began, p4 the current cell, and p1 and p2 the top-left and
    /// bottom-right corners of the rectangle they span.
    /// </summary>
    public Point p0, p1, p2, p3, p4, ptemp;
    /// <summary>
    /// One-shot edge flags set by the switch in ColorProgressChanged and cleared once handled.
    /// </summary>
    public bool mousedown = false, mouseup = false;
    /// <summary>
    /// Set by the form before it closes; ColorDoWork checks it after each 30 ms step and then
    /// returns.
    /// </summary>
    public bool stop = false;
    public BackgroundWorker color_worker = new BackgroundWorker();

    public void Set() {

        //------ Label ------//

        colorl = new MyLabel[90];
        lf = new MyLabelFixedB[90];
        la = new MyLabelAuto[2];
        
        //------- ColorButton -------//

        int x = 115; // left
        // Cells are filled column by column, so a cell's index is column * 10 + row. x runs 115,
        // 151, ... 403 (9 columns) and top runs 80, 112, ... 368 (10 rows), giving 90 cells; n
        // carries the next index into the next column.
        int n = 0;
        for (; ; ) {
            int a = n;
            int top = 80;
            for (; ; ) {                        // top
                // Each 26x26 frame holds a 20x20 swatch inset by 3 pixels; both carry the cell
                // index as Name.
                colorl[a] = new MyLabel();
                colorl[a].Location = new Point(3,3);
                colorl[a].Size = new Size(20,20);
                colorl[a].Name = Convert.ToString(a);
                
                lf[a] = new MyLabelFixedB();
                lf[a].Location = new Point(x, top);
                lf[a].Size = new Size(26, 26);
                lf[a].backcolor = Color.FromArgb(25, 255, 255, 255);
                lf[a].ForeColor = Color.FromArgb(25, 255, 255, 255);
                lf[a].BackColor = Color.FromArgb(0, 255, 255, 255);
                lf[a].Set();
                parent.Controls.Add(lf[a]);
                lf[a].Controls.Add(colorl[a]);
                lf[a].Name = Convert.ToString(a);

                top += 32;
                a++;
                if (top >= 400) break;
            }
            x += 36;
            n = a;
            if (x >= 439) break;
        }
        //------- color panel -------//
        color_panel_C.parent = parent.Parent;
        color_panel_C.Set();
        //------ LabelAuto -------//
        for (int a = 0; a < la.Length; a++) {
            la[a] = new MyLabelAuto();
            la[a].wordcolor = Color.White;
            la[a].Name = Convert.ToString(a);
            la[a].Height = 32;
            la[a].Top = 443;
            la[a].Parent = parent;
        }
        // The horizontal positions of la[0] and la[1] are set further down, after l[2] and the
        // brightness control exist, because they are computed from l[2].Right.
        la[0].Text = Ct.str[66];
        la[0].ForeColor = Color.Red;
        la[0].backcolor = Color.Red;
        la[0].Set();
        //------ clear -------//
        la[1].Text = Ct.str[68];
        la[1].ForeColor = Color.FromArgb(0, 255, 255, 255);
        la[1].backcolor = Color.FromArgb(37, 255, 255, 255);
        la[1].Set();
        la[1].MouseDown += new MouseEventHandler(Clear);
        
        //------ Label -------//
        l = new MyLabel[14];
        for (int a = 0; a < l.Length; a++) {
            l[a] = new MyLabel();
			l[a].AutoSize = false;
            l[a].Top = 443;
            l[a].Size = new Size(32,32);
            l[a].BackColor = Color.FromArgb(0, 255, 255, 255);
            parent.Controls.Add(l[a]);
        }
        // reset
        l[0].BackgroundImage = new Bitmap(Application.StartupPath+"/images/refresh_icon.png");
        l[0].MouseDown += new MouseEventHandler(Reset);
        // all
        l[1].BackgroundImage = new Bitmap(Application.StartupPath+"/images/all_icon.png");
        l[1].Left = 20;
        l[1].Hide();
        //bright word
        l[2].AutoSize = true;
        l[2].Text = Ct.str[67];
        l[2].Font = new Font("Source Han Sans SC Medium", 10.5f);
        // lf[89] is the last cell (column 8, row 9), so the caption sits 13 pixels under the
        // bottom row: 368 + 26 + 13 = 407.
        l[2].Top = lf[89].Bottom + 13;
        l[2].Left = 45;
        l[3].AutoSize = true;
        l[3].Font = new Font("Source Han Sans SC Medium", 9.0f);
        l[3].Text = Ct.str[69];
        l[3].Top = 45;
        l[3].Left = parent.Width / 2 - l[2].Width / 2 - 30;
        // Fills l[4] to l[13], one per row: temp2 counts 10 iterations down, so row r reads (r +
        // 1) * 10 percent, right-aligned 20 pixels left of the first column and 3 pixels below
        // that row's top. For example l[6] reads 30% at lf[2].Top + 3 = 147.
        int percent_n = 4, percent = 10;
        uint temp2 = 10;
        for (; ; ) {
            l[percent_n].AutoSize = true;
            l[percent_n].Font = new Font("Source Han Sans SC Medium", 10.5f);
            l[percent_n].ForeColor = Color.FromArgb(140, 255, 255, 255);
            l[percent_n].Text = Convert.ToString(percent)+"%";
            l[percent_n].Left = lf[0].Left - 20 - l[percent_n].Width;
            l[percent_n].Top = lf[percent_n - 4].Top + 3;
            percent += 10;
            percent_n++;

            temp2 -= 1;
            if (temp2 <= 0) break;
        }
        percentage.parent = parent;
        percentage.Set();
        // brightness
        brightness.parent = parent;
        brightness.location.Y = l[2].Top - 3;
        brightness.location.X = l[2].Right;
        brightness.Set();

        //------ LabelAuto -------//
        la[0].Left = l[2].Right + 333 - la[0].Width;
        la[1].Left = la[0].Left - 10 - la[1].Width;
        l[0].Left = la[1].Left - 15 - l[0].Width;
        
        //------ flashing button -------//
        flashingB.parent = parent;
        flashingB.location = new Point(435,50);
        flashingB.Set();

        Update();

        //------ BackgroundWorker -------//
        color_worker.WorkerReportsProgress = true;
        color_worker.DoWork += new DoWorkEventHandler(ColorDoWork);
        color_worker.ProgressChanged += new ProgressChangedEventHandler(ColorProgressChanged);
        color_worker.RunWorkerAsync();

        GC.KeepAlive(this);
    }
    /// <summary>
    /// Runs on a worker thread and touches no controls; it only resets the drag points and paces
    /// ColorProgressChanged, which the worker raises on the UI thread.
    /// </summary>
    public void ColorDoWork(object sender, DoWorkEventArgs e) {
        BackgroundWorker worker = sender as BackgroundWorker;
        int a = 0;
        // Distinct points far outside the 9x10 grid, set before any poll so no drag starts from
        // earlier cells.
        p0 = new Point(1000,1000);
        p1 = new Point(1001,1001);
        p2 = new Point(1002,1002);
        p3 = new Point(1003,1003);
        p4 = new Point(1004,1004);
        ptemp = p0;
        Module1.GetKeyState(1);
        Module1.Sleep(1000);
        Module1.Sleep(30);
        if (stop==false) {
        for (; ; ) {
            // The cursor is read and converted to a cell in ColorProgressChanged, on the UI thread.
            a++;
            // The counter passed as UserState is not read by the handler; each report just
            // triggers one poll.
            worker.ReportProgress(0, a.ToString());
            Module1.Sleep(30);
            if (stop==true) break;
        }
        }
        GC.KeepAlive(this);
    }

    public void ColorProgressChanged(object sender, ProgressChangedEventArgs e) {
        // Polling pauses while the color panel or the percentage control is shown, or while the
        // grid is hidden, so clicks there never start a new selection.
        if (color_panel_C.@base.Visible || percentage.base1.Visible || !parent.Visible) return;
        // Converts the cursor position to a cell. For example, x = 187 gives (187-115)/36
        // = 2. Positions left of or above the grid give negative values.
        Point pos = parent.PointToClient(Control.MousePosition);
        int cx = (int)Math.Floor((pos.X - 115) / 36.0);
        int cy = (int)Math.Floor((pos.Y - 80) / 32.0);
        // A key state of 0 or 1 counts as released (mousestate 1); any other value counts as held
        // (mousestate 0).
        int keystate = Module1.GetKeyState(1);
        int mousestate = (keystate == 0 || keystate == 1) ? 1 : 0;
        // Outside the grid a poll only ends a drag that is in progress.
        if (cx < 0 || cx > 8 || cy < 0 || cy > 9) {
            // p0 is not updated on this path, so a release outside keeps the last in-grid cell as
            // the end corner; a press outside returns with mousestate_temp still 1 and never
            // starts a drag.
            if (!(mousestate == 1 && mousestate_temp == 0)) return;
        }
        else p0 = new Point(cx, cy);
        // The difference marks edges: 1 - 0 = 1 is a press, 0 - 1 = -1 a release, 0 means no
        // change.
        switch (mousestate_temp - mousestate) {
            case 1:  mousedown = true; break;
            case -1: mouseup = true; break;
        }
        if (mousedown == true) {
            // Anchors the drag at the pressed cell and records the held state so the same press is
            // not detected again.
            p3 = p0;
            mousedown = false;
            mousestate_temp = mousestate;
        }
        // While held, p1 and p2 are recomputed every poll as the min and max of anchor and current
        // cell. For example, pressing at (3,0) and moving to (1,2) gives p1 = (1,0) and p2 =
        // (3,2).
        if (mousestate == 0) {
            p4 = p0;
            if (p3.X < p4.X) p1.X = p3.X;
                else p1.X = p4.X;
            if (p3.X < p4.X) p2.X = p4.X;
                else p2.X = p3.X;
            if (p3.Y < p4.Y) p1.Y = p3.Y;
                else p1.Y = p4.Y;
            if (p3.Y < p4.Y) p2.Y = p4.Y;
                else p2.Y = p3.Y;

            int x, y_temp2 = 0, x_temp2 = 0;
            // y_temp2 walks the flat index: column 0 covers 0-9, then x_temp2 takes the end value
            // so column 1 covers 10-19, and so on; y_temp2 - x_temp2 is the row. Cells inside
            // p1..p2 turn white, all others return to the dim color, and Set runs only when the
            // color changes.
            for (x = 0; x < 9; x++) {
                for (y_temp2 = 0 + x_temp2; y_temp2 < 10 + x_temp2; y_temp2++) {
                    if (x >= p1.X && x <= p2.X) {
                        if (y_temp2 - x_temp2 >= p1.Y && y_temp2 - x_temp2 <= p2.Y) {
                            if (lf[y_temp2].ForeColor != Color.White) {
                                lf[y_temp2].ForeColor = Color.White;
                                lf[y_temp2].Set();
                            }
                        }
                        else {
                            if (lf[y_temp2].ForeColor != Color.FromArgb(25, 255, 255, 255)) {
                                lf[y_temp2].ForeColor = Color.FromArgb(25, 255, 255, 255);
                                lf[y_temp2].Set();
                            }
                        }
                    }
                    else {
                        if (lf[y_temp2].ForeColor != Color.FromArgb(25, 255, 255, 255)) {
                            lf[y_temp2].ForeColor = Color.FromArgb(25, 255, 255, 255);
                            lf[y_temp2].Set();
                        }
                    }
                }
                x_temp2 = y_temp2;
            }
            ptemp = p2;
            mousestate_temp = 0;
        }
        
        if (mouseup) {
            // Opens the panel under the bottom-right selected cell, shifted 36 pixels left; with
            // p2 = (3,2) that is lf[32], giving x 223 - 36 = 187 and y 144 + 26 = 170. p2 is a
            // grid cell here, because the press that set mousestate_temp to 0 also ran the held
            // branch in the same poll.
            color_panel_C.@base.Location = new Point(lf[p2.Y+p2.X*10].Left-36, lf[p2.Y+p2.X*10].Bottom);
            color_panel_C.p1 = p1;
            color_panel_C.p2 = p2;
            color_panel_C.@base.Show();
            color_panel_C.@base.BringToFront();
            color_panel_C.@base.Focus();
            mouseup = false;
            // Back to released, so the next press is detected again.
            mousestate_temp = mousestate;
        }
    }
}

/// <summary>
/// Borderless 490x490 window that hosts the grid on form_panel and stays invisible until first
/// shown.
/// </summary>
public class Clight_confg_form_B : Form {

    public MyPictureBox form_panel = new MyPictureBox();
    public MyLabel closeb = new MyLabel();
    public Label titlebar = new Label();
    public Clight_confgB light_confgB = new Clight_confgB();
    private System.ComponentModel.Container components;
    
    /// <summary>
    /// Set must run before la[0] is wired, since Set creates the static la array; la[0] then also
    /// closes the window through HideForm.
    /// </summary>
    public Clight_confg_form_B() {
        InitializeComponent();
        light_confgB.parent = form_panel;
        light_confgB.Set();
        Clight_confgB.la[0].MouseDown += new MouseEventHandler(HideForm);

        Module1.Transparent(this);
        CreateTitlebar();
        // Opacity stays 0 until OnShown has repainted, so the window appears only after a full
        // paint.
        Opacity = 0;
    }

    protected override void Dispose(bool disposing) {
        if (disposing && components != null) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
	
    private void InitializeComponent() {
        components = new System.ComponentModel.Container();
        this.Text = Ct.str[144];
        form_panel.BackColor = Color.Transparent;
        form_panel.Size = new Size(490,490);
        form_panel.BackColor = Color.FromArgb(23,23,23);
        Controls.Add(form_panel);
        AutoScaleDimensions = new SizeF(6F, 12F);
        // No scaling: under Mono the font scale grew the fixed-size panel past the window.
        AutoScaleMode = AutoScaleMode.None;
        BackgroundImageLayout = ImageLayout.Stretch;
        ClientSize = new Size(490,490);
        FormBorderStyle = FormBorderStyle.None;
        StartPosition = FormStartPosition.Manual;
        Name = Ct.str[144];
        Shown += new EventHandler(OnShown);
        this.Icon = new Icon(Application.StartupPath + "/images/icon.ico");
        GC.KeepAlive(this);
    }
    private void OnShown(object sender, EventArgs e) {
        Refresh();
        Opacity = 1;
    }
    public void CreateTitlebar(){
        titlebar.BackColor = Color.Black;
        titlebar.Location = new Point(2,2);
        titlebar.Size = new Size(form_panel.Width - 4,32);
        titlebar.MouseDown += new MouseEventHandler(OnMouseDown);
        titlebar.MouseMove += new MouseEventHandler(OnMouseMove);
        titlebar.MouseUp += new MouseEventHandler(OnMouseUp);
        form_panel.Controls.Add(titlebar);

        titlebar.Font = new Font("Source Han Sans SC Normal", 9f);
        titlebar.ForeColor = Color.White;
        titlebar.TextAlign = ContentAlignment.MiddleLeft;
        // form_panel was added to the form in InitializeComponent, so its Parent is this form and
        // the title shows the form's Name.
        titlebar.Text = "  "+form_panel.Parent.Name;
        titlebar.BringToFront();

        closeb.Size = new Size(34, 23);
        closeb.Location = new Point(titlebar.Right - 4 - closeb.Width, 4);
        closeb.BackgroundImage = new Bitmap(Application.StartupPath+"/images/close_rest.png");
        closeb.MouseDown += new MouseEventHandler(OnHide);
        closeb.MouseEnter += new EventHandler(OnMouseEnter);
        closeb.MouseLeave += new EventHandler(OnMouseLeave);
        titlebar.Controls.Add(closeb);
        
        GC.KeepAlive(this);
    }
    public void UpdateFeatures() {
        light_confgB.Update();
        GC.KeepAlive(this);
    }
    /// <summary>
    /// Centers the form on sender from sender.Location and its size; it only sets position, size
    /// and TopMost and does not show the form.
    /// </summary>
    public void Showlight_confg_form_B(Control sender) {
        Location = new Point(sender.Location.X + sender.Width / 2 - this.Width / 2, sender.Location.Y + sender.Height / 2 - this.Height / 2);
        ClientSize = new Size(490, 490);
        TopMost = true;
    }
    // close the subwindow
    public void OnHide(object sender, MouseEventArgs e) {
        // The close label sits in titlebar, which sits in form_panel, which sits in the form, so
        // three Parent steps reach the window.
        Form light_confg_form_B = (Form)(((MyLabel)sender).Parent.Parent.Parent);
        // Setting stop ends the polling loop in ColorDoWork within one 30 ms step.
        light_confgB.stop = true;
        light_confg_form_B.Close();
        GC.KeepAlive(this);
    }
    public void OnMouseEnter(object sender,EventArgs e) {
        ((MyLabel)sender).BackgroundImage = new Bitmap(Application.StartupPath+"/images/close_hover.png");
        GC.KeepAlive(this);
    }
    public void OnMouseLeave(object sender, EventArgs e) {
        ((MyLabel)sender).BackgroundImage = new Bitmap(Application.StartupPath+"/images/close_rest.png");
        GC.KeepAlive(this);
    }
    /// <summary>
    /// Title-bar drag state lives in shared Module1 fields; the press stores the cursor offset
    /// inside the title bar.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e) {
        Module1.mouse_down = true;
        Module1.mouse_location_to_controller = e.Location;
        GC.KeepAlive(this);
    }
    public void OnMouseMove(object sender, MouseEventArgs e) {
        if (Module1.mouse_down){
            // The new window position is the cursor's screen position minus the press offset minus
            // one pixel; the title bar's parent's parent is the form.
            int x = Control.MousePosition.X  - 1 - Module1.mouse_location_to_controller.X;
            int y = Control.MousePosition.Y  - 1 - Module1.mouse_location_to_controller.Y;
            Form title_form = (Form)((Label)sender).Parent.Parent;
            title_form.Location = new Point(x,y);
            GC.KeepAlive(this);
        }
    }
    public void OnMouseUp(object sender, MouseEventArgs e) {
        Module1.mouse_down = false;
    }
    /// <summary>
    /// Runs on la[0] alongside its other handlers: stops polling, lets the percentage control
    /// confirm with the same event, then closes.
    /// </summary>
    public void HideForm(object sender, MouseEventArgs e) {
        light_confgB.stop = true;
        light_confgB.percentage.OnConfirm(sender, e);
        this.Close();
    }
}
