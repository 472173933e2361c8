/*
 * Builds the Q1S device panel. Set fills a panel sized to its parent with seven labels: an icon, a
 * name, a second text, a hidden settings icon, a book icon, a divider and a base image. It then
 * adds a status label and gives the panel and the base image to the shared button matrix as its
 * parents. SetState switches the status label between two strings taken from Ct.str, showing or
 * hiding l[2] and moving the status beside the visible text, and GetState reads the current text
 * back. Because l, state and button_matrix_Q1S are static, SetState and GetState work only after
 * Set has filled l.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class CQ1S_panel
{
	public static Cbutton_matrix_Q1S button_matrix_Q1S = new Cbutton_matrix_Q1S();

	public static MyLabelAP state = new MyLabelAP();

	/// <summary>
	/// Set assigns this array and it stays null until then, so calling SetState earlier would throw
	/// a NullReferenceException.
	/// </summary>
	public static MyLabel[] l;

	public MyPanel @base = new MyPanel();

	public System.Windows.Forms.Control parent = new System.Windows.Forms.Control();

	public Point location = new Point();

	public void Set()
	{
		parent.Controls.Add(@base);
		@base.Size = parent.Size;
		MyLabel[] array = new MyLabel[7];
		l = array;
		for (int i = 0; i < 7; i++)
		{
			array[i] = new MyLabel();
			((Label)array[i]).AutoSize = false;
			@base.Controls.Add(array[i]);
		}
		l[0].Location = new Point(115, 38);
		l[0].Size = new Size(50, 50);
		((Label)l[0]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/Q1S/Q1S_icon.png");
		l[1].Location = new Point(166, 53);
		((Label)l[1]).AutoSize = true;
		l[1].Font = new Font("Source Han Sans SC Medium", 10.5f);
		l[1].ForeColor = Color.White;
		((Label)l[1]).Text = "Q1S";
		((Label)l[2]).AutoSize = true;
		// l[2] is placed from l[1]'s auto-sized right edge, so the 10px gap holds whatever the
		// text width.
		l[2].Left = l[1].Right + 10;
		l[2].Top = l[1].Top;
		l[2].Font = new Font("Source Han Sans SC Medium", 10.5f);
		l[2].ForeColor = Color.White;
		((Label)l[2]).Text = "V1.0.12";
		l[3].Size = new Size(40, 40);
		// Right-aligns the 40px icon with a 20px margin, e.g. a 1200px-wide panel gives X = 1200 -
		// 60 = 1140.
		int num = -20 - l[3].Width;
		l[3].Location = new Point(@base.Width + num, 38);
		((Label)l[3]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/setting_icon_off.png");
		l[3].Hide();
		l[4].Size = new Size(40, 40);
		int num2 = -20 - l[4].Width;
		// The book icon is placed 20px left of the settings icon, using that icon's Left even
		// though it is hidden.
		l[4].Location = new Point(l[3].Left + num2, 38);
		((Label)l[4]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/book_icon.png");
		l[5].Location = new Point(100, 88);
		l[5].Size = new Size(1100, 2);
		((Label)l[5]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/info_lineA.png");
		l[6].Location = new Point(208, 132);
		l[6].Size = new Size(296, 413);
		((Label)l[6]).BackgroundImage = (Image)new Bitmap(Application.StartupPath + "/images/Q1S/Q1S_base.png");
		@base.Controls.Add(state);
		state.Location = new Point(l[2].Right, l[2].Top - 5);
		state.Image = (Image)new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
		state.wordcolor = Color.FromArgb(126, 255, 255, 255);
		state.ForeColor = Color.FromArgb(0, 255, 255, 255);
		((Label)state).Text = Ct.str[21];
		state.Set();
		button_matrix_Q1S.parent1 = @base;
		// The base image label becomes the matrix's second parent, and both parents are assigned
		// before button_matrix_Q1S.Set is called.
		button_matrix_Q1S.parent2 = l[6];
		button_matrix_Q1S.Set();
		// Reapplies the initial state through SetState, which hides l[2] and moves state beside
		// l[1], replacing the position set a few lines above.
		SetState(Ct.str[21]);
		GC.KeepAlive(this);
	}

	public static void SetState(string str)
	{
		// Only these two strings change anything; any other value leaves the labels untouched, so
		// GetState keeps returning the previous text.
		if (str == Ct.str[21])
		{
			l[2].Hide();
			state.Location = new Point(l[1].Right, l[1].Top - 5);
			state.Image = (Image)new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
			((Label)state).Text = Ct.str[21];
			state.Set();
			state.Refresh();
		}
		else if (str == Ct.str[60])
		{
			l[2].Show();
			state.Location = new Point(l[2].Right, l[2].Top - 5);
			state.Image = (Image)new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
			((Label)state).Text = Ct.str[60];
			state.Set();
			state.Refresh();
		}
	}

	public static string GetState()
	{
		return ((Label)state).Text;
	}
}
