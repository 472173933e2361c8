/*
 * Builds a WinForms lighting-settings screen out of labels and panels: Clight_confgA.Set creates a
 * tab strip and three stacked pages, hands each page to a child builder (a game-data tile grid,
 * seven RPM light trackbars with colour popups plus a flash slider, and always_on), then lays out
 * a bottom row of icons and a brightness bar. Each builder is configured through its public parent
 * and location fields and then its Set method, which adds controls to parent, so those fields must
 * be assigned first. The sliders share one drag pattern: MouseDown stores a grab offset and a flag
 * in static Module1 fields, and MouseMove reads them, turns the cursor position into a value,
 * clamps it and calls Update to move the controls. Several control arrays are static, so a later
 * Set call replaces them for every instance.
 */
using System;






using System.Drawing;

using System.Windows.Forms;




public partial class Cgame_data
{


    /// <summary>
    /// Container that receives the tile grid and the mode strip; it must be assigned before Set,
    /// which adds controls to it.
    /// </summary>
    public Control parent = new Control();


    public Point location;


    /// <summary>
    /// Static, so each Set call replaces the grid that every instance sees through Cgame_data.item.
    /// </summary>
    public static Clogo_item[] item;


    public static MyLabel[] l;


    public int mode = 0;


    /// <summary>
    /// Lays out nine Clogo_item tiles in a 3×3 grid, then a strip of four mode buttons inside a
    /// background label.
    /// </summary>
    public void Set()
    {


        item = new Clogo_item[9];


        int i;


        int inc = 0;


        int t = 0;


        // The outer loop walks columns: t takes 0, 210 and 420, and inc is the column number 0, 1
        // or 2.
        do
        {


            int j = 0;


            i = inc;


            // The inner loop walks rows j = 0, 60 and 120 while i steps by 3, so index = column +
            // 3 × row; for example, column 1, row 2 gives item[7] at (X+210, Y+120).
            do
            {


                item[i] = new Clogo_item();


                item[i].parent = parent;


                item[i].index = i;


                Point r = new Point(location.X + t, location.Y + j);


                item[i].location = r;


                item[i].Set();


                item[i].statusb.MouseDown += new MouseEventHandler(SelectColor);


                item[i].logol.MouseDown += new MouseEventHandler(SelectColor);


                j += 60;


                i += 3;


            }


            while (j < 180);


            inc += 1;


            t += 210;


        }


        while (t < 630);


        // item[8] is the bottom-right cell (column 2, row 2); hiding its panel leaves eight
        // visible tiles.
        item[8].@base.Hide();


        l = new MyLabel[5];


        for (i = 0; i < l.Length; i++)


        {


            l[i] = new MyLabel();
        }


        // l[0] is the strip's container and l[1]..l[4] are its children, so their Left values are
        // relative to it.
        parent.Controls.Add(l[0]);


        l[0].Controls.Add(l[1]);


        l[0].Controls.Add(l[2]);


        l[0].Controls.Add(l[3]);


        l[0].Controls.Add(l[4]);


        l[0].Location = new Point(27, 15);


        l[0].Size = new Size(190, 40);


        l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/game_data_base.png");


        l[1].Size = new Size(53, 40);


        l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/abs.png");


        // The buttons are chained left to right: l[1] at 0 (53 wide), l[2] at 53, l[3] at 95 and
        // l[4] at 137 (53 wide), which ends at 190, the width of l[0].
        l[2].Left = l[1].Right;


        l[2].Size = new Size(42, 40);


        l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/tc.png");


        l[3].Left = l[2].Right;


        l[3].Size = new Size(42, 40);


        l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/pit.png");


        l[4].Left = l[3].Right;


        l[4].Size = new Size(53, 40);


        l[4].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/drs.png");


        // l[1] is hidden but keeps its slot, so the visible buttons start 53 pixels in.
        l[1].Hide();


        for (i = 1; i < l.Length; i++)
        {


            l[i].MouseDown += new MouseEventHandler(SwitchMode);
        }


    }
}


public partial class Ccolor_panel_B
{


