/*
 * Builds a toolbar strip for pedal configurations, made of a combo box that reads from the pedals
 * folder and a save, save-as, reset and hidden pedal-position button on a 1074x42 base label. Set
 * must run after parent and location are assigned, because the combo box and base label are placed
 * from them. Save-as is anchored to the base's right edge, and each later button is placed 11
 * pixels left of the one before, so the order of these steps matters. Each button wires both
 * itself and its inner l label, so a click on either reaches the same handler.
 */
using System.Drawing;
using System.Windows.Forms;

public partial class CpconfigurationA
{
    public Control parent = new Control();

    public MyLabel @base = new MyLabel();

    public MyComboBoxA confgs = new MyComboBoxA();

    public MyLabelAP save = new MyLabelAP();

    public MyLabelAP save_as = new MyLabelAP();

    public MyLabelAP reset = new MyLabelAP();

    public MyLabelAP PedalPostion = new MyLabelAP();

    public Point location;

    public void Set()
    {
        confgs.parent = parent;
        // The combo box sits 2 pixels below the base label's location, in the parent's
        // coordinates.
        Point point = new Point(location.X, location.Y + 2);
        confgs.location = point;
        confgs.inf_path = Application.StartupPath + "\\pedals\\P2000";
        confgs.Set();
        parent.Controls.Add(@base);
        @base.Location = location;
        Size size = new Size(1074, 42);
        @base.Size = size;
        save.Text = Ct.str[163];
        save.Image = new Bitmap(Application.StartupPath + "/images/save_icon_off.png");
        point = new Point(222, 8);
        save.Location = point;
        save.wordcolor = Color.FromArgb(40, 255, 255, 255);
        save.ForeColor = Color.FromArgb(33, 255, 255, 255);
        save.Set();
        save.MouseDown += this.SavebPressed;
        save.l.MouseDown += this.SavebPressed;
        save.MouseUp += this.Save;
        save.l.MouseUp += this.Save;
        @base.Controls.Add(save);
        save_as.Text = Ct.str[100];
        save_as.Image = new Bitmap(Application.StartupPath + "/images/save_as_icon.png");
        save_as.ForeColor = Color.FromArgb(33, 255, 255, 255);
        save_as.MouseDown += this.SaveAs;
        save_as.l.MouseDown += this.SaveAs;
        save_as.Set();
        // With the base 1074 wide, a save_as 100 wide lands at X = 1074 - 2 - 100 = 972,
        // right-aligned with a 2-pixel margin.
        point = new Point(@base.Width - 2 - save_as.Width, 8);
        save_as.Location = point;
        @base.Controls.Add(save_as);
        reset.Text = Ct.str[98];
        reset.Image = new Bitmap(Application.StartupPath + "/images/reset_icon.png");
        reset.ForeColor = Color.FromArgb(33, 255, 255, 255);
        reset.MouseDown += this.Reset;
        reset.l.MouseDown += this.Reset;
        reset.Set();
        point = new Point(save_as.Left - 11 - reset.Width, 8);
        reset.Location = point;
        @base.Controls.Add(reset);
        PedalPostion.Text = Ct.str[321];
        PedalPostion.Image = new Bitmap(Application.StartupPath + "/images/Cpedal/PedalDown.png");
        PedalPostion.ForeColor = Color.FromArgb(33, 255, 255, 255);
        PedalPostion.MouseDown += this.onPedalPostion;
        PedalPostion.l.MouseDown += this.onPedalPostion;
        PedalPostion.Set();
        point = new Point(reset.Left - 11 - PedalPostion.Width, 8);
        PedalPostion.Location = point;
        PedalPostion.Hide();
        @base.Controls.Add(PedalPostion);
    }

    public void SavebPressed(object sender, MouseEventArgs e)
    {
        // Nothing is highlighted while the combo box shows the entry whose text equals Ct.str[0].
        if (confgs.itemA.textl.Text == Ct.str[0])
            return;
        save.wordcolor = Color.FromArgb(100, 255, 255, 255);
        save.ForeColor = Color.FromArgb(180, 255, 0, 0);
        save.Image = new Bitmap(Application.StartupPath + "/images/save_icon_off.png");
        save.Set();
        parent.Refresh();
    }
}
