/*
 * Builds a hidden drop-down of 36 numbered rows that opens 61 px above its anchor, and CitemG, the
 * hoverable 21 by 13 row label. Set nests a scrolling box inside a 22 by 61 list window, adds a
 * drag bar and caption, fills the names and creates one CitemI per row inside the box. The wheel
 * moves the box and places the bar from it, dragging the bar moves the box, and a press on the
 * base or lost focus hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// It_a_AutoFocus类的下拉框类1，横向组件
/// </summary>
public class MyComboBoxH
{
    public MyComboBoxH()
    {
        this.parent = new System.Windows.Forms.Control();
        this.@base = new ComboLabelB();
        this.box = new MyLabel();
        this.bar = new MyLabel();
        this.list = new MyLabel();
        this.index = 0;
        this.textl = new MyLabel();
        this.itemAF = new CitemAF();
    }

    public void Set()
    {
        //将组件添加到上级组件的容器中
        this.parent.Controls.Add(this.@base);
        // Order of nesting: list on base, box inside list, bar on base beside the list, so only
        // the box scrolls while the bar stays in the base.
        this.@base.Controls.Add(this.list);
        this.list.Controls.Add(this.box);
        this.@base.Controls.Add(this.bar);
        int num;
        //设置位置、大小和其它属性
        this.@base.Location = new System.Drawing.Point(this.location.X, this.location.Y - 61);
        // 32 by 81 px base; its height sets the bar's lowest top, 81 - 18 - bar height.
        this.@base.Size = new System.Drawing.Size(0x20, 0x51);
        this.@base.BackgroundImageLayout = ImageLayout.Stretch;
        this.@base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/baseE.png");
        //鼠标事件和失去焦点事件的功能
        this.@base.MouseDown += new MouseEventHandler(this.LostFocus);
        this.@base.LostFocus += new EventHandler(this.OnLostFocus);
        this.@base.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);

        //列表
        this.list.Location = new System.Drawing.Point(2, 2);
        this.list.Size = new System.Drawing.Size(0x16, 0x3d);
        this.bar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
        this.bar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
        this.bar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
        this.bar.BackColor = System.Drawing.Color.FromArgb(0x47, 0x47, 0x47);
        this.bar.Name = "ManualHide";

        //初始化it_focusindex类，设置横向组件的属性
        itemAF.parent = this.parent;
        itemAF.location = this.location;
        itemAF.Set();

        //组件功能的项目列表框的字符串名称
        this.name = new string[36];  //0 - 35 
        // Result: slots 0-11 hold 1-12, 12-20 hold 15-23, 21-22 hold 25-26 and 23-35 hold 28-40,
        // filling all 36 slots.
        for (int i = 0; i < 12; i++)
        {
            this.name[i] = Convert.ToString(i + 1);

        }
        for (uint i = 9; i > 0; i--)
        {
            this.name[i + 11] = Convert.ToString(i + 11 + 3);
        }
        for (uint i = 2; i > 0; i--)
        {
            this.name[i + 20] = Convert.ToString(i + 20 + 4);
        }
        for (uint i = 13; i > 0; i--)
        {
            this.name[i + 22] = Convert.ToString(i + 22 + 5);

        }

        //设置j列表框默认显示项目的名字
        this.@base.Controls.Add(this.textl);
        this.textl.Text = Convert.ToString((int)(this.index + 1));
        this.textl.Location = new System.Drawing.Point(3, 0x3d);
        this.textl.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9F);
        this.textl.ForeColor = System.Drawing.Color.White;
        this.textl.AutoSize = true;
        this.textl.BringToFront();
        //设置组件项目的坐标、大小和颜色
        this.box.Location = new System.Drawing.Point(0, 0);
        // Box height 36 * 15 = 540 px; each row sits at row * 15.
        this.box.Size = new System.Drawing.Size(0x16, this.name.Length * 0x0f);
        this.bar.Location = new System.Drawing.Point(0x18, 1);
        // Bar height 61 * 4 / 36 = 6 px after integer division.
        this.bar.Size = new System.Drawing.Size(5, (this.list.Height * 4) / this.name.Length);




        string[] strArray = this.name;

        //设置组件项目的属性值
        this.itemI = new CitemI[strArray.Length];
        for (num = 0; num < strArray.Length; num++)
        {
            

            this.itemI[num] = new CitemI();
            this.itemI[num].parent = this.box;
            this.itemI[num].location = new System.Drawing.Point(0, (num) * 0x0f);

            this.itemI[num].Set();
            this.itemI[num].@base.Text = this.name[num];
            // Each row gets the combo's index, not its own row number.
            this.itemI[num].index = this.index;
        }

        //刷新组件
        this.@base.Refresh();
        // The drop-down starts hidden; none of the handlers here show it.
        this.@base.Hide();
    }

    //失去焦点的功能实现
    public void OnLostFocus(object sender, EventArgs e)
    {
        this.@base.Hide();
        // Refreshing the parent repaints the area the hidden base covered.
        this.parent.Refresh();
        this.@base.SendToBack();
    }

    //鼠标滚轮滚动的功能实现
    public void OnMouseWheel(object sender, MouseEventArgs e)
    {
        int num;
        int num2;
        // A notch of Delta 120 with 3 scroll lines is 15 px, one row; the scaling keeps each step
        // a multiple of 5 px.
        int num3 = (e.Delta * SystemInformation.MouseWheelScrollLines) / 120 * 5;
        num = this.box.Location.Y + num3;
        // Lowest box y is (4 - 36) * 15 = -480; y is clamped to -480 .. 0 before it is used.
        num2 = (4 - this.name.Length) * 15;
        num = (num >= num2) ? num : num2;
        num = (num <= 0) ? num : 0;
        if (num3 != 0)
        {
            this.box.Location = new System.Drawing.Point(this.box.Location.X, num);
            // At y -480 the bar top is 1920 / 36 = 53, under the cap 81 - 18 - 6 = 57.
            num = (num * -4) / this.name.Length;
            if (num > (this.@base.Height + (-18 - this.bar.Height)))
            {
                num = this.@base.Height + (-18 - this.bar.Height);
            }
            this.bar.Location = new System.Drawing.Point(this.bar.Location.X, num);
        }
        GC.KeepAlive(this);
    }

    //鼠标按下事件的功能实现
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        // Drag state lives in shared Module1 fields. This class uses the comboH_drag/comboH_grab pair; each
        // drop-down class uses its own pair so drags do not interfere.
        Module1.comboH_drag = true;
        Module1.comboH_grab = e.Location;
    }

    //鼠标移动事件的功能实现，原理是通过不停的刷新来实现
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.comboH_drag)
        {
            int num;
            System.Drawing.Point p = Control.MousePosition;
            // Screen cursor converted to base coordinates, since the bar's top is in base
            // coordinates.
            System.Drawing.Point point2 = this.@base.PointToClient(p);
            // Minus the grab offset gives the bar's new top, e.g. cursor y 30 with grab 2 gives
            // 28, then clamped to 0 .. 57.
            num = point2.Y - Module1.comboH_grab.Y;
            num = (num >= 0) ? num : 0;
            if (num > (this.@base.Height + (-18 - this.bar.Height)))
            {
                num = this.@base.Height + (-18 - this.bar.Height);
            }
            this.bar.Location = new System.Drawing.Point(this.bar.Location.X, num);
            // Bar top 28 puts the box at 36 * 28 / -4 = -252.
            this.box.Location = new System.Drawing.Point(this.box.Location.X, (this.name.Length * num) / -4);
            this.@base.Refresh();
        }
    }

    //鼠标松开事件的功能实现
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        // Ends the drag for this class's pair only.
        Module1.comboH_drag = false;
    }

    
        public void LostFocus(object sender, MouseEventArgs e)
    {
        // Hides without refreshing the parent, unlike OnLostFocus.
        this.@base.Hide();
        this.@base.SendToBack();
    }

       

    //变量
    public string inf_path;
    public string[] name;
    public CitemI[] itemI;
    public System.Windows.Forms.Control parent;
    public System.Drawing.Point location;
    public ComboLabelB @base;
    public MyLabel box;
    public MyLabel bar;
    public MyLabel list;
    public MyLabel textl;
    public CitemAF itemAF;
    public int index;

}


//列表框默认显示项目的类
public partial class CitemG
{
    /// <summary>
    /// Parent starts as an empty Control; callers assign the box before Set.
    /// </summary>
    public CitemG()
    {
        this.parent = new System.Windows.Forms.Control();
        this.@base = new ComboLabelC();
        this.index = 0;
    }

    //设置列表框默认显示项目的属性
    public void Set()
    {
        //添加到捎带上
        this.parent.Controls.Add(this.@base);
        //设置位置、大小
        this.@base.Location = this.location;
        // Label is 21 by 13 inside a 15 px row slot of the 22 px wide box.
        this.@base.Size = new System.Drawing.Size(0x15, 13);
        //设置上面的鼠标事件
        this.@base.MouseEnter += new EventHandler(this.OnMouseEnter);
        this.@base.MouseLeave += new EventHandler(this.OnMouseLeave);
        this.@base.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
    }

    //鼠标进入的功能实现
    public void OnMouseEnter(object sender, EventArgs e)
    {
        // Hover color is the scroll bar's gray; MouseLeave restores transparency.
        this.@base.BackColor = System.Drawing.Color.FromArgb(0x47, 0x47, 0x47);
    }

    //鼠标离开的功能实现
    public void OnMouseLeave(object sender, EventArgs e)
    {
        this.@base.BackColor = System.Drawing.Color.Transparent;
    }
    public System.Windows.Forms.Control parent;
    public System.Drawing.Point location;
    public ComboLabelC @base;
    public int index;
}
