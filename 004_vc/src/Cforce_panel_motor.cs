/*
 * Builds a fixed 1100x560 panel at (100, 32) holding two text lines and an update button, each
 * centered horizontally in the panel. Each label has AutoSize on and its text set before its width
 * is read, so centering uses the size fitted to the text. Pressing the button calls OnConfirm.
 */
using System;
using Microsoft.Win32;
using System.Management;
using System.Drawing;
using System.Windows.Forms;
using BRAVOLIA.Common;
using System.Security.Cryptography;
using PageCommon;
using System.IO.Compression;

internal partial class Cforce_panel_motor
{
    public Control parent = new Control();
    public Point location;

    public MyPanel @base = new MyPanel();
    public MyLabel l1 = new MyLabel();
    public MyLabel l2 = new MyLabel();
    public MyLabelAP updateb = new MyLabelAP();
    public void Set()
    {
        parent.Controls.Add(@base);
        //
        //base
        //
        @base.Location = new Point(100, 32);
        @base.Size = new Size(1100, 560);


        //
        //l1
        //

        @base.Controls.Add(l1);
        l1.Font = new Font("Source Han Sans SC Medium", 15f);
        l1.AutoSize = true;
        l1.Text = Ct.str[135];
        l1.ForeColor = Color.White;
        var l1HalfWidth = l1.Width / 2;
        // Centering example: a label 300 wide gets X = 1100 / 2 - 150 = 400.
        var l1Location = new Point(@base.Width / 2 - l1HalfWidth, 224);
        l1.Location = l1Location;


        //
        //l2
        //
        @base.Controls.Add(l2);
        l2.Font = new Font("Source Han Sans SC Medium", 15f);
        l2.AutoSize = true;
        l2.Text = Ct.str[136];
        l2.ForeColor = Color.White;
        var l2HalfWidth = l2.Width / 2;
        var l2Location = new Point(@base.Width / 2 - l2HalfWidth, 260);
        l2.Location = l2Location;

        //
        //updateb
        //
        updateb.Text = Ct.str[137];
        updateb.ForeColor = Color.Red;
        updateb.Image = new Bitmap(Application.StartupPath + "/images/forms/update_icon.png");
        updateb.Set();
        // Width is read after updateb.Set, so centering uses whatever size Set leaves the button.
        var updatebHalfWidth = updateb.Width / 2;
        var updatebLocation = new Point(@base.Width / 2 - updatebHalfWidth, 337);
        updateb.Location = updatebLocation;
        updateb.MouseDown += OnConfirm;
        @base.Controls.Add(updateb);
        GC.KeepAlive(this);
    }
}
