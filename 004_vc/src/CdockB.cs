using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The device tabs of the device page: wheel base, pedals, wheel and shifter. A tab shows its device
/// panel and hides the page's other panels. A tab's only child is its green light
/// (Module1.LightOn/LightOff), and lit tabs take the first slots, i * 100 + 40.
/// </summary>
public class CdockB
{
    public static MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location = new Point(100, 636);

    public MyLabel motorb = new MyLabel();
    public MyLabel pedalsb = new MyLabel();
    public MyLabel wheelb = new MyLabel();
    public MyLabel shifterb = new MyLabel();

    // The panel each tab shows; the device workers may point wheel and pedals at the panel of the
    // device that is connected.
    public Control motor = new Control();
    public Control pedals = new Control();
    public Control wheel = new Control();
    public Control shifter = new Control();

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(parent.Width - location.X, parent.Height - location.Y);
        @base.BackColor = Color.Transparent;

        MyLabel[] tab = { motorb, pedalsb, wheelb, shifterb };
        string[] icon = { "motor_iconA.png", "pedal_iconA.png", "home/FX.png", "DS8X/DS8X_icon.png" };
        MouseEventHandler[] handler = { Motor, Pedals, Wheel, Shifter };
        for (int i = 0; i < 4; i++)
        {
            tab[i].AutoSize = false;
            tab[i].Size = new Size(56, 56);
            tab[i].Location = new Point(i * 100 + 40, 4);
            tab[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + icon[i]);
            tab[i].MouseDown += handler[i];
            @base.Controls.Add(tab[i]);
        }
    }

    public void Motor(object sender, MouseEventArgs e)
    {
        Select(motorb, motor);
    }

    public void Pedals(object sender, MouseEventArgs e)
    {
        Select(pedalsb, pedals);
    }

    public void Wheel(object sender, MouseEventArgs e)
    {
        Select(wheelb, wheel);
    }

    public void Shifter(object sender, MouseEventArgs e)
    {
        Select(shifterb, shifter);
    }

    /// <summary>
    /// Lights the tab when its device connects and puts it out when it disconnects; device_connected
    /// counts the lit tabs. Call on the UI thread.
    /// </summary>
    public void Light(MyLabel tab, bool connected)
    {
        if (connected && tab.Controls.Count == 0)
        {
            Module1.LightOn(tab);
            Module1.device_connected++;
        }
        else if (!connected && tab.Controls.Count == 1)
        {
            Module1.device_connected--;
            Module1.LightOff(tab);
        }
    }

    private void Select(MyLabel tab, Control panel)
    {
        foreach (Control c in parent.Controls)
        {
            if (c != @base && c != panel)
            {
                c.Hide();
            }
        }
        foreach (Control c in @base.Controls)
        {
            c.BackColor = c == tab ? Color.FromArgb(50, 255, 255, 255) : Color.Transparent;
        }
        panel.Show();
        @base.BringToFront();
    }
}
