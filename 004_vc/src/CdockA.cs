using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The left column of the main window: Home, Games, Devices and Options. Each item shows its page
/// and hides the others; the chosen item is lit.
/// </summary>
public class CdockA
{
    public MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location = new Point(0, 32);

    // The four pages, all of the main window's size.
    public Control home = new Control();
    public Control game = new Control();
    public Control device = new Control();
    public Control software = new Control();

    public MyLabelFixedA[] l;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(100, parent.Height - location.Y);
        @base.BackgroundImage = Module1.PaintBackgroundImage(@base, Color.FromArgb(31, 31, 31), Color.FromArgb(57, 57, 57));
        // Above the pages, which cover the whole window.
        @base.BringToFront();

        string[] text = { Ct.str[55], Ct.str[105], Ct.str[106], Ct.str[107] };
        MouseEventHandler[] handler = { Home, Game, Device, Software };
        l = new MyLabelFixedA[4];
        for (int i = 0; i < 4; i++)
        {
            l[i] = new MyLabelFixedA();
            l[i].Text = text[i];
            l[i].Font = new Font("Source Han Sans SC Medium", 9f);
            l[i].Size = new Size(90, 40);
            l[i].Location = new Point(5, 20 + i * 50);
            l[i].ForeColor = Color.Transparent;
            l[i].Set();
            l[i].MouseDown += handler[i];
            @base.Controls.Add(l[i]);
        }
    }

    public void Home(object sender, MouseEventArgs e)
    {
        Select(0, home);
    }

    public void Game(object sender, MouseEventArgs e)
    {
        Select(1, game);
    }

    public void Device(object sender, MouseEventArgs e)
    {
        Select(2, device);
    }

    public void Software(object sender, MouseEventArgs e)
    {
        Select(3, software);
    }

    private void Select(int index, Control page)
    {
        Control[] pages = { home, game, device, software };
        for (int i = 0; i < 4; i++)
        {
            // Show/Hide rather than BringToFront: the title bar stays the window's first control.
            if (pages[i] != page)
            {
                pages[i].Hide();
            }
            l[i].ForeColor = i == index ? Color.FromArgb(50, 255, 255, 255) : Color.Transparent;
            l[i].Set();
        }
        page.Show();
    }
}
