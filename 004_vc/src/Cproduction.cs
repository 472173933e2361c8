/*
 * Builds a 550×220 panel of clickable option labels and status labels, all held in static fields
 * so every instance shares one panel. Set reads the static location and parent, so both must be
 * assigned before it runs. It creates nine fixed labels and six plain labels, lays them out in
 * rows and wires mouse-down handlers to the fixed labels.
 */
using bravolia.Model;
using PageCommon;
using System.Drawing;
using System.Windows.Forms;

public partial class Cproduction
{
    public static MyPanel @base = new MyPanel();
    public static Point location = new Point(25, 348);
    public static Control parent = new Control();
    public static MyLabelFixedA[] fixedlabel;
    public static MyLabel[] label;
    public static int intensity = 0;
    public static int tmp = 10000, tmp_type = 10000;
    public void Set()
    {
        @base.Location = location;
        @base.Size = new Size(550, 220);
        @base.Parent = parent;

        // Layout of the nine fixed labels: indices 0–2 form the top row at x 0, 120 and 240; 3 and
        // 4 sit at y 40; 5 sits at y 90; 6 is at (363, 140), on the signal row.
        fixedlabel = new MyLabelFixedA[9];
        for (int i = 0; i < fixedlabel.Length; i++)
        {
            fixedlabel[i] = new MyLabelFixedA();
            @base.Controls.Add(fixedlabel[i]);
            fixedlabel[i].ForeColor = Color.FromArgb(153, 0, 0);
            fixedlabel[i].Size = new Size(110, 30);
        }
        fixedlabel[1].Left = 120;
        fixedlabel[2].Left = 240;

        fixedlabel[4].Left = 120;

        fixedlabel[3].Top = 40;
        fixedlabel[4].Top = 40;
        fixedlabel[5].Top = 90;
        fixedlabel[6].Location = new Point(363, 140);
        fixedlabel[3].ForeColor = Color.FromArgb(99, 0, 0);
        fixedlabel[4].ForeColor = Color.FromArgb(99, 0, 0);
        fixedlabel[5].ForeColor = Color.FromArgb(205, 205, 205);
        fixedlabel[5].wordcolor = Color.Black;
        fixedlabel[6].ForeColor = Color.FromArgb(255, 134, 0);
        fixedlabel[0].Text = "V1 阿尔法 U";
        fixedlabel[1].Text = "V1 阿尔法";
        fixedlabel[2].Text = "V1 阿尔法 M";
        fixedlabel[3].Text = "V0 阿尔法 U";
        fixedlabel[4].Text = "V0 阿尔法";
        fixedlabel[5].Text = "设定零点";
        fixedlabel[5].MouseDown += SetZero;
        fixedlabel[6].Text = "检测信号强度";
        fixedlabel[6].MouseDown += StartIntensity;
        fixedlabel[7].Text = "下载V1";
        fixedlabel[8].Text = "下载V0";

        // Indices 0–4 are the five V1/V0 choices and share SetType. Labels 5 and 6 have their own
        // handlers, and 7 and 8 get none here.
        for (int i = 0; i < 5; i++)
        {
            fixedlabel[i].MouseDown += SetType;
        }
        for (int i = 0; i < fixedlabel.Length; i++)
        {
            fixedlabel[i].Set();
        }

        label = new MyLabel[6];
        for (int i = 0; i < label.Length; i++)
        {
            label[i] = new MyLabel();
            label[i].Parent = @base;
            label[i].ForeColor = Color.White;
            label[i].AutoSize = false;
            label[i].Size = new Size(80, 30);
            label[i].Top = 140;
            label[i].Font = new Font("Source Han Sans SC Normal", 15);
        }
        label[0].Text = "信号强度";
        // Each left edge chains off the previous label: label[0] ends at 80, so label[1] starts at
        // 80 and label[2] at 160.
        label[1].Left = label[0].Right;
        label[2].Left = label[1].Right;
        label[2].Font = new Font("Source Han Sans SC Medium", 15);
        label[4].Size = new Size(475, 30);
        label[4].BackColor = Color.FromArgb(25, 255, 255, 255);
        label[3].Height = label[4].Height;
        label[3].Top = 180;
        label[4].Top = 180;
        // The width must shrink before label[5] is placed: 160 + 30 puts label[5] at 190, while
        // the 80-pixel width would push it to 240.
        label[2].Width = 30;
        label[5].Left = label[2].Right;
        label[5].AutoSize = true;
        label[5].Font = new Font("Source Han Sans SC Medium", 13);
        label[5].Text = "当前版本：";

        Update();
    }

}