    public Control parent = new Control();


    public Point location;


    /// <summary>
    /// A 96×96 colour popup; Set leaves it hidden.
    /// </summary>
    public MyPanel @base = new MyPanel();


    public MyLabel[] l;


    public int index = 0;


    /// <summary>
    /// Creates fifteen swatch labels on the popup, gives images and grid places to the first nine,
    /// and hides the popup when it loses focus.
    /// </summary>
    public void Set()
    {


        parent.Controls.Add(@base);


        @base.Location = location;


        @base.Size = new Size(96, 96);


        @base.BackColor = Color.FromArgb(23, 23, 23);


        @base.BorderStyle = BorderStyle.FixedSingle;


        // The labels are named "1".."15" and all route to OnMouseDown; Name holds the 1-based
        // position, so l[4] is named "5".
        l = new MyLabel[15] {   new MyLabel(),    new MyLabel(),   new MyLabel(),
                                new MyLabel(),    new MyLabel(),   new MyLabel(),
                                new MyLabel(),    new MyLabel(),   new MyLabel(),
                                new MyLabel(),    new MyLabel(),   new MyLabel(),
                                new MyLabel(),    new MyLabel(),   new MyLabel() };


        for (int i = 0; i < l.Length; i++)
        {


            l[i].AutoSize = false;


            @base.Controls.Add(l[i]);


            l[i].Size = new Size(20, 20);


            l[i].BackColor = Color.FromArgb(0, 255, 255, 255);


            int j = i + 1;


            l[i].Name = Convert.ToString(j);


            l[i].MouseDown += new MouseEventHandler(OnMouseDown);
        }


        // Only l[0]..l[8] get images, color_off_1 to color_off_9, the same range that
        // Ctrackbar_light.Update clamps color to.
        for (int i = 0; i < 9; i++)
        {


            int j = i + 1;


            l[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/color_off_" + Convert.ToString(j) + ".png");
        }


        // The nine swatches sit on a grid with a 31-pixel pitch (7, 38, 69); the rows read l0 l1
        // l2 / l3 l8 l4 / l5 l7 l6, so colour 9 is in the centre.
        l[0].Location = new Point(7, 7);


        l[1].Location = new Point(38, 7);


        l[2].Location = new Point(69, 7);


        l[3].Location = new Point(7, 38);


        l[8].Location = new Point(38, 38);


        l[4].Location = new Point(69, 38);


        l[5].Location = new Point(7, 69);


        l[7].Location = new Point(38, 69);


        l[6].Location = new Point(69, 69);


        // Bringing the panel to the front before hiding it means it already sits above its
        // siblings whenever it is shown.
        @base.BringToFront();


        @base.Hide();


        @base.LostFocus += new System.EventHandler(OnLostFocus);
    }


    /// <summary>
    /// Clicking away hides the popup and drops it to the back; parent.Refresh repaints the area it
    /// covered.
    /// </summary>
    public void OnLostFocus(object sender, EventArgs e)
    {


        @base.Hide();


        @base.SendToBack();


        parent.Refresh();


    }


}


public partial class Ctrackbar_light
{




    public Control parent = new Control();


    public MyPanel @base = new MyPanel();


    public Point location;




    /// <summary>
    /// Row number within Cspeed_lightA.item; it must be set before Set, which copies it into
    /// slider.Name and uses it for the popup's Y position.
    /// </summary>
    public int index = 0;


    /// <summary>
    /// Colour swatch number; Update clamps it to 1..9, so the initial 0 is shown as 1.
    /// </summary>
    public int color = 0;


    /// <summary>
    /// Slider value in percent; OnMouseMove keeps it between the values of the neighbouring rows.
    /// </summary>
    public int percentage = 0;


    public MyLabel percentagel = new MyLabel();


    public MyLabel bar = new MyLabel();


    public MyLabel slider = new MyLabel();


    public Ccolor_panel_B color_panel_B = new Ccolor_panel_B();




