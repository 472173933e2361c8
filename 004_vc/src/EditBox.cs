/*
 * A numeric field that is shown as a label with a background image; pressing the label reveals a
 * hidden text box stacked over it. When that box loses focus, its text is parsed, clamped into the
 * range from SetMinMax, shown on the label with the unit, and reported through valueChangedEvent.
 * Setup must run once before use, since it builds both child controls and wires their handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class EditBox : System.Windows.Forms.Panel
{
    public delegate void valueChangedDelegate(int value);
    public event valueChangedDelegate valueChangedEvent;
    protected void raise_valueChangedEvent(int value0)
    {
        valueChangedDelegate handler = this.valueChangedEvent;
        if ((handler != null))
        {
            handler(value0);
        }

    }
    private int m_min;
    private int m_max;
    /// <summary>
    /// This is the current value; SetValue stores it unclamped, while typed entries are clamped.
    /// </summary>
    private int m_val;
    private string m_unit = "";
    private MyLabel valueLabel = new MyLabel();
    private BufferedTextBox valueTextBox = new BufferedTextBox();

    public void Setup()
    {
        this.Size = new System.Drawing.Size(50, 20);
        valueLabel.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bg_editbox.png");
        valueLabel.Size = new System.Drawing.Size(50, 20);
        valueLabel.Location = new System.Drawing.Point(0, 0);
        valueLabel.Font = new System.Drawing.Font("Source Han Sans SC Medium", 10f);
        valueLabel.ForeColor = Color.White;
        valueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        valueLabel.Text = "";

        valueTextBox.Location = new System.Drawing.Point(0, 0);
        valueTextBox.Width = 50;
        valueTextBox.Height = 20;
        valueTextBox.BackColor = Color.Red;
        valueTextBox.ForeColor = Color.White;
        valueTextBox.Font = new System.Drawing.Font("Source Han Sans SC Medium", 10f);
        valueTextBox.BorderStyle = BorderStyle.None;
        valueTextBox.TextAlign = HorizontalAlignment.Center;
        // This limits typing to three characters, overriding the 16 set in BufferedTextBox's
        // constructor.
        valueTextBox.MaxLength = 3;
        valueTextBox.Multiline = false;

        this.Controls.Add(valueLabel);
        this.Controls.Add(valueTextBox);
        valueTextBox.BringToFront();
        // The editor starts hidden, so only the label shows until the label is pressed.
        valueTextBox.Hide();



        valueLabel.MouseDown += OnTextLabelMouseDown;
        valueTextBox.LostFocus += OnTextBoxLostFocus;
        valueTextBox.KeyDown += OnTextBoxKeyDown;

    }

    public void SetUnit(String unit)
    {
        m_unit = unit;
    }

    public void SetValue(int val)
    {
        m_val = val;
        valueLabel.Text = System.Convert.ToString(val) + " " + m_unit;
        valueLabel.Refresh();

    }

    public void SetMinMax(int min, int max)
    {
        m_min = min;
        m_max = max;
    }

    public int GetValue()
    {
        return m_val;
    }

    void OnTextLabelMouseDown(Object sender, System.Windows.Forms.MouseEventArgs e)
    {
        valueTextBox.Show();
        valueTextBox.BringToFront();
        valueTextBox.Focus();
    }

    void OnTextBoxLostFocus(Object sender, System.EventArgs e)
    {
        try
        {
            // With a range of 0..100, typing 250 stores 100 and typing -5 stores 0. Text that does
            // not parse, including an empty box, leaves m_val unchanged, yet the box is still
            // cleared and the event still fires with the old value.
            int n = System.Convert.ToInt32(valueTextBox.Text);
            if (n < m_min)
            {
                m_val = m_min;
            }
            else if (n > m_max)
            {
                m_val = m_max;
            }
            else
            {
                m_val = n;
            }

            valueLabel.Text = System.Convert.ToString(m_val) + " " + m_unit;
            valueLabel.Refresh();
        }
        catch (FormatException)
        {
            //OK Nothing
        }

        valueTextBox.Text = "";
        valueTextBox.Hide();

        raise_valueChangedEvent(m_val);
    }

    void OnTextBoxKeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Enter asks for focus on the label, so the text box loses focus and its lost-focus
        // handler commits the entry.
        if (e.KeyCode == Keys.Return)
        {
            valueLabel.Focus();
        }
    }

    public EditBox() : base()
    {
    }
}
