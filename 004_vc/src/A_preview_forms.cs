/*
 * Builds the FX_pro button-matrix editor from three classes. Cindex_FX_pro places a numbered
 * MyComboBoxH selector. Ccolor_FX_pro places a clickable label whose size, image and popup offset
 * depend on its index, then wires the 17 labels of a Ccolor_panel_A popup to its own handlers.
 * Cbutton_matrix_FX_pro keeps static arrays of both helpers and switches the selectors and its
 * three index buttons on or off. Each helper needs parent, location and index assigned before Set,
 * and adds its popup to parent.Parent rather than to parent.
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

public class Cindex_FX_pro
{
	public Control parent;
	public Point location;

	public MyComboBoxH confgs;
	public int index;

	public Cindex_FX_pro()
	{
		parent = new Control();
		confgs = new MyComboBoxH();
		index = 0;
	}

	/// <summary>
	/// Set casts parent.Parent to MyPanel, so parent must already sit on a MyPanel; any other
	/// parent type throws InvalidCastException. location and index are copied before confgs.Set
	/// because that call reads them.
	/// </summary>
	public void Set()
	{
		MyPanel panel = (MyPanel)(parent.Parent);

		confgs.parent = panel;
		confgs.index = index;
		confgs.location = location;
		confgs.Set();
		((Label)confgs.itemAF.textl).Text = Convert.ToString(index + 1);
		// Both the number text and the item's base open the dropdown, so a click anywhere on the
		// item works.
		confgs.itemAF.textl.MouseDown += new MouseEventHandler(OnMouseDown);
		confgs.itemAF.@base.MouseDown += new MouseEventHandler(OnMouseDown);
	}

	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		// A click while the dropdown is already visible does nothing; otherwise it is raised above
		// its siblings, shown and given focus.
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

//用于绘制做色调的按键
public partial class Ccolor_FX_pro
{
	public Control parent;
	public Point location;

	public MyLabel l;
	public Ccolor_panel_A color_panel_A;
	public int index;

	public Ccolor_FX_pro()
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
		// The popup goes on the grandparent panel, at an offset from location chosen in the switch
		// below.
		color_panel_A.parent = panel;

		color_panel_A.index = index;

		// Indices 12 to 16 each get their own image, sized 54x39 (42x53 for 14), with the popup at
		// +108,+150. Indices 17 to 22 get an 8x8 speed dot with the popup at +88,+115. Indices 0
		// and 11 use +100,+118, and every other index uses +100,+133. For example, index 5 at
		// (10,20) puts the popup at (110,153).
		switch (index)
		{
			case 12:
				l.Size = new Size(54, 39);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/FX_pro_13color1.png");
				Point location2 = new Point(location.X + 108, location.Y + 150);
				color_panel_A.location = location2;
				break;

			case 13:
				l.Size = new Size(54, 39);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/FX_pro_14color1.png");
				Point location3 = new Point(location.X + 108, location.Y + 150);
				color_panel_A.location = location3;
				break;

			case 14:
				l.Size = new Size(42, 53);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/FX_pro_15color1.png");
				Point location4 = new Point(location.X + 108, location.Y + 150);
				color_panel_A.location = location4;
				break;

			case 15:
				l.Size = new Size(54, 39);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/FX_pro_16color1.png");
				Point location5 = new Point(location.X + 108, location.Y + 150);
				color_panel_A.location = location5;
				break;

			case 16:
				l.Size = new Size(54, 39);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/FX_pro_17color1.png");
				Point location6 = new Point(location.X + 108, location.Y + 150);
				color_panel_A.location = location6;
				break;

			case 17:
			case 18:
			case 19:
			case 20:
			case 21:
			case 22:
				l.Size = new Size(8, 8);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/speed1.png");
				Point location7 = new Point(location.X + 88, location.Y + 115);
				color_panel_A.location = location7;
				break;

			case 0:
			case 11:
				l.Size = new Size(32, 32);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/color1.png");
				Point location1 = new Point(location.X + 100, location.Y + 118);
				color_panel_A.location = location1;
				break;
			
			default:
				l.Size = new Size(32, 32);
				l.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/color1.png");
				Point location8 = new Point(location.X + 100, location.Y + 133);
				color_panel_A.location = location8;
				break;
		}

		// Must follow the switch, since Set reads location, and must precede the wiring below,
		// since the l array exists only after Set.
		color_panel_A.Set();

		//创建颜色面板内所有颜色选项的单点按下功能
		for (int i = 0; i < 10; i++)
		{
			// The loop covers l[0] to l[9], so the caption label l[9] also calls SetColor when
			// pressed.
			color_panel_A.l[i].MouseDown += new MouseEventHandler(SetColor);
		}
		color_panel_A.l[10].MouseDown += new MouseEventHandler(ToggleData);
		color_panel_A.l[11].MouseDown += new MouseEventHandler(ABSOn);
		color_panel_A.l[12].MouseDown += new MouseEventHandler(TCOn);
		color_panel_A.l[13].MouseDown += new MouseEventHandler(PITOn);
		color_panel_A.l[14].MouseDown += new MouseEventHandler(DRSOn);
		color_panel_A.l[15].MouseDown += new MouseEventHandler(FLAGOn);
		color_panel_A.l[16].MouseDown += new MouseEventHandler(DRSZOn);
		// l[16] is hidden for every index, after its handler has been attached.
		color_panel_A.l[16].Hide();

		l.Name = "ManualHide";

		// Update runs only after every handler is attached and l[16] is hidden.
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

//用于绘制按键矩阵的范围
public partial class Cbutton_matrix_FX_pro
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
	public MyLabel screenb;
	public object panelObj;

	/// <summary>
	/// These arrays are static, so every Cbutton_matrix_FX_pro instance shares one set of speed
	/// labels, color buttons and index selectors.
	/// </summary>
	public static MyLabel[] speedb;
	public static Label[] l;
	public static Label[] lp;

	public static Ccolor_FX_pro[] color_FX_pro;
	public static Cindex_FX_pro[] index_FX_pro;

	public BackgroundWorker update_worker = new BackgroundWorker();

	public Cbutton_matrix_FX_pro()
	{
		@base = new MyPanel();
		location = new Point(720, 315);
		parent1 = new Control();
		parent2 = new Control();
		titlel = new MyLabel();
		set_indexb = new MyLabelCP();
		reset_indexb = new MyLabelCP();
		finish_indexb = new MyLabelCP();
		speedb_base = new MyLabel();
		screenb = new MyLabel();
	}

	/// <summary>
	/// index_FX_pro must be filled first, or the loop throws on null. Shows every selector, then
	/// swaps the buttons so only reset and finish are visible.
	/// </summary>
	public void ShowIndexConfg(object sender, MouseEventArgs e)
	{
		for (int i = 0; i < index_FX_pro.Length; i++)
		{
			index_FX_pro[i].confgs.itemAF.@base.BringToFront();
			index_FX_pro[i].confgs.itemAF.@base.Show();
		}

		set_indexb.Hide();
		reset_indexb.Show();
		finish_indexb.Show();
	}

	/// <summary>
	/// Reverses ShowIndexConfg: selectors go behind their siblings and hide, and set_indexb becomes
	/// the only visible index button.
	/// </summary>
	public void HideIndexConfg(object sender, MouseEventArgs e)
	{
		for (int i = 0; i < index_FX_pro.Length; i++)
		{
			index_FX_pro[i].confgs.itemAF.@base.SendToBack();
			index_FX_pro[i].confgs.itemAF.@base.Hide();
		}

		set_indexb.Show();
		reset_indexb.Hide();
		finish_indexb.Hide();
	}

	/// <summary>
	/// parent1 must have three ancestor levels; the topmost is the control the dialog is centered
	/// over. Showscreen_form runs before ShowDialog because the form uses a manual start position.
	/// Update runs only after the modal dialog closes.
	/// </summary>
	public void SetScreen(object sender, MouseEventArgs e)
	{
		Control a = parent1.Parent.Parent.Parent;

		Cscreen_form screen_form = new Cscreen_form();
		screen_form.Showscreen_form(a);
		screen_form.UpdateFeatures();
		screen_form.ShowDialog();
		Update();
	}
}
