/*
 * Builds one logo entry on the parent: a transparent panel holding a 16 px status icon with a 160
 * by 60 logo label to its right. Index 0 starts with the selected icon and all others with the
 * unselected one, and the logo file number is index + 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;

public partial class Clogo_item
{
    public void Set()
    {

        //设置面板
        this.parent.Controls.Add(this.@base);
        //设置组件
        this.@base.Controls.Add(this.statusb);
        this.@base.Controls.Add(this.logol);

        //组件相对父组件的坐标
        this.@base.Location = this.location;

        //标志，框架颜色
        this.@base.BackColor = Color.FromArgb(0, 255, 255, 255);
        this.statusb.AutoSize = false;
        this.statusb.Top = 20;
        this.statusb.Size = new Size(16, 16);
        this.statusb.BackColor = Color.FromArgb(0, 255, 255, 255);
        //标志

        if (this.index != 0)
        {
            this.statusb.BackgroundImage = new Bitmap(Application.StartupPath + "//images//unselected_icon.png");
        }
        else
        {
            this.statusb.BackgroundImage = new Bitmap(Application.StartupPath + "//images//selected_icon.png");

        }
        this.logol.AutoSize = false;
        // Depends on the status size being set first: Right is 0 + 16, so the logo starts at x =
        // 16.
        this.logol.Left = this.statusb.Right;
        this.logol.Size = new Size(160, 60);
        this.logol.BackColor = Color.FromArgb(0, 255, 255, 255);
        this.logol.BackgroundImage = new Bitmap(Application.StartupPath + "//images//Cwheels//logo_color" + Convert.ToString(this.index + 1) + ".png");

        // Both labels get the index as their name, e.g. "4" for index 4.
        this.statusb.Name = Convert.ToString(this.index);
        this.logol.Name = Convert.ToString(this.index);
        this.logol.MouseUp += new MouseEventHandler(this.OnMouseUp);

        // Panel is 16 + 160 = 176 by 60 px, so this must come after both labels are sized.
        this.@base.Size = new Size(this.logol.Width + this.statusb.Width, this.logol.Height);
    }

    public Control parent = new Control();
    public MyPanel @base = new MyPanel();
    public MyLabel logol = new MyLabel();
    public MyLabel statusb = new MyLabel();
    public Point location;
    public int index;
}
