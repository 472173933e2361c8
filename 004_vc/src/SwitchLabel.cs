/*
 * A WinForms label that draws a rounded background, holds an icon label on the left and an on/off
 * switch label on the right, and paints its own text. Set must run once before use: it sizes the
 * control from the measured text, builds the background and loads the switch images that SetValue
 * later swaps. Clicks on either child label are raised as this control's Click; SetValue and
 * GetValue hold the boolean state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// 自定义组件SwitchLabel
/// 继承Label文本控件进行个性化组件设计
/// </summary>
public partial class SwitchLabel : Label
{
	/// <summary>
	/// Used by OnPaint for the text, while ForeColor fills the background.
	/// </summary>
	public Color textColor;
	public readonly Label image;
	public readonly Label switch_button;

	private bool value;

	private Image img_on;

	private Image img_off;

	//设置组件大小和样式
	public void Set()
	{
		this.DoubleBuffered = true;
		this.ResizeRedraw = true;
		this.AutoSize = false;
		this.BackgroundImageLayout = ImageLayout.Stretch;
		this.Font = new Font("Source Han Sans SC Medium", 10.5f);
		Color color = this.ForeColor;
		// The background is built at the size before the lines below resize the control, and
		// Stretch scales it to fit.
		BackgroundImage = SetBackground(4, this.Width, this.Height, color);
		Size size = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
		this.Size = size;
		// The extra 80 pixels leave room for the 30-pixel icon at x 8 and the switch on the right.
		this.Width = this.Width + 80;
		this.Height = 34;
		image.AutoSize = false;
		Size size1 = new Size(30, 30);
		image.Size = size1;
		Point point = new Point(8, 1);
		image.Location = point;
		this.Controls.Add(image);
		//开关
		img_on = new Bitmap(Application.StartupPath + "/images/on_icon.png");
		img_off = new Bitmap(Application.StartupPath + "/images/off_icon.png");
		Color switchColor = Color.Transparent;
		switch_button.BackColor = switchColor;
		switch_button.BackgroundImageLayout = ImageLayout.Center;
		int xValue = -48 - image.Width;
		// With text 100 wide, Width is 180, so the switch sits at x 180 - 48 - 30 = 102.
		Point point1 = new Point(this.Width + xValue, 6);
		switch_button.Location = point1;
		if (value) {
			switch_button.BackgroundImage = img_on;
		}
		else {
			switch_button.BackgroundImage = img_off;
		}
		this.Controls.Add(switch_button);
		//添加事件
		image.Click += ControlClick;
		switch_button.Click += ControlClick;
	}
	//设置Value
	public void SetValue(bool val)
	{
		// If Set has not run yet, both images are null and the switch shows no image.
		value = val;
		if (val) {
			switch_button.BackgroundImage = img_on;
		}
		else {
			switch_button.BackgroundImage = img_off;
		}
	}
	//获取Value
	public bool GetValue()
	{
		return value;
	}
	/// <summary>
	///     设置背景图
	/// </summary>
	/// <param name="radius">圆角半径</param>
	/// <returns>图片</returns>
	private Bitmap SetBackground(int radius, int width, int height, Color color)
	{
		// Reads the control's current size, not the width and height arguments; at radius 4 and
		// 180x34 it fills a 178x32 shape with 8x8 corner arcs.
		int num = this.Height - 2;
		int width1 = this.Width - 2;
		Point point = new Point(radius, 0);
		int num1 = width1 - radius;
		Point point1 = new Point(num1, 0);
		Point point2 = new Point(width1, radius);
		int num2 = num - radius;
		Point point3 = new Point(width1, num2);
		Point point4 = new Point(num1, num);
		Point point5 = new Point(radius, num);
		Point point6 = new Point(0, num2);
		Point point7 = new Point(0, radius);
		Bitmap bitmap = new Bitmap(this.Width, this.Height);
		Graphics graphic = Graphics.FromImage(bitmap);
		graphic.SmoothingMode = SmoothingMode.HighQuality;
		GraphicsPath path = new GraphicsPath();
		path.AddArc(0, 0, radius * 2, radius * 2, 180, 90);
		path.AddLine(point, point1);
		int num3 = width1 - radius * 2;
		path.AddArc(num3, 0, radius * 2, radius * 2, 270, 90);
		path.AddLine(point2, point3);
		int num4 = num - radius * 2;
		path.AddArc(num3, num4, radius * 2, radius * 2, 0, 90);
		path.AddLine(point4, point5);
		path.AddArc(0, num4, radius * 2, radius * 2, 90, 90);
		path.AddLine(point6, point7);
		graphic.FillPath(new SolidBrush(color), path);
		graphic.Dispose();
		return bitmap;
	}
	//触发点击事件
	private void ControlClick(object sender, EventArgs e)
	{
		// Only forwards the click and does not toggle value.
		OnClick(e);
	}
	//绘制
	protected override void OnPaint(PaintEventArgs e)
	{
		Size size= System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
		// x 42 clears the icon; y centres the text on 17, half the fixed height of 34.
		Point point=new Point(42, 17 - size.Height / 2);
		System.Drawing.PointF pointf=(System.Drawing.PointF)point;
		e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.textColor), pointf, System.Drawing.StringFormat.GenericTypographic);
	}
	protected override void OnMouseClick(MouseEventArgs e)
	{
		// Base is not called, so MouseClick handlers are not raised.
		Focus();
	}
	protected override void Dispose(bool disposing)
	{
		if (disposing) {
			// The nested finally blocks dispose both child labels even if an earlier dispose
			// throws.
			try {
				base.Dispose(true);
			}
			finally {
				try {
					switch_button.Dispose();
				}
				finally {
					image.Dispose();
				}
			}
		}
		else {
			base.Dispose(false);
		}
	}
}
