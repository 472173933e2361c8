/*
 * Creates one colour button for a GT slot and its pop-up panel. Set puts a new label under parent
 * at location and hands the panel parent's parent as a MyPanel. It sizes the label and offsets the
 * panel by index, then builds the panel. Colour labels 0 to 9 all share SetColor, labels 10 to 16
 * go to toggle and mode handlers, and l[16] ends up hidden. OnMouseDown opens the panel unless it
 * is already visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;

//外掛顏色面板類別
public partial class Ccolor_GT
{
	//主介面
	public Control parent = new Control();

	//位置
	public Point location;

	//文字標籤
	public MyLabel l = new MyLabel();

	//內容面板
	public Ccolor_panel_A color_panel_A = new Ccolor_panel_A();

	//編號
	public int index = 0;

	//設定
	public void Set()
	{
		//創建文本標籤
		MyLabel label = (this.l = new MyLabel());
		// The field's initial label is replaced, and label and this.l now refer to the same new
		// object.
		label.AutoSize = false;
		this.parent.Controls.Add(this.l);
		this.l.Location = this.location;

		//取出父層
		MyPanel base1 = (MyPanel)parent.Parent;

		//面板設定
		color_panel_A.parent = base1;

		//編號
		color_panel_A.index = index;

		//依照編號設定大小與位置
		switch (index)
		{
			// Slots 8 and 9 use a 28x30 label and place the panel at (+120,+130).
			case 8:
				l.Size = new System.Drawing.Size(28, 30);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/9color1.png");
				color_panel_A.location = new Point(l.Location.X + 120, l.Location.Y + 130);
				break;

			case 9:
				l.Size = new System.Drawing.Size(28, 30);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/10color1.png");
				color_panel_A.location = new Point(l.Location.X + 120, l.Location.Y + 130);
				break;

			default:
				// The default is a 32x32 label with the panel at (+116,+127). A label at (50,60)
				// puts the panel at (166,187).
				this.l.Size = new Size(32, 32);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/color1.png");
				this.color_panel_A.location = new Point(this.l.Location.X + 116, this.l.Location.Y + 127);
				break;
		}

		//設定
		color_panel_A.Set();

		//滑鼠或輪子按下時的事件
		for (int i = 0; i < 10; i++){
				// All ten colour labels share one SetColor handler, wired after
				// color_panel_A.Set() has built them.
				color_panel_A.l[i].MouseDown += new MouseEventHandler(this.SetColor);
		}
		color_panel_A.l[10].MouseDown += new MouseEventHandler(this.ToggleData);
		color_panel_A.l[11].MouseDown += new MouseEventHandler(this.ABSOn);
		color_panel_A.l[12].MouseDown += new MouseEventHandler(this.TCOn);
		color_panel_A.l[13].MouseDown += new MouseEventHandler(this.PITOn);
		color_panel_A.l[14].MouseDown += new MouseEventHandler(this.DRSOn);
		color_panel_A.l[15].MouseDown += new MouseEventHandler(this.FLAGOn);
		color_panel_A.l[16].MouseDown += new MouseEventHandler(this.DRSZOn);

		//標籤名稱設定
		l.Name = "ManualHide";
		this.Update();

		//滑鼠點擊事件
		label.MouseDown += new MouseEventHandler(this.OnMouseDown);
		// l[16] is hidden after all the wiring, though it keeps its DRSZOn handler.
		color_panel_A.l[16].Hide();

		//保持物件存活
		GC.KeepAlive(this);
	}



	//當滑鼠按下事件
	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		//如果面板已經被顯示則離開
		if (color_panel_A.@base.Visible)
		{
			// A click while the panel is open returns at once, leaving the panel as it is.
			GC.KeepAlive(this);
			return;
		}

		//顯示面板
		color_panel_A.@base.BringToFront();
		color_panel_A.@base.Show();
		color_panel_A.@base.Focus();
		GC.KeepAlive(this);
		return;
	}


}
