/*
 * Builds a fixed-size panel for configuring a light bar: a mode selector, brightness box and
 * slider, colour slider and swatch, frequency combo, rainbow, gas and brake switches, plus a
 * feedback frame with ABS, TC and delay controls that slides up and down. Setup must run once,
 * after title is set, because it reads title, creates every child control and subscribes the
 * private handlers. User input goes to those handlers, which update the preview lightbar or the
 * paired control and then re-raise it through the public events. SetLightMode shows the control
 * groups that suit a mode and moves the selector to match, while OnLightModeChangedEvent turns the
 * selector index and rainbow switch back into a mode.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

public class LightBarPanel : Panel
{
    /// <summary>
    /// Each public event is raised only from the private handlers below, after the panel's own
    /// preview and paired controls have been updated; every raise uses ?.Invoke, so having no
    /// subscribers is allowed.
    /// </summary>
    public delegate void BrightnessChangedDelegate(int value);
    public event BrightnessChangedDelegate brightnessChangedEvent;

    public delegate void ColorChangedDelegate(Color color);
    public event ColorChangedDelegate colorChangedEvent;

    /// <summary>
    /// The int passed here is a bit mask built in OnGameFeedbackSettingChanged: 1 for ABS, 2 for
    /// TC, 4 for gas, 8 for brake.
    /// </summary>
    public delegate void TriggerChangedDelegate(int trigger);
    public event TriggerChangedDelegate triggerChangedEvent;

    public delegate void ModeChangedDelegate(LightBarMode mode);
    public event ModeChangedDelegate modeChangedEvent;

    public delegate void FreqChangedDelegate(int freq);
    public event FreqChangedDelegate freqChangedEvent;
    /// <summary>
    /// Read only once, by Setup, into the heading label, so changing it after Setup has no visible
    /// effect.
    /// </summary>
    public string title;

    /// <summary>
    /// Despite its name it gets four state texts; SetLightMode maps Single, Pulse, Cycle or Snake,
    /// and Feedback to indices 0, 1, 2 and 3.
    /// </summary>
    public ThreeStateSwitch three_state_switch = new ThreeStateSwitch();
    /// <summary>
    /// Only meaningful at selector index 2, where off gives Cycle and on gives Snake.
    /// </summary>
    public SwitchLabel rainbow_mode = new SwitchLabel();
    public LightBar lightbar = new LightBar();

    public PictureBox bottom_bar_gif = new PictureBox();

    public SimpleSwitchButton absButton = new SimpleSwitchButton();
    public SimpleSwitchButton tcButton = new SimpleSwitchButton();

    public EditBox brightness_value = new EditBox();
    public Slider brightness_slider = new Slider();

    public ColorSlider color_slider = new ColorSlider();

    public ComboBoxSmall freq_combo = new ComboBoxSmall();

    /// <summary>
    /// Shown only in Feedback mode; they feed bits 4 and 8 of the trigger mask.
    /// </summary>
    public SimpleSwitchButton PeadGas_combo = new SimpleSwitchButton();
    public SimpleSwitchButton PeadBrake_combo = new SimpleSwitchButton();

    public MyLabel color_value = new MyLabel();

    /// <summary>
    /// Holds the brightness, frequency, colour, rainbow and gas/brake controls; it is added to the
    /// panel last, which puts it behind the feedback frame when that frame slides up over it.
    /// </summary>
    private MyPanel light_frame = new MyPanel();

    //brightness
    private Label brightness_pic = new Label();
    private MyLabel brightness_name = new MyLabel();

    //color
    private Label color_pic = new Label();
    private MyLabel color_name = new MyLabel();



    //
    //motor
    //
    private MyPanel feedback_frame = new MyPanel();
    private MyPanel feedback_frame_bottom = new MyPanel();
    private MyLabel feedback_frame_title = new MyLabel();
    private MyLabel feedback_frame_arrow = new MyLabel();
    private MyLabel feedback_arrow = new MyLabel();

    private Label delay_pic = new Label();
    private MyLabel delay_name = new MyLabel();
    private EditBox delay_value = new EditBox();
    private Slider delay_slider = new Slider();

    public void Setup()
    {
        // Double buffering and redraw on resize reduce flicker while the feedback frame is moved
        // and repainted step by step.
        DoubleBuffered = true;
        ResizeRedraw = true;

        Size = new Size(500, 432);
        BackColor = Color.Transparent;
        BackgroundImageLayout = ImageLayout.Stretch;
        // Images are loaded from files relative to the application folder; the Bitmap constructor
        // throws if a file is missing, so Setup fails partway.
        BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/bg.png");

        // title
        Label name = new Label();
        name.Text = title;
        name.Location = new Point(32, 44);
        name.AutoSize = true;
        name.Font = new Font("Source Han Sans SC Medium", 18f);
        name.ForeColor = Color.White;
        Controls.Add(name);

        three_state_switch.state1Text = Ct.str[305];
        three_state_switch.state2Text = Ct.str[306];
        three_state_switch.state3Text = Ct.str[307];
        three_state_switch.state4Text = Ct.str[319];
        three_state_switch.Location = new Point(230, 48);
        three_state_switch.Size = new Size(251, 27);
        three_state_switch.Setup();
        // The handler is attached after Setup, so configuring the switch does not trigger a mode
        // change.
        three_state_switch.valueChangedEvent += OnLightModeChangedEvent;
        Controls.Add(three_state_switch);

        // The preview starts red and pulsing; the selector is not moved here, so it matches the
        // preview only once SetLightMode is called.
        lightbar.SetColor(Color.Red);
        lightbar.SetMode(LightBarMode.Pulse);
        Controls.Add(lightbar);

        //
        //  brightness
        //
        brightness_pic.Size = new Size(14, 14);
        brightness_pic.Location = new Point(13, 21);
        brightness_pic.AutoSize = false;
        brightness_pic.Font = new Font("Source Han Sans SC Medium", 14f);
        brightness_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/brightness.png");
        light_frame.Controls.Add(brightness_pic);

        brightness_name.Text = Ct.str[308];
        // The label sits 6 pixels above the icon's top to line up the text: icon at y=21 gives the
        // label y=15 and the value box y=19.
        brightness_name.Location = new Point(32, brightness_pic.Top - 6);
        brightness_name.AutoSize = true;
        brightness_name.Font = new Font("Source Han Sans SC Medium", 12f);
        brightness_name.ForeColor = Color.White;
        light_frame.Controls.Add(brightness_name);

        brightness_value.Location = new Point(120, brightness_pic.Top - 2);
        brightness_value.SetUnit("%");
        brightness_value.SetMinMax(0, 100);
        brightness_value.Setup();
        // Initial values are set before the handlers are attached, so no brightnessChangedEvent is
        // forwarded for them.
        brightness_value.SetValue(100);
        brightness_value.valueChangedEvent += OnBrightnessValueChangedEvent;
        light_frame.Controls.Add(brightness_value);

        brightness_slider.Location = new Point(13, 44);
        brightness_slider.Size = new Size(410, 14);
        brightness_slider.SetMinMax(0, 100);
        brightness_slider.Setup();
        brightness_slider.SetValue(0);
        brightness_slider.valueChangedEvent += OnBrightnessSliderChangedEvent;
        light_frame.Controls.Add(brightness_slider);

       //
        //  freq
        //
        freq_combo.location = new Point(245, 18);
        // The combo gets a location and a parent instead of being added through Controls.Add; its
        // box is brought to front after Setup so it draws above its siblings in light_frame.
        freq_combo.parent = light_frame;
        freq_combo.Setup();
        freq_combo.box.BringToFront();
        freq_combo.valueChangedEvent += OnFreqComboValueChangedEvent;

        PeadGas_combo.SetName(Ct.str[283]);// gas
        PeadGas_combo.SetValue(false);
        PeadGas_combo.Set();
        // Gas (x=180), brake (x=300) and the rainbow switch share the row at y=94; SetLightMode
        // never shows both groups together, since gas and brake appear only in Feedback and
        // rainbow only in Cycle and Snake.
        PeadGas_combo.Top = 94 ;
        PeadGas_combo.Left = 180;
        PeadGas_combo.valueChangedEvent += OnGameFeedbackSettingChanged;
        light_frame.Controls.Add(PeadGas_combo);

        PeadBrake_combo.SetName(Ct.str[284]);//brake
        PeadBrake_combo.SetValue(false);
        PeadBrake_combo.Set();
        PeadBrake_combo.Top = 94 ;
        PeadBrake_combo.Left = 300;
        PeadBrake_combo.valueChangedEvent += OnGameFeedbackSettingChanged;
        light_frame.Controls.Add(PeadBrake_combo);

        //
        //  rainbow_mode
        //
        rainbow_mode.Text = Ct.str[309];
        rainbow_mode.ForeColor = Color.FromArgb(56, 255, 255, 255);// 0.22*255=56
        rainbow_mode.image.Image = new Bitmap(Application.StartupPath + "/images/Cpedal/light/rainbow_icon.png");
        rainbow_mode.SetValue(false);
        rainbow_mode.Set();
        rainbow_mode.Top = 94;
        // Right-aligns the rainbow switch so its right edge is at x=418, whatever width its text
        // gives it.
        rainbow_mode.Left = 418 - rainbow_mode.Width;
        rainbow_mode.Click += onRainbowModeClick;
        light_frame.Controls.Add(rainbow_mode);

        //
        //  color
        //
        color_pic.Size = new Size(16, 16);
        color_pic.Location = new Point(13, 76);
        color_pic.AutoSize = false;
        color_pic.Font = new Font("Source Han Sans SC Medium", 14f);
        color_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/color.png");
        light_frame.Controls.Add(color_pic);

        color_name.Text = Ct.str[310];
        color_name.Location = new Point(32, color_pic.Top - 6);
        color_name.AutoSize = true;
        color_name.Font = new Font("Source Han Sans SC Medium", 12f);
        color_name.ForeColor = Color.White;
        light_frame.Controls.Add(color_name);

        color_value.Location = new Point(120, color_pic.Top - 2);
        color_value.Size = new Size(30, 21);
        color_value.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/color_rect.png");
        color_value.BackColor = Color.Black;
        light_frame.Controls.Add(color_value);

        color_slider.Location = new Point(13, 99);
        color_slider.Size = new Size(410, 40);
        color_slider.Setup();
        // Colour picks flow through OnColorChangedEvent, which updates the preview and swatch
        // before raising colorChangedEvent.
        color_slider.colorChangedEvent += OnColorChangedEvent;
        light_frame.Controls.Add(color_slider);

        //
        // Feedback
        //
        feedback_frame.Location = new Point(0, 369);
        feedback_frame.Size = new Size(500, 259);
        feedback_frame.BackColor = Color.Transparent;
        feedback_frame.BackgroundImageLayout = ImageLayout.None;
        feedback_frame.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/frame_feedback_small.png");
        Controls.Add(feedback_frame);

        feedback_frame_arrow.Size = new Size(30, 20);
        feedback_frame_arrow.Location = new Point(450, 20);
        feedback_frame_arrow.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/dropdown.png");
        feedback_frame_arrow.MouseDown += OnArrowMouseDown;
        feedback_frame.Controls.Add(feedback_frame_arrow);

        feedback_frame_title.Text = Ct.str[299];
        feedback_frame_title.Location = new Point(20, 17);
        feedback_frame_title.AutoSize = true;
        feedback_frame_title.Font = new Font("Source Han Sans SC Medium", 16f);
        feedback_frame_title.ForeColor = Color.White;
        feedback_frame.Controls.Add(feedback_frame_title);

        absButton.SetName(Ct.str[300]);
        absButton.SetValue(false);
        absButton.Set();
        absButton.Location = new Point(23, 68);
        absButton.valueChangedEvent += OnGameFeedbackSettingChanged;
        feedback_frame.Controls.Add(absButton);

        tcButton.SetName(Ct.str[301]);
        tcButton.SetValue(false);
        tcButton.Set();
        tcButton.Top = absButton.Top;
        // Places TC on the same row as ABS, 10 pixels to its right.
        tcButton.Left = absButton.Width + absButton.Left + 10;
        tcButton.valueChangedEvent += OnGameFeedbackSettingChanged;
        feedback_frame.Controls.Add(tcButton);

        //delay
        delay_pic.Size = new Size(16, 16);
        delay_pic.Location = new Point(29, 122);
        delay_pic.AutoSize = false;
        delay_pic.Font = new Font("Source Han Sans SC Medium", 14f);
        delay_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/force_pic.png");
        feedback_frame.Controls.Add(delay_pic);

        delay_name.Text = Ct.str[311];
        delay_name.Location = new Point(55, delay_pic.Top - 6);
        delay_name.AutoSize = true;
        delay_name.Font = new Font("Source Han Sans SC Medium", 14f);
        delay_name.ForeColor = Color.White;
        feedback_frame.Controls.Add(delay_name);

        delay_value.Location = new Point(130, delay_pic.Top - 2);
        delay_value.SetUnit("%");
        delay_value.SetMinMax(0, 100);
        delay_value.Setup();
        delay_value.SetValue(0);
        feedback_frame.Controls.Add(delay_value);

        delay_slider.Location = new Point(29, 150);
        delay_slider.Size = new Size(426, 14);
        delay_slider.SetMinMax(0, 100);
        delay_slider.Setup();
        delay_slider.SetValue(0);
        feedback_frame.Controls.Add(delay_slider);

        feedback_frame_bottom.Size = new Size(500, 20);
        feedback_frame_bottom.Location = new Point(0, 412);
        feedback_frame_bottom.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/frame_bottom.png");
        feedback_frame_bottom.BackColor = Color.Transparent;

        // Added after feedback_frame, so it ends up lower in the z-order and the expanded feedback
        // frame covers it.
        light_frame.Location = new Point(29, 182);
        light_frame.Size = new Size(438, 158);
        light_frame.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/frame.png");
        Controls.Add(light_frame);
    }

    public void SetLightMode(LightBarMode mode)
    {
        // Each case sets the preview mode, shows or hides the frequency, rainbow, colour and
        // gas/brake groups, and moves the selector; Cycle and Snake both select index 2, and any
        // other mode value changes nothing.
        switch (mode)
        {
            case LightBarMode.Single:
                lightbar.SetMode(LightBarMode.Single);
                freq_combo.Hide();
                rainbow_mode.Hide();
                color_pic.Show();
                color_name.Show();
                color_value.Show();
                color_slider.Show();
                PeadGas_combo.Hide();
                PeadBrake_combo.Hide();
                three_state_switch.SetValue(0);
                break;

            case LightBarMode.Pulse:
                lightbar.SetMode(LightBarMode.Pulse);
                freq_combo.Show();
                rainbow_mode.Hide();
                color_pic.Show();
                color_name.Show();
                color_value.Show();
                color_slider.Show();
                PeadGas_combo.Hide();
                PeadBrake_combo.Hide();
                three_state_switch.SetValue(1);
                break;

            case LightBarMode.Cycle:
                lightbar.SetMode(LightBarMode.Cycle);
                freq_combo.Hide();
                rainbow_mode.Show();
                color_pic.Hide();
                color_name.Hide();
                color_value.Hide();
                color_slider.Hide();
                PeadGas_combo.Hide();
                PeadBrake_combo.Hide();
                three_state_switch.SetValue(2);
                break;

            case LightBarMode.Snake:
                lightbar.SetMode(LightBarMode.Snake);
                freq_combo.Hide();
                rainbow_mode.Show();
                color_pic.Hide();
                color_name.Hide();
                color_value.Hide();
                color_slider.Hide();
                PeadGas_combo.Hide();
                PeadBrake_combo.Hide();
                three_state_switch.SetValue(2);
                break;

            case LightBarMode.Feedback:
                lightbar.SetMode(LightBarMode.Feedback);
                freq_combo.Hide();
                rainbow_mode.Hide();
                color_pic.Hide();
                color_name.Hide();
                color_value.Hide();
                color_slider.Hide();
                PeadGas_combo.Show();
                PeadBrake_combo.Show();
                three_state_switch.SetValue(3);
                break;

            default:
                break;
        }
    }
    #region light events
    private void OnColorChangedEvent(Color color)
    {
        // The preview and the swatch are updated before the colour is passed on to subscribers.
        lightbar.SetColor(color);
        color_value.BackColor = color;
        colorChangedEvent?.Invoke(color);
    }

    #endregion
    #region feedback events
    private void OnArrowMouseDown(object sender, MouseEventArgs e)
    {
        // 271 is midway between the expanded Top 173 and the collapsed Top 369, so it decides
        // which way the frame moves.
        if(feedback_frame.Top> 271)
        {
            // The tall background is set before moving up, and the small one only after moving
            // back down, so the image fills the frame throughout the animation.
            feedback_frame.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/frame_feedback.png");

            while( feedback_frame.Top!= 173)
            {
                // Steps of 100 are clamped to the end position: 369 goes to 269 and then to 173,
                // so the loop ends after two steps.
                feedback_frame.Top = Math.Max( feedback_frame.Top- 100, 173);
                // Refresh repaints at once, so each intermediate position is drawn even though the
                // loop runs on the UI thread.
                Refresh();
            }
        }
        else
        {
            while( feedback_frame.Top!= 369)
            {
                // Going down, 173 goes to 273 and then to 369, clamped the same way.
                feedback_frame.Top = Math.Min( feedback_frame.Top+ 100, 369);
                Refresh();
            }
            feedback_frame.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/light/frame_feedback_small.png");
        }
    }
    #endregion

    private void onRainbowModeClick(object sender, EventArgs e)
    {
        SwitchLabel l = (SwitchLabel)sender;
        // Flips the switch: false gives index 1 and sets it true, true gives index 0 and sets it
        // false.
        byte index = (byte)((l.GetValue()==false)?1:0);
        l.SetValue(index==1);
        // Re-evaluates the mode from the selector's current index, so at index 2 toggling rainbow
        // switches the lightbar between Cycle and Snake and raises modeChangedEvent.
        OnLightModeChangedEvent(three_state_switch.GetValue());
  
    }

    #region events
    private void OnLightModeChangedEvent(int value)
    {
        // Values equal to the Single and Pulse enum values are cast straight to the mode; 2 and 3
        // are selector indices handled separately, and any other value does nothing.
        switch (value)
        {
            case (int)LightBarMode.Single:
            case (int)LightBarMode.Pulse:
                SetLightMode((LightBarMode)value);
                modeChangedEvent?.Invoke((LightBarMode)value);
                break;

            case 2:
                // Rainbow off gives Cycle and on gives Snake; both keep the selector at index 2.
                LightBarMode mode = !rainbow_mode.GetValue()?LightBarMode.Cycle:LightBarMode.Snake;
                SetLightMode(mode);
                modeChangedEvent?.Invoke(mode);
                break;

            case 3:
                SetLightMode(LightBarMode.Feedback);
                modeChangedEvent?.Invoke(LightBarMode.Feedback);
                break;
        }
    }

    private void OnBrightnessValueChangedEvent(int brightness)
    {
        // The box and the slider each mirror the other, and both handlers raise
        // brightnessChangedEvent with the same value.
        brightness_slider.SetValue(brightness);
        brightnessChangedEvent?.Invoke(brightness);
    }

    void OnBrightnessSliderChangedEvent(int brightness)
    {
        brightness_value.SetValue(brightness);
        brightnessChangedEvent?.Invoke(brightness);
    }

    private void OnGameFeedbackSettingChanged()
    {
        // The mask is rebuilt from all four switches on every change, so it always reflects every
        // switch, not just the one that changed; for example ABS and brake on gives 1 | 8 = 9.
        int v = 0;
        v |= (absButton.GetValue()==true)?1:0;
        v |= (tcButton.GetValue() == true) ? 2 : 0;
        v |= (PeadGas_combo.GetValue()== true) ? 4 : 0;
        v |= (PeadBrake_combo.GetValue() == true) ? 8 : 0;
        triggerChangedEvent?.Invoke( v );

    }
    void OnFreqComboValueChangedEvent(int value)
    {
        // The combo's value is passed on unchanged.
        freqChangedEvent?.Invoke(value);
    }

    #endregion //events

}
