/*
 * Builds a fixed 320×25 panel holding a caption and two horizontal gauges. Set attaches the panel
 * to parent at location, so assign both fields before calling it. It then creates five labels:
 * label[0] is the auto-sized caption, labels 1 and 2 are translucent white tracks, and labels 3
 * and 4 are the fills drawn over those tracks.
 */
using System.Drawing;
using System.Windows.Forms;

public class Chome_axis
{
    #region  属性

    /// <summary>
    /// 框位置
    /// </summary>
    public Point location ;
    /// <summary>
    /// 指示儿
    /// </summary>
    public MyLabel[] label ;

    public int index ;
    #endregion

    #region 公有成员
    /// <summary>
    /// 框架
    /// </summary>
    public MyPanel @base = new MyPanel();
    public Control parent = new Control();
    #endregion

    /// <summary>
    /// 配置控件属性
    /// </summary>
    public void Set()
    {

        //设置框架
        @base.Parent = parent;
        @base.Size = new Size(320, 25);
        @base.Location = location;
        //设置指示儿
        label = new MyLabel[5];
        for (int i = 0; i < label.Length; i++)
        {
            label[i] = new MyLabel();
            label[i].Parent = @base;
            label[i].ForeColor = Color.White;
            label[i].AutoSize = false;
        }

        // ①.在框架里设定的横向和竖向和生成统一 ②.设置颜色图片等
        label[0].AutoSize = true;
        label[0].Font = new System.Drawing.Font("Source Han Sans SC Normal", 10.5f);

        label[1].Location = new Point(100,8);
        label[1].Size = new Size(220,8);
        label[1].BackColor = Color.FromArgb(50, 255,255,255);
        label[2].Location = new Point(100, 20);
        label[2].Size = new Size(220, 2);
        label[2].BackColor = Color.FromArgb(50, 255, 255, 255);

        // Each fill starts at its track's position with zero width and is raised to the front.
        // Widening label[3] up to 220 then covers the 8-pixel track, and widening label[4] covers
        // the 2-pixel one.
        label[3].Location = label[1].Location;
        label[3].Size = new Size(0, 8);
        label[3].BackColor = Color.Red;

        label[4].Location = label[2].Location;
        label[4].Size = new Size(0, 2);
        label[4].BackColor = Color.White;

        label[3].BringToFront();
        label[4].BringToFront();
    }
}
