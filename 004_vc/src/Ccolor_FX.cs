/*
 * Creates one colour button for an FX slot and its pop-up panel. Set makes a new label under
 * parent at location. It gives the panel parent's own parent, cast to MyPanel, and picks the label
 * size, image and panel offset by index. After the panel's Set, it wires the panel's labels to
 * colour, toggle and mode handlers and hides l[16]. Clicking the colour button calls OnMouseDown,
 * which opens the panel only if it is not already visible.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;

//外掛顏色面板類別
public partial class Ccolor_FX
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
		// l is replaced by a new label here, so the instance from the field initializer is never
		// used. label and this.l are the same object.
		label.AutoSize = false;
		this.parent.Controls.Add(this.l);
		// The location must be set before the switch, because the panel offsets below are added to
		// l.Location.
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
			// Slots 12 and 13 use a 54x39 label and place the panel 113 px right and 142 px down.
			// A label at (100,200) puts the panel at (213,342).
			case 12:
				l.Size = new System.Drawing.Size(54, 39);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/13color1.png");
				color_panel_A.location = new Point(l.Location.X + 113, l.Location.Y + 142);
				break;

			case 13:
				l.Size = new System.Drawing.Size(54, 39);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/14color1.png");
				color_panel_A.location = new Point(l.Location.X + 113, l.Location.Y + 142);
				break;

			case 14:
				// Slot 14 uses a taller 39x51 label, so its panel offset changes to (106,154).
				l.Size = new System.Drawing.Size(39, 51);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/15color1.png");
				color_panel_A.location = new Point(l.Location.X + 106, l.Location.Y + 154);
				break;

			default:
				// Every other index uses a 32x32 label with the panel at (+102,+132).
				this.l.Size = new Size(32, 32);
				l.BackgroundImage = new Bitmap($"{Application.StartupPath}/images/Cwheels/color1.png");
				this.color_panel_A.location = new Point(this.l.Location.X + 102, this.l.Location.Y + 132);
				break;
		}

		//設定
		color_panel_A.Set();
		// The handlers are attached only after color_panel_A.Set() has run, so the panel's l array
		// is read after that call. Labels 0 to 8 each get their own SetColor handler.
		color_panel_A.l[0].MouseDown += new MouseEventHandler(this.SetColor1);
		color_panel_A.l[1].MouseDown += new MouseEventHandler(this.SetColor2);
		color_panel_A.l[2].MouseDown += new MouseEventHandler(this.SetColor3);
		color_panel_A.l[3].MouseDown += new MouseEventHandler(this.SetColor4);
		color_panel_A.l[4].MouseDown += new MouseEventHandler(this.SetColor5);
		color_panel_A.l[5].MouseDown += new MouseEventHandler(this.SetColor6);
		color_panel_A.l[6].MouseDown += new MouseEventHandler(this.SetColor7);
		color_panel_A.l[7].MouseDown += new MouseEventHandler(this.SetColor8);
		color_panel_A.l[8].MouseDown += new MouseEventHandler(this.SetColor9);
		
		color_panel_A.l[10].MouseDown += new MouseEventHandler(this.ToggleData);
		color_panel_A.l[11].MouseDown += new MouseEventHandler(this.ABSOn);
		color_panel_A.l[12].MouseDown += new MouseEventHandler(this.TCOn);
		color_panel_A.l[13].MouseDown += new MouseEventHandler(this.PITOn);
		color_panel_A.l[14].MouseDown += new MouseEventHandler(this.DRSOn);
		color_panel_A.l[15].MouseDown += new MouseEventHandler(this.FLAGOn);
		color_panel_A.l[16].MouseDown += new MouseEventHandler(this.DRSZOn);
		// The DRSZ label keeps its handler but starts hidden.
		color_panel_A.l[16].Hide();
		//標籤名稱設定
		l.Name = "ManualHide";
		this.Update();

		//滑鼠點擊事件
		label.MouseDown += new MouseEventHandler(this.OnMouseDown);

		//保持物件存活
		GC.KeepAlive(this);
	}



	//當滑鼠按下事件
	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		//如果面板已經被顯示則離開
		if (color_panel_A.@base.Visible)
		{
			// If the panel is already open, a click does nothing, so its z-order and focus stay as
			// they are.
			GC.KeepAlive(this);
			return;
		}

		//顯示面板
		color_panel_A.@base.BringToFront();
		color_panel_A.@base.Show();
		// Focus is requested after Show, because a hidden control cannot take focus.
		color_panel_A.@base.Focus();
		GC.KeepAlive(this);
		return;
	}

}
