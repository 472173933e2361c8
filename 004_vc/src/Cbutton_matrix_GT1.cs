/*
 * Builds a 470x220 panel at location inside parent1. It holds a title and a grid of 40 round
 * buttons numbered 1 to 40. The buttons all start with the off image, white centred text and a
 * fully transparent background. The grid is 4 rows of 10, filled left to right and then top to
 * bottom. Set then turns on progress reporting for update_worker, attaches UpdateDoWork and
 * UpdateProgressChanged, and starts the worker. The handlers are attached before RunWorkerAsync so
 * DoWork has a handler when the worker starts.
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

public partial class Cbutton_matrix_GT1
{
	//介面
	public MyPanel @base = new MyPanel();

	//位置設定
	public Point location = new Point(720, 315);

	//主介面
	public Control parent1 = new Control();

	//標題Label
	public MyLabel titlel = new MyLabel();

	//Label陣列
	public static Label[] l;

	//後台背景工作器
	public BackgroundWorker update_worker = new BackgroundWorker();


	//創建或更新
	public void Set()
	{
		//將內容物件設置為主介面的子對象
		this.parent1.Controls.Add(this.@base);

		//位置設定
		this.@base.Location = this.location;

		//大小設定
		this.@base.Size = new Size(470, 220);

		//是否根據其內容自動調整  
		this.titlel.AutoSize = true;

		//字型設定
		this.titlel.Font = new Font("Source Han Sans SC Medium", 13.5f, FontStyle.Regular);

		//文字顏色
		Color forecolor1 = Color.White;
		// The title text comes from Ct.str[22].
		this.titlel.ForeColor = forecolor1;

		//文字
		this.titlel.Text = Ct.str[22];

		//位置
		this.titlel.Location = new Point(7, 12);

		//將標題介面設置為內容物件的子對象
		this.@base.Controls.Add(this.titlel);
		// Exactly 40 labels are created, which matches the number of grid cells the placement
		// loops produce.
		l = new Label[40];
		for (int i = 0; i < 40; i++)
		{
			// Each label's text is i + 1, so index 0 shows "1" and index 39 shows "40".
			l[i] = new Label();

			//是否根據其內容自動調整  
			l[i].AutoSize = false;

			//將Label設置為頂部元素的子對象  
			this.@base.Controls.Add(l[i]);

			//大小
			l[i].Size = new Size(28, 28);

			//圖片伸展
			l[i].BackgroundImageLayout = ImageLayout.Stretch;

			//背景
			l[i].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/button_off.png");

			//文字
			l[i].Text = Convert.ToString(i + 1);

			//字型和大小
			l[i].Font = new Font("Source Han Sans SC Medium", 12f, FontStyle.Regular);

			//顏色
			Color forecolor2 = Color.White;
			l[i].ForeColor = forecolor2;
			Color backcolor2 = Color.FromArgb(0, 255, 255, 255);
			// Alpha 0 makes the background transparent, so only the stretched image shows.
			l[i].BackColor = backcolor2;

			//設定文本對齊方式
			l[i].TextAlign = ContentAlignment.MiddleCenter;
		}
		//當前位置設定
		for (int y = 58, i = 0; y < 220+10; y = y+43)
		{
			// The outer loop gives y = 58, 101, 144, 187, and 230 fails the < 230 test, so there
			// are 4 rows. x runs 16, 62, ... 430 while it stays below 476, giving 10 columns. That
			// makes 40 cells, one per label.
			for (int x = 16; x < 470+6; x = x+46)
			{
				l[i].Top = y;
				l[i].Left = x;
				// i counts across each row, so label "1" sits at (16,58) and label "11" at
				// (16,101).
				i = i + 1;
			}
		}

		//報告進度
		this.update_worker.WorkerReportsProgress = true;

		//執行後台背景工作
		this.update_worker.DoWork += new DoWorkEventHandler(this.UpdateDoWork);

		//向 UI 報告進度
		this.update_worker.ProgressChanged += new ProgressChangedEventHandler(this.UpdateProgressChanged);

		//其他緒執行背景輔助
		this.update_worker.RunWorkerAsync();

		//保持物件存活
		GC.KeepAlive(this);
	}
}
