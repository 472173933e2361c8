/*
 * Declares the Q1S button matrix's state: a panel at (720,130), two parent controls, a title
 * label, static label arrays, a CQ1S_setting section and a BackgroundWorker.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class Cbutton_matrix_Q1S
{
	public MyPanel @base = new MyPanel();

	public Point location = new Point(720, 130);

	public Control parent1 = new Control();

	public Control parent2 = new Control();

	public MyLabel titlel = new MyLabel();

	public static Label[] l;

	public static Label[] lp;

	public CQ1S_setting Q1S_setting = new CQ1S_setting();

	public BackgroundWorker update_worker = new BackgroundWorker();
}
