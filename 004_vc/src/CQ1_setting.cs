/*
 * Builds a 200x150 settings panel at (0,108) inside parent. It holds a title, three switch labels
 * drawn as on/off images and three text labels beside them. Each switch stores its own index in
 * Name and sends MouseDown to OnMouseDown. The first switch starts with the on image and the other
 * two start off. switchl and label stay null until Set runs.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;

public partial class CQ1_setting
{
	//介面
	public MyPanel @base = new MyPanel();

	//位置設定
	public Point location = new Point(0, 108);

	//主介面
	public Control parent = new Control();

	//標題Label
	public MyLabel titlel = new MyLabel();

	/// <summary>
	/// switchl and label are filled in Set with three entries each. Index i in one array matches
	/// index i in the other.
	/// </summary>
	public Label[] switchl;
	public Label[] label;
	
	//創建或更新
	public void Set()
	{
		//位置設定
		@base.Location = location;

		//大小設定
		@base.Size = new Size(200, 150);

		//設置父物件
		@base.Parent = parent;

		//是否根據其內容自動調整
		titlel.AutoSize = true;

		//字型設定
		titlel.Font = new Font("Source Han Sans SC Medium", 13.5f, FontStyle.Regular);

		//文字顏色
		Color forecolor1 = Color.White;
		titlel.ForeColor = forecolor1;

		//文字
		titlel.Text = Ct.str[213];

		//位置
		titlel.Location = new Point(7, 0);

		//將標題介面設置為內容物件的子對象
		@base.Controls.Add(titlel);

		//三個開關標籤
		switchl = new Label[3];
		// y starts at 50 and grows by 26, so the switch tops are 50, 76 and 102.
		for (int i =0,  y = 50; i < switchl.Length; i++, y = y+26)
		{
			switchl[i] = new Label();

			//是否根據其內容自動調整
			switchl[i].AutoSize = false;

			//將標籤設置為內容物件的子對象
			@base.Controls.Add(switchl[i]);


			//大小
			switchl[i].Size = new Size(32, 16);

			//圖片伸展
			switchl[i].BackgroundImageLayout = ImageLayout.Stretch;

			//關背景
			switchl[i].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/off_icon.png");

			//背景
			Color backcolor3 = Color.FromArgb(0, 255, 255, 255);
			switchl[i].BackColor = backcolor3;

			//位置
			switchl[i].Left = 10;
			switchl[i].Top = y;
			// Name holds the index as text ("0", "1", "2"), so a shared mouse handler can tell the
			// three switches apart.
			switchl[i].Name = Convert.ToString (i);

			//滑鼠點擊事件
			switchl[i].MouseDown += new MouseEventHandler(this.OnMouseDown);
		}
		// Only the first switch is changed to the on image. The other two keep the off image set
		// in the loop.
		switchl[0].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/on_icon.png");

		//三個說明標籤
		label = new Label[3];
		// x is used as the Top value here. It gives 47, 73 and 99, each 3 px above the matching
		// switch.
		for (int i = 0, x = 47; i < label.Length; i++, x = x+26)
		{
			label[i] = new Label();

			//是否根據其內容自動調整
			label[i].AutoSize = true;

			//將標籤設置為內容物件的子對象
			@base.Controls.Add(label[i]);

			//背景
			Color backcolor4 = Color.FromArgb(0, 255, 255, 255);
			label[i].BackColor = backcolor4;

			//字型和大小
			label[i].Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);

			//文字顏色
			Color forecolor4 = Color.White;
			label[i].ForeColor = forecolor4;

			//位置
			label[i].Left = 55;
			// Left 55 leaves 13 px after each switch, whose right edge is 10 + 32 = 42.
			label[i].Top = x;
		}

		//文字
		label[0].Text = Ct.str[168];
		label[1].Text = Ct.str[169];
		// The three descriptions come from Ct.str entries 168 to 170, in switch order.
		label[2].Text = Ct.str[170];
		
		GC.KeepAlive(this);
	}
}
