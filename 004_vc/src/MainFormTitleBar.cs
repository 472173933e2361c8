/*
 * Draws a black title bar with minimise and close image buttons onto a given panel, and lets the
 * user drag the panel's parent window by it. Initalize builds the controls and starts a 10 ms
 * timer. A press on the bar records the grab point and sets isMouseDown, and while the flag is set
 * each tick moves the parent window to the cursor less that grab point. Releasing clears the flag
 * and stops the timer. Both buttons share the enter and leave handlers, which pick hover or rest
 * images by control name.
 */
using System.Drawing;
using System.Windows.Forms;

public class MainFormTitleBar
{
  
    private System.Windows.Forms.Label titlebar;
    private MyLabel closeb;
    private MyLabel minib;
    private System.Windows.Forms.Panel panel;
    private System.Timers.Timer timer;
    private bool isMouseDown;
    /// <summary>
    /// Cursor position at the press, in the title bar's own coordinates, kept as the drag offset.
    /// </summary>
    private Point orgLocation;

    public MainFormTitleBar()
    {
        isMouseDown = false;
    }

    /// <summary>
    /// Runs once, after parent has its final width and sits inside another control: the bar's width
    /// comes from parent.Width, and its text from parent.Parent.Name.
    /// </summary>
    public void Initalize(System.Windows.Forms.Panel parent)
    {
        this.panel = parent;
        this.titlebar = new System.Windows.Forms.Label();
        this.titlebar.BackColor = System.Drawing.Color.Black;
        this.titlebar.Location = new System.Drawing.Point(2, 2);
        // Inset by 2 pixels on each side, so a 1200-pixel panel gives a bar 1196 wide whose Right
        // edge is 1198.
        this.titlebar.Size = new System.Drawing.Size(panel.Width - 4, 32);
        this.titlebar.MouseDown += new System.Windows.Forms.MouseEventHandler(OnMouseDown);
        this.titlebar.MouseMove += new System.Windows.Forms.MouseEventHandler(OnMouseMove);
        this.titlebar.MouseUp += new System.Windows.Forms.MouseEventHandler(OnMouseUp);
        this.panel.Controls.Add(this.titlebar);

        this.titlebar.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9);
        this.titlebar.ForeColor = System.Drawing.Color.White;
        this.titlebar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.titlebar.Text = "  " + panel.Parent.Name;
        this.titlebar.BringToFront();

        this.closeb = new MyLabel();
        this.closeb.Size = new System.Drawing.Size(34, 23);
        // With that 1198 edge, the close button goes at x = 1198 - 15 - 34 = 1149, and the
        // minimise button at 1149 - 7 - 34 = 1108. Both buttons are children of the bar.
        this.closeb.Location = new System.Drawing.Point(titlebar.Right - 15 - closeb.Width, 4);
        this.closeb.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/close_rest.png");
        // OnMouseEnter and OnMouseLeave test the names "close" and "mini", so these must match.
        this.closeb.Name = "close";
        this.closeb.MouseEnter += new System.EventHandler(OnMouseEnter);
        this.closeb.MouseLeave += new System.EventHandler(OnMouseLeave);

        this.titlebar.Controls.Add(this.closeb);

        this.minib = new MyLabel();
        this.minib.Size = new System.Drawing.Size(34, 23);
        this.minib.Location = new System.Drawing.Point(closeb.Left - 7 - minib.Width, 4);
        this.minib.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/mini_rest.png");
        this.minib.Name = "mini";
        this.minib.MouseEnter += new System.EventHandler(OnMouseEnter);
        this.minib.MouseLeave += new System.EventHandler(OnMouseLeave);
        this.titlebar.Controls.Add(this.minib);

        this.timer = new System.Timers.Timer();

        this.timer.Interval = 10;
        this.timer.Elapsed += new System.Timers.ElapsedEventHandler(this.OnTimedEvent);
        this.timer.AutoReset = true;
        this.timer.SynchronizingObject = this.panel;
        // Elapsed is marshalled onto the panel's UI thread. OnTimedEvent does nothing
        // unless isMouseDown is set.
        this.timer.Enabled = true;
    }


    private void OnTimedEvent(System.Object source, System.Timers.ElapsedEventArgs e)
    {
        if (isMouseDown)
        {
            Point p = System.Windows.Forms.Control.MousePosition;
            // New position is the cursor less the grab offset, less one pixel, on each axis. A
            // grab at (100, 10) with the cursor at screen (500, 300) gives (399, 289).
            int X = p.X + (-1 - orgLocation.X);


            p = System.Windows.Forms.Control.MousePosition;
            int Y = p.Y + (-1 - orgLocation.Y);

            Point point = new Point(X, Y);
            this.panel.Parent.Location = point;
        }

    }

    private void OnMouseDown(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isMouseDown = true;
        orgLocation = e.Location;
        timer.Enabled = true;

    }

    private void OnMouseUp(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        isMouseDown = false;
        timer.Enabled = false;
    }

    private void OnMouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
    {


    }

    private void OnMouseEnter(System.Object sender, System.EventArgs e)
    {
        // The cast assumes only MyLabel controls subscribe. Each hover loads a new bitmap from the
        // images folder under the startup path.
        MyLabel my = (MyLabel)sender;
        if (my.Name == "close")
        {
            my.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/close_hover.png");
        }

        if (my.Name == "mini")
        {
            my.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/mini_hover.png");
        }

    }

    private void OnMouseLeave(System.Object sender, System.EventArgs e)
    {
        MyLabel my = (MyLabel)sender;
        if (my.Name == "close")
        {
            my.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/close_rest.png");
        }

        if (my.Name == "mini")
        {
            my.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/mini_rest.png");
        }

    }


}
