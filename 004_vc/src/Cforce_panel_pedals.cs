/*
 * Builds an 1100x560 panel at (100, 32) inside parent and places two text labels and a button on
 * it, each centred horizontally. Set must run after parent is assigned, because it adds the panel
 * to whatever parent holds at that moment.
 */
using System.Drawing;
using System.Windows.Forms;

public partial class Cforce_panel_pedals
{
    public void Set()
    {
        this.parent.Controls.Add(this.@base);

        this.@base.Location = new Point(100, 32);
        this.@base.Size = new Size(1100, 560);

        this.@base.Controls.Add(this.l1);
        this.l1.Font = new Font("Source Han Sans SC Medium", 15f);
        this.l1.AutoSize = true;
        this.l1.Text = Ct.str[138];
        this.l1.ForeColor = Color.White;
        // Width is read only after AutoSize and Text are set, so centring uses the text's own
        // width; e.g. a 200 px label gives x = 550 - 100 = 450.
        int num = this.l1.Width / 2;
        Point location = new Point(this.@base.Width / 2 - num, 224);
        this.l1.Location = location;

        this.@base.Controls.Add(this.l2);
        this.l2.Font = new Font("Source Han Sans SC Normal", 10.5f);
        this.l2.AutoSize = true;
        this.l2.Text = Ct.str[136];
        this.l2.ForeColor = Color.FromArgb(119, 119, 119);
        int num2 = this.l2.Width / 2;
        Point location2 = new Point(this.@base.Width / 2 - num2, 260);
        this.l2.Location = location2;

        this.updateb.Text = Ct.str[137];
        this.updateb.ForeColor = Color.Red;
        this.updateb.Image = new Bitmap(Application.StartupPath + "/images/forms/update_icon.png");
        this.updateb.Set();
        // Width is read after updateb.Set(), so centring uses whatever size that call leaves.
        int num3 = this.updateb.Width / 2;
        Point location3 = new Point(this.@base.Width / 2 - num3, 337);
        this.updateb.Location = location3;
        this.updateb.MouseDown += new MouseEventHandler(this.OnConfirm);
        this.@base.Controls.Add(this.updateb);
    }

    public Control parent = new Control();

    public MyPanel @base = new MyPanel();

    public MyLabel l1 = new MyLabel();

    public MyLabel l2 = new MyLabel();

    public MyLabelAP updateb = new MyLabelAP();

    public Point location;
}
