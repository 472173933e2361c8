/*
 * Builds a fixed 223×52 panel inside parent at location, holding two auto-sized white text lines:
 * a medium-weight heading from Ct.str[202] and a dimmer line that joins Ct.str[203] with a fixed
 * suffix. Set reads parent and location once, so both must be assigned before it runs.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PageCommon;
using System.Net.NetworkInformation;
using System.Management.Instrumentation;
using System.Runtime.CompilerServices;

public class Cauto
{
    public MyPanel @base = new MyPanel();

    public MyLabel l1 = new MyLabel();

    public MyLabel l2 = new MyLabel();

    public Control parent = new Control();

    public Point location;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Controls.Add(l1);
        @base.Controls.Add(l2);
        System.Drawing.Size baseSize = @base.Size = new System.Drawing.Size(223, 52);
        Point location = @base.Location = this.location;
        l1.Text = Ct.str[202];
        l1.AutoSize = true;
        Color white = l1.ForeColor = Color.White;
        l1.Font = new Font("Source Han Sans SC Medium", 9f);
        Point location2 = l1.Location = new Point(9, 4);
        l2.Text = Ct.str[203] + "：ACC AC RF2 F12015+";
        l2.AutoSize = true;
        // Alpha 178 of 255 gives the second line about 70% opacity against the panel.
        Color color = l2.ForeColor = Color.FromArgb(178, 255, 255, 255);
        l2.Font = new Font("Source Han Sans SC Normal", 9f);
        Point location3 = l2.Location = new Point(9, 25);
        GC.KeepAlive(this);
    }
}
