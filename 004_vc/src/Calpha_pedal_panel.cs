/*
 * Builds an info panel inside a parent control: a base panel sized to the parent, a column of four
 * CconfigurationE rows, seven labels for an icon, title, divider, picture and three captions, and
 * a status label. Set reads the parent's size and location-dependent widths once, so parent must
 * be assigned and sized before calling it. The arrays l and E and the status label are static, so
 * they are shared by every instance and a later Set replaces them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Calpha_pedal_panel
{
    public MyPanel @base = new MyPanel();

    public Control parent = new Control();

    public Point location;

    public static MyLabel[] l;

    public static MyLabelAP state = new MyLabelAP();

    public static CconfigurationE[] E;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Size = parent.Size;
        // Each row's parent is set before its Set, because CconfigurationE.Set attaches its panel
        // to that parent.
        E = new CconfigurationE[4];
        for (int i = 0; i < 4; i++)
        {
            E[i] = new CconfigurationE();
            E[i].parent = @base;
        }
        E[0].name = Ct.str[12];
        E[1].name = Ct.str[13];
        E[2].name = Ct.str[14];
        E[3].name = Ct.str[15];
        // The operation and index values are stored per row as given; they do not follow the array
        // order.
        E[0].operation = 9;
        E[1].operation = 7;
        E[2].operation = 5;
        E[3].operation = 11;
        E[0].index = 3;
        E[1].index = 2;
        E[2].index = 1;
        E[3].index = 4;
        E[0].location = new Point(703, 151);
        E[0].Set();
        // Rows stack 108 px apart, giving tops of 151, 259, 367 and 475; each row is 90 px tall,
        // leaving an 18 px gap.
        for (int i = 1; i < 4; i++)
        {
            E[i].location = new Point(703, E[i - 1].location.Y + 108);
            E[i].Set();
        }
        l = new MyLabel[7];
        for (int i = 0; i < 7; i++)
        {
            l[i] = new MyLabel();
            // Fixed size is the default for the image labels; the text labels switch AutoSize back
            // on so their width follows the text.
            l[i].AutoSize = false;
            @base.Controls.Add(l[i]);
        }
        l[0].Location = new Point(113, 36);
        l[0].Size = new Size(53, 53);
        l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/alpha_pedal_icon.png");
        l[1].Location = new Point(166, 53);
        l[1].AutoSize = true;
        l[1].Font = new Font("Source Han Sans SC Medium", 10.5f);
        l[1].ForeColor = Color.White;
        l[1].Text = Ct.str[16];
        l[2].Location = new Point(100, 88);
        l[2].Size = new Size(1100, 2);
        l[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/info_lineA.png");
        l[3].Location = new Point(166, 172);
        l[3].Size = new Size(461, 273);
        l[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/famliy_picture.png");
        l[4].AutoSize = true;
        l[4].Font = new Font("Source Han Sans SC Medium", 10.5f);
        l[4].ForeColor = Color.White;
        l[4].Text = Ct.str[17];
        // Centres the caption on x = 380 using the width AutoSize gives after Text and Font are
        // set, so a 100 px caption starts at 330.
        l[4].Location = new Point(380 - l[4].Width / 2, 492);
        l[5].AutoSize = true;
        l[5].Font = new Font("Source Han Sans SC Medium", 10.5f);
        l[5].ForeColor = Color.FromArgb(71, 255, 255, 255);
        l[5].Text = Ct.str[18] + " " + Ct.str[19];
        l[5].Location = new Point(380 - l[5].Width / 2, 516);
        l[6].AutoSize = true;
        l[6].Font = new Font("Source Han Sans SC Medium", 12f);
        l[6].ForeColor = Color.White;
        l[6].Text = Ct.str[20];
        l[6].Location = new Point(700, 115);
        @base.Controls.Add(state);
        // Placed against the title's right edge and 5 px higher, which relies on l[1] having
        // already sized itself to its text.
        state.Location = new Point(l[1].Right, l[1].Top - 5);
        state.Image = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
        state.wordcolor = Color.FromArgb(126, 255, 255, 255);
        state.ForeColor = Color.FromArgb(0, 255, 255, 255);
        state.Text = Ct.str[21];
        state.Set();
        GC.KeepAlive(this);
    }
}
