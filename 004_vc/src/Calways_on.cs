/*
 * Lays out nine logo items in a three-by-three grid from the anchor point, in a static array
 * shared by all instances, and sends presses on both labels of each item to SelectColor.
 */
using System.Windows.Forms;
using System.Drawing;

public partial class Calways_on
{
    public void Set()
    {


        item = new Clogo_item[9];
        int num;
        int num2;
        int num3 = 0;
        // Columns are 210 px apart and rows 60 px; index is row * 3 + column, so index 4 sits at
        // (210, 60) from the anchor.
        for (int i = 0; i < 630; i += 210)
        {
            num2 = 0;
            for (num = num3; num2 < 180; num += 3)
            {
                item[num] = new Clogo_item();
                item[num].parent = this.parent;
                item[num].index = num;
                item[num].location = new Point(this.location.X + i, this.location.Y + num2);
                item[num].Set();
                item[num].statusb.MouseDown += new MouseEventHandler(this.SelectColor);
                item[num].logol.MouseDown += new MouseEventHandler(this.SelectColor);
                num2 += 60;
            }
            num3++;
        }
    }
    public static Clogo_item[] item;
    public Control parent = new Control();
    public Point location;
}
