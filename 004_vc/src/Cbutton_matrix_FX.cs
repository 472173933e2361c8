/*
 * Holds the FX button matrix fields and switches index-setting mode on and off. ShowIndexConfg
 * walks the static index_FX array, raising and showing each row's itemAF panel. It then swaps the
 * set button for the reset and finish buttons. HideIndexConfg lowers and hides the same panels and
 * restores the buttons. Both handlers need index_FX to be assigned, and because the arrays are
 * static, every instance shares them.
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

public partial class Cbutton_matrix_FX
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

	//Label陣列
	public static Label[] l;

	//運行的右邊按鈕
	public static Label[] lp;

	public static MyLabel lightb = new MyLabel();

	//緩衝區
	public object panelObj;

	//後台背景工作器
	public BackgroundWorker update_worker = new BackgroundWorker();

	//顏色設定列
	public static Ccolor_FX[] color_FX;

	//編號設定列
	public static Cindex_FX[] index_FX;
	
	//顯示編號設定
	public void ShowIndexConfg(object sender, MouseEventArgs e)
	{
		//顯示 Label
		int index1 = 0;
		// This guard stops an empty array from reaching the do-while, which would otherwise run
		// once and read index 0.
		if (0 < Cbutton_matrix_FX.index_FX.Length)
		{
			do
			{
				//顯示 Label
				Cbutton_matrix_FX.index_FX[index1].confgs.itemAF.@base.BringToFront();
				// BringToFront comes before Show so the panel appears above its siblings as soon
				// as it becomes visible.
				Cbutton_matrix_FX.index_FX[index1].confgs.itemAF.@base.Show();
				index1 = index1 + 1;
			}
			while (index1 < Cbutton_matrix_FX.index_FX.Length);
		}

		//隱藏按鈕
		this.set_indexb.Hide();
		this.reset_indexb.Show();
		// While index setting is open, only reset and finish are offered.
		this.finish_indexb.Show();
		GC.KeepAlive(this);
	}

	//隱藏編號設定
	public void HideIndexConfg(object sender, MouseEventArgs e)
	{
		//隱藏 Label
		int index1 = 0;
		// This is the same empty-array guard as in ShowIndexConfg.
		if (0 < Cbutton_matrix_FX.index_FX.Length)
		{
			do
			{
				//隱藏 Label
				Cbutton_matrix_FX.index_FX[index1].confgs.itemAF.@base.SendToBack();
				// Each panel is sent behind its siblings and then hidden, the reverse of the show
				// step.
				Cbutton_matrix_FX.index_FX[index1].confgs.itemAF.@base.Hide();
				index1 = index1 + 1;
			}
			while (index1 < Cbutton_matrix_FX.index_FX.Length);
		}

		//顯示按鈕
		this.set_indexb.Show();
		this.reset_indexb.Hide();
		// This returns the buttons to the state before ShowIndexConfg: only the set button is
		// visible.
		this.finish_indexb.Hide();
		GC.KeepAlive(this);
	}
}
