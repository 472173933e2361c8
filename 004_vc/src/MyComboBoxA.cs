/*
 * Lists the files of a folder in a panel that opens above the header itemA. @base is a 208x229
 * panel placed 191 pixels above location; it holds a 194x187 viewport, a scrolled box of CitemB
 * rows inside that viewport, and a 4-pixel-wide scroll thumb. Update reads the folder and rebuilds
 * the rows, then hides the panel. The wheel and a thumb drag move the box and the thumb with the
 * same 6-row and 38-pixel arithmetic, keeping drag state in Module1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Runtime.Remoting.Channels;

public class MyComboBoxA
{
    public Control parent = new Control();
    public ComboLabelB @base = new ComboLabelB();
    public MyLabel box = new MyLabel();
    public MyLabel list = new MyLabel();
    public MyLabel bar = new MyLabel();
    /// <summary>
    /// Folder read by Update. It must be set before Set, because Set calls Update.
    /// </summary>
    public string inf_path;
    public string LastItemAData;
    public CitemA itemA = new CitemA();
    public MyLabel textl = new MyLabel();
    /// <summary>
    /// File names without folder or ".inf". The displayed order may differ, because Update swaps
    /// row texts and not this array.
    /// </summary>
    public string[] name;
    public Point location;
    public CitemB[] itemB;
    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Controls.Add(list);
        list.Controls.Add(box);
        @base.Controls.Add(bar);
        @base.Location = new Point(location.X, location.Y - 191);
        @base.Size = new Size(208, 229);
         @base.BackgroundImageLayout = ImageLayout.Stretch;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "base.png");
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
        int barPy = 0, itemASY = 0, maxNum = 0;
        // Scroll step: e.g. Delta 120 with 3 scroll lines gives 120*3/120*5 = 15 pixels, positive
        // when the wheel turns away from the user.
        int moveD = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 5; 
        barPy = box.Location.Y + moveD;
        // Lowest box offset is (6 - count) * 38, e.g. -152 for 10 files. With fewer than 6 files
        // the value is positive, and the next two clamps pin the box at 0.
        itemASY = 6 - name.Length;
        itemASY = itemASY * 38;
        barPy = barPy < itemASY ? itemASY : barPy;//小于底部边界时
        barPy = barPy > 0 ? 0 : barPy;//大于顶部边界时
        if (moveD != 0)
        {
            box.Location = new Point(box.Location.X, barPy);
            // Maps the box offset to a thumb position, the inverse of the drag formula. For
            // example, -152 * -6 / 10 = 91, which is then capped at 229 - 33 - 112 = 84 for a
            // 112-pixel-high thumb.
            barPy = barPy * -6 / name.Length;//调整滚动条相对移动距离
            maxNum = -33 - bar.Height;
            if (barPy > @base.Height + maxNum) barPy = @base.Height + maxNum;
            bar.Location = new Point(bar.Location.X, barPy);
        }
        GC.KeepAlive(this);
    }
    public void OnMouseDown(object sender, MouseEventArgs e)
    {
        Module1.comboA_drag = true;
        Module1.comboA_grab = e.Location;
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The thumb follows the pointer minus the grab offset, clamped from 0 to the panel height - 33
    /// - the thumb height. The box moves to count * y / -6, e.g. 10 files and y 60 give -100.
    /// </summary>
    public void OnMouseMove(object sender, MouseEventArgs e)
    {
        int minNum = 0, maxNum = 0;
        if (Module1.comboA_drag)
        {
            int barPy = 0;
            Point mousePos = Control.MousePosition;
            Point mControlPos = @base.PointToClient(mousePos);
            barPy = mControlPos.Y - Module1.comboA_grab.Y;
            barPy = barPy < minNum ? minNum : barPy;
            maxNum = -33 - bar.Height;
            if (barPy > @base.Height + maxNum) barPy = @base.Height + maxNum;

            bar.Location = new Point(bar.Location.X, barPy);
            box.Location = new Point(box.Location.X, name.Length * barPy / -6);
            @base.Refresh();
        }
        GC.KeepAlive(this);
    }

    public void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.comboA_drag = false;
    }

    public void Update()
    {
        LastItemAData = itemA.textl.Text;
        name = Directory.GetFiles(inf_path);
        box.Location = new Point(0, 0);
        box.Size = new Size(194, name.Length * 38);
        bar.Location = new Point(201, 9);
        // Thumb height is 6/count of the list height, e.g. 187*6/10 = 112. With fewer than 6 files
        // all rows fit, and the thumb is 0 pixels high.
        if (name.Length != 0 && name.Length >= 6)
        {
            bar.Size = new Size(4, list.Height * 6 / name.Length);
        }
        else
        {
            bar.Size = new Size(4, 0);
        }
        itemB = new CitemB[name.Length];
        if (box.Controls.Count != 0)
        {
            do
            {
                box.Controls.Remove(box.Controls[0]);
            }
            while (box.Controls.Count != 0);
        }
        for (int i = 0; i < name.Length; i++)
        {
            name[i] = Path.GetFileName(name[i]);
            name[i] = name[i].Replace(".inf", "");
            itemB[i] = new CitemB();
            itemB[i].parent = box;
            itemB[i].location = new Point(0, (itemB[i].@base.Height + 8) * i);
            itemB[i].Set();
            itemB[i].@base.Text = name[i];
            // The row named Ct.str[0] swaps its text with row 0, so that entry shows first and
            // gets the CitemB_default background set below.
            if (name[i] == Ct.str[0])
            {
                itemB[i].@base.Text = itemB[0].@base.Text;
                itemB[0].@base.Text = Ct.str[0];
            }
        }
        // Needs at least one file in inf_path: with none, itemB is empty and this line throws
        // IndexOutOfRangeException.
        itemB[0].@base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/" + "CitemB_default.png");
        GC.KeepAlive(this);
        @base.Refresh();
        @base.Hide();
    }

    public void LostFocus(object sender, MouseEventArgs e)
    {
        @base.Hide();
        @base.SendToBack();
        GC.KeepAlive(this);
    }
}