    /// <summary>
    /// Builds one row: a percent label, a 500-wide track, a draggable slider and the colour popup
    /// that belongs to this row.
    /// </summary>
    public void Set()
    {


        parent.Controls.Add(@base);


        @base.Controls.Add(percentagel);


        @base.Controls.Add(slider);


        @base.Controls.Add(bar);


        @base.Size = new Size(570, 30);


        @base.Location = location;


        percentagel.AutoSize = false;


        percentagel.Size = new Size(50, 20);


        percentagel.Font = new Font("Source Han Sans SC Normal", 10.5F);


        percentagel.ForeColor = Color.FromArgb(150, 255, 255, 255);




        bar.AutoSize = false;


        bar.Size = new Size(500, 8);


        // percentagel sits at Left 0 and is 50 wide, so the bar starts at x 50, the same offset
        // Update adds to the slider.
        bar.Left = percentagel.Right;


        bar.Top = 6;


        bar.BackColor = Color.FromArgb(51, 51, 51);




        slider.AutoSize = false;


        slider.Size = new Size(20, 20);


        // Name carries the row index, which lets OnMouseMove find this row's neighbours in
        // Cspeed_lightA.item.
        slider.Name = Convert.ToString(index);


        slider.MouseDown += new MouseEventHandler(OnMouseDown);


        slider.MouseMove += new MouseEventHandler(OnMouseMove);


        slider.MouseUp += new MouseEventHandler(OnMouseUp);




        // The popup is parented on the Form two levels above parent, so it can overlap the
        // neighbouring rows; the cast throws if that ancestor is not a Form.
        Form f = (Form)parent.Parent.Parent;


        color_panel_B.parent = f;


        // Update runs first so that slider.Left is known before the popup position is derived from
        // it.
        Update();


        Point buf;


        // The popup sits 8 pixels left of the slider; index × 30 follows the 30-pixel row pitch
        // used by Cspeed_lightA.
        buf = new Point(slider.Location.X - 8, index * 30 + slider.Location.Y + 155);


        color_panel_B.location = buf;


        color_panel_B.index = index;


        color_panel_B.Set();
    }


    /// <summary>
    /// Redraws the row from percentage and color: the label text, slider position and image, and
    /// the popup position.
    /// </summary>
    public void Update()
    {




        percentagel.Text = Convert.ToString(percentage) + "%";


        // Maps 0..100 to x 50..530; for example, 50% gives 50 × 480 / 100 + 50 = 290, and at 100%
        // the 20-wide slider ends at 550, inside the 570-wide row.
        slider.Left = percentage * 480 / 100 + 50;


        // Clamping keeps the file name within color_off_1 to color_off_9.
        if (color < 1)
        {


            color = 1;
        }


        if (color > 9)
        {


            color = 9;
        }


        slider.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/color_off_" + Convert.ToString(color) + ".png");


        Point buf;


        buf = new Point(slider.Location.X - 8, index * 30 + slider.Location.Y + 155);


        color_panel_B.@base.Location = buf;
    }


    /// <summary>
    /// Starts a drag by recording the press time, setting the shared drag flag that OnMouseMove
    /// checks, and storing where inside the slider the button went down.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {


        Module1.trackbar_light_pressed_at = Module1.clock();


        Module1.trackbar_light_drag = true;


        Module1.trackbar_light_grab = e.Location;


        @base.Focus();
    }


