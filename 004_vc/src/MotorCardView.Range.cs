using System;
using System.Drawing;

public partial class MotorCardView
{
    /// <summary>
    /// The clutch-point switch turns the range slider and its value labels on or off (red strip
    /// when on, grey when off) and reports the change like a range change.
    /// </summary>
    private void onEnableRangeSlider()
    {
        bool enabled = CluthPointButton.GetValue();
        m_RangeSlider.Enabled = enabled;
        m_RangeSlider.SetStripColor(enabled ? Color.Red : Color.DarkGray);
        RangeSliderLeft_value.Enabled = enabled;
        RangeSliderRight_value.Enabled = enabled;
        raise_CluthPointLimitEvent();
    }

    private void onRangeLeftSliderChange(int value)
    {
        RangeSliderLeft_value.Text = Convert.ToString(value);
    }

    private void onRangeRightSliderChange(int value)
    {
        RangeSliderRight_value.Text = Convert.ToString(value);
    }
}
