/*
 * Holds the Q1 button matrix fields: a panel at (720,130), two parent controls, a title, static
 * label arrays, its own settings panel and a background worker.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Timers;
using System.Media;
using System.ComponentModel;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

public partial class Cbutton_matrix_Q1
{
	//介面
	public MyPanel @base = new MyPanel();

	//位置設定
	public Point location = new Point(720, 130);

	//主介面
	public Control parent1 = new Control();

	//透明介面
	public Control parent2 = new Control();

	//標題Label
	public MyLabel titlel = new MyLabel();

	//Label陣列
	public static Label[] l;

	//運行的右邊按鈕
	public static Label[] lp;
	/// <summary>
	/// Each matrix instance creates and owns one CQ1_setting.
	/// </summary>
	public CQ1_setting Q1_setting = new CQ1_setting();

	//後台背景工作器
	public BackgroundWorker update_worker = new BackgroundWorker();
}