    public void OnMouseMove(object sender, MouseEventArgs e)
    {


        if (Module1.trackbar_light_drag)
        {


            // Recovers the row index from the slider's Name.
            int i = Convert.ToInt16(((MyLabel)sender).Name);


            Point p = System.Windows.Forms.Control.MousePosition;


            Point s = bar.PointToClient(p);


            // Converts the cursor position to percent after removing the 50-pixel label offset and
            // the grab offset; for example, bar X 290 with grab X 10 gives 230 × 100 / 480 = 47 by
            // integer division, plus 10 = 57.
            int b = -50 - Module1.trackbar_light_grab.X;


            percentage = (s.X + b) * 100 / 480 + 10;




            // Rows 1..5 are held between their neighbours, no lower than item[i + 1] and no higher
            // than item[i - 1], so percentages never rise as the index grows.
            if ((i - 1) >= 0 & (i - 1) <= 4)
            {


                if (percentage < Cspeed_lightA.item[i + 1].percentage)
                {


                    percentage = Cspeed_lightA.item[i + 1].percentage;
                }


                if (percentage > Cspeed_lightA.item[i - 1].percentage)
                {


                    percentage = Cspeed_lightA.item[i - 1].percentage;
                }
            }


            // The last row, 6, is bounded by 0 and row 5; the first row, 0, is bounded by row 1
            // and 100.
            if (i == 6)
            {


                if (percentage < 0)
                {


                    percentage = 0;
                }


                if (percentage > Cspeed_lightA.item[5].percentage)
                {


                    percentage = Cspeed_lightA.item[5].percentage;
                }
            }
            else if (i == 0)
            {


                if (percentage < Cspeed_lightA.item[1].percentage)
                {


                    percentage = Cspeed_lightA.item[1].percentage;
                }


                if (percentage > 100)
                {


                    percentage = 100;
                }
            }


            Update();


            @base.Refresh();
        }
    }
}


public partial class CflashingA
{




    public Control parent = new Control();


    public MyPanel @base = new MyPanel();


    public Point location;




    public int flashingA = 9;


    /// <summary>
    /// Static, so a second instance's Set would replace the labels that every instance's
    /// OnMouseMove moves.
    /// </summary>
    public static MyLabel[] l;




    /// <summary>
    /// Builds a vertical flash slider: a title, a line at y 28, a 4-wide stem starting at y 30, and
    /// a 36×20 knob l[3] whose Top sets the stem's length.
    /// </summary>
    public void Set()
    {


        parent.Controls.Add(@base);


        @base.Location = location;


        @base.Size = new Size(50, 250);


        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cflashing/base_short.png");




        l = new MyLabel[4] { new MyLabel(), new MyLabel(), new MyLabel(), new MyLabel() };


        for (int i = 0; i < l.Length; i++)
        {


            l[i].BackColor = Color.FromArgb(0, 255, 255, 255);


            // Setting Parent also adds the label to @base.Controls.
            l[i].Parent = @base;
        }




        l[0].Text = "Flash";


        l[0].ForeColor = Color.White;


        l[0].Font = new Font("Source Han Sans SC Normal", 9);


        l[0].Location = new Point(6, 0);




        l[1].Size = new Size(36, 2);


        l[1].Location = new Point(7, 28);


        l[1].BackColor = Color.White;




        l[2].Size = new Size(4, 3);


        l[2].Location = new Point(23, 30);


        l[2].BackColor = Color.White;




        l[3].Size = new Size(36, 20);


        l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cflashing/flash_on.png");


        l[3].Location = new Point(7, 33);




        l[3].MouseDown += new MouseEventHandler(OnMouseDown);


        l[3].MouseMove += new MouseEventHandler(OnMouseMove);


        l[3].MouseUp += new MouseEventHandler(OnMouseUp);


    }


    /// <summary>
    /// Same drag start as the trackbar, but it uses the flashingA fields of Module1.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)


    {


        Module1.flashingA_pressed_at = Module1.clock();


        Module1.flashingA_drag = true;


        Module1.flashingA_grab = e.Location;


        @base.Focus();
    }


    public void OnMouseMove(object sender, MouseEventArgs e)
    {


        if (Module1.flashingA_drag)
        {


            MyLabel f = (MyLabel)sender;


            int d;


            Point p = System.Windows.Forms.Control.MousePosition;


            Point j = @base.PointToClient(p);


            // d is the knob's new Top: the cursor Y inside @base minus the grab offset inside the
            // knob.
            d = j.Y - Module1.flashingA_grab.Y;


            // Clamps d to 33..222; 33 is the knob's start position, and at 222 the 20-high knob
            // ends at 242, inside the 250-high base.
            if (d < 33)
            {


                d = 33;
            }


            else
            {


                if (d > 222)
                {


                    d = 222;
                }
            }


            l[3].Top = d;


            // The stem runs from y 30 to the knob's top; for example, Top 100 gives a height of
            // 70, so the stem stays joined to the knob.
            l[2].Height = l[3].Top - 30;


            @base.Refresh();
        }
    }
}


