/*
 * Builds and switches the pedal settings page, with a small hover item type at the end. Set
 * creates one shared panel and lays out on it four pedal configuration blocks, three motor card
 * views, two light bar panels, three device title bars and the profile selector, then subscribes
 * this instance to their events. Almost all widgets are static, so every instance works on the
 * same single page, and Set must run before ShowContent or SetupP2000, SetupP1000 and SetupTB1
 * touch them. Each Setup method records the active device in currentPedalDevice, points the
 * profile list at that device's folder and restores its last profile name. ShowContent then hides
 * and shows widget groups for the chosen view. CitemI is a small item that highlights its label
 * while the mouse is over it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Policy;
using System.Windows.Forms;

public partial class Cpedal_panel
{
	/// <summary>
	/// Nine owner-drawn tooltips created in Set; only the first is given text there.
	/// </summary>
	public ToolTip[] tooltip;
	public Point location;
	public void Set()
	{
		// @base is static, so this attaches the single shared panel to whichever parent this
		// instance was given.
		this.parent.Controls.Add(Cpedal_panel.@base);
		Cpedal_panel.@base.Location = this.location;
		Cpedal_panel.@base.Size = new Size(1200, 700);
		// The four pedal blocks share y = 106 and sit at x 112, 486, 666 and 860, and each gets
		// its own index from 0 to 3. Each block must have location, parent, index and name set
		// before its Set call reads them.
		Cpedal_panel.clutch.location = new Point(112, 106);
		Cpedal_panel.clutch.parent = Cpedal_panel.@base;
		Cpedal_panel.clutch.index = 0;
		Cpedal_panel.clutch.name = Ct.str[14];
		Cpedal_panel.clutch.Set();
		Cpedal_panel.brake.location = new Point(486, 106);
		Cpedal_panel.brake.parent = Cpedal_panel.@base;
		Cpedal_panel.brake.index = 1;
		Cpedal_panel.brake.name = Ct.str[13];
		Cpedal_panel.brake.Set();
		Cpedal_panel.throttle.location = new Point(860, 106);
		Cpedal_panel.throttle.parent = Cpedal_panel.@base;
		Cpedal_panel.throttle.index = 2;
		Cpedal_panel.throttle.name = Ct.str[12];
		Cpedal_panel.throttle.Set();
		Cpedal_panel.handbrake.location = new Point(666, 106);
		Cpedal_panel.handbrake.parent = Cpedal_panel.@base;
		Cpedal_panel.handbrake.index = 3;
		Cpedal_panel.handbrake.name = Ct.str[15];
		Cpedal_panel.handbrake.Set();
		// The handbrake block starts hidden; only ShowContent(PedalContent.tb1) shows it again.
		Cpedal_panel.handbrake.base1.Hide();
		Cpedal_panel.clutch_cardview.title = Ct.str[285];
		// Each card view takes the same location as its pedal block so that the two overlap.
		// ShowContent shows one set or the other, never both.
		Cpedal_panel.clutch_cardview.Location = Cpedal_panel.clutch.location;
		Cpedal_panel.clutch_cardview.Setup(3);
		// Only the clutch card (Setup(3)) shows the range slider and its value labels; the brake
		// and throttle cards are set up without them.
		Cpedal_panel.clutch_cardview.m_RangeSlider.Show();
		Cpedal_panel.clutch_cardview.RangeSlider_title.Show();
		Cpedal_panel.clutch_cardview.RangeSliderLeft_value.Show();
		Cpedal_panel.clutch_cardview.RangeSliderRight_value.Show();
		Cpedal_panel.brake_cardview.title = Ct.str[284];
		Cpedal_panel.brake_cardview.Location = Cpedal_panel.brake.location;
		Cpedal_panel.brake_cardview.Setup(2);
		Cpedal_panel.throttle_cardview.title = Ct.str[283];
		Cpedal_panel.throttle_cardview.Location = Cpedal_panel.throttle.location;
		Cpedal_panel.throttle_cardview.Setup(1);
		// All three cards share one handler for value changes, game feedback settings and the
		// clutch point limit. Only the motor test event gets a separate handler for each pedal.
		Cpedal_panel.clutch_cardview.valueChangedEvent += new MotorCardView.valueChangedDelegate(this.OnValueChangedEvent);
		Cpedal_panel.clutch_cardview.MotorTestEvent += new MotorCardView.MotorTestButtonDelegate(this.OnCluthMotorTest);
		Cpedal_panel.brake_cardview.valueChangedEvent += new MotorCardView.valueChangedDelegate(this.OnValueChangedEvent);
		Cpedal_panel.brake_cardview.MotorTestEvent += new MotorCardView.MotorTestButtonDelegate(this.OnBrakeMotorTest);
		Cpedal_panel.throttle_cardview.valueChangedEvent += new MotorCardView.valueChangedDelegate(this.OnValueChangedEvent);
		Cpedal_panel.throttle_cardview.MotorTestEvent += new MotorCardView.MotorTestButtonDelegate(this.OnGasMotorTest);
		Cpedal_panel.clutch_cardview.gameFeedbackSettingEvent += new MotorCardView.GameFeedbackSettingDelegate(this.OnGameFeedbackSettingEvent);
		Cpedal_panel.brake_cardview.gameFeedbackSettingEvent += new MotorCardView.GameFeedbackSettingDelegate(this.OnGameFeedbackSettingEvent);
		Cpedal_panel.throttle_cardview.gameFeedbackSettingEvent += new MotorCardView.GameFeedbackSettingDelegate(this.OnGameFeedbackSettingEvent);
		Cpedal_panel.clutch_cardview.CluthPointLimitEvent += new MotorCardView.CluthPointLimitDelegate(this.OnCluthPointLimit);
		Cpedal_panel.brake_cardview.CluthPointLimitEvent += new MotorCardView.CluthPointLimitDelegate(this.OnCluthPointLimit);
		Cpedal_panel.throttle_cardview.CluthPointLimitEvent += new MotorCardView.CluthPointLimitDelegate(this.OnCluthPointLimit);
		// The left and right light panels differ only in bar size, colour rectangle, background
		// image and position. Both start red and take their mode from light_mode[0] and
		// light_mode[1] respectively.
		Cpedal_panel.left_light_panel.title = Ct.str[303];
		Cpedal_panel.left_light_panel.lightbar.Size = new Size(415, 44);
		Cpedal_panel.left_light_panel.lightbar.Location = new Point(37, 108);
		Cpedal_panel.left_light_panel.lightbar.SetColorRect(new Rectangle(10, 11, 395, 26));
		Cpedal_panel.left_light_panel.lightbar.SetColor(Color.Red);
		Cpedal_panel.left_light_panel.lightbar.SetBackgroundImage(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/light/bottom_bar.png");
		Cpedal_panel.left_light_panel.Location = new Point(133, 106);
		// Setup runs after the light bar is sized, placed and coloured, and before SetLightMode
		// and the event subscriptions.
		Cpedal_panel.left_light_panel.Setup();
		Cpedal_panel.left_light_panel.SetLightMode(this.light_mode[0]);
		Cpedal_panel.left_light_panel.brightnessChangedEvent += new LightBarPanel.BrightnessChangedDelegate(this.OnLeftBrightnessChangedEvent);
		Cpedal_panel.left_light_panel.colorChangedEvent += new LightBarPanel.ColorChangedDelegate(this.OnLeftColorChangedEvent);
		Cpedal_panel.left_light_panel.triggerChangedEvent += new LightBarPanel.TriggerChangedDelegate(this.OnLeftTriggerChangedEvent);
		Cpedal_panel.left_light_panel.modeChangedEvent += new LightBarPanel.ModeChangedDelegate(this.OnLeftModeChangedEvent);
		Cpedal_panel.left_light_panel.freqChangedEvent += new LightBarPanel.FreqChangedDelegate(this.OnLeftFreqChangedEvent);
		Cpedal_panel.right_light_panel.title = Ct.str[304];
		Cpedal_panel.right_light_panel.lightbar.Size = new Size(395, 52);
		Cpedal_panel.right_light_panel.lightbar.Location = new Point(45, 108);
		Cpedal_panel.right_light_panel.lightbar.SetColorRect(new Rectangle(41, 13, 334, 27));
		Cpedal_panel.right_light_panel.lightbar.SetColor(Color.Red);
		Cpedal_panel.right_light_panel.lightbar.SetBackgroundImage(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/light/top_bar.png");
		Cpedal_panel.right_light_panel.Location = new Point(676, 106);
		Cpedal_panel.right_light_panel.Setup();
		Cpedal_panel.right_light_panel.SetLightMode(this.light_mode[1]);
		Cpedal_panel.right_light_panel.brightnessChangedEvent += new LightBarPanel.BrightnessChangedDelegate(this.OnRightBrightnessChangedEvent);
		Cpedal_panel.right_light_panel.colorChangedEvent += new LightBarPanel.ColorChangedDelegate(this.OnRightColorChangedEvent);
		Cpedal_panel.right_light_panel.triggerChangedEvent += new LightBarPanel.TriggerChangedDelegate(this.OnRightTiggerChangedEvent);
		Cpedal_panel.right_light_panel.modeChangedEvent += new LightBarPanel.ModeChangedDelegate(this.OnRightModeChangedEvent);
		Cpedal_panel.right_light_panel.freqChangedEvent += new LightBarPanel.FreqChangedDelegate(this.OnRightFreqChangedEvent);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.clutch_cardview);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.brake_cardview);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.throttle_cardview);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.left_light_panel);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.right_light_panel);
		// Creates three calibration buttons that all sit at (350, 10) inside their own title bar.
		// Index 0 goes to the P2000 bar, 1 to the P1000 bar and 2 to the TB1 bar.
		for (int i = 0; i < 3; i++)
		{
			this.calibrationButton[i] = new MyLabelAP();
			this.calibrationButton[i].Location = new Point(350, 10);
			this.calibrationButton[i].Image = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/calibration_icon.png");
			this.calibrationButton[i].ForeColor = Color.Red;
			this.calibrationButton[i].Text = Ct.str[164];
			this.calibrationButton[i].Set();
			// The handler is attached to the button and to its inner label l, so a click on either
			// part opens calibration.
			this.calibrationButton[i].MouseDown += new MouseEventHandler(this.OnCalibrationButtonMouseDown);
			this.calibrationButton[i].l.MouseDown += new MouseEventHandler(this.OnCalibrationButtonMouseDown);
			// BringToFront runs before the button has a parent; once the button is added to a
			// title bar, its z-order there is decided by the order of Controls.Add.
			this.calibrationButton[i].BringToFront();
		}
		// All three title bars share the location (105, 38) and overlap. Which one is visible is
		// decided by ShowContent and SetupP1000.
		Cpedal_panel.p2000TitleBar.Location = new Point(105, 38);
		Cpedal_panel.p2000TitleBar.Size = new Size(522, 50);
		Cpedal_panel.p2000TitleBar.SetDeviceName("P2000");
		Cpedal_panel.p2000TitleBar.SetDeviceVersion("3600");
		Cpedal_panel.p2000TitleBar.SetDeviceImage(System.Windows.Forms.Application.StartupPath + "/images/pedal_iconA.png");
		Cpedal_panel.p2000TitleBar.Setup();
		Cpedal_panel.p2000TitleBar.Controls.Add(this.calibrationButton[0]);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.p2000TitleBar);
		Cpedal_panel.p1000TitleBar.Location = new Point(105, 38);
		// The P1000 bar is 1000 wide, against 522 for the others, to make room for the function
		// tab at x = 530, which is 476 wide.
		Cpedal_panel.p1000TitleBar.Size = new Size(1000, 50);
		Cpedal_panel.p1000TitleBar.SetDeviceName("P1000");
		Cpedal_panel.p1000TitleBar.SetDeviceVersion("3600");
		Cpedal_panel.p1000TitleBar.SetDeviceImage(System.Windows.Forms.Application.StartupPath + "/images/pedal_iconA.png");
		Cpedal_panel.p1000TitleBar.Setup();
		this.p1000PedalFunctionTab.Location = new Point(530, 5);
		this.p1000PedalFunctionTab.Size = new Size(476, 45);
		this.p1000PedalFunctionTab.Setup();
		Cpedal_panel.p1000TitleBar.Controls.Add(this.calibrationButton[1]);
		Cpedal_panel.p1000TitleBar.Controls.Add(this.p1000PedalFunctionTab);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.p1000TitleBar);
		Cpedal_panel.tb1TitleBar.Location = new Point(105, 38);
		Cpedal_panel.tb1TitleBar.Size = new Size(522, 50);
		Cpedal_panel.tb1TitleBar.SetDeviceName("TB1");
		Cpedal_panel.tb1TitleBar.SetDeviceVersion("V1.0.4");
		Cpedal_panel.tb1TitleBar.SetDeviceImage(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/TB1_Icon.png");
		Cpedal_panel.tb1TitleBar.Setup();
		Cpedal_panel.tb1TitleBar.Controls.Add(this.calibrationButton[2]);
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.tb1TitleBar);
		Cpedal_panel.setting.Size = new Size(40, 40);
		// Right-aligns the settings icon with a 20 pixel margin: width = -20 - 40 = -60, so x =
		// 1200 - 60 = 1140 on the 1200-wide panel, at y = 38.
		int width = -20 - Cpedal_panel.setting.Width;
		Point location = new Point(Cpedal_panel.@base.Width + width, 38);
		Cpedal_panel.setting.Location = location;
		Cpedal_panel.setting.BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/setting_icon_off.png");
		Cpedal_panel.@base.Controls.Add(Cpedal_panel.setting);
		// The title underline starts at x = 100, just left of the title bars, and runs 1100 pixels
		// to the panel's right edge.
		this.titleLine.Location = new Point(100, 88);
		this.titleLine.Size = new Size(1100, 2);
		this.titleLine.BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/info_lineA.png");
		Cpedal_panel.@base.Controls.Add(this.titleLine);
		Cpedal_panel.l1.Location = new Point(210, 120);
		Cpedal_panel.l1.Size = new Size(200, 380);
		Cpedal_panel.l1.BackgroundImage = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/handbrake.png");
		// Setting Parent adds l1 to @base's Controls in the same way as Controls.Add.
		Cpedal_panel.l1.Parent = Cpedal_panel.@base;
		// WorkerReportsProgress must be true, or ReportProgress calls inside UpdateDoWork would
		// throw instead of raising UpdateProgressChanged on the UI thread.
		this.update_worker.WorkerReportsProgress = true;
		this.update_worker.DoWork += new DoWorkEventHandler(this.UpdateDoWork);
		this.update_worker.ProgressChanged += new ProgressChangedEventHandler(this.UpdateProgressChanged);
		Cpedal_panel.pconfigurationA.location = new Point(112, 544);
		Cpedal_panel.pconfigurationA.parent = Cpedal_panel.@base;
		Cpedal_panel.pconfigurationA.Set();
		// A click on the selected profile item opens the profile dropdown through OnMouseDown.
		Cpedal_panel.pconfigurationA.confgs.itemA.@base.MouseDown += new MouseEventHandler(this.OnMouseDown);
		Cpedal_panel.force_panel_pedals.parent = Cpedal_panel.@base;
		Cpedal_panel.force_panel_pedals.Set();
		// The force panel is built but starts hidden, and it is the control that tooltip[0] is
		// attached to.
		Cpedal_panel.force_panel_pedals.@base.Hide();
		Cpedal_panel.force_setting.Set();
		Cpedal_panel.sensor_switch.Setup();
		// The sensor switch lives inside the brake block, not on @base, so it moves and hides with
		// that block. ShowContent shows it only for the p1000 view.
		Cpedal_panel.brake.@base.Controls.Add(Cpedal_panel.sensor_switch);
		ToolTip[] array = new ToolTip[9];
		this.tooltip = array;
		for (int j = 0; j < array.Length; j++)
		{
			this.tooltip[j] = new ToolTip();
			// OwnerDraw routes all painting to OnDraw. The very long AutoPopDelay keeps the tip
			// visible for as long as the pointer stays, and ShowAlways shows it even when the form
			// is not active.
			this.tooltip[j].OwnerDraw = true;
			this.tooltip[j].Draw += new DrawToolTipEventHandler(this.OnDraw);
			this.tooltip[j].ShowAlways = true;
			this.tooltip[j].InitialDelay = 100;
			this.tooltip[j].AutoPopDelay = 1000000000;
			this.tooltip[j].ReshowDelay = 100;
		}
		string toolTipText = Ct.str[252] + " ";
		this.tooltip[0].SetToolTip(Cpedal_panel.force_panel_pedals.@base, toolTipText);
		GC.KeepAlive(this);
	}
	/// <summary>
	/// Relabels the pedal blocks for the P2000, records it as the current device and reloads its
	/// profile list. Title bar visibility is left to ShowContent(PedalContent.p2000).
	/// </summary>
	public static void SetupP2000()
	{
		Cpedal_panel.throttle.SetName(Ct.str[12]);
		Cpedal_panel.brake.SetName(Ct.str[13]);
		Cpedal_panel.clutch.SetName(Ct.str[14]);
		Cpedal_panel.currentPedalDevice = PedalDevice.P2000;
		// inf_path must be set before Update so that the list is read from the P2000 folder under
		// the startup path.
		Cpedal_panel.pconfigurationA.confgs.inf_path = System.Windows.Forms.Application.StartupPath + "\\pedals\\P2000";
		Cpedal_panel.pconfigurationA.confgs.Update();
		// Restores the last profile chosen for this device. An empty name falls back to the
		// Ct.str[0] text, so the item is never left blank.
		if (Cpedal_panel.p2000CurrentProfile != "")
		{
			Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = Cpedal_panel.p2000CurrentProfile;
			return;
		}
		Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = Ct.str[0];
	}
	/// <summary>
	/// Same flow as SetupP2000, but with card-view strings as pedal names. It also switches the
	/// title bar itself, showing the P1000 bar and hiding the P2000 bar; the TB1 bar is not
	/// touched.
	/// </summary>
	public static void SetupP1000()
	{
		Cpedal_panel.throttle.SetName(Ct.str[283]);
		Cpedal_panel.brake.SetName(Ct.str[284]);
		Cpedal_panel.clutch.SetName(Ct.str[285]);
		Cpedal_panel.p2000TitleBar.Hide();
		Cpedal_panel.p1000TitleBar.Show();
		Cpedal_panel.currentPedalDevice = PedalDevice.P1000;
		Cpedal_panel.pconfigurationA.confgs.inf_path = System.Windows.Forms.Application.StartupPath + "\\pedals\\P1000";
		Cpedal_panel.pconfigurationA.confgs.Update();
		if (Cpedal_panel.p1000CurrentProfile != "")
		{
			Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = Cpedal_panel.p1000CurrentProfile;
			return;
		}
		Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = Ct.str[0];
	}
	/// <summary>
	/// Sets only the device, profile folder and profile name; it does not rename the pedals or
	/// change any visibility.
	/// </summary>
	public static void SetupTB1()
	{
		Cpedal_panel.currentPedalDevice = PedalDevice.TB1;
		Cpedal_panel.pconfigurationA.confgs.inf_path = System.Windows.Forms.Application.StartupPath + "\\pedals\\TB1";
		Cpedal_panel.pconfigurationA.confgs.Update();
		if (Cpedal_panel.tb1CurrentProfile != "")
		{
			Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = Cpedal_panel.tb1CurrentProfile;
			return;
		}
		Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text = Ct.str[0];
	}
	/// <summary>
	/// Switches the shared page between views by calling Show or Hide on each widget group. Values
	/// outside the five cases change nothing.
	/// </summary>
	public static void ShowContent(PedalContent content)
	{
		switch (content)
		{
		// P2000 shows the clutch, brake and throttle blocks plus the settings icon and force
		// controls. It hides the sensor switch and the pedal position selector.
		case PedalContent.p2000:
			Cpedal_panel.p2000TitleBar.Show();
			Cpedal_panel.p1000TitleBar.Hide();
			Cpedal_panel.tb1TitleBar.Hide();
			Cpedal_panel.clutch.base1.Show();
			Cpedal_panel.brake.base1.Show();
			Cpedal_panel.throttle.base1.Show();
			Cpedal_panel.handbrake.base1.Hide();
			Cpedal_panel.setting.Show();
			Cpedal_panel.clutch_cardview.Hide();
			Cpedal_panel.brake_cardview.Hide();
			Cpedal_panel.throttle_cardview.Hide();
			Cpedal_panel.left_light_panel.Hide();
			Cpedal_panel.right_light_panel.Hide();
			Cpedal_panel.sensor_switch.Hide();
			Cpedal_panel.force_setting.forceb.Show();
			Cforce_setting.l[1].Show();
			Cforce_setting.l[0].Show();
			Cpedal_panel.pconfigurationA.PedalPostion.Hide();
			break;
		// P1000 uses the same pedal blocks but swaps the settings icon and force controls for the
		// sensor switch and pedal position selector.
		case PedalContent.p1000:
			Cpedal_panel.p2000TitleBar.Hide();
			Cpedal_panel.p1000TitleBar.Show();
			Cpedal_panel.tb1TitleBar.Hide();
			Cpedal_panel.setting.Hide();
			Cpedal_panel.clutch.base1.Show();
			Cpedal_panel.brake.base1.Show();
			Cpedal_panel.throttle.base1.Show();
			Cpedal_panel.handbrake.base1.Hide();
			Cpedal_panel.clutch_cardview.Hide();
			Cpedal_panel.brake_cardview.Hide();
			Cpedal_panel.throttle_cardview.Hide();
			Cpedal_panel.left_light_panel.Hide();
			Cpedal_panel.right_light_panel.Hide();
			Cpedal_panel.sensor_switch.Show();
			Cpedal_panel.force_setting.forceb.Hide();
			Cforce_setting.l[1].Hide();
			Cforce_setting.l[0].Hide();
			Cpedal_panel.pconfigurationA.PedalPostion.Show();
			break;
		// The motor view replaces the pedal blocks with the three card views at the same
		// positions. It does not change the sensor switch, the force labels or the pedal position
		// selector, so these keep whatever state the previous view gave them.
		case PedalContent.p1000_motor:
			Cpedal_panel.p2000TitleBar.Hide();
			Cpedal_panel.p1000TitleBar.Show();
			Cpedal_panel.tb1TitleBar.Hide();
			Cpedal_panel.setting.Hide();
			Cpedal_panel.clutch.base1.Hide();
			Cpedal_panel.brake.base1.Hide();
			Cpedal_panel.throttle.base1.Hide();
			Cpedal_panel.handbrake.base1.Hide();
			Cpedal_panel.clutch_cardview.Show();
			Cpedal_panel.brake_cardview.Show();
			Cpedal_panel.throttle_cardview.Show();
			Cpedal_panel.left_light_panel.Hide();
			Cpedal_panel.right_light_panel.Hide();
			Cpedal_panel.force_setting.forceb.Hide();
			break;
		// The light view hides the pedal blocks and card views and shows both light panels. The
		// force button, force labels, sensor switch and pedal position selector keep their
		// previous state.
		case PedalContent.p1000_light:
			Cpedal_panel.p2000TitleBar.Hide();
			Cpedal_panel.p1000TitleBar.Show();
			Cpedal_panel.tb1TitleBar.Hide();
			Cpedal_panel.setting.Hide();
			Cpedal_panel.clutch.base1.Hide();
			Cpedal_panel.brake.base1.Hide();
			Cpedal_panel.throttle.base1.Hide();
			Cpedal_panel.handbrake.base1.Hide();
			Cpedal_panel.clutch_cardview.Hide();
			Cpedal_panel.brake_cardview.Hide();
			Cpedal_panel.throttle_cardview.Hide();
			Cpedal_panel.left_light_panel.Show();
			Cpedal_panel.right_light_panel.Show();
			break;
		// TB1 shows only its title bar and the handbrake block from the pedal widgets.
		case PedalContent.tb1:
			Cpedal_panel.p2000TitleBar.Hide();
			Cpedal_panel.p1000TitleBar.Hide();
			Cpedal_panel.tb1TitleBar.Show();
			Cpedal_panel.setting.Hide();
			Cpedal_panel.clutch.base1.Hide();
			Cpedal_panel.brake.base1.Hide();
			Cpedal_panel.throttle.base1.Hide();
			Cpedal_panel.handbrake.base1.Show();
			Cpedal_panel.clutch_cardview.Hide();
			Cpedal_panel.brake_cardview.Hide();
			Cpedal_panel.throttle_cardview.Hide();
			Cpedal_panel.left_light_panel.Hide();
			Cpedal_panel.right_light_panel.Hide();
			break;
		}
	}
	/// <summary>
	/// Opens the profile dropdown: it is given the selected item's text first, then raised, shown
	/// and focused so it takes keyboard input.
	/// </summary>
	public void OnMouseDown(object sender, MouseEventArgs e)
	{
		Cpedal_panel.pconfigurationA.confgs.@base.Text = Cpedal_panel.pconfigurationA.confgs.itemA.textl.Text;
		Cpedal_panel.pconfigurationA.confgs.@base.BringToFront();
		Cpedal_panel.pconfigurationA.confgs.@base.Show();
		Cpedal_panel.pconfigurationA.confgs.@base.Focus();
		GC.KeepAlive(this);
	}
	/// <summary>
	/// Paints a tooltip. The BackColor is set on the sender before DrawBackground so that the fill
	/// uses the dark grey (54, 54, 54). The text is then drawn in light grey at a 2, 1 offset from
	/// the corner.
	/// </summary>
	public void OnDraw(object sender, DrawToolTipEventArgs e)
	{
		// A new Font object is created on every draw.
		Font font = new Font("Source Han Sans SC Normal", 10f);
		Color color = Color.FromArgb(54, 54, 54);
		((ToolTip)sender).BackColor = color;
		e.DrawBackground();
		e.DrawBorder();
		Point point = new Point(2, 1);
		PointF drawPoint = point;
		e.Graphics.DrawString(e.ToolTipText, font, Brushes.LightGray, drawPoint);
		GC.KeepAlive(this);
	}
	/// <summary>
	/// Shared by all three calibration buttons. It ignores sender and picks the calibration screen
	/// from currentPedalDevice, so the buttons depend on a SetupP2000, SetupP1000 or SetupTB1 call
	/// having been made first.
	/// </summary>
	public void OnCalibrationButtonMouseDown(object sender, MouseEventArgs e)
	{
		// Each branch acts only when that device's title bar reports CONNECTED; otherwise, or when
		// the device is None, the click does nothing.
		if (Cpedal_panel.currentPedalDevice == PedalDevice.TB1)
		{
			if (Cpedal_panel.tb1TitleBar.GetConnectionState() == ConnectState.CONNECTED)
			{
				CalibrationTB1.@base.BringToFront();
				CalibrationTB1.ShowNoticeAnimation();
			}
		}
		else if (Cpedal_panel.currentPedalDevice == PedalDevice.P2000)
		{
			if (Cpedal_panel.p2000TitleBar.GetConnectionState() == ConnectState.CONNECTED)
			{
				CcalibrationPedal.@base.BringToFront();
				CcalibrationPedal.ShowNoticeAnimation();
			}
		}
		else if (Cpedal_panel.currentPedalDevice == PedalDevice.P1000 && Cpedal_panel.p1000TitleBar.GetConnectionState() == ConnectState.CONNECTED)
		{
			CalibrationP1000.@base.BringToFront();
			CalibrationP1000.ShowNoticeAnimation();
		}
	}
	/// <summary>
	/// Instance widgets: the P1000 function tab, the three calibration buttons and the title
	/// underline. They are created here and filled in by Set.
	/// </summary>
	public PedalFunctionTab p1000PedalFunctionTab = new PedalFunctionTab();
	public MyLabelAP[] calibrationButton = new MyLabelAP[3];
	public System.Windows.Forms.Label titleLine = new System.Windows.Forms.Label();
	public System.Windows.Forms.Control parent = new Control();
	public BackgroundWorker reading_worker = new BackgroundWorker();
	/// <summary>
	/// Drives UpdateDoWork and UpdateProgressChanged, which are wired in Set.
	/// </summary>
	public BackgroundWorker update_worker = new BackgroundWorker();
	/// <summary>
	/// Static widgets shared by every instance. Because they exist only once, the static Setup and
	/// ShowContent methods can reach them without an instance.
	/// </summary>
	public static MyPanel @base = new MyPanel();
	public static MyLabel l1 = new MyLabel();
	public static Cpedal_configuraton clutch = new Cpedal_configuraton();
	public static Cpedal_configuraton brake = new Cpedal_configuraton();
	public static Cpedal_configuraton throttle = new Cpedal_configuraton();
	public static Cpedal_configuraton handbrake = new Cpedal_configuraton();
	public static MotorCardView clutch_cardview = new MotorCardView();
	public static MotorCardView brake_cardview = new MotorCardView();
	public static MotorCardView throttle_cardview = new MotorCardView();
	public static LightBarPanel left_light_panel = new LightBarPanel();
	public static LightBarPanel right_light_panel = new LightBarPanel();
	public static DeviceTitleBar tb1TitleBar = new DeviceTitleBar();
	public static DeviceTitleBar p2000TitleBar = new DeviceTitleBar();
	public static DeviceTitleBar p1000TitleBar = new DeviceTitleBar();
	public static MyLabel setting = new MyLabel();
	/// <summary>
	/// Last profile name per device, read by the matching Setup method. An empty string means no
	/// profile is remembered and the Ct.str[0] text is shown instead.
	/// </summary>
	public static string p2000CurrentProfile = "";
	public static string p1000CurrentProfile = "";
	public static string tb1CurrentProfile = "";
	public static CpconfigurationA pconfigurationA = new CpconfigurationA();
	public static Cforce_panel_pedals force_panel_pedals = new Cforce_panel_pedals();
	public static Cforce_setting force_setting = new Cforce_setting();
	public static SensorSwitch sensor_switch = new SensorSwitch();
	/// <summary>
	/// Starts as None, which makes calibration clicks do nothing until one of the Setup methods
	/// records a device.
	/// </summary>
	public static PedalDevice currentPedalDevice = PedalDevice.None;
}
public partial class CitemI
{
	public Control parent = new Control();
	public Point location;
	public ComboLabelC @base = new ComboLabelC();
	public int index = 0;
	/// <summary>
	/// Places the 21 by 13 item at location and wires hover and click handling. Calling Set again
	/// would subscribe the handlers again.
	/// </summary>
	public void Set()
	{
		this.parent.Controls.Add(this.@base);
		this.@base.Location = this.location;
		this.@base.Size = new Size(21, 13);
		this.@base.MouseEnter += new EventHandler(this.OnMouseEnter);
		this.@base.MouseLeave += new EventHandler(this.OnMouseLeave);
		this.@base.MouseDown += new MouseEventHandler(this.OnMouseDown);
		GC.KeepAlive(this);
	}
	/// <summary>
	/// Highlights the item with grey (71, 71, 71) while the pointer is over it; OnMouseLeave makes
	/// the background transparent again.
	/// </summary>
	public void OnMouseEnter(object sender, EventArgs e)
	{
		Color backColor = Color.FromArgb(71, 71, 71);
		this.@base.BackColor = backColor;
		GC.KeepAlive(this);
	}
	public void OnMouseLeave(object sender, EventArgs e)
	{
		Color backColor = Color.Transparent;
		this.@base.BackColor = backColor;
		GC.KeepAlive(this);
	}
}
