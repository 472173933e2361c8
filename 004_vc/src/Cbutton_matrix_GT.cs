/*
 * Holds the GT button matrix fields, including a speed background and a static speedb label array.
 * It also toggles index-setting mode over the static index_GT rows. ShowIndexConfg raises and
 * shows every row's itemAF panel and swaps the set button for reset and finish. HideIndexConfg
 * sends those panels back, hides them and brings back only the set button. index_GT must be
 * assigned first, and all instances share these static arrays.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Media;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Newtonsoft.Json;
using System.IO.Compression;
using System.Web;

public partial class Cbutton_matrix_GT
{
	//介面
	public MyPanel @base = new MyPanel();

	//位置設定
	public Point location = new Point(720, 315);

	//主介面
	public Control parent1 = new Control();

	//透明介面
	public Control parent2 = new Control();

	//標題Label
	public MyLabel titlel = new MyLabel();

	//設定編號按鈕
	public MyLabelCP set_indexb = new MyLabelCP();
	

	//重設編號按鈕
	public MyLabelCP reset_indexb = new MyLabelCP();
	

	//完成編號按鈕
	public MyLabelCP finish_indexb = new MyLabelCP();

	//車速背景 
	public MyLabel speedb_base = new MyLabel();

	//Label陣列
	public static MyLabel[] speedb;

	//Label陣列
	public static Label[] l;

	//運行的右邊按鈕
	public static Label[] lp;
	
	//緩衝區
	public object panelObj;

	//後台背景工作器
	public BackgroundWorker update_worker = new BackgroundWorker();

	//顏色設定列
	public static Ccolor_GT[] color_GT;

	//編號設定列
	public static Cindex_GT[] index_GT;
	
	//顯示編號設定
	public void ShowIndexConfg(object sender, MouseEventArgs e)
	{
		//顯示 Label
		int index1 = 0;
		// Without this guard, the do-while would read index_GT[0] once even when the array is
		// empty.
		if (0 < Cbutton_matrix_GT.index_GT.Length)
		{
			do
			{
				//顯示 Label
				Cbutton_matrix_GT.index_GT[index1].confgs.itemAF.@base.BringToFront();
				// Raising the panel first makes it appear on top of overlapping controls when
				// shown.
				Cbutton_matrix_GT.index_GT[index1].confgs.itemAF.@base.Show();
				index1 = index1 + 1;
			}
			while (index1 < Cbutton_matrix_GT.index_GT.Length);
		}

		//隱藏按鈕
		this.set_indexb.Hide();
		this.reset_indexb.Show();
		// In index mode the set button is replaced by reset and finish.
		this.finish_indexb.Show();
		GC.KeepAlive(this);
	}

	//隱藏編號設定
	public void HideIndexConfg(object sender, MouseEventArgs e)
	{
		//隱藏 Label
		int index1 = 0;
		// This is the same empty-array guard as the show handler.
		if (0 < Cbutton_matrix_GT.index_GT.Length)
		{
			do
			{
				//隱藏 Label
				Cbutton_matrix_GT.index_GT[index1].confgs.itemAF.@base.SendToBack();
				Cbutton_matrix_GT.index_GT[index1].confgs.itemAF.@base.Hide();
				// The panels are moved behind their siblings before hiding, the reverse of
				// ShowIndexConfg.
				index1 = index1 + 1;
			}
			while (index1 < Cbutton_matrix_GT.index_GT.Length);
		}

		//顯示按鈕
		this.set_indexb.Show();
		this.reset_indexb.Hide();
		// Only the set button is left visible, the state before index mode.
		this.finish_indexb.Hide();
		GC.KeepAlive(this);
	}
}