public partial class Cspeed_lightA
{




    public Control parent = new Control();


    public MyLabel rpml = new MyLabel();


    public MyLabel lightl = new MyLabel();




    public Point location;


    /// <summary>
    /// Static so that each row's OnMouseMove can read its neighbours' percentages; it must be
    /// filled before any drag starts.
    /// </summary>
    public static Ctrackbar_light[] item;


    public CflashingA flashingA = new CflashingA();




    /// <summary>
    /// Adds the RPM and Light captions, seven trackbar rows 30 pixels apart and the flash slider
    /// beside them.
    /// </summary>
    public void Set()
    {


        parent.Controls.Add(rpml);


        parent.Controls.Add(lightl);




        rpml.AutoSize = false;


        rpml.Size = new Size(50, 20);


        rpml.Font = new Font("Source Han Sans SC Normal", 10.5F);


        rpml.ForeColor = Color.FromArgb(255, 255, 255, 255);


        rpml.Location = new Point(20, 10);


        rpml.Text = "RPM";




        lightl.AutoSize = false;


        lightl.Size = new Size(50, 20);


        lightl.Font = new Font("Source Han Sans SC Normal", 10.5F);


        lightl.ForeColor = Color.FromArgb(74, 74, 74);


        lightl.Top = rpml.Top;


        lightl.Text = "Light";


        // Right-aligns the caption 80 pixels from the parent's right edge; on Clight_confgA's
        // 660-wide page that is 660 − 80 − 50 = 530.
        lightl.Left = parent.Width + -80 - lightl.Width;




        item = new Ctrackbar_light[7] { new Ctrackbar_light(),
                                      new Ctrackbar_light(),
                                      new Ctrackbar_light(),
                                      new Ctrackbar_light(),
                                      new Ctrackbar_light(),
                                      new Ctrackbar_light(),
                                      new Ctrackbar_light() };


        // index is assigned before Set because Set reads it, and the row Y step of 30 matches the
        // index × 30 term in the popup position.
        for (int i = 0; i < item.Length; i++)
        {


            item[i].parent = parent;


            item[i].index = i;


            Point buf;


            buf = new Point(location.X, location.Y + i * 30);


            item[i].location = buf;


            item[i].Set();
        }


        flashingA.parent = parent;


        // With Clight_confgA's location X of 20, the 570-wide rows end at 590, where the flash
        // slider begins.
        flashingA.location = new Point(590, 14);


        flashingA.Set();
        UpdateFeatures();


    }
}


public partial class Cbrightness
{




    public Control parent = new Control();


    public MyPanel @base = new MyPanel();


    public Point location;


    /// <summary>
    /// Kept within 0..100 by Update; it starts at 50.
    /// </summary>
    public int brightness = 50;


    public static MyLabel[] l;


    public static MyLabelFixedB[] lf;




