/*
 * Builds a 240x500 side panel with a title, divider lines, and a clipped, vertically scrolling
 * list. A bar label scrolls the list by mouse drag, by the wheel and by a timer. box, list_base,
 * bar, item and screen_number are static, so every CLdock instance shares one list and one bar.
 * Bar offset n from box.Top maps to list_base.Top = -(list_base.Height x n / box.Height). The
 * timer handler applies the inverse when it auto-scrolls during a left-button press near the top
 * or bottom of box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
 

public partial class CLdock
{
    public MyPanel @base = new MyPanel();

    public static Cscreen_itemA[] item;
 
    public Point location = new Point(0, 32);
    public Control parent = new Control();


    public MyLabel titlel = new MyLabel();



    public MyLabel line1 = new MyLabel();
    public MyLabel line2 = new MyLabel();
    public bool mouse_down = false;
    public Point mouse_location_to_controller;
    /// <summary>
    /// Bar top captured in BarDown; BarMove offsets from it.
    /// </summary>
    public int last_bar_top=0;
    public System.Timers.Timer timer;

    public static MyPanel box = new MyPanel();
    public static MyPanel list_base = new MyPanel();
    public static MyLabel bar = new MyLabel();
    public static int screen_number = 0;

    public void Set()
    {
        this.parent.Controls.Add(this.@base);
        this.@base.Location = this.location;
        this.@base.Size = new Size(240, 500);
        this.@base.BackgroundImage = Module1.PaintBackgroundImage(this.@base, Color.FromArgb(31,31,31), Color.FromArgb(57, 57, 57));
    

        this.titlel.AutoSize = true;
        this.titlel.Font = new Font("Source Han Sans SC Normal", 10.5f);
 
        this.titlel.Text = Ct.str[143];
        this.titlel.Top = 9;
        int text_widthl = this.titlel.Width / 2;
        // Centres the title 30 pixels right of the panel centre at x = 120.
        this.titlel.Left = this.@base.Width / 2 - text_widthl+30;
        this.titlel.ForeColor = Color.White;
        this.titlel.BackColor = Color.Transparent;

        this.@base.Controls.Add(this.titlel);




        {
            this.line1.AutoSize = false;
            this.line1.Size = new Size(230, 1);
            this.line1.Location = new Point(5,40);
            this.line1.BackColor = Color.FromArgb(61, 61, 61);
            this.@base.Controls.Add(this.line1);

            this.line2.AutoSize = false;
            this.line2.Size = new Size(1, 500);
            // Vertical divider on the panel's right edge, at x = 239 of 240.
            this.line2.Location = new Point(239, 0);
            this.line2.BackColor = Color.FromArgb(61, 61, 61);
            this.@base.Controls.Add(this.line2);
        }
        {
            this.@base.Controls.Add(box);

            // box spans y 49 to 500, the panel's bottom; list_base inside it is moved to scroll
            // and is clipped by box.
            box.Size = new Size(211, 451);
            box.Location = new Point(11, 49);
            box.BackColor=Color.Transparent;
            box.Controls.Add(list_base);
            list_base.Width = 212;
            list_base.BackColor = Color.Transparent;



            bar.AutoSize = false;
            bar.BackColor = Color.FromArgb(72, 72, 72);
            bar.Width = 10;
 
            bar.Left = 227;
            // bar shares @base coordinates with box (top 49), so bar.Top is compared directly with
            // box.Top and box.Bottom.
            bar.Top = 49;

            bar.MouseDown += this.BarDown;
            bar.MouseMove += this.BarMove;
            bar.MouseUp += this.BarUp;
            // Wheel scrolling is taken from @base, not from bar.
            @base.MouseWheel += this.BarWheel;

            bar.Parent = this.@base;
           


        }

        Update();


        // Elapsed is raised on the UI thread (SynchronizingObject), where OnTimedEvent moves and
        // repaints the list.
        timer = new System.Timers.Timer();
        timer.SynchronizingObject = @base;
        this.timer.Interval = 50;
            // Hook up the Elapsed event for the timer. 
        timer.Elapsed += OnTimedEvent;
        timer.AutoReset = true;
        // Created disabled; OnTimedEvent runs every 50 ms only after Enabled is turned on.
        timer.Enabled = false;
        GC.KeepAlive(this);
    }

    public void BarDown(System.Object sender, MouseEventArgs e)
    {
        this.mouse_down = true;
        // Press and move both use screen coordinates, so the delta does not change as the bar
        // moves under the pointer.
        this.mouse_location_to_controller = Control.MousePosition;
        
        this.last_bar_top = bar.Top;
        GC.KeepAlive(this);
    }

    public void BarMove(System.Object sender, MouseEventArgs e)
    {
        if (this.mouse_down)
        {
            Point p;
            p = Control.MousePosition;

            // The bar follows the pointer by the distance moved since BarDown. E.g. a press at
            // screen Y 300 with the bar at 100, then the pointer at 340, gives 140.
            int m = this.last_bar_top - this.mouse_location_to_controller.Y;
            int bar_top = p.Y+ m;

            // Clamped so the bar stays within box's vertical extent.
            if (bar_top<box.Top)
            {
                bar_top = box.Top;
            }
            else if (bar_top + bar.Height > box.Bottom)
            {
                bar_top = box.Bottom - bar.Height;
            }


            // Skips the refresh when clamping left the bar where it was.
            if (bar_top == bar.Top)
            {
                GC.KeepAlive(this);
                return;
            }


            bar.Top = bar_top;

            int n = bar_top - box.Top;





            // Multiplying before dividing limits integer rounding; e.g. list 902, box 451 and n =
            // 100 give Top -200.
            int list_base_top = (list_base.Height * n);
            list_base.Top = -(list_base_top / box.Height);


           



            @base.Refresh();

            GC.KeepAlive(this);
            return;
        }
    }

    public void BarUp(System.Object sender, MouseEventArgs e)
    {
        this.mouse_down = false;
        return;
    }

    public void BarWheel(System.Object sender, MouseEventArgs e)
    {

        // With a zero-height bar there is nothing to scroll.
        if (bar.Height == 0)
        {
            GC.KeepAlive(this);
            return;
        }
       





        // One notch (Delta 120) with 3 scroll lines gives 120 x 3 / 120 x 20 = 60 pixels of bar
        // travel; a positive Delta moves the bar up.
        int change = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 20;
      


        int bar_top = bar.Top;
        bar_top =  bar_top-change;


        
        if (change != 0)
        {
            if (bar_top < box.Top)
            {
                bar_top = box.Top;
            }


            if (bar_top + bar.Height > box.Bottom)
            {
                bar_top = box.Bottom - bar.Height;
            }




            bar.Top = bar_top;

            int n = bar_top - box.Top;

            int list_base_top = list_base.Height * n;
            list_base.Top = -(list_base_top / box.Height);
            @base.Refresh();

        }



        GC.KeepAlive(this);
        return;
    }


    public void OnTimedEvent(Object source, System.Timers.ElapsedEventArgs e)
    {
        // Box origin in screen coordinates, used to turn the pointer position into box-relative x
        // and y.
        Point pra = new Point(0, 0);
        Point pr = box.PointToScreen(pra);
        if (Control.MouseButtons != MouseButtons.Left)
        {

            GC.KeepAlive(this);
            return;
        }


        Point pos1;
        pos1 = Control.MousePosition;
        int x = pos1.X - pr.X;

        Point pos;
        pos = Control.MousePosition;
        int y = pos.Y - pr.Y ;

        // Auto-scrolls only in the 20 to 160 x band of box and while Module1.isInsideDragAera is
        // false.
        if(x>20&& x< 160 && !Module1.isInsideDragAera)
        {

            int list_base_top;
            if (y< 20)
            {
                // With the pointer in the top 20 pixels, the list moves down 15 pixels per tick
                // and stops at Top 0.
                list_base_top = list_base.Top + 15;
                if (list_base_top > 0)
                {
                    list_base_top = 0;
                }
                list_base.Top = list_base_top;
                int m = list_base.Top * box.Height / list_base.Height;
                bar.Top = box.Top - m;
                this.@base.Refresh();
            }
            else if (y> 425)
            {
                // With the pointer in the bottom band (y > 425 of 451), the list moves up 15
                // pixels per tick.
                list_base_top = list_base.Top-15;
                // The lowest allowed Top puts the list's bottom at box's bottom, e.g. 451 - 902 =
                // -451.
                if (list_base_top < box.Height - list_base.Height)
                {
                    list_base_top = box.Height - list_base.Height;
                }
                list_base.Top = list_base_top;



                // Inverse of the bar mapping: Top -200 with box 451 and list 902 gives m = -100
                // and bar.Top = 149.
                int m = list_base.Top*box.Height / list_base.Height; 
               
                bar.Top = box.Top - m;
                this.@base.Refresh();
            }
        }

        GC.KeepAlive(this);
        return;
    }

}
