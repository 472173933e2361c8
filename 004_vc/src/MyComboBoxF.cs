/*
 * Builds a hidden drop-down of 35 numbered rows that opens 61 px above its anchor, plus CitemF, a
 * hoverable 21 by 13 row label. Set nests a scrolling box inside a 22 by 61 list window, adds a
 * drag bar and caption, fills the names and creates one CitemG per row in the box. The wheel moves
 * the box and places the bar from it, dragging the bar moves the box back, and a press on the base
 * or lost focus hides the drop-down.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
/// <summary>
/// It_a_AutoFocus类的下拉框类2
/// </summary>
public class MyComboBoxF
{
    /// <summary>
    /// Same structure as MyComboBoxH, with 35 entries and the comboF_drag/comboF_grab drag
    /// fields instead of comboH_drag/comboH_grab.
    /// </summary>
    public MyComboBoxF()
    {
        this.parent = new Control();
        this.@base = new ComboLabelB();
        this.box = new MyLabel();
        this.bar = new MyLabel();
        this.list = new MyLabel();
        index = 0;
        this.textl = new MyLabel();
        this.itemAF = new CitemAF();
    }

    public void Set()
    {
        //将组件添加到上级组件的容器中
        this.parent.Controls.Add(this.@base);
        this.@base.Controls.Add(this.list);
        this.list.Controls.Add(this.box);
        this.@base.Controls.Add(this.bar);
        int num4;

        //设置位置、大小和其它属性
        this.@base.Location = new System.Drawing.Point(this.location.X, this.location.Y - 61);
        
        this.@base.Size = new System.Drawing.Size(0x20, 0x51);
        this.@base.BackgroundImageLayout = ImageLayout.Stretch;
        this.@base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/baseE.png");
        //鼠标事件和失去焦点事件的功能
        this.@base.MouseDown += new MouseEventHandler(this.LostFocus);
        this.@base.LostFocus += new EventHandler(this.OnLostFocus);
        this.@base.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnMouseWheel);

        //列表
        this.list.Location = new System.Drawing.Point(2, 2);
        // The 22 by 61 list clips the box, which scrolls by taking negative y.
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
        this.name = new string[35];  //0 - 34 
        // Result: slots 0-11 hold 1-12, 12-17 hold 15-20, 18-19 hold 22-23, 20-21 hold 25-26 and
        // 22-34 hold 28-40, filling all 35 slots.
        for (int i = 0; i < 12; i++)
        {
            this.name[i] = Convert.ToString(i + 1);

        }
        for (uint i = 6; i > 0; i--)
        {
            this.name[i + 11] = Convert.ToString(i + 11 + 3);
        }
        for (uint i = 2; i > 0; i--)
        {
            this.name[i + 17] = Convert.ToString(i + 17 + 4);
        }
        for (uint i = 2; i > 0; i--)
        {
            this.name[i + 19] = Convert.ToString(i + 19 + 5);

        }
        for (uint i = 13; i > 0; i--)
        {
            this.name[i + 21] = Convert.ToString(i + 21 + 6);

        }

        //设置j列表框默认显示项目的名字
        this.@base.Controls.Add(this.textl);
        // Caption below the window shows index + 1, e.g. "1" for index 0.
        this.textl.Text = Convert.ToString((int)(this.index + 1));
        this.textl.Location = new System.Drawing.Point(3, 0x3d);
        this.textl.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9F);
        this.textl.ForeColor = System.Drawing.Color.White;
        this.textl.AutoSize = true;
        this.textl.BringToFront();


        //设置组件项目的坐标、大小和颜色
        this.box.Location = new System.Drawing.Point(0, 0);
        // Box height 35 * 15 = 525 px, one 15 px row per name.
        this.box.Size = new System.Drawing.Size(0x16, this.name.Length * 0x0f);
        this.bar.Location = new System.Drawing.Point(0x18, 1);
        // Bar height 61 * 4 / 35 = 6 px after integer division.
        this.bar.Size = new System.Drawing.Size(5, (this.list.Height * 4) / this.name.Length);



        string[] strArray = this.name;
        //设置组件项目的属性值
        this.itemG = new CitemG[strArray.Length];
        for (num4 = 0; num4 < strArray.Length; num4++)
        {

            
            this.itemG[num4] = new CitemG();
            this.itemG[num4].parent = this.box;
            this.itemG[num4].location = new System.Drawing.Point(0, (num4) * 0x0f);

            this.itemG[num4].Set();
            this.itemG[num4].@base.Text = this.name[num4];
            // Each row gets the combo's index, not its own row number.
            this.itemG[num4].index = this.index;


           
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
        this.parent.Refresh();
        this.@base.SendToBack();
    }

    //鼠标滚轮滚动的功能实现
    public void OnMouseWheel(object sender, MouseEventArgs e)
    {
        int num;
        int num2;
        // With Delta -120 and 3 scroll lines the step is -360 / 120 * 5 = -15, moving the box up
        // one row toward the end of the list.
        int num3 = (e.Delta * SystemInformation.MouseWheelScrollLines) / 120 * 5;
        num = this.box.Location.Y + num3;
        // Lowest box y is (4 - 35) * 15 = -465; y is then clamped to -465 .. 0.
        num2 = (4 - this.name.Length) * 15;
        num = (num >= num2) ? num : num2;
        num = (num <= 0) ? num : 0;
        if (num3 != 0)
        {
            this.box.Location = new System.Drawing.Point(this.box.Location.X, num);
            // At y -465 the bar top is 1860 / 35 = 53, under the cap 81 - 18 - 6 = 57.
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
        // This class's drag flag and grab offset are stored in Module1.comboF_drag and Module1.comboF_grab.
        Module1.comboF_drag = true;
        // Grab is the cursor position inside the bar at the press.
        Module1.comboF_grab = e.Location;
    }

    //鼠标移动事件的功能实现，原理是通过不停的刷新来实现
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.comboF_drag)
        {
            int num;
            System.Drawing.Point p = Control.MousePosition;
            System.Drawing.Point point2 = this.@base.PointToClient(p);
            // Subtracting the grab offset keeps the pressed point of the bar under the cursor; the
            // top is clamped to 0 .. 57.
            num = point2.Y - Module1.comboF_grab.Y;
            num = (num >= 0) ? num : 0;
            if (num > (this.@base.Height + (-18 - this.bar.Height)))
            {
                num = this.@base.Height + (-18 - this.bar.Height);
            }
            this.bar.Location = new System.Drawing.Point(this.bar.Location.X, num);
            // Bar top 20 puts the box at 35 * 20 / -4 = -175.
            this.box.Location = new System.Drawing.Point(this.box.Location.X, (this.name.Length * num) / -4);
            this.@base.Refresh();
        }
    }

    //鼠标松开事件的功能实现
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        // Ends the drag; later moves are ignored until the bar is pressed again.
        Module1.comboF_drag = false;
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
    public CitemG[] itemG;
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
public partial class CitemF
{
    /// <summary>
    /// Parent starts as an empty Control; callers assign the list box before Set, which adds the
    /// label to that parent.
    /// </summary>
    public CitemF()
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
        // Each row label is 21 by 13 inside a 15 px row slot, leaving 2 px between rows.
        this.@base.Size = new System.Drawing.Size(0x15, 13);
        //设置上面的鼠标事件
        this.@base.MouseEnter += new EventHandler(this.OnMouseEnter);
        this.@base.MouseLeave += new EventHandler(this.OnMouseLeave);
        this.@base.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
    }

    //鼠标进入的功能实现
    public void OnMouseEnter(object sender, EventArgs e)
    {
        // Hover color matches the scroll bar's gray; leaving restores transparency.
        this.@base.BackColor = System.Drawing.Color.FromArgb(0x47, 0x47, 0x47);
    }

    //鼠标离开的功能实现
    public void OnMouseLeave(object sender, EventArgs e)
    {
        this.@base.BackColor = System.Drawing.Color.Transparent;
    }

    //变量
    public Control parent;
    public Point location;
    public ComboLabelC @base;
    public int index;
}
