/*
 * Shows a 160x24 image strip with two captions. Pressing the strip or the force caption calls
 * SetValue(0); pressing the angle caption calls SetValue(1). Each press also passes the chosen
 * value to Module1.Log.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class SensorSwitch : Label
{
	public void Setup()
	{
		this.Size = new Size(160, 24);
		base.Location = new Point(85, 16);
		base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/force_sensor.png");

		this.lbl_force.Location = new Point(35, 3);
		this.lbl_force.Size = new Size(54, 24);
		this.lbl_force.Font = new Font("Source Han Sans SC Normal", 7.5F);
		// The force caption is drawn at alpha 100 and the angle caption at 25, so the force side
		// starts brighter; nothing here changes either alpha after a click.
		this.lbl_force.ForeColor = Color.FromArgb(100, Color.White);
		this.lbl_force.Text = Ct.str[293];

		this.lbl_angle.Location = new Point(110, 3);
		this.lbl_angle.Size = new Size(47, 24);
		this.lbl_angle.Font = new Font("Source Han Sans SC Normal", 7.5F);
		this.lbl_angle.ForeColor = Color.FromArgb(25, Color.White);
		this.lbl_angle.Text = Ct.str[294];

		this.Controls.Add(this.lbl_force);
		this.Controls.Add(this.lbl_angle);

		// 鼠标事件注册
		this.MouseDown += new MouseEventHandler(this.OnMouseDownForce);
		// The caption is a child control covering part of the strip, so it needs its own handler,
		// or presses on it would not reach the strip's handler.
		this.lbl_force.MouseDown += new MouseEventHandler(this.OnMouseDownForce);

		this.lbl_angle.MouseDown += new MouseEventHandler(this.OnMouseDownAngle);
	}
	private void OnMouseDownForce(object sender, MouseEventArgs e)
	{
		this.SetValue(0);
		Module1.Log("value = " + Convert.ToString(0));
	}

	private void OnMouseDownAngle(object sender, MouseEventArgs e)
	{
		this.SetValue(1);
		Module1.Log("value = " + Convert.ToString(1));
	}

	private void OnMouseDownMixtrue(object sender, MouseEventArgs e)
	{
		this.SetValue(2);
		Module1.Log("value = " + Convert.ToString(2));
	}

	private MyLabel lbl_force = new MyLabel();

	private MyLabel lbl_angle = new MyLabel();
}
