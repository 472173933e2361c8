/*
 * Ccolor_panel_A builds a hidden 96x186 popup of 17 labels and hides it again when it loses focus.
 * The labels are a 3x3 grid of nine color swatches, a caption, an on/off switch and six function
 * icons. Cindex_GTS builds a numbered MyComboBoxF selector, and Ccolor_GTS builds a color button
 * that opens such a popup. Cbutton_matrix_GTS keeps static arrays of both helpers and toggles the
 * selectors together with its three index buttons. Each helper needs parent, location and index
 * set before Set, and the popup labels can take handlers only after the popup's Set has created
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Remoting.Lifetime;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Security.Cryptography;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;
using File = System.IO.File;
using Path = System.IO.Path;
using Button = System.Windows.Forms.Button;


//用于绘制颜色选择面板，亦可用于动态更改其它控件
public class Ccolor_panel_A
{
	public Control parent;
	public Point location;

	public MyPanel @base;
	public MyLabel[] l;
	public int index;

	public Ccolor_panel_A()
	{
		parent = new Control();
		@base = new MyPanel();
		index = 0;
	}

	public void Set()
	{
		parent.Controls.Add(@base);
		@base.Location = location;
		//创建@base的子级为l[17]，其中
		//l[0] ~ l[8]: 颜色选项;
		//l[9]: "颜色"文本标签；
		//l[10]: "面板开关"
		//l[11]: "ABS" 图标标签；
		//l[12]: "TC" 图标标签；
		//l[13]: "PIT" 图标标签；
		//l[14]: "DRS" 图标标签；
		//l[15]: "FLAG" 图标标签；
		//l[16]: "DRSZ" 图标标签
		
		@base.Size = new Size(96, 186);
		@base.BackColor = Color.FromArgb(23, 23, 23);
		@base.BorderStyle = BorderStyle.FixedSingle;
		// The l array exists only from this line on, so owners attach handlers to its labels after
		// Set returns.
		l = new MyLabel[17];
		
		for (int i = 0; i < l.Length; i++)
		{
			l[i] = new MyLabel();
			l[i].AutoSize = false;
			@base.Controls.Add(l[i]);
			l[i].Size = new Size(20, 20);
			// An alpha of 0 makes each label background see-through, so only its image shows.
			l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
		}
		

		for (int n = 0; n < 9; n++)
		{
			//从左上角开始为九个颜色选项编号，此时编号从1~9
			//此后的图标组索引值为该编号，只需减去1即可让颜色编号和索引值匹配
			//注意 l[9] 不属于颜色选项
			int a = n + 1;

			// Example: n = 4 gives Name "5" and image color_off_5.png, and the swatch is placed at
			// (69,33) below.
			l[n].Name = Convert.ToString(a);
			l[n].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/color_off_" + Convert.ToString(a) + ".png");
		}

		//左上为l[0]，排列顺序从左往右，从上往下依次为：
		//0，1，2
		//3，8，4
		//5，7，6
		
		Point loc1 = new Point(7, 7);
		// Grid columns sit at x 7, 38 and 69, and rows at y 7, 33 and 59; with 20x20 swatches this
		// leaves gaps of 11 and 6 pixels.
		l[0].Location = loc1;

		Point loc2 = new Point(38, 7);
		l[1].Location = loc2;

		Point loc3 = new Point(69, 7);
		l[2].Location = loc3;

		Point loc4 = new Point(7, 33);
		l[3].Location = loc4;

		Point loc5 = new Point(38, 33);
		l[8].Location = loc5;

		Point loc6 = new Point(69, 33);
		l[4].Location = loc6;

		Point loc7 = new Point(7, 59);
		l[5].Location = loc7;

		Point loc8 = new Point(38, 59);
		l[7].Location = loc8;

		Point loc9 = new Point(69, 59);
		l[6].Location = loc9;

		//l[9]，颜色文本标签
		l[9].Text = Ct.str[64];
		// l[6] ends at 59 + 20 = 79, so the caption starts at y 87 and x 7 and ends at x 57.
		l[9].Top = l[6].Bottom + 8;
		l[9].Left = l[0].Left;
		l[9].Font = new Font("Source Han Sans SC Normal", 9);
		l[9].Size = new Size(50, 22);

		//l[10]，面板开关标签
		l[10].Size = new Size(32, 16);
		// Lands at x 58 and y 89, two pixels below the caption's top.
		l[10].Left = l[9].Right + 1;
		l[10].Top = l[9].Top + 2;
		l[10].BackgroundImage = new Bitmap(Application.StartupPath + "/images/off_icon.png");
		//l[11]~l[16]属于功能按键，按情况布局排列

		l[10].Name = "ManualHide";
		l[11].Name = "ManualHide";
		l[12].Name = "ManualHide";
		l[13].Name = "ManualHide";
		l[14].Name = "ManualHide";
		l[15].Name = "ManualHide";
		l[16].Name = "ManualHide";

		// Sizes are set before positioning because the placement below reads Bottom and Right.
		for (int n = 11; n < 17; n++)
		{
			l[n].Size = new Size(38, 20);
		}

		// Icon rows: l[11] and l[12] at y 105 + 4 = 109, l[13] and l[14] at 133, and l[15] and
		// l[16] at 157, ending at 177 inside the 186 panel height.
		for (int n = 11; n < 13; n++)
		{
			l[n].Top = l[10].Bottom + 4;
		}

		for (int n = 13; n < 15; n++)
		{
			l[n].Top = l[11].Bottom + 4;
		}

		l[15].Top = l[13].Bottom + 4;
		l[16].Top = l[14].Bottom + 4;

		l[11].Left = l[9].Left;
		// The second column starts at 7 + 38 + 6 = 51 and ends at 89, inside the 96 width.
		l[12].Left = l[11].Right + 6;
		l[13].Left = l[9].Left;
		l[14].Left = l[11].Right + 6;
		l[15].Left = l[9].Left;
		l[16].Left = l[11].Right + 6;

		l[11].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/ABS_off_icon.png");
		l[12].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/TC_off_icon.png");
		l[13].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/PIT_off_icon.png");
		l[14].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/DRS_off_icon.png");
		l[15].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/FLAG_off_icon.png");
		l[16].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/DRSZ_off_icon.png");

		// Raised but hidden; owners show it when their button is pressed.
		@base.BringToFront();
		@base.Hide();

		// Owners call Focus right after Show, so clicking elsewhere fires this handler and closes
		// the popup.
		@base.LostFocus += new EventHandler(OnLostFocus);
	}

	public void OnLostFocus(object sender, EventArgs e)
	{
		@base.Hide();
		@base.SendToBack();
	}
}

//用于绘制首页的灯光顺序索引值配置按键
//该 class 名称的后缀“GTS”只做标识作用
public class Cindex_GTS
{
	public Control parent;
	public Point location;

	public MyComboBoxF confgs;
	public int index;

	public Cindex_GTS()
	{
		parent = new Control();
		confgs = new MyComboBoxF();
		index = 0;
	}

	/// <summary>
	/// Works like the FX_pro selector but with MyComboBoxF; parent.Parent must be a MyPanel or the
	/// cast throws.
	/// </summary>
	public void Set()
	{
		MyPanel panel = (MyPanel)(parent.Parent);

		confgs.parent = panel;
		confgs.index = index;
		confgs.location = location;
		confgs.Set();
		((Label)confgs.itemAF.textl).Text = Convert.ToString(index + 1);
		confgs.itemAF.textl.MouseDown += new MouseEventHandler(OnMouseDown);
		confgs.itemAF.@base.MouseDown += new MouseEventHandler(OnMouseDown);
	}

	/// <summary>
	/// Opens the dropdown only while it is hidden, raising and focusing it.
	/// </summary>
	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		if (confgs.@base.Visible)
		{
		}
		else
		{
			confgs.@base.BringToFront();
			confgs.@base.Show();
			confgs.@base.Focus();
		}
	}
}

//用于绘制做色调配置按键
//该 class 名称的后缀“GTS”只做标识作用
public partial class Ccolor_GTS
{
	public Control parent;
	public Point location;

	public MyLabel l;
	public Ccolor_panel_A color_panel_A;
	public int index;

	public Ccolor_GTS()
	{
		parent = new Control();
		color_panel_A = new Ccolor_panel_A();
		index = 0;
	}

	public void Set()
	{
		//l 需要在下面被执行，注意添加的时机
		l = new MyLabel();
		l.AutoSize = false;
		parent.Controls.Add(l);
		l.Location = location;

		//直接将 l 添加到 parent 面板上会出现外露，解决办法是经由其父级面板布局
		MyPanel panel = (MyPanel)(parent.Parent);
		color_panel_A.parent = panel;

		color_panel_A.index = index;

		l.Size = new Size(32, 32);
		l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/color1.png");
		// Uses one fixed offset for every index: location (20,40) puts the popup at (130,112).
		Point location2 = new Point(location.X + 110, location.Y + 72);
		color_panel_A.location = location2;

		color_panel_A.Set();

		//创建颜色面板内所有颜色选项的单点按下功能
		for (int i = 0; i < 10; i++)
		{
			// l[0] to l[9] all call SetColor, the caption label l[9] included.
			color_panel_A.l[i].MouseDown += new MouseEventHandler(SetColor);
		}
		color_panel_A.l[10].MouseDown += new MouseEventHandler(ToggleData);
		color_panel_A.l[11].MouseDown += new MouseEventHandler(ABSOn);
		color_panel_A.l[12].MouseDown += new MouseEventHandler(TCOn);
		color_panel_A.l[13].MouseDown += new MouseEventHandler(PITOn);
		color_panel_A.l[14].MouseDown += new MouseEventHandler(DRSOn);
		color_panel_A.l[15].MouseDown += new MouseEventHandler(FLAGOn);
		color_panel_A.l[16].MouseDown += new MouseEventHandler(DRSZOn);

		l.Name = "ManualHide";

		// l[16] stays hidden here as well, and Update runs only after all handlers are attached.
		color_panel_A.l[16].Hide();

		Update();

		l.MouseDown += new MouseEventHandler(OnMouseDown);
	}

	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		//点击的时候打开色调配置面板
		if (color_panel_A.@base.Visible)
		{
		}
		else
		{
			color_panel_A.@base.BringToFront();
			color_panel_A.@base.Show();
			color_panel_A.@base.Focus();
		}
	}
}

public partial class Cbutton_matrix_GTS
{
	public MyPanel @base;
	public Point location;

	public Control parent1;
	public Control parent2;

	public MyLabel titlel;

	public MyLabelCP set_indexb;
	public MyLabelCP reset_indexb;
	public MyLabelCP finish_indexb;

	public MyLabel speedb_base;
	public object panelObj;

	/// <summary>
	/// These arrays are static, so every Cbutton_matrix_GTS instance shares them.
	/// </summary>
	public static MyLabel[] speedb;
	public static Label[] l;
	public static Label[] lp;
	public static Ccolor_GTS[] color_GTS;
	public static Cindex_GTS[] index_GTS;

	public BackgroundWorker update_worker = new BackgroundWorker();

	public Cbutton_matrix_GTS()
	{
		@base = new MyPanel();
		location = new Point(720, 225);
		parent1 = new Control();
		parent2 = new Control();
		titlel = new MyLabel();
		set_indexb = new MyLabelCP();
		reset_indexb = new MyLabelCP();
		finish_indexb = new MyLabelCP();
		speedb_base = new MyLabel();
	}

	/// <summary>
	/// index_GTS must be filled first. Shows each selector and leaves only reset and finish
	/// visible.
	/// </summary>
	public void ShowIndexConfg(object sender, MouseEventArgs e)
	{
		for (int i = 0; i < index_GTS.Length; i++)
		{
			index_GTS[i].confgs.itemAF.@base.BringToFront();
			index_GTS[i].confgs.itemAF.@base.Show();
		}

		set_indexb.Hide();
		reset_indexb.Show();
		finish_indexb.Show();
	}

	/// <summary>
	/// Undoes ShowIndexConfg and restores set_indexb as the only visible index button.
	/// </summary>
	public void HideIndexConfg(object sender, MouseEventArgs e)
	{
		for (int i = 0; i < index_GTS.Length; i++)
		{
			index_GTS[i].confgs.itemAF.@base.SendToBack();
			index_GTS[i].confgs.itemAF.@base.Hide();
		}

		set_indexb.Show();
		reset_indexb.Hide();
		finish_indexb.Hide();
	}
}
