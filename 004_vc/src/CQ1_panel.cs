/*
 * Builds the Q1 header panel and tracks its connection state. Set adds the panel to parent, sizes
 * it to parent, and creates seven labels: an icon, the name, the version text, two right-hand
 * icons, a divider line and a base image. It then places the shared static indicator state next to
 * the version text and passes the panel and l[6] to the static button matrix before calling its
 * Set. SetState switches between the Ct.str[21] and Ct.str[60] states by hiding or showing the
 * version label and moving the indicator. It reads l, so Set must have run first.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Timers;

public class CQ1_panel
{
	//介面
	public MyPanel @base = new MyPanel();

	//主介面
	public Control parent = new Control();

	//文字陣列 主目錄
	public static MyLabel[] l;

	//位置設定
	public Point location;

	//創建或更新
	public void Set()
	{
		//將內容物件設置為主介面的子對象
		this.parent.Controls.Add(this.@base);

		//大小設定
		this.@base.Size = parent.Size;

		//陣列
		l = new MyLabel[7];
		// All seven labels start with AutoSize off. l[1] and l[2] turn it back on below so they
		// size to their text.
		for (int i = 0; i < 7; i++)
		{
			l[i] = new MyLabel();

			//是否自動調整
			l[i].AutoSize = false;

			//將標題介面設置為內容物件的子對象
			this.@base.Controls.Add(l[i]);
		}

		//位置
		l[0].Location = new Point(115, 38);

		//大小
		l[0].Size = new Size(50, 50);

		//背景
		l[0].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Q1/Q1_icon.png");

		//位置
		l[1].Location = new Point(166, 53);

		//是否自動調整
		l[1].AutoSize = true;

		//字型和大小
		l[1].Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);

		//文字顏色
		Color forecolor3 = Color.White;
		l[1].ForeColor = forecolor3;

		//文字
		l[1].Text = "Q1";

		//是否自動調整
		l[2].AutoSize = true;

		//位置
		l[2].Left = l[1].Right + 10;
		// l[1] already has its text and font, so with AutoSize on its Right already includes the
		// text width. The version label therefore starts 10 px after the end of "Q1".
		l[2].Top = l[1].Top;

		//字型和大小
		l[2].Font = new Font("Source Han Sans SC Medium", 10.5f, FontStyle.Regular);

		//文字顏色
		Color forecolor7 = Color.White;
		l[2].ForeColor = forecolor7;

		//文字
		l[2].Text = "V1.0.12";

		//大小
		l[3].Size = new Size(40, 40);

		//位置
		int num = -20 - l[3].Width;
		// num = -20 - 40 = -60. With a base width of 1280 this gives Left 1220, so the icon's
		// right edge is 20 px inside the panel. It relies on @base.Size having been copied from
		// parent above.
		l[3].Location = new Point(this.@base.Width + num, 38);

		//關閉圖
		l[3].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/setting_icon_off.png");
		l[3].Hide(); // 圖示請先隱藏 

		//大小
		l[4].Size = new Size(40, 40);

		//位置
		int num2 = -20 - l[4].Width;
		// This sits 60 px left of l[3]'s Left, which leaves a 20 px gap between the icons. The
		// position is computed from l[3] even though l[3] is hidden.
		l[4].Location = new Point(l[3].Left + num2, 38);

		//背景
		l[4].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/book_icon.png");

		//位置
		l[5].Location = new Point(100, 88);

		//大小
		l[5].Size = new Size(1100, 2);

		//背景
		l[5].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/info_lineA.png");

		//位置
		l[6].Location = new Point(182, 85);

		//大小
		l[6].Size = new Size(268, 500);

		//背景
		l[6].BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Q1/Q1_base.png");

		//將標籤設置為內容物件的子對象
		@base.Controls.Add(state);

		//位置
		state.Location = new Point(l[2].Right, l[2].Top - 5);

		//斷線圖
		state.Image = new Bitmap($"{Application.StartupPath}/images/state_icon_red.png");

		//文字顏色
		Color wordcolor = Color.FromArgb(126, 255, 255, 255);
		state.wordcolor = wordcolor;

		//顏色
		Color forecolor5 = Color.FromArgb(0, 255, 255, 255);
		// The visible text colour is held in wordcolor, which is white at alpha 126, about half
		// opacity. ForeColor itself is made fully transparent with alpha 0.
		state.ForeColor = forecolor5;

		//文字
		state.Text = Ct.str[21];
		// Set on the indicator is called only after its location, image, colours and text have all
		// been assigned.
		state.Set();

		//將介面設置為頂部元素的子對象
		button_matrix_Q1.parent1 = @base;
		MyLabel parent2 = l[6];
		// Both parents must be assigned before button_matrix_Q1.Set runs: parent1 is this panel
		// and parent2 is the base image label l[6].
		button_matrix_Q1.parent2 = parent2;
		button_matrix_Q1.Set();
		GC.KeepAlive(this);
	}
	//Q1狀態更新
	public static void SetState(string str)
	{
		//斷線
		if (str == Ct.str[21])
		{
			//隱藏
			l[2].Hide();

			//位置
			Point point = new Point(l[1].Right, l[1].Top - 5);
			// When disconnected, the version label is hidden and the indicator moves into its
			// place, right of l[1] and 5 px above its top.
			state.Location = point;

			//圖片
			state.Image = new Bitmap($"{Application.StartupPath}/images/state_icon_red.png");

			//文字
			state.Text = Ct.str[21];
			state.Set();
			// Refresh repaints the indicator at once rather than waiting for the next paint cycle.
			state.Refresh();
		}
		else if (str == Ct.str[60])
		{
			//顯示
			l[2].Show();
			// When connected, the version label is shown again and the indicator goes back to its
			// right edge, matching the spot used in Set.
			Point point2 = new Point(l[2].Right, l[2].Top - 5);
			state.Location = point2;

			//圖片
			state.Image = new Bitmap($"{Application.StartupPath}/images/state_icon_green.png");

			//文字
			state.Text = Ct.str[60];
			state.Set();
			state.Refresh();
		}
		// Any string other than these two leaves the label, image and position unchanged.
		return;
	}
	//取得Q1狀態
	public static string GetState()
	{
		// After Set this is Ct.str[21]. It changes only when SetState receives one of its two
		// recognised strings.
		return state.Text;
	}

	//按鈕矩陣
	public static Cbutton_matrix_Q1 button_matrix_Q1 = new Cbutton_matrix_Q1();

	//連線狀態指示標籤
	public static MyLabelAP state = new MyLabelAP();
}
