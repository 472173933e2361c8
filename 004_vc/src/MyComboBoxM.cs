/*
 * Shows the ".gts" files of a directory as an upward-opening popup list with wheel scrolling and a
 * draggable bar. MyComboBoxM.Set places the popup on parent, sets up CitemA at location, and calls
 * Update. Update reads inf_path, rebuilds one CitemN row per file inside box and hides the popup
 * again. The rows sit on a 38-pixel pitch with six visible, so box is scrolled by giving it a
 * negative Y inside list. The wheel and drag handlers convert between that offset and the bar's
 * position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

public partial class CitemN
{
    //-----------------------------------公共变量-----------------------------------
    public Control parent = new Control();
    public Point location;
    public ComboLabelA @base = new ComboLabelA();
    public MyLabel buttonl = new MyLabel();
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(195,30);
        // The image path is relative to the executable's folder; if the file is absent, the Bitmap
        // constructor throws.
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB.png");
        @base.MouseEnter += new EventHandler(OnMouseEnter);
        @base.MouseLeave += new EventHandler(OnMouseLeave);
        @base.MouseDown += new MouseEventHandler(OnMouseDown);

        @base.Controls.Add(buttonl);
        buttonl.Location = new Point(169, 4);
        buttonl.Size = new Size(24, 24);
        buttonl.MouseEnter += new EventHandler(OnMouseEnter);
        buttonl.MouseLeave += new EventHandler(OnMouseLeave);
        buttonl.MouseDown += new MouseEventHandler(DeleteItem);
    }
    /// <summary>
    /// Both the row and its button use these handlers, so the white alpha-26 highlight holds while
    /// the pointer is over either one.
    /// </summary>
    public void OnMouseEnter(object sender = null, EventArgs e = null)//鼠标变色
    {
        @base.BackColor = Color.FromArgb(26, 255, 255, 255);
        buttonl.BackColor = Color.FromArgb(0, 255, 255, 255);
    }
    public void OnMouseLeave(object sender = null, EventArgs e = null)//鼠标变色
    {
        @base.BackColor = Color.Transparent;
        buttonl.BackColor = Color.Transparent;
    }

}
/// <summary>
/// Assign parent, location and inf_path before Set; Update replaces name and itemN each time it
/// runs.
/// </summary>
public class MyComboBoxM
{
    public string inf_path;
    public string[] name;
    public CitemN[] itemN;

    public Control parent = new Control();
    public Point location;
    public ComboLabelB @base = new ComboLabelB();
    public MyLabel box = new MyLabel();
    public MyLabel list = new MyLabel();
    public MyLabel bar = new MyLabel();
    public MyLabel textl = new MyLabel();
    public CitemA itemA = new CitemA();

    public bool mouse_down = false;
    public Point mouse_location_to_controller;

    public void Set()
    {
        parent.Controls.Add(@base);//框加入界面
        @base.Controls.Add(list);
        list.Controls.Add(box);
        @base.Controls.Add(bar);

        // Opening upward: the 229-pixel panel starts 191 pixels above location, ending 38 pixels
        // below it.
        @base.Location = new Point(location.X, location.Y - 191);
        @base.Size = new Size(208, 229);
        @base.BackgroundImageLayout = ImageLayout.Stretch;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/base.png");
        // Only clicks on the panel's uncovered area reach this handler and close the popup; rows
        // and the bar handle their own clicks.
        @base.MouseDown += new MouseEventHandler(LostFocus);
        @base.LostFocus += new EventHandler(OnLostFocus);
        @base.MouseWheel += new MouseEventHandler(OnMouseWheel);


        list.Location = new Point(4, 9);
        list.Size = new Size(194, 187);
        bar.MouseDown += new MouseEventHandler(OnMouseDown);
        bar.MouseMove += new MouseEventHandler(OnMouseMove);
        bar.MouseUp += new MouseEventHandler(OnMouseUp);
        bar.BackColor = Color.FromArgb(97, 255, 255, 255);

        itemA.parent = this.parent;
        itemA.location = this.location;
        itemA.Set();
        // Called last so the bar can be sized from list's final height and the finished popup
        // starts hidden.
        Update();
    }

    public void OnLostFocus(object sender, EventArgs e)//失去焦点
    {
        @base.Hide();
        parent.Refresh();
        @base.SendToBack();
    }

    public void OnMouseWheel(object sender, MouseEventArgs e)//滚轮
    {
        // One notch with a Delta of 120 and three lines gives 15 pixels; a positive value scrolls
        // the content downward.
        int step = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 5;
        int y = box.Location.Y + step;

        // For 10 files the lowest offset is (6-10)*38 = -152; with fewer than six files the bound
        // is positive and the following clamp pins the offset at 0.
        y = (y >= (6 - name.Length) * 38) ? y : (6 - name.Length) * 38;    //在最上
        y = (y <= 0) ? y : 0;                                              //在最下

        if (step != 0 && name.Length != 0)
        {
            box.Location = new Point(box.Location.X, y);

            // The bar position is the offset times -6/count, so -152 with 10 files gives 91 before
            // the cap below reduces it to 84.
            y = y * -6 / name.Length;

            int t = (-33 - bar.Height);
            if (y > @base.Height + t)
            {
                t = (-33 - bar.Height);
                y = @base.Height + t;
            }
            bar.Location = new Point(bar.Location.X, y);
        }
    }

    public void OnMouseDown(object sender, MouseEventArgs e)//滑块
    {
        mouse_down = true;
        mouse_location_to_controller = e.Location;
    }
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (mouse_down)
        {
            // The bar follows the pointer, keeping the grab offset recorded in OnMouseDown,
            // between 0 and the popup height minus 33 and the bar height.
            int y = @base.PointToClient(Control.MousePosition).Y - mouse_location_to_controller.Y;

            y = (y >=0) ? y : 0;      //在最上
            int t = (-33 - bar.Height);
            if (y > @base.Height + t)                               //在最下
            {
                t = (-33 - bar.Height);
                y = @base.Height + t;
            }
            bar.Location = new Point(bar.Location.X, y);
            // The content offset is the reverse of the wheel formula; for example, bar Y 50 with
            // 10 files gives -83.
            box.Location = new Point(box.Location.X, name.Length * y / -6);
            @base.Refresh();
        }
    }

    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        mouse_down = false;
    }

    public void Update()
    {
        // GetFiles throws if inf_path does not exist; the full paths it returns are shortened to
        // names in the loop below.
        name = System.IO.Directory.GetFiles(inf_path);
        //------------------------------------滑块置顶------------------------------------
        box.Location = new Point(0, 0);

        //------滑块 滑块齿条 长宽------
        box.Size = new Size(194, name.Length * 38);//长宽

        bar.Location = new Point(201, 9);
        if (name.Length != 0 && name.Length >= 6)//数量足够
        {
            //-----滑块长度计算-----
            int max_y = list.Height * 6;//行数*高度
            // With 10 files the bar is 187*6/10 = 112 pixels; below six files its height is 0.
            bar.Size = new Size(4, max_y / name.Length);      //计算滑块长度
        }
        else
        {
            bar.Size = new Size(4, 0);
        }

        itemN = new CitemN[name.Length];
        //--------------------------移除框中东西--------------------------
        if (box.Controls.Count != 0)
        {
            do
            {
                // Empties box of the previous rows so each Update starts from an empty list.
                box.Controls.Remove(box.Controls[0]);
            }
            while (box.Controls.Count != 0);
        }
        //--------------------------生成东西--------------------------
        for (int i = 0; i < name.Length; i++)
        {
            name[i] = System.IO.Path.GetFileName(name[i]);//删前面
            name[i] = name[i].Replace(".gts", "");         //删后缀
            itemN[i] = new CitemN();
            itemN[i].parent = this.box;
            // The 30-pixel row plus an 8-pixel gap matches the 38 used for box height and the
            // wheel bound.
            itemN[i].location = new Point(0, (itemN[i].@base.Height + 8) * i);
            itemN[i].Set();
            itemN[i].@base.Text = name[i];
            // A row whose name equals Ct.str[0] trades its displayed text with row 0's; the name
            // array itself is left in directory order.
            if (name[i] == Ct.str[0])
            {
                itemN[i].@base.Text = itemN[0].@base.Text;
                itemN[0].@base.Text = Ct.str[0];
            }
        }
        if (name.Length != 0)
        {
            // The highlighted image always goes on row 0, regardless of which text it shows.
            itemN[0].@base.BackgroundImage =                                                //置顶的选中图片（选择框选中时）
                new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
        }

        @base.Refresh();
        @base.Hide();//家伙不见
    }

    /// <summary>
    /// Runs on a mouse press over the panel itself and hides the popup without refreshing parent,
    /// unlike OnLostFocus.
    /// </summary>
    public void LostFocus(object sender, MouseEventArgs e)//顶层按键检测
    {
        @base.Hide();
        @base.SendToBack();
    }
}
