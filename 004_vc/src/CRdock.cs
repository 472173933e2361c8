/*
 * Builds a paged grid of 24 screen thumbnails inside a clipping box, with six page dots below it
 * that scroll the grid one page at a time. Set must run after parent is assigned. It adds @base to
 * parent and sizes it from the parent. It then nests page_background with its six dots, and box,
 * which holds the tall list_base that every Cscreen_itemB adds its thumbnail to. SwitchPage is the
 * shared MouseDown handler for all six dots. It swaps the dot images and shifts list_base up by
 * whole box heights, so the clipped box shows another page of four thumbnails.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
 

public class CRdock
{
    public MyPanel @base = new MyPanel();
    public MyPanel box = new MyPanel();
    public MyPanel list_base = new MyPanel();

 
    public Point location = new Point(0, 32);
    public Control parent = new Control();


    public MyLabel titlel = new MyLabel();
    
    public MyLabel line1 = new MyLabel();

    /// <summary>
    /// page_background hosts the six dot labels page1 to page6, each positioned in its coordinates.
    /// </summary>
    public MyLabel page_background = new MyLabel();
    public MyLabel page1 = new MyLabel();
    public MyLabel page2 = new MyLabel();
    public MyLabel page3 = new MyLabel();
    public MyLabel page4 = new MyLabel();
    public MyLabel page5 = new MyLabel();
    public MyLabel page6 = new MyLabel();
 

    public MyLabel bar = new MyLabel();



    /// <summary>
    /// Filled by Set with screen_number thumbnails; entry i loads the image for screen i.
    /// </summary>
    public Cscreen_itemB[] item;
 
    public bool mouse_down = false;
    public Point mouse_location_to_controller;
    public int screen_number = 0;

    public int page = 1;
    public void Set()
    {
        this.parent.Controls.Add(this.@base);
        this.@base.Location = this.location;
        this.@base.Width = this.parent.Width;
        // Height leaves room for the 32-pixel offset in location, so @base ends at the parent's
        // bottom edge.
        this.@base.Height = this.parent.Height-32;

  



        // Runs after Width and Height are set, because @base itself is passed to the painter.
        this.@base.BackgroundImage = Module1.PaintBackgroundImageB(this.@base, Color.FromArgb(21,21,21), Color.FromArgb(35, 35, 35));


        this.titlel.AutoSize = true;
        this.titlel.Font = new Font("Source Han Sans SC Normal", 10.5f);

        this.titlel.Text = Ct.str[171];
        this.titlel.Top = 9;
        // AutoSize has already measured Text, so Width is valid here and the title is centred on x
        // = 600; e.g. a 100-pixel-wide title starts at 550.
        this.titlel.Left = 600- this.titlel.Width / 2;
        this.titlel.ForeColor = Color.White;
        this.titlel.BackColor = Color.Transparent;

        this.@base.Controls.Add(this.titlel);




        {
            this.line1.AutoSize = false;
            this.line1.Size = new Size(642, 1);
            // Divider under the title, spanning x 250 to 892, which covers the band of box (257 to
            // 884) with a small margin.
            this.line1.Location = new Point(250, 40);
            this.line1.BackColor = Color.FromArgb(61, 61, 61);
            this.@base.Controls.Add(this.line1);
        }

        {


           
            this.page_background.AutoSize = false;
            this.page_background.Size = new Size(122, 20);


            // The dot strip sits below box, whose bottom is at 67 + 364 = 431.
            this.page_background.Location = new Point(544, 455);

            this.page_background.BackColor = Color.Transparent;
            this.page_background.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel_bg.png");


            this.page1.AutoSize = false;
            this.page1.Size = new Size(10, 10);
            // Dots are placed in page_background coordinates; page1 starts with the selected
            // image, matching the initial list_base.Top of 0.
            this.page1.Location = new Point(11, 5);
            this.page1.BackColor = Color.Transparent;
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            // All six dots share SwitchPage, which tells them apart by comparing the sender's
            // reference.
            this.page1.MouseDown += this.SwitchPage;

            this.page2.AutoSize = false;
            this.page2.Size = new Size(10, 10);
            this.page2.Location = new Point(30,5);
            this.page2.BackColor = Color.Transparent;
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page2.MouseDown += this.SwitchPage;

            this.page3.AutoSize = false;
            this.page3.Size = new Size(10, 10);
            this.page3.Location = new Point(49, 5);
            this.page3.BackColor = Color.Transparent;
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page3.MouseDown += this.SwitchPage;

            this.page4.AutoSize = false;
            this.page4.Size = new Size(10, 10);
            this.page4.Location = new Point(68, 5);
            this.page4.BackColor = Color.Transparent;
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page4.MouseDown += this.SwitchPage;

            this.page5.AutoSize = false;
            this.page5.Size = new Size(10, 10);
            this.page5.Location = new Point(88, 5);
            this.page5.BackColor = Color.Transparent;
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page5.MouseDown += this.SwitchPage;

            this.page6.AutoSize = false;
            this.page6.Size = new Size(10, 10);
            this.page6.Location = new Point(108, 5);
            this.page6.BackColor = Color.Transparent;
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page6.MouseDown += this.SwitchPage;



            this.page_background.Controls.Add(this.page1);
            this.page_background.Controls.Add(this.page2);
            this.page_background.Controls.Add(this.page3);
            this.page_background.Controls.Add(this.page4);
            this.page_background.Controls.Add(this.page5);
            this.page_background.Controls.Add(this.page6);


            this.@base.Controls.Add(this.page_background);

            this.@base.Controls.Add(this.box);

            // box clips list_base, so only one 627x364 slice is visible at a time. 364 is two
            // thumbnail rows of 182, so each page shows four thumbnails.
            this.box.Size = new Size(627, 364);
            this.box.Location = new Point(257, 67);
            this.box.BackColor = Color.Transparent;
            this.box.Controls.Add(this.list_base);







            this.list_base.Width = this.box.Width;
            // Six box heights tall, one per dot: 6 x 364 = 2184, enough for 12 rows, the last
            // ending at 11 x 182 + 173 = 2175.
            this.list_base.Height = this.box.Height*6;
            this.list_base.BackColor = Color.Transparent;

            // 24 thumbnails fill 6 pages of 4; the list_base height and the six dots assume this
            // count.
            this.screen_number = 24;

            this.item = new Cscreen_itemB [this.screen_number];


            for(int i = 0; i < this.item.Length; i++)
            {
               
                this.item[i] = new Cscreen_itemB();
                // screen_index picks the item's screen_<n>.png image and is carried into its drag
                // data.
                this.item[i].screen_index = i;
                // Thumbnails are added to list_base, not box, so they move with it when a page is
                // switched.
                this.item[i].parent = this.list_base;



                // Odd indices go in the right column at x = 321 (306 wide plus a 15 gap, ending at
                // 627, the box width). Even indices go at x = 0.
                if (i % 2 != 0)
                {
                    this.item[i].location.X = 321;
                }
                else
                {
                    this.item[i].location.X = 0;
                }

                // Two items per row of 182 pixels: e.g. i = 5 gives row 2, so Y = 364, the top of
                // page 2.
                this.item[i].location.Y = (i/2) * 182;

                // location and parent must be set before Set, which reads both.
                this.item[i].Set();
            }



        }
        GC.KeepAlive(this);
    }

    public void SwitchPage(System.Object sender, MouseEventArgs e)
    {
        

        // Senders that are not MyLabel become null here and match no branch, so nothing changes.
        MyLabel label = sender as MyLabel;

        // Each branch gives the clicked dot the selected image and resets the other five. It then
        // sets list_base.Top to minus (k - 1) box heights for dot k.
        if (ReferenceEquals(label, this.page1))
        {
            // A new Bitmap is loaded from disk for each dot on every click.
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.list_base.Top = 0;
        }
        else if(ReferenceEquals(label, this.page2))
        {
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.list_base.Top = 0 - box.Height;
        }
        else if (ReferenceEquals(label, this.page3))
        {
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            // For page 3, Top = -728, so rows 4 and 5 at Y 728 and 910 (items 8 to 11) fall inside
            // box.
            this.list_base.Top = 0- box.Height*2;
        }
        else if (ReferenceEquals(label, this.page4))
        {
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.list_base.Top = 0- box.Height*3;
        }
        else if (ReferenceEquals(label, this.page5))
        {
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.list_base.Top = 0- box.Height*4;
        }
        else if (ReferenceEquals(label, this.page6))
        {
            this.page1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page3.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page4.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page5.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_unsel.png");
            this.page6.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/page_sel.png");
            this.list_base.Top = 0- box.Height*5;
        }
        GC.KeepAlive(this);
    }


}
