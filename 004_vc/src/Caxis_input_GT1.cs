/*
 * Builds a static variant of the same axis layout on a single panel. It shows a title from
 * Ct.str[36], two row labels at y 56 and 134, and two translucent 325-px tracks with 2-px red
 * ticks at each end, at y 96 and 170. It has no slider, toggle, calibration button or percentage
 * handling. The static array l is replaced on every Set, so all instances share the labels from
 * the most recent call.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PageCommon;
using System.Net.NetworkInformation;
using System.Management.Instrumentation;
using System.Runtime.CompilerServices;

public class Caxis_input_GT1
{
    public Control parent = new Control();

    public Point location;

    public int percentage = 50;

    public int bias = 42;

    public MyLabel @base = new MyLabel();

    public static MyLabel[] l;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Top = location.Y;
        // The panel is shifted left by bias so that children at Left = bias line up with
        // location.X; with bias 42 it measures 522×210.
        @base.Left = location.X - bias;
        _ = @base.Size = new System.Drawing.Size(bias + 480, 210);
        Caxis_input_GT1.l = new MyLabel[40];
        for (int i = 0; i < Caxis_input_GT1.l.Length; i++)
        {
            Caxis_input_GT1.l[i] = new MyLabel();
            Caxis_input_GT1.l[i].AutoSize = true;
            @base.Controls.Add(Caxis_input_GT1.l[i]);
            Color white = Caxis_input_GT1.l[i].ForeColor = Color.White;
            Caxis_input_GT1.l[i].Left = bias;
            Color color = Caxis_input_GT1.l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            Caxis_input_GT1.l[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
        }
        Caxis_input_GT1.l[0].Text = Ct.str[36];
        Caxis_input_GT1.l[0].Font = new Font("Source Han Sans SC Normal", 13.5f);
        Caxis_input_GT1.l[1].Text = Ct.str[37];
        Caxis_input_GT1.l[1].Top = 56;
        // Labels 2, 4 and 5 stay in the array but are hidden, so indices 6–11 keep the same track
        // positions as in Caxis_input_GT.
        Caxis_input_GT1.l[2].Hide();
        Caxis_input_GT1.l[3].Text = Ct.str[39];
        Caxis_input_GT1.l[3].Top = 134;
        Caxis_input_GT1.l[4].Hide();
        Caxis_input_GT1.l[5].Hide();
        for (int j = 6; j < 12; j++)
        {
            Caxis_input_GT1.l[j].AutoSize = false;
            Color red = Caxis_input_GT1.l[j].BackColor = Color.Red;
        }
        for (int k = 6; k < 9; k++)
        {
            Caxis_input_GT1.l[k].Top = 96;
        }
        Size size = Caxis_input_GT1.l[6].Size = new Size(2, 12);
        Size size2 = Caxis_input_GT1.l[7].Size = new Size(325, 12);
        Color color6 = Caxis_input_GT1.l[7].BackColor = Color.FromArgb(38, 255, 255, 255);
        Size size3 = Caxis_input_GT1.l[8].Size = new Size(2, 12);
        Caxis_input_GT1.l[8].Left = Caxis_input_GT1.l[7].Right;
        for (int l = 9; l < 12; l++)
        {
            Caxis_input_GT1.l[l].Top = 170;
        }
        Size size4 = Caxis_input_GT1.l[9].Size = new Size(2, 12);
        Size size5 = Caxis_input_GT1.l[10].Size = new Size(325, 12);
        Color color7 = Caxis_input_GT1.l[10].BackColor = Color.FromArgb(38, 255, 255, 255);
        Size size6 = Caxis_input_GT1.l[11].Size = new Size(2, 12);
        Caxis_input_GT1.l[11].Left = Caxis_input_GT1.l[10].Right;
        GC.KeepAlive(this);
    }
}
