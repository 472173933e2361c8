/*
 * Works like MyComboBoxJ over the .sini files in ini_path, but builds CitemL rows and keeps its
 * drag state in Module1's comboK fields, separate from the J list's. Set needs parent, location
 * and ini_path assigned and ends with Update, which rebuilds every row. Scrolling moves the inner
 * box up and the bar down together.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

public partial class MyComboBoxK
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
    public CitemL[] itemL;
    public Point location;
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Controls.Add(list);
        list.Controls.Add(box);
        @base.Controls.Add(bar);
        // The pop-up is 229 high and its top is 191 above location, so it extends 38 pixels below
        // location.
        @base.Location = new Point(location.X, location.Y - 191);
        @base.Size = new Size(208, 229);
        @base.BackgroundImageLayout = ImageLayout.Stretch;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/base.png");
        // A press on the pop-up's own background closes it; LostFocus does not refresh parent,
        // unlike OnLostFocus.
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
        int value = (e.Delta * SystemInformation.MouseWheelScrollLines / 120) * 5;
        scrollbar = box.Location.Y + value;
        // For 12 files the box can go no lower than (6 - 12) * 38 = -228; for 6 or fewer it stays
        // at 0.
        if (scrollbar < (6 - name.Length) * 38)
        {
            scrollbar = (6 - name.Length) * 38;
        }
        if (scrollbar > 0)
        {
            scrollbar = 0;
        }
        if (value != 0 && name.Length > 0)
        {
            box.Location = new Point(box.Location.X, scrollbar);
            // 12 files with box Y -228: 228 * 6 / 12 = 114, capped at 229 - 33 - 93 = 103 since
            // the bar is 93 high.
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
        Module1.comboK_drag = true;
        Module1.comboK_grab = e.Location;
        GC.KeepAlive(this);
    }
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.comboK_drag)
        {
            int value;
            Point Mousepos = Control.MousePosition;
            Mousepos = @base.PointToClient(Mousepos);
            value = Mousepos.Y - Module1.comboK_grab.Y;
            if (value < 0)
            {
                value = 0;
            }
            // The bar's lowest spot is the pop-up height minus 33 minus its own height.
            if (value > @base.Height - 33 - bar.Height)
            {
                value = @base.Height - 33 - bar.Height;
            }
            bar.Location = new Point(bar.Location.X, value);
            // Bar Y 103 with 12 files puts the box at 12 * 103 / -6 = -206.
            box.Location = new Point(box.Location.X, name.Length * value / (-6));
            @base.Refresh();
            GC.KeepAlive(this);
        }
    }
    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.comboK_drag = false;
    }
    public void Update()
    {
        // Directory.GetFiles throws if ini_path does not exist and returns full paths, trimmed to
        // bare names in the loop.
        name = Directory.GetFiles(ini_path);
        box.Location = new Point(0, 0);
        box.Size = new Size(194, name.Length * 38);
        bar.Location = new Point(201, 9);
        // Fewer than 6 files leave a zero-height bar; for 12 files the height is 187 * 6 / 12 = 93
        // after integer division.
        if (name.Length == 0 || name.Length < 6)
        {
            bar.Size = new Size(4, 0);
        }
        else
        {
            int i = list.Height * 6;
            bar.Size = new Size(4, i / name.Length);
        }
        itemL = new CitemL[name.Length];
        // Existing rows are removed from box before new ones are built, so repeated calls don't
        // stack rows.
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
            itemL[i] = new CitemL();
            itemL[i].parent = box;
            // Each row sits its control's current height plus 8 pixels below the previous one.
            itemL[i].location = new Point(0, (itemL[i].@base.Height + 8) * i);
            itemL[i].Set();
            itemL[i].@base.Text = name[i];
            // Ct.str[0] moves to the top by swapping display text with row 0; the name array is
            // not reordered.
            if (name[i] == Ct.str[0])
            {
                itemL[i].@base.Text = itemL[0].@base.Text;
                itemL[0].@base.Text = Ct.str[0];
            }        
        }
        if (name.Length > 0)
        {
            itemL[0].@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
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
