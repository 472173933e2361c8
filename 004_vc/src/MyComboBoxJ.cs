/*
 * Custom drop-down of the .sini files in ini_path: a 208x229 pop-up with a clipping list area, a
 * taller inner box holding one CitemK row per file, and a thin scroll bar. Set needs parent,
 * location and ini_path first and ends by calling Update to build the rows. The mouse wheel or a
 * bar drag scrolls by moving the box to negative Y and the bar down.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

public partial class MyComboBoxJ
{
    public Control parent = new Control();
    public MyLabel box = new MyLabel();
    public MyLabel list = new MyLabel();
    public MyLabel bar = new MyLabel();
    public ComboLabelB @base = new ComboLabelB();
    public MyLabel textl = new MyLabel();
    public CitemA itemA = new CitemA();
    public string ini_path;
    public string[] name;
    public CitemK[] itemK;
    public Point location;
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Controls.Add(list);
        list.Controls.Add(box);
        @base.Controls.Add(bar);
        // Opens upward: its top is 191 above location, so with height 229 the bottom lands 38
        // below location.
        @base.Location = new Point(location.X, location.Y - 191);
        @base.Size = new Size(208, 229);
        @base.BackgroundImageLayout = ImageLayout.Stretch;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/base.png");
        @base.MouseDown += LostFocus;

        @base.LostFocus += OnLostFocus;
        @base.MouseWheel += OnMouseWheel;
        list.Location = new Point(4, 9);
        list.Size = new Size(194, 187);
        bar.MouseDown += OnMouseDown;
        bar.MouseMove += OnMouseMove;
        bar.MouseUp += OnMouseUp;
        bar.BackColor = Color.FromArgb(97, 255, 255, 255);
        itemA.parent = parent;
        itemA.location = location;
        itemA.Set();
        Update();
    }
    public void OnLostFocus(object sender, EventArgs e)
    {
        @base.Hide();
        parent.Refresh();
        @base.SendToBack();
        GC.KeepAlive(this);
    }
    public void OnMouseWheel(object sender, MouseEventArgs e)
    {
        int scrollbar;
        // One notch is Delta 120; with 3 scroll lines that is 3 * 5 = 15 pixels, positive when
        // rolled away from the user.
        int value = (e.Delta * SystemInformation.MouseWheelScrollLines / 120) * 5;
        scrollbar = box.Location.Y + value;
        // Lowest box Y: (6 - 10) * 38 = -152 for 10 files; with 6 or fewer files the next check
        // pins Y at 0.
        if (scrollbar < (6 - name.Length) * 38)
        {
            scrollbar = (6 - name.Length) * 38;
        }
        if (scrollbar > 0)
        {
            scrollbar = 0;
        }
        // Skips a zero step and an empty list, which also avoids dividing by zero below.
        if (value != 0 && name.Length > 0)
        {
            box.Location = new Point(box.Location.X, scrollbar);
            // Maps box offset to bar offset: box Y -152 with 10 files gives 152 * 6 / 10 = 91. The
            // bar is 112 high, so the cap is 229 - 33 - 112 = 84.
            scrollbar = scrollbar * (-6) / name.Length;
            if (scrollbar > @base.Height - 33 - bar.Height)
            {
                scrollbar = @base.Height - 33 - bar.Height;
            }
            bar.Location = new Point(bar.Location.X, scrollbar);
        }
        GC.KeepAlive(this);
    }
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        // Module1 flags are static, so drag state is shared by all MyComboBoxJ instances.
        Module1.comboJ_drag = true;
        Module1.comboJ_grab = e.Location;
        GC.KeepAlive(this);
    }
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.comboJ_drag)
        {
            int value;
            // Uses the screen cursor mapped into pop-up coordinates rather than e.Location,
            // because the bar moves under the cursor.
            Point Mousepos = Control.MousePosition;
            Mousepos = @base.PointToClient(Mousepos);
            value = Mousepos.Y - Module1.comboJ_grab.Y;
            if (value < 0)
            {
                value = 0;
            }
            if (value > @base.Height - 33 - bar.Height)
            {
                value = @base.Height - 33 - bar.Height;
            }
            bar.Location = new Point(bar.Location.X, value);
            // Inverse mapping: bar Y 84 with 10 files gives 10 * 84 / -6 = -140.
            box.Location = new Point(box.Location.X, name.Length * value / (-6));
            @base.Refresh();
            GC.KeepAlive(this);
        }
    }
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.comboJ_drag = false;
    }
    public void Update()
    {
        name = Directory.GetFiles(ini_path);
        box.Location = new Point(0, 0);
        box.Size = new Size(194, name.Length * 38);
        bar.Location = new Point(201, 9);
        // Fewer than 6 files gives a zero-height bar; otherwise the height is list.Height * 6 /
        // count, e.g. 187 * 6 / 10 = 112.
        if (name.Length == 0 || name.Length < 6)
        {
            bar.Size = new Size(4, 0);
        }
        else
        {
            int i = list.Height * 6;
            bar.Size = new Size(4, i / name.Length);
        }
        itemK = new CitemK[name.Length];
        if (box.Controls.Count != 0)
        {
            do
            {
                box.Controls.Remove(box.Controls[0]);
            } while (box.Controls.Count != 0);
        }
        for (int i = 0; i < name.Length; i++)
        {
            name[i] = Path.GetFileName(name[i]);
            name[i] = name[i].Replace(".sini", "");
            itemK[i] = new CitemK();
            itemK[i].parent = box;
            itemK[i].location = new Point(0, (itemK[i].@base.Height + 8) * i);
            itemK[i].Set();
            itemK[i].@base.Text = name[i];
            // A file named Ct.str[0] is shown first: only the row texts of row i and row 0 are
            // swapped, while name keeps directory order.
            if (name[i] == Ct.str[0])
            {
                itemK[i].@base.Text = itemK[0].@base.Text;
                itemK[0].@base.Text = Ct.str[0];
            }
        }
        if (name.Length > 0)
        {
            itemK[0].@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
        }
        @base.Refresh();
        @base.Hide();
        GC.KeepAlive(this);
    }
    public void LostFocus(object sender, MouseEventArgs e)
    {
        @base.Hide();
        @base.SendToBack();
        GC.KeepAlive(this);
    }
}
