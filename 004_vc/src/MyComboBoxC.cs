/*
 * Implements a drop-down list of the files found in `ini_path`. Rows (CitemD, 38 px apart) live
 * inside `box`, which is clipped by `list` within the popup `@base`. `itemA` is placed at
 * `location` and the popup opens upward from it. Scrolling, by the wheel or by dragging `bar`,
 * moves `box` and `bar` together using a factor of row count / 6. Drag state is kept in Module1's
 * static fields. The popup hides on losing focus or on a mouse-down on its background.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

public partial class MyComboBoxC
{
	public Control parent = new Control();
	public ComboLabelB @base = new ComboLabelB();
	public MyLabel box = new MyLabel();
	public MyLabel list = new MyLabel();
	public MyLabel bar = new MyLabel();
	public MyLabel textl = new MyLabel();
	public CitemA itemA = new CitemA();
	public string ini_path;
	public string[] name;
	public CitemD[] itemD;
	public Point location;
	
	public void Set()
	{
	
		parent.Controls.Add(@base);
		@base.Controls.Add(list);
		list.Controls.Add(box);
		@base.Controls.Add(bar);
		// The popup is 229 tall with its top 191 above `location`, so it opens upward and ends 38
		// px below that point.
		@base.Location = new Point(location.X,location.Y - 191);
		@base.Size = new Size(208,229);
		@base.BackgroundImageLayout = ImageLayout.Stretch;
		@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/base.png");
		
		@base.MouseDown += new MouseEventHandler(LostFocus);
		@base.LostFocus += new EventHandler(OnLostFocus);
		@base.MouseWheel += new MouseEventHandler(OnMouseWheel);//当鼠标滚动时,条目下拉
		
		list.Location = new Point(4,9);
		list.Size = new Size(194,187);
		
		bar.MouseDown += new MouseEventHandler(OnMouseDown);
		bar.MouseMove += new MouseEventHandler(OnMouseMove);
		bar.MouseUp += new MouseEventHandler(OnMouseUp);
		bar.BackColor = Color.FromArgb(97,255,255,255);
		itemA.parent = parent;
		itemA.location = location;
		itemA.Set();
		Update();
	}
	
	public void OnLostFocus(Object sender, EventArgs e) 
	  {
	  	@base.Hide();
		parent.Refresh();
		@base.SendToBack();
	  }
	
	//mouswheel event
	public void OnMouseWheel(Object sender, MouseEventArgs e) 
	{
		int y = box.Location.Y, s;
		// Delta is 120 per wheel notch, so with 3 scroll lines one notch upward gives +15 and
		// moves the rows down toward 0.
		int o = e.Delta * SystemInformation.MouseWheelScrollLines / 120 * 5;
		y = y + o;
		// `s` is the lowest allowed offset. With 10 files it is (6−10)×38 = −152, letting 4 rows
		// scroll out of view. With 6 or fewer files it is ≥ 0, and the check below forces 0.
		s = (6 - this.name.Length) * 38;
		if(y <s )
		{
			y = s;
		}
		if(y > 0)
		{
			y = 0;
		}
		if(o != 0)
		{
			box.Location = new Point(box.Location.X,y);
			// Maps the row offset to the bar. Example with 10 files: offset −152 becomes 91, the
			// bar is 187×6/10 = 112 tall, and the limit is 229−33−112 = 84, so the bar stops at
			// 84.
			y = y * -6 / this.name.Length;
			if(y > @base.Height + (-33 - bar.Height))
			{
				y = @base.Height + (-33 - bar.Height);
			}
			bar.Location = new Point(bar.Location.X,y);
		}
	}
	
	//当在bar中按下鼠标开始滑动
	public void OnMouseDown(Object sender, MouseEventArgs e)
	{
		Module1.comboC_drag = true;
		// Stores where inside the bar the press happened, so dragging keeps that point under the
		// cursor instead of jumping.
		Module1.comboC_grab = e.Location;

	}
	
	public void OnMouseMove(Object sender, MouseEventArgs e)
	{
		if(Module1.comboC_drag)
		{
			int y;
			
			Point point1 = Control.MousePosition;
			Point point = @base.PointToClient(point1);
			y = point.Y - Module1.comboC_grab.Y;
			if(y < 0)
			{
				y = 0;
			}
			if(y > @base.Height + (-33 - bar.Height))
			{
				y = @base.Height + (-33 - bar.Height);
			}
			bar.Location = new Point(bar.Location.X,y);
					// This is the inverse of the wheel mapping: a bar position y moves the rows to
					// −n×y/6.
					box.Location = new Point(box.Location.X,name.Length * y / -6);
			@base.Refresh();
		}
	}
	
	public void OnMouseUp(Object sender, MouseEventArgs e)
	{
		Module1.comboC_drag = false;
	}
	
//	生成文件的列表
//	安装指定路径遍历文件，将指定类型的文件名赋值给name[]
	public void Update()
	{
		// Directory.GetFiles returns full paths for every file. Below, only the directory part and
		// a ".sini" suffix are removed.
		name = Directory.GetFiles(ini_path);

		box.Location = new Point(0,0);
		box.Size = new Size(194,38 * name.Length);
		bar.Location = new Point(201,9);
		if(name.Length != 0 && name.Length >= 6)
		{
			int x;
			x = list.Height * 6;
			// The bar height is the visible share of the list: 6 of n rows. With fewer than 6
			// files the bar has zero height.
			bar.Size = new Size(4,x / name.Length );
		}
		else
		{
			bar.Size = new Size(4,0);
		}
		itemD = new CitemD[name.Length];
		// Removes the previous rows before rebuilding them.
		if(box.Controls.Count != 0)
		{
			do
			{
				box.Controls.Remove(box.Controls[0]);
			}
			while(box.Controls.Count != 0);
		}
		for(int y = 0;y < name.Length;y++)
		{
			name[y] = System.IO.Path.GetFileName(name[y]);

			name[y] = name[y].Replace(".sini","");
			itemD[y] = new CitemD();
			itemD[y].parent = box;
			// Each row is 30 tall plus an 8 px gap, the same 38 px used for the box height and the
			// scroll limit.
			itemD[y].location = new Point(0,(itemD[y].@base.Height + 8) * y);
			itemD[y].Set();
			
			itemD[y].@base.Text = name[y];
			// When this file equals Ct.str[0], the row takes the first row's text and the first
			// row is relabelled Ct.str[0]. This brings that entry to the top; the moved row gets
			// the default background if the first row's name is one of the seventeen built-in
			// names.
			if(name[y] == Ct.str[0])
			{
				itemD[y].@base.Text = itemD[0].@base.Text;
				if(itemD[0].@base.Text == "AC_default" || itemD[0].@base.Text == "AC_Sim" || itemD[0].@base.Text == "ACC_default" || itemD[0].@base.Text == "ACC_Sim" || itemD[0].@base.Text == "AMS_Sim" || itemD[0].@base.Text == "BeamNG" || itemD[0].@base.Text == "DR2_default" || itemD[0].@base.Text == "DR2_Esport" || itemD[0].@base.Text == "DR2_Sim" || itemD[0].@base.Text == "EuroTrucks" || itemD[0].@base.Text == "F1_2022" || itemD[0].@base.Text == "F1_2023" || itemD[0].@base.Text == "FH5" || itemD[0].@base.Text == "iRacing_default" || itemD[0].@base.Text == "iRacing_Sim" || itemD[0].@base.Text == "KartKraft" || itemD[0].@base.Text == "RF2_Sim")
				{
					itemD[y].@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
				}
				itemD[0].@base.Text = Ct.str[0];
			}
			else if(name[y] == "AC_default" || name[y] == "AC_Sim" || name[y] == "ACC_default" || name[y] == "ACC_Sim" || name[y] == "AMS_Sim" || name[y] == "BeamNG" || name[y] == "DR2_default" || name[y] == "DR2_Esport" || name[y] == "DR2_Sim" || name[y] == "EuroTrucks" || name[y] == "F1_2022" || name[y] == "F1_2023" || name[y] == "FH5" || name[y] == "iRacing_default" || name[y] == "iRacing_Sim" || name[y] == "KartKraft" || name[y] == "RF2_Sim")
			{
				itemD[y].@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
			}
		}
		
		itemD[0].@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB_default.png");
		
		// The popup's text mirrors the label shown by `itemA`.
		@base.Text = itemA.textl.Text;
		@base.Refresh();
		@base.Hide();
	}
	
	 /// <summary>
	 /// This runs on a mouse-down on the popup background and closes the list, the same as losing
	 /// focus.
	 /// </summary>
	 public void LostFocus(Object sender, MouseEventArgs e) 
	  {
	  	@base.Hide();
		@base.SendToBack();
	  }
}
