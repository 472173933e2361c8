/*
 * Lays out a 200x100 settings section at (0,108) inside parent: a title, then two rows, each with
 * a 32x16 switch image at X 10 and a text label at X 55. Rows are 26px apart. The first switch
 * starts with the on image and the second with the off image, and both switches share the
 * OnMouseDown handler.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CQ1S_setting
{
	public MyPanel @base = new MyPanel();

	public Point location = new Point(0, 108);

	public Control parent = new Control();

	public MyLabel titlel = new MyLabel();

	public Label[] switchl;

	public Label[] label;

	public void Set()
	{
		@base.Location = location;
		@base.Size = new Size(200, 100);
		@base.Parent = parent;
		((Label)titlel).AutoSize = true;
		titlel.Font = new Font("Source Han Sans SC Medium", 13.5f);
		titlel.ForeColor = Color.White;
		((Label)titlel).Text = Ct.str[213];
		titlel.Location = new Point(7, 0);
		@base.Controls.Add((Control)titlel);
		switchl = new Label[2];
		for (int i = 0; i < switchl.Length; i++)
		{
			switchl[i] = new Label();
			switchl[i].AutoSize = false;
			@base.Controls.Add((Control)switchl[i]);
			switchl[i].Size = new Size(32, 16);
			switchl[i].BackgroundImageLayout = ImageLayout.Stretch;
			switchl[i].BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/off_icon.png");
			switchl[i].BackColor = Color.FromArgb(0, 255, 255, 255);
			switchl[i].Left = 10;
			switchl[i].Top = 50 + 26 * i;
			// Name holds the index as text ("0" or "1"), so the sender passed to the shared
			// handler can be told apart by Name.
			switchl[i].Name = Convert.ToString(i);
			switchl[i].MouseDown += OnMouseDown;
		}
		switchl[0].BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/on_icon.png");
		label = new Label[2];
		for (int j = 0; j < label.Length; j++)
		{
			label[j] = new Label();
			label[j].AutoSize = true;
			@base.Controls.Add((Control)label[j]);
			label[j].BackColor = Color.FromArgb(0, 255, 255, 255);
			label[j].Font = new Font("Source Han Sans SC Medium", 10.5f);
			label[j].ForeColor = Color.White;
			label[j].Left = 55;
			// Each text sits 3px above its switch's top (47 vs 50, 73 vs 76).
			label[j].Top = 47 + 26 * j;
		}
		label[0].Text = Ct.str[168];
		label[1].Text = Ct.str[169];
		GC.KeepAlive(this);
	}
}
