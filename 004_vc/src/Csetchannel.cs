/*
 * Builds a channel stepper: a minus label, a value label, a plus label, a Wi-Fi caption with a
 * (1-127) hint, and a text box for typing a value. Set must run first. It creates the three labels
 * in the static array l, so a later Set on another instance replaces the array that ShowTextBox
 * reads. Clicking the value opens the text box over it. Both Enter and leaving the box end in
 * SetChannel through the LostFocus event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Csetchannel
{
    public Control parent                = new Control();
    public MyPanel @base                 = new MyPanel();

    public Point   location;
    public static MyLabelFixedB[] l;
    public MyTextBoxA textbox            = new MyTextBoxA();
    public MyLabelAP l1                 = new MyLabelAP();
    public MyLabel l2                    = new MyLabel();

    public int     channel               = 1;

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        Size sizeBase = new Size(150, 90);
        @base.Size = sizeBase;
        l = new MyLabelFixedB[3];
        for(int i = 0; i < l.Length; i++)
        {
            l[i] = new MyLabelFixedB();
            @base.Controls.Add(l[i]);
            l[i].ForeColor = Color.FromArgb(105, 105, 105);
            l[i].backcolor = Color.FromArgb(39, 39, 39);
            l[i].wordcolor = Color.FromArgb(196, 196, 196);
            l[i].Font = new Font("Source Han Sans SC Medium", 16);
            Size size = new Size(28, 28);
            l[i].Size = size;
        }
        l[0].Text = "  -";
        l[1].Text = "1";
        l[2].Text = "  +";

        // The middle value label is wider (48 pixels) and darker than the two 28-pixel buttons,
        // and sits between them at x = 49.
        l[1].ForeColor = Color.FromArgb(71, 71, 71);
        l[1].backcolor = Color.Black;
        l[1].wordcolor = Color.White;
        Size size1 = new Size(48, 28);
        l[1].Size = size1;

        l[0].Font = new Font("Source Han Sans SC Medium", 16);
        l[1].Font = new Font("Source Han Sans SC Medium", 10.5f);
        l[2].Font = new Font("Source Han Sans SC Medium", 16);

        Point loc1 = new Point(14, 15);
        l[0].Location = loc1;

        Point loc2 = new Point(49, 15);
        l[1].Location = loc2;

        Point loc3 = new Point(104, 15);
        l[2].Location = loc3;
        
        for(int i = 0; i < l.Length; i++)
        {
            l[i].Set();
        }

        //信道头
        Point loc4 = new Point(-6, 50);
        l1.Location = loc4;
        l1.Image = new Bitmap(Application.StartupPath + "/images/CfirmwareA/wifi_icon.png");
        l1.wordcolor = Color.White;
        l1.ForeColor = Color.FromArgb(0, 255, 255, 255);
        l1.BackColor = Color.FromArgb(0, 255, 255, 255);
        l1.Text = Ct.str[177];
        l1.Font = new Font("Source Han Sans SC Medium", 10.5f);
        l1.Set();
        @base.Controls.Add(l1);

        Point loc5 = new Point(92, 55);
        l2.Location = loc5;
        // Left replaces the x of 92 with l1's right edge, so the hint follows the caption at
        // whatever width l1.Set gave it.
        l2.Left = l1.Right;
        l2.Text = "(1-127)";
        l2.ForeColor = Color.FromArgb(112, 112, 112);
        l2.Font = new Font("Source Han Sans SC Medium", 10.5f);
        @base.Controls.Add(l2);

        //信道数
        Size size2 = new Size(42, 24);
        textbox.Size = size2;
        textbox.BackColor = Color.Black;
        textbox.ForeColor = Color.White;
        textbox.Font = new Font("Source Han Sans SC Medium", 10.5f);

        // Sits at (52, 17), over the value label at (49, 15). MaxLength 3 fits the three digits of
        // 127.
        Point loc6 = new Point(52, 17);
        textbox.Location = loc6;
        textbox.MaxLength = 3;
        textbox.KeyDown += OnEnter;
        textbox.BorderStyle = BorderStyle.None;
        @base.Controls.Add(textbox);
        
        //按键监听
        l[0].MouseDown += OnMinus;
        l[1].MouseDown += ShowTextBox;
        l[2].MouseDown += OnAdd;
        textbox.LostFocus += SetChannel;

        GC.KeepAlive(this);
    }
    public void ShowTextBox(object sender,MouseEventArgs e)
    {
        // Editing starts from the channel text currently shown.
        textbox.Text = l[1].Text;
        textbox.Show();
        textbox.BringToFront();
        textbox.Focus();
        GC.KeepAlive(this);
    }
    public void OnEnter(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Enter)
        {
            // Moving focus to the panel makes the text box lose focus, which raises LostFocus and
            // runs SetChannel. Enter therefore commits the same way as clicking elsewhere.
            @base.Focus();
        }
        GC.KeepAlive(this);
    }
}
