/*
 * Shows one screen thumbnail and, while the pointer is over it, a cover with an add button; the
 * cover is also a drag-and-drop source. Set must run after location, parent and screen_index are
 * assigned. Moving the mouse over the thumbnail shows and focuses the cover, and losing focus
 * hides it. A left-button drag starting on the cover begins a copy drag that carries the screen
 * index.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
 



public partial class Cscreen_itemB
{
    public MyLabel page_pic = new MyLabel();
    public MyLabel move_pic = new MyLabel();
    public MyLabel add_pic = new MyLabel();

    public Point location = new Point(0, 32);
    public Control parent = new Control();

    public int m_x;
    public int m_y;
    public bool m_isDragging = false;
    /// <summary>
    /// Compared with the squared pointer distance, so a drag starts after moving more than about
    /// 6.3 pixels, not 40.
    /// </summary>
    public int m_radius = 40;

    public int  index = 0;
    public int screen_index = 0;
    

    public void Set()
    {
        this.page_pic.Location = this.location;
        this.page_pic.Size = new Size(306, 173);
        this.page_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/screen_" + Convert.ToString(this.screen_index) + ".png");
        this.page_pic.MouseMove += this.ShowAdd;
        this.parent.Controls.Add(this.page_pic);


        this.move_pic.Size = this.page_pic.Size;
        this.move_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/move_cover.png");
        this.move_pic.LostFocus += this.HideAdd;
        this.move_pic.BackColor = Color.Transparent;
        this.move_pic.MouseDown += this.onMovePicMouseDown;
        this.move_pic.MouseMove += this.onMovePicMouseMove;
        this.move_pic.MouseUp += this.onMovePicMouseUp;
        // Lets the drag handler get back to this item from the sender label.
        this.move_pic.parentObj = this;



        this.add_pic.Size = new Size(39,21);
        this.add_pic.Location= new Point(255, 8);
        this.add_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/add.png");

        this.add_pic.BackColor = Color.Transparent;
        this.add_pic.MouseDown += this.AddItem;



        this.page_pic.Controls.Add(this.move_pic);
        this.move_pic.Controls.Add(this.add_pic);
        // The cover starts hidden until ShowAdd reveals it.
        this.move_pic.Hide();

        GC.KeepAlive(this);
    }



    public void ShowAdd(System.Object sender, MouseEventArgs e)
    {
       
        if (!move_pic.Visible)
        {
            move_pic.Show();
            // Focus is needed so that a later LostFocus can raise HideAdd.
            move_pic.Focus();
        }

        GC.KeepAlive(this);
    }

    public void HideAdd(System.Object sender, EventArgs e)
    {
      
        if (move_pic.Visible)
        {
            move_pic.Hide();
        }

        GC.KeepAlive(this);
    }



    public void onMovePicMouseDown(System.Object sender, MouseEventArgs e)
    {
        this.m_x = e.X;
        this.m_y = e.Y;
        // Cleared on each press, so every new press may start one drag.
        this.m_isDragging = false;
    }

    public void onMovePicMouseMove(System.Object sender, MouseEventArgs e)
    {
        MyLabel lbl_sender = sender as MyLabel;
        if (m_isDragging == false && e.Button == MouseButtons.Left)
        {
            // Offset from the press point; e.g. ax = 5 and ay = 4 give 41 > 40, which starts a
            // drag.
            int ax = this.m_x - e.X;
            int ay = this.m_y - e.Y;
            // 如果鼠标左键按下，且鼠标不在拖拽过程中
            if (ay * ay + ax * ax > m_radius)
            {
                // 如果位置有所偏移，即可判定为拖拽动作
                // 执行拖拽动作
   
                DragDropInfo val = new DragDropInfo();
      
                Cscreen_itemB itemB2 = lbl_sender.parentObj as Cscreen_itemB;
       


                // The payload names only the screen: index is -1 and isMoving is false.
                val.index = -1;
                val.page = itemB2.screen_index;
                val.isMoving = false;
     
                // DoDragDrop blocks until the drop ends. The flag below is therefore set
                // afterwards and stops repeat drags until the next MouseDown.
                lbl_sender.DoDragDrop(val, DragDropEffects.Copy);
                this.m_isDragging = true; // 鼠标拖拽置为真
            }
        }
    }

    public void onMovePicMouseUp(System.Object sender, MouseEventArgs e)
    {
       

    }
}
