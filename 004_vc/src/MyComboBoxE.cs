/*
 * Builds a drop-down of 33 numbered rows that opens 61 px above its anchor and is created hidden.
 * Set nests a scrolling box inside a 22 by 61 list window, adds a drag bar and caption to the base
 * label, fills the row names and makes one CitemF per row; the handlers are attached there too.
 * The wheel moves the box and derives the bar position from it, dragging the bar does the reverse,
 * and a press on the base or losing focus hides it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// It_a_AutoFocus类的下拉框类3
/// </summary>
public class MyComboBoxE
{
    /// <summary>
    /// Same structure as the other drop-downs, with 33 slots and the comboE_drag/comboE_grab drag fields.
    /// </summary>
    public MyComboBoxE()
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
        // Rows live in the taller box, which scrolls by taking negative y inside this window;
        // parts outside the list are clipped.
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
        this.name = new string[33];  //0 - 32 
        // Result: slots 0-11 hold 1-12, 12-19 hold 15-22, 20-21 hold 25-26, 22-24 hold 28-30 and
        // 25-32 hold 33-40, filling all 33 slots.
        for (int i = 0; i < 12; i++)
        {
            this.name[i] = Convert.ToString(i + 1);

        }
        for (uint i = 8; i > 0; i--)
        {
            this.name[i + 11] = Convert.ToString(i + 11 + 3);
        }
        for (uint i = 2; i > 0; i--)
        {
            this.name[i + 19] = Convert.ToString(i + 19 + 5);
        }
        for (uint i = 3; i > 0; i--)
        {
            this.name[i + 21] = Convert.ToString(i + 21 + 6);

        }
        for (uint i = 8; i > 0; i--)
        {
            this.name[i + 24] = Convert.ToString(i + 24 + 8);

        }

        //设置j列表框默认显示项目的名字
        this.@base.Controls.Add(this.textl);
        // Caption at y = 61, below the window, shows index + 1.
        this.textl.Text = Convert.ToString((int)(this.index + 1));
        this.textl.Location = new System.Drawing.Point(3, 0x3d);
        this.textl.Font = new System.Drawing.Font("Source Han Sans SC Normal", 9F);
        this.textl.ForeColor = System.Drawing.Color.White;
        this.textl.AutoSize = true;
        this.textl.BringToFront();
 



        //设置组件项目的坐标、大小和颜色
        this.box.Location = new System.Drawing.Point(0, 0);
        this.box.Size = new System.Drawing.Size(0x16, this.name.Length * 0x0f);
        this.bar.Location = new System.Drawing.Point(0x18, 1);
        // Bar height 61 * 4 / 33 = 7 px after integer division; the scroll handlers use the same
        // factor 4 between box and bar.
        this.bar.Size = new System.Drawing.Size(5, (this.list.Height * 4) / this.name.Length);
  



        string[] strArray = this.name;
        //设置组件项目的属性值
        this.itemF = new CitemF[strArray.Length];
        for (num4 = 0; num4 < strArray.Length; num4++)
        {
            
            this.itemF[num4] = new CitemF();
            this.itemF[num4].parent = this.box;
            this.itemF[num4].location = new System.Drawing.Point(0, (num4) * 0x0f);

            this.itemF[num4].Set();
            this.itemF[num4].@base.Text = this.name[num4];
            // Each row gets the combo's index, not its own row number.
            this.itemF[num4].index = this.index;
           

            
        }

        //刷新组件
        this.@base.Refresh();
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
        // Step in pixels: Delta 120 with 3 scroll lines gives 360 / 120 * 5 = 15, moving the box
        // one row down to reveal the row above; deltas whose product is under 120 give 0 and move
        // nothing.
        int num3 = (e.Delta * SystemInformation.MouseWheelScrollLines) / 120 * 5;
        num = this.box.Location.Y + num3;
        // Lowest box y is (4 - 33) * 15 = -435, where the last four rows fill the window; the next
        // line keeps y at most 0.
        num2 = (4 - this.name.Length) * 15;
        num = (num >= num2) ? num : num2;
        num = (num <= 0) ? num : 0;
        if (num3 != 0)
        {
            this.box.Location = new System.Drawing.Point(this.box.Location.X, num);
            // Bar top follows the box: y -435 gives 1740 / 33 = 52, below the cap 81 - 18 - 7 =
            // 56.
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
        // The drag flag and grab offset for this class are Module1.comboE_drag and Module1.comboE_grab.
        Module1.comboE_drag = true;
        // Grab is the cursor offset inside the bar, so OnMouseMove keeps that point of the bar
        // under the cursor.
        Module1.comboE_grab = e.Location;
    }

    //鼠标移动事件的功能实现，原理是通过不停的刷新来实现
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.comboE_drag)
        {
            int num;
            System.Drawing.Point p = Control.MousePosition;
            System.Drawing.Point point2 = this.@base.PointToClient(p);
            // Cursor y in base coordinates minus the grab offset is the bar's new top, then
            // clamped to 0 .. 56.
            num = point2.Y - Module1.comboE_grab.Y;
            num = (num >= 0) ? num : 0;
            if (num > (this.@base.Height + (-18 - this.bar.Height)))
            {
                num = this.@base.Height + (-18 - this.bar.Height);
            }
            this.bar.Location = new System.Drawing.Point(this.bar.Location.X, num);
            // Inverse of the wheel mapping: bar top 40 puts the box at 33 * 40 / -4 = -330.
            this.box.Location = new System.Drawing.Point(this.box.Location.X, (this.name.Length * num) / -4);
            this.@base.Refresh();
        }
    }

    //鼠标松开事件的功能实现
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.comboE_drag = false;
    }

    public void LostFocus(object sender, MouseEventArgs e)
    {
        // Hides without the parent refresh that OnLostFocus does.
        this.@base.Hide();
        this.@base.SendToBack();
    }

    //变量
    public string inf_path;
    public string[] name;
    public CitemF[] itemF;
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
