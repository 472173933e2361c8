using System;
using System.Windows.Forms;

public partial class TrackBarA
{
    /// <summary>
    /// End of a drag: the slider's value goes into its slot of the base settings and is sent.
    /// </summary>
    public void MouseUp(object sender, MouseEventArgs e)
    {
        Module1.press = false;
        Cmotor_panel.SendFeature(this.index, Module1.PercentageToFeature(this.index, this.value));
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Typed value, in the unit the label shows. It is held inside the slider's range; text that is
    /// not a whole number leaves the setting as it was.
    /// </summary>
    public void OnLostFocus(object sender, EventArgs e)
    {
        this.textbox_panel.Hide();
        int feature;
        if (int.TryParse(this.textbox.Text, out feature))
        {
            int min = Module1.PercentageToFeature(this.index, 0.0);
            int max = Module1.PercentageToFeature(this.index, 1.0);
            feature = feature < min ? min : feature > max ? max : feature;
            this.value = Module1.FeatureToPercentage(this.index, feature);
            this.Move();
            Cmotor_panel.SendFeature(this.index, feature);
        }
        this.textbox.Text = "";
        System.GC.KeepAlive(this);
    }
}
