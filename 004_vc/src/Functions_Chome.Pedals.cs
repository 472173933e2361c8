using System;
using System.Drawing;
using System.Windows.Forms;

// Home cards of the pedals (P2000/P1000: three bars) and the TB1 handbrake (one bar), built like
// Chome_handbrake.Set. Cpedal_panel.UpdateProgressChanged feeds the bars (label[3] position,
// label[4] game input, 0..220 px) and the connection state.
public partial class Chome_pedals
{
    public void Set()
    {
        @base.Parent = parent;

        @base.Size = new Size(521, 173);
        @base.Location = this.location;
        @base.ForeColor = Color.FromArgb(50, 255, 255, 255);
        @base.radius = 15;
        @base.penwidth = 2;
        @base.Set();

        confgs.parent = @base;
        confgs.location.X = 299;
        confgs.location.Y = 127;
        confgs.inf_path = Application.StartupPath + "\\pedals\\P2000";
        confgs.Set();
        confgs.@base.Location = new Point(location.X + 299, location.Y - 64);
        confgs.@base.Parent = Chome_panel.@base;
        confgs.itemA.@base.MouseDown += ShowConfigs;
        int bias5 = confgs.itemA.textl.Height / 2;
        confgs.itemA.textl.Top = confgs.itemA.@base.Height / 2 - bias5 + 2;

        label = new MyLabel[4];
        for (int i = 0; i < label.Length; i++)
        {
            label[i] = new MyLabel();
            label[i].Parent = @base;
        }

        label[0].AutoSize = false;
        label[0].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/state_icon_red.png");
        label[0].Location = new Point(10, 155);
        label[0].Size = new Size(8, 8);

        label[1].AutoSize = true;
        label[1].Text = Ct.str[21];
        label[1].Font = new Font("Source Han Sans SC Normal", 7.5F);
        label[1].Location = new Point(22, 152);
        label[1].ForeColor = Color.White;

        label[2].AutoSize = false;
        label[2].Location = new Point(177, 14);
        label[2].Size = new Size(2, 145);
        label[2].BackColor = Color.FromArgb(25, 255, 255, 255);

        label[3].AutoSize = false;
        label[3].Size = new Size(150, 120);
        label[3].Location = new Point(10, 30);
        label[3].BackgroundImage = Image.FromFile(Application.StartupPath + "/images/home/Pedals.png");
        label[3].MouseDown += ShowDetails;

        // Pedal1..3 (Ct.str[12..14]) from the top: the throttle, brake and clutch views.
        home_axis = new Chome_axis[3];
        for (int i = 0; i < 3; i++)
        {
            home_axis[i] = new Chome_axis();
            home_axis[i].parent = @base;
            home_axis[i].location.X = 190;
            home_axis[i].location.Y = 22 + 34 * i;
            home_axis[i].Set();
            home_axis[i].index = 2 - i;
            home_axis[i].label[0].Text = Ct.str[12 + i];
        }

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Opens the pedal page, as Chome_motor.ShowDetails opens the base page.
    /// </summary>
    public void ShowDetails(Object sender, MouseEventArgs e)
    {
        center_form.dockB.Pedals(sender, e);
        center_form.dockA.Device(sender, e);
        GC.KeepAlive(this);
    }
}

public partial class Chome_handbrake
{
    /// <summary>
    /// Shows on the card whether the TB1 is connected.
    /// </summary>
    public static void SetState(bool connected)
    {
        if (label == null)
            return;
        label[0].BackgroundImage = Image.FromFile(Application.StartupPath + (connected ? "/images/state_icon_green.png" : "/images/state_icon_red.png"));
        label[1].Text = connected ? Ct.str[60] : Ct.str[21];
    }
}
