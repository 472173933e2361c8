/*
 * Drop-down list for preset files. A header itemA sits at location, and a 208x229 pop-up sits 191
 * pixels above it. The pop-up holds a 194x187 viewport list, inside which box holds one CitemC row
 * per file in ini_path and scrolls by moving to negative Y. The wheel and a drag on the scrollbar
 * bar both move box and bar, using the mapping bar Y = -box Y * 6 / file count. Drag state lives
 * in the static Module1.comboB_drag and comboB_grab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

public partial class MyComboBoxB {
    public Control parent = new Control();
    public ComboLabelB @base = new ComboLabelB();
    public CitemA itemA = new CitemA();
    public string ini_path;
    public string[] name;
    public CitemC[] itemC;
    public MyLabel box = new MyLabel();
    public MyLabel list = new MyLabel();
    public MyLabel bar = new MyLabel();
    public Point location = new Point();
    public MyLabel textl = new MyLabel();

    public void Set() {
        parent.Controls.Add(@base);
        @base.Controls.Add(list);
        list.Controls.Add(box);
        @base.Controls.Add(bar);
        // The pop-up opens upward, 191 pixels above the header.
        @base.Location = new Point(location.X,location.Y - 191);
        @base.Size = new Size(208, 229);
        @base.BackgroundImageLayout = ImageLayout.Stretch;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/base.png");
        // A click on the pop-up's own background or a loss of focus closes it.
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

    public void OnLostFocus(object sender, EventArgs e) {
        @base.Hide();
        parent.Refresh();
        @base.SendToBack(); 
    }

    public void OnMouseWheel(object sender, MouseEventArgs e) {
        // Delta is 120 per wheel notch, so with 3 scroll lines a notch moves box 120 * 3 / 120 * 5
        // = 15 pixels; wheel up gives a positive step toward the top.
        int op = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 5;
        int Y = box.Location.Y + op;

        // Rows are 38 pixels apart and six fit in the view, so the lowest Y is (6 - count) * 38:
        // with 10 files, -152. With fewer than six files this bound is above 0, and the next line
        // pins Y to 0.
        int o = (6 - name.Length) * 38;
        Y = Y > o ? Y : o;
        Y = Y <= 0 ? Y : 0;

        if (op != 0) {
            box.Location = new Point(box.Location.X, Y);
            // Maps box position to bar position, then clamps it. With 10 files, Y = -152 gives 91,
            // the bar is 112 high, and the limit is 229 - 33 - 112 = 84.
            Y = (int)(Y * -6.0 / name.Length);
            int bar_max = -33 - bar.Height;

            if (Y > @base.Height + bar_max) {
                Y = @base.Height + bar_max;
            }

            bar.Location = new Point(bar.Location.X, Y);
        }
    }

    public void OnMouseDown(object sender, MouseEventArgs e) {
        Module1.comboB_drag = true;
        // Keeps the press offset inside the bar so dragging does not make the bar jump under the
        // cursor.
        Module1.comboB_grab = e.Location;
    }

    public void OnMouseMove(object sender, MouseEventArgs e) {
        if (Module1.comboB_drag) {
            // The bar's top follows the cursor minus the grab offset, clamped between 0 and Height
            // - 33 - bar height.
            int Y = @base.PointToClient(Control.MousePosition).Y - Module1.comboB_grab.Y;
            Y = Y >= 0 ? Y : 0;

            int bar_max = -33 - bar.Height;

            if (Y > @base.Height + bar_max) {
                Y = @base.Height + bar_max;
            }

            bar.Location = new Point(bar.Location.X, Y);
            // Inverse of the wheel mapping: a bar at 84 with 10 files puts box at -140.
            box.Location = new Point(box.Location.X, (int)(name.Length * Y / -6.0));

            @base.Refresh();
        }
    }

    public void OnMouseUp(object sender, MouseEventArgs e) {
        Module1.comboB_drag =false;
    }

    public void Update() {
        // GetFiles returns full paths; they are cut down to display names in the loop below.
        name = Directory.GetFiles(ini_path);
        int num = name.Length;

        box.Location = new Point(0, 0);
        box.Size = new Size(194, name.Length * 38);
        bar.Location = new Point(201, 9);

        // The bar height is list height * 6 / count, so it shrinks as files grow (10 files give
        // 112). With fewer than six files the bar has zero height.
        if (num != 0 && num >= 6) {
            int op = list.Height * 6;
            bar.Size = new Size(4, op / name.Length);
        }
        else {
            bar.Size = new Size(4, 0);
        }

        itemC = new CitemC[name.Length];
        // Drops rows from any earlier load before the new rows are built.
        if (box.Controls.Count != 0) {
            do {
                box.Controls.Remove(box.Controls[0]);
            } while (box.Controls.Count != 0);
        }
        
        for (int i = 0; i < name.Length; i++) {
            name[i] = Path.GetFileName(name[i]);
            // Replace removes every ".sini" in the name, not only the extension.
            name[i] = name[i].Replace(".sini", "");
            itemC[i] = new CitemC();
            itemC[i].parent = box;
            itemC[i].location = new Point(0, (itemC[i].@base.Height + 8) * i);
            itemC[i].Set();
            itemC[i].@base.Text = name[i];

            // Swaps the row texts so the Ct.str[0] entry is displayed first; the name array keeps
            // its file order.
            if (name[i] == Ct.str[0]) {
                itemC[i].@base.Text = itemC[0].@base.Text;
                itemC[0].@base.Text = Ct.str[0];
            }
        }
        // The first row gets a distinct background; an empty folder makes itemC[0] throw
        // IndexOutOfRangeException here.
        itemC[0].@base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/CitemB_default.png");
        @base.Refresh();
        // A reload always leaves the pop-up closed.
        @base.Hide();
    }

    public void LostFocus(object sender, MouseEventArgs e) {
        @base.Hide();
        @base.SendToBack();
    }
}
