using System;
using System.Drawing;
using System.Windows.Forms;

public partial class SensorSwitch
{
	private int value = 0;

	/// <summary>
	/// 0 pressure/force, 1 angle, 2 mixture: shows the choice and sends it to the P1000.
	/// </summary>
	public unsafe void SetValue(int value)
	{
		this.ShowValue(value);
		Module1.SendPedalCommandP1000(Module1.pedal, (byte)value);
	}

	public int GetValue()
	{
		return this.value;
	}

	/// <summary>
	/// Marks the selected sensor (alpha 100, the other 25; mixture has no label of its own) without
	/// sending anything; the pedal worker calls it with what the P1000 reports.
	/// </summary>
	public void ShowValue(int value)
	{
		this.value = value;
		this.lbl_force.ForeColor = Color.FromArgb(value == 0 ? 100 : 25, Color.White);
		this.lbl_angle.ForeColor = Color.FromArgb(value == 1 ? 100 : 25, Color.White);
	}
}
