/*
 * A small drop-down selector built from labels placed on a parent control: an icon, a caption, a
 * box showing the current choice, a transparent click area, and five choice labels inside the box.
 * The object is not a control itself. parent and location must be set before Setup, which does
 * nothing when parent is null. Clicking the click area enlarges the box so the choice labels
 * become visible, and the box shrinks back when it loses focus. Choice index i maps to the public
 * value 4 - i, and picking a choice raises valueChangedEvent with that value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

public class ComboBoxSmall
{
    private valueChangedDelegate valueChangedHandler;

    public event valueChangedDelegate valueChangedEvent
    {
        // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
        // calls cannot drop each other's handlers.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            valueChangedHandler = (valueChangedDelegate)System.Delegate.Combine(valueChangedHandler, value);
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            valueChangedHandler = (valueChangedDelegate)System.Delegate.Remove(valueChangedHandler, value);
            GC.KeepAlive(this);
        }
    }

    //處理生成過的事件;
    [SpecialName]
    protected void raise_valueChangedEvent(int value0)
    {
        // The local copy keeps a concurrent removal between the check and the call from causing a
        // null call.
        valueChangedDelegate handler = this.valueChangedHandler;
        if (handler != null)
        {
            handler(value0);
        }
    }

    public delegate void valueChangedDelegate(int value);

    public Control parent = null;
    public Point location;
    public string[] item_names;

    // mylabels
    public MyLabel freq_icon = new MyLabel();
    public MyLabel box = new MyLabel();
    public MyLabel control_name = new MyLabel();
    public MyLabel current_item_name = new MyLabel();
    public MyLabel mouse_area = new MyLabel();
    private int current_value = 0;
    /// <summary>
    /// Index order runs from top to bottom in the open list; index i stands for value 4 - i.
    /// </summary>
    private MyLabel[] item = new MyLabel[5];

    public void Setup()
    {
        if (parent != null)
        {
            // freq_icon control setup
            freq_icon.Location = new Point(location.X, location.Y + 2);
            freq_icon.ForeColor = Color.White;
            freq_icon.Size = new Size(28, 22);
            freq_icon.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/frequency.png");
            freq_icon.AutoSize = false;

            parent.Controls.Add(freq_icon);

            // control_name control setup
            control_name.Text = Ct.str[312];

            // Each label is placed 5 pixels right of the previous one, so the caption's AutoSize
            // width decides where the box starts.
            control_name.Left = freq_icon.Width + freq_icon.Left + 5;
            control_name.Top = freq_icon.Top;
            control_name.Font = new Font("Source Han Sans SC Normal", 9f);
            control_name.ForeColor = Color.White;

            control_name.AutoSize = true;

            parent.Controls.Add(control_name);

            // box control setup
            box.Left = control_name.Width + control_name.Left + 5;
            box.Top = location.Y;
            box.Size = new Size(99, 24);
            box.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/value.png");
            box.AutoSize = false;
            box.LostFocus += OnLostFocus;

            parent.Controls.Add(box);

            // current_item_name control setup
            current_item_name.Text = Ct.str[133];
            current_item_name.Location = new Point(10, 2);
            current_item_name.Font = new Font("Source Han Sans SC Normal", 9f);
            current_item_name.ForeColor = Color.White;

            current_item_name.AutoSize = true;

            // Children of box are clipped to its 24-pixel height, so only this label and
            // mouse_area show while the list is closed.
            box.Controls.Add(current_item_name);

            // mouse_area control setup
            mouse_area.Size = new Size(90, 20);
            mouse_area.Location = new Point(4, 2);
            mouse_area.BackColor = Color.Transparent;

            mouse_area.MouseDown += OnValueMouseDown;
            mouse_area.LostFocus += OnMouseAreaLostFocus;

            box.Controls.Add(mouse_area);

            // item values create
            item_names = new string[5] { Ct.str[314], Ct.str[315], Ct.str[133], Ct.str[316], Ct.str[317] };
            int i = 0;
            // y takes the values 25, 44, 63, 82 and 101, giving five passes that match the five
            // entries of item and item_names; 120 ends the loop.
            for (int y = 25; y < 120; y += 19)
            {
                item[i] = new MyLabel();

                item[i].Left = 16;
                item[i].Top = y;
                item[i].AutoSize = false;
                item[i].Size = new Size(67, 16);
                item[i].TextAlign = ContentAlignment.MiddleCenter;
                item[i].Font = new Font("Source Han Sans SC Normal", 9f);
                item[i].Text = item_names[i];
                item[i].ForeColor = Color.White;
                item[i].BackColor = Color.Transparent;
                item[i].MouseDown += OnItemMouseDown;

                box.Controls.Add(item[i]);

                i++;
            }
            GC.KeepAlive(this);
        }
    }

    public void Hide()
    {
        // The choice labels are children of box, so hiding box hides them as well.
        freq_icon.Hide();
        box.Hide();
        control_name.Hide();
        current_item_name.Hide();
        mouse_area.Hide();
        GC.KeepAlive(this);
    }

    public void Show()
    {
        freq_icon.Show();
        box.Show();
        control_name.Show();
        current_item_name.Show();
        mouse_area.Show();
        GC.KeepAlive(this);
    }

    public void SetValue(int val)
    {
        // SetValue(0) selects item[4]. Any value outside 0..4 selects item[0], so after
        // SetValue(9), GetValue returns 4. Setup must run first, because item is filled there.
        if (val >= 0 && val <= 4)
        {
            current_value = 4 - val;
        }
        else
        {
            current_value = 0;
        }

        current_item_name.Text = item[current_value].Text;
        GC.KeepAlive(this);
    }

    public int GetValue()
    {
        return 4 - current_value;
    }

    private void OnLostFocus(object sender, EventArgs e)
    {
        // Restores the closed size and image, which hides the choice labels again.
        box.Size = new Size(99, 24);
        box.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/value.png");
        GC.KeepAlive(this);
    }

    private void OnMouseAreaLostFocus(object sender, EventArgs e)
    {
        // Passes focus on to box, so that box's own LostFocus, which collapses the list, fires
        // when focus later leaves it.
        box.Focus();
        GC.KeepAlive(this);
    }

    private void OnValueMouseDown(object sender, MouseEventArgs e)
    {
        mouse_area.Focus();
        // The 97 extra pixels uncover the five choice labels, which start at y = 25 inside the
        // box.
        box.Size = new Size(99, 24 + 97);
        box.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/list.png");
        GC.KeepAlive(this);
    }

    private void OnItemMouseDown(object sender, MouseEventArgs e)
    {
        MyLabel label = sender as MyLabel;
        MyLabel[] item = this.item;
        for (int i = 0; i < 5; i++)
        {
            if (label == item[i])
            {
                // Raised before current_value changes, so a handler that calls GetValue still gets
                // the previous value.
                raise_valueChangedEvent(4 - i);
                current_item_name.Text = item[i].Text;
                current_value = i;
                item[i].Focus();
                break;
            }
        }

        GC.KeepAlive(this);
    }
}
