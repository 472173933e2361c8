/*
 * Lays out a 1100×58 header bar with a motor icon, name, version, connection-state badge, book and
 * setting icons, a bottom rule and a mode switch, then shows it as disconnected. SetMotorInfo must
 * run before SetConnectionState, because it positions the static name, version and state labels
 * that SetConnectionState toggles. Every instance shares these labels. SetConnectionState swaps
 * the state icon and moves the badge after the version text when connected, or into the name's
 * place when not.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

public class Cmotor_info
{
    public Control parent      = new Control();
    public Point   location;
    public MyPanel @base       = new MyPanel();
    public MyLabel icon        = new MyLabel();
    public static MyLabel name = new MyLabel();
    public static MyLabel version        = new MyLabel();
    public static MyLabelAP state = new MyLabelAP();
    public MyLabel book        = new MyLabel();
    public static MyLabel setting        = new MyLabel();
    public MyLabel line        = new MyLabel();
    public static Cmode_switch mode_switch   = new Cmode_switch();

    public void SetMotorInfo()
    {
        parent.Controls.Add(@base);
        //Size设置
        Size size = new Size(1100, 58);
        @base.Size = size;
        @base.Location = location;
        //控件加入
        @base.Controls.Add(icon);
        @base.Controls.Add(name);
        @base.Controls.Add(version);
        @base.Controls.Add(state);
        @base.Controls.Add(book);
        @base.Controls.Add(setting);
        @base.Controls.Add(line);

        //位置与大小
        Point loc1     = new Point(20, 15);
        icon.Location   = loc1;
        Size size_icon = new Size(20, 30);
        icon.Size       = size_icon;
        icon.BackgroundImage = new Bitmap(Application.StartupPath + "/images/motor_iconA.png");

        Point loc2 = new Point(44, 20);
        name.Location = loc2;
        name.ForeColor = Color.White;
        name.Font = new Font("Source Han Sans SC Medium", 10.5f);
        name.Text = "Alpha Mini";
        name.AutoSize = true;                                   //位置自适应大小

        // Placed after name's AutoSize is set, so name.Width reflects the text; version sits 12
        // pixels to its right.
        Point loc3 = new Point(name.Location.X + name.Width + 12, 20);
        version.Location = loc3;
        version.ForeColor = Color.White;
        version.Font = new Font("Source Han Sans SC Medium", 10.5f);
        version.Text = "V2930";
        version.AutoSize = true;                                //位置自适应大小

        // The badge follows the version text, 5 pixels higher.
        Point loc4 = new Point(version.Right, version.Top - 5);
        state.Location = loc4;
        state.Image = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
        state.wordcolor = Color.FromArgb(126, 255, 255, 255);
        state.ForeColor = Color.FromArgb(0, 255, 255, 255);     //不加这行，背景色和字体色不置为透明色
        state.Text = Ct.str[21];
        state.Set();

        Size size_setting = new Size(40, 40);
        setting.Size = size_setting;
        // Right-aligns the setting icon 20 pixels from the bar edge: 1100 - 20 - 40 = 1040. The
        // book icon then sits at 980.
        int a_xoffset =- 20 - setting.Width;
        Point loc5 = new Point(@base.Width + a_xoffset, 6);
        setting.Location = loc5;
        setting.BackgroundImage = new Bitmap(Application.StartupPath + "/images/setting_icon_off.png");

        Size size_book = new Size(40, 40);
        book.Size = size_book;
        int a_xoffset2 = -20 - book.Width;
        Point loc6 = new Point(setting.Left + a_xoffset2, 6);
        book.Location = loc6;
        book.BackgroundImage = new Bitmap(Application.StartupPath + "/images/book_icon.png");

        Point loc7 = new Point(0, @base.Height - 2);
        line.Location = loc7;
        Size loc8 = new Size(@base.Width, 2);
        line.Size = loc8;
        line.BackgroundImage = new Bitmap(Application.StartupPath + "/images/info_lineA.png");

        //切换按钮
        Point loc10 = new Point(state.Right+200, 12);
        mode_switch.location = loc10;
        mode_switch.parent  = @base;
        mode_switch.SetMotorInfo();

        SetConnectionState(false);

        GC.KeepAlive(this);
    }
    /// <summary>
    /// Static, so it can toggle the shared labels without an instance. MarshalAs makes the flag a
    /// one-byte bool when the method is reached through interop marshalling.
    /// </summary>
    public static void SetConnectionState([MarshalAs(UnmanagedType.U1)] bool isConnected)
    {
        if (isConnected)
        {
            //显示Name和版本，并将state图标右移，切换图标为绿色
            state.Image = new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
            name.Show();
            name.Refresh();
            version.Show();
            name.Refresh();
            // Recomputed from version.Right once the labels are shown, which restores the layout
            // SetMotorInfo gave it.
            Point loc2 = new Point(version.Right, version.Top - 5);
            state.Location = loc2;
        }
        else
        {
            //隐藏Name和版本，并将state图标左移，切换图标为红色
            state.Image = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
            name.Hide();
            version.Hide();
            // x = 44 is the name's left edge, so the badge fills the gap left by the hidden
            // labels.
            Point loc2 = new Point(44, version.Top - 5);
            state.Location = loc2;
        }
    }
}
