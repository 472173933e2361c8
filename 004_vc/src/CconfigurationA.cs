/*
 * Builds one settings page of nine labelled slider bars under three headings and keeps the bars in
 * step with a raw configuration array. The constructor creates every control and sets a default
 * page position. SetConfigurationA then sizes the page panel, attaches it to the given control,
 * places the headings and configures each bar before calling its SetTrackBarA. UpdateFeatures
 * later reads each bar's slot from the array through the bar's index, converts it with
 * Module1.FeatureToPercentage, and calls Move on every bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class CconfigurationA
{
    public MyPanel configurationA;
    public MyLabel basic;
    public TrackBarA total_force;
    public TrackBarA smooth_level;
    public TrackBarA wheel_speed;
    public TrackBarA wheel_spring;
    public TrackBarA wheel_damper;
    public TrackBarA wheel_friction;
    public TrackBarA wheel_inertia;
    public TrackBarA interpolation_level;
    public MyLabel vehicle;
    public TrackBarA suspension;
    public MyLabel pro;
    /// <summary>
    /// Top-left of the page inside the control passed to SetConfigurationA; it starts at (343, 105)
    /// and only takes effect if changed before that call.
    /// </summary>
    public System.Drawing.Point location;
    /// <summary>
    /// UpdateFeatures reads the index values assigned here, so this runs first; sender becomes the
    /// page's parent.
    /// </summary>
    public void SetConfigurationA(System.Windows.Forms.Control sender)
    {
        configurationA.Location = location;
        // The page is 842 by 360 pixels, the 830 by 350 area plus 12 and 10.
        configurationA.Size = new Size(830 + 12, 350 + 10);
        sender.Controls.Add(configurationA);
        configurationA.Controls.Add(basic);
        configurationA.Controls.Add(vehicle);
        configurationA.Controls.Add(pro);
        basic.Text = Ct.str[74];
        // Left column at x 0: this heading at y 15 over total_force and smooth_level, then the
        // vehicle heading at y 196 over wheel_speed and suspension. Right column at x 422–423: the
        // pro heading over five bars spaced 60 pixels apart from y 60.
        basic.Location = new Point(0, 15);
        basic.ForeColor = Color.White;
        basic.AutoSize = true;
        basic.Font = new System.Drawing.Font("Source Han Sans SC Medium", 12);
        vehicle.Text = Ct.str[75];
        vehicle.Location = new Point(0, 196);
        vehicle.ForeColor = Color.White;
        vehicle.AutoSize = true;
        vehicle.Font = new System.Drawing.Font("Source Han Sans SC Medium", 12);
        pro.Text = Ct.str[76];
        pro.Location = new Point(423, 15);
        pro.ForeColor = Color.White;
        pro.Font = new System.Drawing.Font("Source Han Sans SC Medium", 12);
        // A bar's str is two strings on separate lines plus a last line holding one space;
        // suspension and interpolation_level use a single string instead.
        total_force.str = Ct.str[219] + "\n" + Ct.str[220] + "\n" + " ";
        total_force.text = Ct.str[61];
        total_force.location = new Point(0, 60);
        // total_force is the only bar drawn with the trackbarB images; every other bar uses
        // trackbarA.
        total_force.png1 = "trackbarB1";
        total_force.png2 = "trackbarB2";
        total_force.png3 = "trackbarB3";
        // index is the bar's slot in the array read by UpdateFeatures; the slots used are 1 to 7,
        // 13 and 14, so that array needs at least 15 entries.
        total_force.index = 1;
        total_force.SetTrackBarA(configurationA);
        smooth_level.str = Ct.str[221] + "\n" + Ct.str[222] + "\n" + " ";
        smooth_level.text = Ct.str[77];
        smooth_level.location = new Point(0, 120);
        smooth_level.png1 = "trackbarA1";
        smooth_level.png2 = "trackbarA2";
        smooth_level.png3 = "trackbarA3";
        smooth_level.index = 2;
        smooth_level.SetTrackBarA(configurationA);
        wheel_speed.str = Ct.str[236] + "\n" + Ct.str[237] + "\n" + " ";
        wheel_speed.text = Ct.str[78];
        wheel_speed.location = new Point(0, 240);
        wheel_speed.png1 = "trackbarA1";
        wheel_speed.png2 = "trackbarA2";
        wheel_speed.png3 = "trackbarA3";
        wheel_speed.index = 3;
        wheel_speed.SetTrackBarA(configurationA);
        suspension.str = Ct.str[238];
        suspension.text = Ct.str[79];
        suspension.location = new Point(0, 300);
        suspension.png1 = "trackbarA1";
        suspension.png2 = "trackbarA2";
        suspension.png3 = "trackbarA3";
        suspension.index = 13;
        suspension.SetTrackBarA(configurationA);
        wheel_spring.str = Ct.str[225] + "\n" + Ct.str[226] + "\n" + " ";
        wheel_spring.text = Ct.str[80];
        wheel_spring.location = new Point(422, 60);
        wheel_spring.png1 = "trackbarA1";
        wheel_spring.png2 = "trackbarA2";
        wheel_spring.png3 = "trackbarA3";
        wheel_spring.index = 4;
        wheel_spring.SetTrackBarA(configurationA);
        wheel_damper.str = Ct.str[227] + "\n" + Ct.str[228] + "\n" + " ";
        wheel_damper.text = Ct.str[81];
        wheel_damper.location = new Point(422, 120);
        wheel_damper.png1 = "trackbarA1";
        wheel_damper.png2 = "trackbarA2";
        wheel_damper.png3 = "trackbarA3";
        wheel_damper.index = 5;
        wheel_damper.SetTrackBarA(configurationA);
        wheel_friction.str = Ct.str[229] + "\n" + Ct.str[230] + "\n" + " ";
        wheel_friction.text = Ct.str[82];
        wheel_friction.location = new Point(422, 180);
        wheel_friction.png1 = "trackbarA1";
        wheel_friction.png2 = "trackbarA2";
        wheel_friction.png3 = "trackbarA3";
        // wheel_friction takes slot 7 and wheel_inertia slot 6, so slot order differs from
        // on-screen order.
        wheel_friction.index = 7;
        wheel_friction.SetTrackBarA(configurationA);
        wheel_inertia.str = Ct.str[223] + "\n" + Ct.str[224] + "\n" + " ";
        wheel_inertia.text = Ct.str[83];
        wheel_inertia.location = new Point(422, 240);
        wheel_inertia.png1 = "trackbarA1";
        wheel_inertia.png2 = "trackbarA2";
        wheel_inertia.png3 = "trackbarA3";
        wheel_inertia.index = 6;
        wheel_inertia.SetTrackBarA(configurationA);
        interpolation_level.str = Ct.str[239];
        interpolation_level.text = Ct.str[84];
        interpolation_level.location = new Point(422, 300);
        interpolation_level.png1 = "trackbarA1";
        interpolation_level.png2 = "trackbarA2";
        interpolation_level.png3 = "trackbarA3";
        interpolation_level.index = 14;
        interpolation_level.SetTrackBarA(configurationA);
        GC.KeepAlive(this);
    }
    /// <summary>
    /// configuration carries no length and each index is used unchecked, so the caller must supply
    /// at least 15 ints because slot 14 is read.
    /// </summary>
    public unsafe void UpdateFeatures(int* configuration)
    {
        int idx;
        idx = this.total_force.index;
        // Example: total_force has index 1, so its value becomes FeatureToPercentage(1,
        // configuration[1]); the slot number is passed along with the raw value.
        this.total_force.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.smooth_level.index;
        this.smooth_level.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.wheel_speed.index;
        this.wheel_speed.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.suspension.index;
        this.suspension.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.wheel_spring.index;
        this.wheel_spring.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.wheel_damper.index;
        this.wheel_damper.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.wheel_friction.index;
        this.wheel_friction.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.wheel_inertia.index;
        this.wheel_inertia.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        idx = this.interpolation_level.index;
        this.interpolation_level.value = Module1.FeatureToPercentage(idx, configuration[idx]);
        // All nine values are assigned first, then Move is called on each bar in the same order.
        this.total_force.Move();
        this.smooth_level.Move();
        this.wheel_speed.Move();
        this.suspension.Move();
        this.wheel_spring.Move();
        this.wheel_damper.Move();
        this.wheel_friction.Move();
        this.wheel_inertia.Move();
        this.interpolation_level.Move();
        GC.KeepAlive(this);
    }

	/// <summary>
	/// Creates every control but sets none of their looks or positions; those come only from
	/// SetConfigurationA.
	/// </summary>
	public CconfigurationA ()
	{
		configurationA = new MyPanel();
		basic = new MyLabel();
		total_force = new TrackBarA();
		smooth_level = new TrackBarA();
		wheel_speed = new TrackBarA();
		wheel_spring = new TrackBarA();
		wheel_damper = new TrackBarA();
		wheel_friction = new TrackBarA();
		wheel_inertia = new TrackBarA();
		interpolation_level = new TrackBarA();
		vehicle = new MyLabel();
		suspension = new TrackBarA();
		pro = new MyLabel();
		location = new System.Drawing.Point(343, 105);
	}
}