    /// <summary>
    /// Builds a brightness bar: a minus button, a 265-wide track with a filled part and a thumb,
    /// and a plus button.
    /// </summary>
    public void Set()
    {


        parent.Controls.Add(@base);


        @base.Location = location;


        @base.Size = new Size(340, 30);




        lf = new MyLabelFixedB[2] { new MyLabelFixedB(), new MyLabelFixedB() };


        for (int i = 0; i < lf.Length; i++)
        {


            @base.Controls.Add(lf[i]);


            lf[i].ForeColor = Color.FromArgb(105, 105, 105);




            lf[i].backcolor = Color.FromArgb(39, 39, 39);


            lf[i].wordcolor = Color.FromArgb(196, 196, 196);




            lf[i].Font = new Font("Source Han Sans SC Medium", 16);


            lf[i].Size = new Size(28, 28);
        }


        lf[0].Text = "  -";


        lf[1].Text = "  +";


        lf[0].Font = new Font("Source Han Sans SC Medium", 16);


        lf[1].Font = new Font("Source Han Sans SC Medium", 16);


        lf[0].Location = new Point(2, 2);


        lf[1].Location = new Point(290, 2);


        lf[0].MouseDown += new MouseEventHandler(Darker);


        lf[1].MouseDown += new MouseEventHandler(Brighter);


        for (int i = 0; i < lf.Length; i++)
        {


            lf[i].Set();
        }




        l = new MyLabel[5] { new MyLabel(),
                             new MyLabel(),
                             new MyLabel(),
                             new MyLabel(),
                             new MyLabel() };


        for (int i = 0; i < l.Length; i++)
        {


            l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
        }


        l[0].Size = new Size(265, 30);


        l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/brightness1.png");


        // The track starts 5 pixels right of the 28-wide minus button at x 2, so at x 35.
        l[0].Left = lf[0].Right + 5;


        @base.Controls.Add(l[0]);


        l[1].Height = 30;


        // The nesting l[0] > l[1] > l[2] > l[3] makes l[1] a clipping window; its width, set in
        // Update, decides how much of the brightness2 image shows over the brightness1 track.
        l[0].Controls.Add(l[1]);


        l[2].Size = new Size(265, 30);


        l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/brightness2.png");


        l[1].Controls.Add(l[2]);




        l[3].Size = new Size(10, 30);


        l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/brightness3.png");


        // l[3] lies inside the clipped l[1], so only its part left of l[1]'s right edge shows;
        // l[4] sits on l[0] at the same Left and shows the whole thumb.
        l[2].Controls.Add(l[3]);




        l[4].Size = new Size(10, 30);


        l[4].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/brightness3.png");


        l[0].Controls.Add(l[4]);




        // The plus button goes at 35 + 265 + 5 = 305 and ends at 333, inside the 340-wide base.
        lf[1].Left = l[0].Right + 5;




        l[3].MouseDown += new MouseEventHandler(OnMouseDown);


        l[3].MouseMove += new MouseEventHandler(OnMouseMove);


        l[3].MouseUp += new MouseEventHandler(OnMouseUp);




        // Both thumb labels start a drag, so a click on either one works.
        l[4].MouseDown += new MouseEventHandler(OnMouseDown);


        l[4].MouseMove += new MouseEventHandler(OnMouseMove);


        l[4].MouseUp += new MouseEventHandler(OnMouseUp);


        // Places the thumbs for the initial value of 50.
        Update();


    }


    public void Update()
    {




        // These are integer tests: below 1 means 0 or less and above 99 means 100 or more, so
        // brightness ends up within 0..100.
        if (brightness < 1)
        {


            brightness = 0;


        }


        if (brightness > 99)
        {


            brightness = 100;





        }




        // For example, 50 gives 127, and 100 gives 255, where the 10-wide thumb ends at 265, the
        // track width; l[1] reaches 5 pixels past the thumb's left edge, to its middle.
        l[3].Left = brightness * 255 / 100;


        l[4].Left = l[3].Left;


        l[1].Width = l[3].Left + 5;
    }


    /// <summary>
    /// Uses the general Module1.mouse_down flag and grab offset rather than fields specific to this
    /// slider.
    /// </summary>
    public void OnMouseDown(object sender, MouseEventArgs e)
    {


        Module1.mouse_down = true;


        Module1.mouse_location_to_controller = e.Location;
    }




    public void OnMouseMove(object sender, MouseEventArgs e)
    {


        if (Module1.mouse_down)
        {


            Point Smouse;


            Point Mouse;


            Smouse = Control.MousePosition;


            Mouse = l[0].PointToClient(Smouse);


            // Inverts Update's mapping; for example, cursor X 137 in l[0] with grab X 5 gives 132
            // × 100 / 255 = 51, and out-of-track values are brought back to 0..100 by Update.
            brightness = (Mouse.X - Module1.mouse_location_to_controller.X) * 100 / 255;


            Update();


            @base.Refresh();
        }
    }
}


public partial class Clight_confgA
{




    public Control parent = new Control();


    public Point location;


    public Calways_on always_on = new Calways_on();


    public Cgame_data game_data = new Cgame_data();


