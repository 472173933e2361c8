/*
 * A segmented switch with four text positions over a background image; the selected position has
 * full white text and the others are nearly transparent. The state texts must be set before Setup,
 * which copies them into four child labels, adds the labels and selects position 0. A click on a
 * label calls SetValue with that label's index, which swaps the background image and the text
 * colors. valueChangedEvent is then raised with the stored value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Windows.Forms;

public class ThreeStateSwitch : Label
{
    private valueChangedDelegate valueChangedHandler;

    public event valueChangedDelegate valueChangedEvent
    {
        // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe
        // calls cannot drop each other's handlers.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            valueChangedHandler = (valueChangedDelegate)Delegate.Combine(valueChangedHandler, value);
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            valueChangedHandler = (valueChangedDelegate)Delegate.Remove(valueChangedHandler, value);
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

    public delegate void valueChangedDelegate(int val);

    public Color textColor = Color.White;
    /// <summary>
    /// Read only by Setup; changing these afterwards leaves the label texts as they were.
    /// </summary>
    public string state1Text = "";
    public string state2Text = "";
    public string state3Text = "";
    public string state4Text = "";

    /// <summary>
    /// Index of the selected position; clicks keep it in 0 to 3, but SetValue stores any integer.
    /// </summary>
    private int m_val = 0;
    private MyLabel state1 = new MyLabel();
    private MyLabel state2 = new MyLabel();
    private MyLabel state3 = new MyLabel();
    private MyLabel state4 = new MyLabel();

    public void Setup()
    {
        m_val = 0;

        state1.Text = state1Text;
        state1.Font = new Font("Source Han Sans SC Normal", 10f);
        state1.BackColor = Color.Transparent;
        state1.ForeColor = Color.White;
        state1.Size = new Size(50, 18);
        // The four labels sit in one row at y 3, at x 13, 76, 135 and 194.
        state1.Location = new Point(13, 3);
        Controls.Add(state1);

        state2.Text = state2Text;
        state2.Font = new Font("Source Han Sans SC Normal", 10f);
        state2.BackColor = Color.Transparent;
        // An alpha of 30 out of 255 dims the positions that are not selected.
        state2.ForeColor = Color.FromArgb(30, Color.White);
        state2.Size = new Size(50, 18);
        state2.Location = new Point(76, 3);
        Controls.Add(state2);

        state3.Text = state3Text;
        state3.Font = new Font("Source Han Sans SC Normal", 10f);
        state3.BackColor = Color.Transparent;
        state3.ForeColor = Color.FromArgb(30, Color.White);
        state3.Size = new Size(50, 18);
        state3.Location = new Point(135, 3);
        Controls.Add(state3);

        state4.Text = state4Text;
        state4.Font = new Font("Source Han Sans SC Normal", 10f);
        state4.BackColor = Color.Transparent;
        state4.ForeColor = Color.FromArgb(30, Color.White);
        state4.Size = new Size(50, 18);
        state4.Location = new Point(194, 3);
        Controls.Add(state4);

        state1.MouseDown += OnSwitchMouseDown;
        state2.MouseDown += OnSwitchMouseDown;
        state3.MouseDown += OnSwitchMouseDown;
        state4.MouseDown += OnSwitchMouseDown;


        BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/threeStateSwitchA.png");
        GC.KeepAlive(this);
    }

    public void SetValue(int val)
    {
        // The value is stored before the switch runs, so a value outside 0 to 3 is returned by
        // GetValue while the image and colors stay unchanged. Each call loads its background image
        // from disk again.
        m_val = val;
        switch (val)
        {
            case 0:
                BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/threeStateSwitchA.png");
                state1.ForeColor = Color.White;
                state2.ForeColor = Color.FromArgb(30, Color.White);
                state3.ForeColor = Color.FromArgb(30, Color.White);
                state4.ForeColor = Color.FromArgb(30, Color.White);
                break;
            case 1:
                BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/threeStateSwitchB.png");
                state1.ForeColor = Color.FromArgb(30, Color.White);
                state2.ForeColor = Color.White;
                state3.ForeColor = Color.FromArgb(30, Color.White);
                state4.ForeColor = Color.FromArgb(30, Color.White);
                break;
            case 2:
                BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/threeStateSwitchC.png");
                state1.ForeColor = Color.FromArgb(30, Color.White);
                state2.ForeColor = Color.FromArgb(30, Color.White);
                state3.ForeColor = Color.White;
                state4.ForeColor = Color.FromArgb(30, Color.White);
                break;
            case 3:
                BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/threeStateSwitchD.png");
                state1.ForeColor = Color.FromArgb(30, Color.White);
                state2.ForeColor = Color.FromArgb(30, Color.White);
                state3.ForeColor = Color.FromArgb(30, Color.White);
                state4.ForeColor = Color.White;
                break;
        }
        GC.KeepAlive(this);
    }

    public int GetValue()
    {
        return m_val;
    }

    private void OnSwitchMouseDown(object sender, MouseEventArgs e)
    {
        MyLabel mylabel = sender as MyLabel;
        // Clicking the position that is already selected still calls SetValue and raises the
        // event.
        if (mylabel == state1)
        {
            SetValue(0);
        }
        else if (mylabel == state2)
        {
            SetValue(1);
        }
        else if (mylabel == state3)
        {
            SetValue(2);
        }
        else if (mylabel == state4)
        {
            SetValue(3);
        }

        // Raised after SetValue, so handlers see the new value; a SetValue called directly from
        // code raises no event.
        raise_valueChangedEvent(m_val);
    }
}
