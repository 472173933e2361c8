/*
 * A dark text box with a fixed border and double buffering; each time a key is released, it strips
 * every character except digits and dots if its text no longer parses as an integer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

class BufferedTextBox : TextBox
{
    public BufferedTextBox()
    {
        try
        {
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;

            BackColor = Color.Black;
            ForeColor = Color.White;

            Font = new Font("Source Han Sans SC Normal", 10.5f);

            BorderStyle = BorderStyle.FixedSingle;
            MaxLength = 16;

        }
        catch
        {
            base.Dispose(true);
            throw;
        }

    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
        try
        {
            Convert.ToInt32(this.Text);
        }
        catch (FormatException)
        {
            // For example, "12a" fails to parse and becomes "12", while "1.5" also fails but
            // passes through unchanged.
            this.Text = Regex.Replace(this.Text, "[^.0-9]", "");
        }


    }
}
