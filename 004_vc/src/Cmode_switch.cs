/*
 * Builds a two-option switch from image pieces and text labels. Two 420-pixel strips, base1 and
 * base2, sit at the same spot inside @base: in base1 the first option's label is red and the
 * second dim, in base2 the reverse. base1 starts hidden, so base2 shows first. Each strip has
 * 14-pixel end caps around two segments sized from their labels. Pressing the dim label in base1
 * runs 兼容模式, in base2 正常模式; parent and location must be set before SetMotorInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



public partial class Cmode_switch
{
    /// <summary>
    /// Starts as a new unattached Control, so callers assign the real container before
    /// SetMotorInfo.
    /// </summary>
    public Control parent = new Control();
    public MyPanel @base = new MyPanel();
    public MyPanel base1 = new MyPanel();
    public MyLabel p1_on = new MyLabel();
    public MyLabel p2_on = new MyLabel();
    public MyLabel p3_off = new MyLabel();
    public MyLabel p4_off = new MyLabel();
    public MyLabel l1_on = new MyLabel();
    public MyLabel l2_off = new MyLabel();
    public MyPanel base2 = new MyPanel();
    public MyLabel p1_off = new MyLabel();
    public MyLabel p2_off = new MyLabel();
    public MyLabel p3_on = new MyLabel();
    public MyLabel p4_on = new MyLabel();
    public MyLabel l1_off = new MyLabel();
    public MyLabel l2_on = new MyLabel();
    public Point location = new Point(0, 0);
    public void SetMotorInfo()
    {
        // Only the height of 31 from this size lasts; the next line sets the width to 420, and
        // both strips are widened to match.
        @base.Size = new Size(base2.Width + base1.Width, 31);
        @base.Width = 420;
        base1.Width = 420;
        base2.Width = 420;
        @base.Location = location;
        parent.Controls.Add(@base);
        @base.Controls.Add(base1);
        @base.Controls.Add(base2);
        base1.Controls.Add(p1_on);
        base1.Controls.Add(p2_off);
        // p3_on is given no Location here, so it stays at the panel's starting spot as the left
        // cap; the first segment starts at x 14 to clear it.
        base1.Controls.Add(p3_on);
        base1.Controls.Add(p4_off);
        p1_on.Controls.Add(l1_on);
        p2_off.Controls.Add(l2_off);
        base1.Hide();
        l1_on.Location = new Point(2, 5);
        l1_on.ForeColor = Color.Red;
        l1_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
        l1_on.Text = Ct.str[152];
        l1_on.AutoSize = true;
        l2_off.Location = new Point(10, 5);
        l2_off.ForeColor = Color.FromArgb(180, 255, 255, 255);
        l2_off.Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
        l2_off.Text = Ct.str[153];
        // Only the dim labels get press handlers; this one, visible while base1 shows, runs 兼容模式.
        l2_off.MouseDown += new MouseEventHandler(兼容模式);
        l2_off.AutoSize = true;
        p1_on.Location = new Point(14, 0);
        // Segment width is the label width plus 10, read after the label's text, font and AutoSize
        // are set. Example: a 40-pixel label gives a 50-pixel segment at x 14, so the next segment
        // starts at x 64.
        p1_on.Size = new Size(l1_on.Width + 10, 31);
        p1_on.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch1_on.png");
        p2_off.Location = new Point(p1_on.Width + p1_on.Location.X, 0);
        p2_off.Size = new Size(l2_off.Width + 10, 31);
        p2_off.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch2_off.png");
        p3_on.Size = new Size(14, 31);
        p3_on.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch3_on.png");
        // The right cap starts where the second segment ends, so the four pieces sit edge to edge.
        p4_off.Location = new Point(p2_off.Width + p2_off.Location.X, 0);
        p4_off.Size = new Size(14, 31);
        p4_off.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch4_off.png");
        base2.Controls.Add(p1_off);
        base2.Controls.Add(p2_on);
        base2.Controls.Add(p3_off);
        base2.Controls.Add(p4_on);
        p1_off.Controls.Add(l1_off);
        p2_on.Controls.Add(l2_on);
        l1_off.Location = new Point(2, 5);
        l1_off.ForeColor = Color.FromArgb(180, 255, 255, 255);
        l1_off.Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
        l1_off.Text = Ct.str[152];
        l1_off.AutoSize = true;
        // The dim first-option label in base2 runs 正常模式.
        l1_off.MouseDown += new MouseEventHandler(正常模式);
        l2_on.Location = new Point(10, 5);
        l2_on.ForeColor = Color.Red;
        l2_on.Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
        l2_on.Text = Ct.str[153];
        l2_on.AutoSize = true;
        p1_off.Location = new Point(14, 0);
        // Uses l1_on's width, which has the same text and font as l1_off, so the first segment
        // matches in both strips.
        p1_off.Size = new Size(l1_on.Width + 10, 31);
        p1_off.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch1_off.png");
        p2_on.Location = new Point(p1_off.Width + p1_off.Location.X, 0);
        p2_on.Size = new Size(l2_on.Width + 10, 31);
        p2_on.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch2_on.png");
        p3_off.Size = new Size(14, 31);
        p3_off.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch3_off.png");
        p4_on.Location = new Point(p2_on.Width + p2_on.Location.X, 0);
        p4_on.Size = new Size(14, 31);
        p4_on.BackgroundImage = new Bitmap(Application.StartupPath + "/images/mode_switch4_on.png");
        GC.KeepAlive(this);
    }
}
