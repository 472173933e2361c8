/*
 * Sets up one numbered index row. Set gives its MyComboBoxE parent's parent as its parent, copies
 * index and location, builds it, and labels the item with index + 1 (index 0 shows "1"). Clicks on
 * the item open the dropdown unless it is already shown.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;

public class Cindex_FX
{
	//主介面
	public Control parent = new Control();

	//位置設定
	public Point location;

	//ComboBox
	public MyComboBoxE confgs = new MyComboBoxE();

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
		// The text label and its backing panel both get the handler, so a click anywhere on the
		// item opens the dropdown.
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
			GC.KeepAlive(this);
			return;
		}

		//顯示選單
		confgs.@base.BringToFront();
		// BringToFront comes before Show so the opened dropdown sits above its neighbours.
		confgs.@base.Show();
		confgs.@base.Focus();
		GC.KeepAlive(this);
		return;
	}
}
