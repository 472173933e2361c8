/*
 * Sets up one numbered GT index row using a MyComboBoxF. Set gives it parent's parent as its
 * parent, passes on index and location, builds it, and shows index + 1 as the item text, so index
 * 4 shows "5". Clicking the item opens the dropdown unless it is already visible.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;
using System.IO.Compression;
using Microsoft.Win32;
using System.Drawing.Text;
using System.Drawing.Imaging;
using HWND = System.IntPtr;
using System.Drawing.Drawing2D;
using bravolia.Model;

public class Cindex_GT
{
	//主介面
	public Control parent = new Control();

	//位置設定
	public Point location;

	//ComboBox
	public MyComboBoxF confgs = new MyComboBoxF();

	//編號
	public int index = 0;

	//設定
	public void Set()
	{
		//取出父層
		MyPanel base1 = (MyPanel)parent.Parent;
		
		//主介面設定
		confgs.parent = (Control)base1;

		//編號
		confgs.index = this.index;

		//位置
		confgs.location = this.location;

		//下拉式選單設定
		confgs.Set();

		//Label設定
		((Control)confgs.itemAF.textl).Text = Convert.ToString(this.index + 1);

		//滑鼠點擊事件
		confgs.itemAF.textl.MouseDown += new MouseEventHandler(this.OnMouseDown);
		// The handler is wired to both the item text and the item panel, so a click on either one
		// opens the dropdown.
		confgs.itemAF.@base.MouseDown += new MouseEventHandler(this.OnMouseDown);

		//保持物件存活
		GC.KeepAlive(this);
	}

	//當滑鼠按下事件
	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		//如果選單已經顯示則離開
		if (confgs.@base.Visible)
		{
			// If the dropdown is already visible, the click is ignored.
			GC.KeepAlive(this);
			return;
		}

		//顯示選單
		confgs.@base.BringToFront();
		confgs.@base.Show();
		// Focus comes after Show, because a hidden control cannot take focus.
		confgs.@base.Focus();
		GC.KeepAlive(this);
		return;
	}
}