    public Cspeed_lightA speed_lightA = new Cspeed_lightA();


    public Cbrightness brightness = new Cbrightness();


    public static MyLabel[] l;


    public static MyLabelAuto[] la;


    public static MyLabelFixedA[] lf;




    /// <summary>
    /// Builds the whole screen; page sizes and parents are set before the child builders run,
    /// because the builders read them.
    /// </summary>
    public void Set()
    {


        // lf[0] becomes the tab strip, and lf[1]..lf[3] are 660×270 pages at the same spot, of
        // which only lf[1] starts visible.
        lf = new MyLabelFixedA[4];


        la = new MyLabelAuto[4];


        for (int i = 0; i < Clight_confgA.lf.Length; i++)
        {


            Clight_confgA.lf[i] = new MyLabelFixedA();


            Clight_confgA.lf[i].Location = new Point(10, 80);


            Clight_confgA.lf[i].Size = new Size(660, 270);


            Clight_confgA.lf[i].ForeColor = Color.FromArgb(24, 24, 24);


            Clight_confgA.lf[i].BackColor = Color.FromArgb(0, 255, 255, 255);


            Clight_confgA.lf[i].Set();


            parent.Controls.Add(Clight_confgA.lf[i]);
        }


        Clight_confgA.lf[2].Hide();


        Clight_confgA.lf[3].Hide();


        Clight_confgA.lf[0].Height = 28;


        Clight_confgA.lf[0].ForeColor = Color.FromArgb(25, 255, 255, 255);


        for (int i = 0; i < Clight_confgA.la.Length; i++)
        {


            Clight_confgA.la[i] = new MyLabelAuto();


            Clight_confgA.la[i].wordcolor = Color.FromArgb(178, 255, 255, 255);


            Clight_confgA.la[i].backcolor = Color.FromArgb(0, 255, 255, 255);


            Clight_confgA.la[i].ForeColor = Color.FromArgb(0, 255, 255, 255);


            Clight_confgA.la[i].Name = Convert.ToString(i);


            // Tabs 0..2 get SwitchMode, with Name holding the tab number; la[3] becomes the
            // separate red button below and gets no SwitchMode handler.
            if (i != 3)
            {


                Clight_confgA.la[i].MouseDown += new MouseEventHandler(SwitchMode);
            }
        }


        Clight_confgA.la[0].Text = Ct.str[63];


        Clight_confgA.la[1].Text = Ct.str[64];


        Clight_confgA.la[2].Text = Ct.str[65];




        int j;


        // The strip width starts at 4 and adds each tab's width after its Set, so Width is read
        // only after Set; the 4 leaves 2 pixels on each side, matching la[0].Left = 2.
        lf[0].Width = 4;


        // The loop stops before la[3], which is not placed in the strip.
        for (j = 0; j < Clight_confgA.la.Length - 1; j++)
        {


            Clight_confgA.lf[0].Controls.Add(Clight_confgA.la[j]);


            Clight_confgA.la[j].Height = 24;


            Clight_confgA.la[j].Set();


            int buf = Clight_confgA.la[j].Width;


            Clight_confgA.lf[0].Width = Clight_confgA.lf[0].Width + buf;


            Clight_confgA.la[j].Top = 2;
        }


        Clight_confgA.lf[0].Top = 42;


        int bufF;




        // Centres the strip; for example, a 680-wide parent and a 304-wide strip give Left 340 −
        // 152 = 188.
        bufF = Clight_confgA.lf[0].Width / 2;


        Clight_confgA.lf[0].Left = this.parent.Width / 2 - bufF;


        Clight_confgA.lf[0].Set();




        Clight_confgA.la[0].Left = 2;


        // Each tab starts at the previous tab's Right; the value given to la[3] here is
        // overwritten below.
        for (j = 1; j < Clight_confgA.la.Length; j++)
        {


            Clight_confgA.la[j].Left = Clight_confgA.la[j - 1].Right;
        }




        // Marks la[0] as the selected tab, with an opaque white back and dark text while the other
        // tabs stay transparent; Set runs again to apply this.
        Clight_confgA.la[0].wordcolor = Color.FromArgb(91, 91, 91);


        Clight_confgA.la[0].backcolor = Color.FromArgb(255, 255, 255, 255);


        Clight_confgA.la[0].ForeColor = Color.FromArgb(255, 255, 255, 255);


        Clight_confgA.la[0].Set();




        this.always_on.parent = Clight_confgA.lf[1];


        this.always_on.location = new Point(30, 60);


        this.always_on.Set();




        this.game_data.parent = Clight_confgA.lf[2];


        this.game_data.location = new Point(30, 60);


        this.game_data.Set();




        // The trackbar rows cast parent.Parent.Parent to a Form, so lf[3] must already be inside
        // this.parent, which the first loop ensures.
        this.speed_lightA.parent = Clight_confgA.lf[3];


        this.speed_lightA.location = new Point(20, 50);


        this.speed_lightA.Set();




        Clight_confgA.la[3].Text = Ct.str[66];


        Clight_confgA.la[3].Height = 32;


        Clight_confgA.la[3].wordcolor = Color.White;


        Clight_confgA.la[3].ForeColor = Color.Red;


        Clight_confgA.la[3].backcolor = Color.Red;


        Clight_confgA.la[3].Set();




        Clight_confgA.la[3].Top = 370;


        // la[3] is reparented onto the screen itself at y 370, below the pages; its Left is
        // computed after Parent is set and after Set sizes it, putting it 15 pixels in from the
        // right edge.
        Clight_confgA.la[3].Parent = this.parent;


        Clight_confgA.la[3].Left = this.parent.Width + -15 - Clight_confgA.la[3].Width;




        // Ten icon labels go on the bottom row; only l[0]..l[3] are set up further here.
        Clight_confgA.l = new MyLabel[10];


        for (int i = 0; i < Clight_confgA.l.Length; i++)
        {


            Clight_confgA.l[i] = new MyLabel();


            Clight_confgA.l[i].AutoSize = false;


            Clight_confgA.l[i].Top = Clight_confgA.la[3].Top;


            Clight_confgA.l[i].Size = new Size(32, 32);


            Clight_confgA.l[i].BackColor = Color.FromArgb(0, 255, 255, 255);


            this.parent.Controls.Add(Clight_confgA.l[i]);
        }


        Clight_confgA.l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/refresh_icon.png");


        Clight_confgA.l[0].MouseDown += new MouseEventHandler(Reset);


        Clight_confgA.l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/all_icon.png");


        // The reset icon goes 15 pixels left of la[3], and the hidden l[1] 15 pixels left of that.
        Clight_confgA.l[0].Left = Clight_confgA.la[3].Left + -15 - Clight_confgA.l[0].Width;


        Clight_confgA.l[1].Left = Clight_confgA.l[0].Left + -15 - Clight_confgA.l[1].Width;


        Clight_confgA.l[1].Hide();


        Clight_confgA.l[2].Size = new Size(30, 30);


        Clight_confgA.l[2].Top = 360;


        Clight_confgA.l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/light_icon.png");


        Clight_confgA.l[3].AutoSize = true;


        Clight_confgA.l[3].Text = Ct.str[67];


        Clight_confgA.l[3].Font = new Font("Source Han Sans SC Medium", 7.5F);


        Clight_confgA.l[3].Top = Clight_confgA.l[2].Bottom;


        Clight_confgA.l[3].Left = 20;


        // Centres the 30-wide icon over its caption; for example, a 60-wide caption gives 30 − 15
        // − 2 = 13, so Left is 33.
        int buf1 = Clight_confgA.l[3].Width / 2 - Clight_confgA.l[2].Width / 2 - 2;


        Clight_confgA.l[2].Left = Clight_confgA.l[3].Left + buf1;




        // The brightness bar shares the bottom row, 15 pixels right of the caption.
        this.brightness.parent = this.parent;


        this.brightness.location.Y = 370;


        this.brightness.location.X = Clight_confgA.l[3].Right + 15;


        this.brightness.Set();
    }


}
