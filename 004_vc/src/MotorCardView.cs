/*
 * Builds a fixed-size card panel with a title, a test toggle and four stacked tab panels: a motor
 * tab with force and frequency editors paired to sliders, a feedback tab with switch buttons and a
 * range slider, a preset tab and a bottom tab. Setup must run first, because it allocates the tabs
 * and dropDownButtons arrays that the Create* methods and MoveTab index into. Clicking a tab's
 * dropdown label slides tabs 1 and 2 toward target tops in steps of up to 100 pixels through
 * MoveTab, repainting between steps, and then brightens the chosen tab's title. Edits on a paired
 * editor or slider are copied to its partner and passed on through valueChangedEvent. Test presses
 * read and flip the shared Module1.motor_test_next_on flag.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

public partial class MotorCardView : Panel
{
    #region delegate-event setting
    /// <summary>
    /// Raised when the test label is pressed; the argument is 1 or 0 depending on Module1.motor_test_next_on
    /// before it flips.
    /// </summary>
    public event MotorTestButtonDelegate MotorTestEvent;
    public delegate void MotorTestButtonDelegate(int data);
    protected void raise_MotorTestEvent(int value0)
    {
        // Copying the event into a local before the null check means a handler removed between the
        // check and the call cannot cause a null invocation; the other raise_ methods follow the
        // same pattern.
        MotorTestButtonDelegate MotorTestButtonDelegate = MotorTestEvent;
        if (MotorTestButtonDelegate != null) { MotorTestButtonDelegate(value0); }
    }

    /// <summary>
    /// Raised by all four force and frequency handlers with only the new number, so force values
    /// (0–100) and frequency values (10–50) arrive through this one event without saying which
    /// control changed.
    /// </summary>
    public event valueChangedDelegate valueChangedEvent;
    public delegate void valueChangedDelegate(int value);
    protected void raise_valueChangedEvent(int value0)
    {
        valueChangedDelegate valueChangedDelegate = valueChangedEvent;
        if (valueChangedDelegate != null) { valueChangedDelegate(value0); }
    }

    /// <summary>
    /// Raised with no arguments when either absButton or tcButton changes, so a subscriber must
    /// read both buttons to learn the new state.
    /// </summary>
    public event GameFeedbackSettingDelegate gameFeedbackSettingEvent;
    public delegate void GameFeedbackSettingDelegate();
    protected void raise_gameFeedbackSettingEvent()
    {
        GameFeedbackSettingDelegate GameFeedbackSettingDelegates = gameFeedbackSettingEvent;
        if (GameFeedbackSettingDelegates != null) { GameFeedbackSettingDelegates(); }
    }

    /// <summary>
    /// Raised when m_RangeSlider fires its ArrowUpEvent, also with no arguments.
    /// </summary>
    public event CluthPointLimitDelegate CluthPointLimitEvent;
    public delegate void CluthPointLimitDelegate();
    protected void raise_CluthPointLimitEvent()
    {
        CluthPointLimitDelegate CluthPointLimitDelegates = CluthPointLimitEvent;
        if (CluthPointLimitDelegates != null) { CluthPointLimitDelegates(); }
    }
    #endregion

    /// <summary>
    /// Read once in Setup to fill the title label, so it must be assigned before Setup; later
    /// changes do not reach that label.
    /// </summary>
    public string title;
    public EditBox force_value = new EditBox();
    public Slider force_slider = new Slider();
    public EditBox freq_value = new EditBox();
    public FreqSlider freq_slider = new FreqSlider();
    public SimpleSwitchButton absButton = new SimpleSwitchButton();
    public SimpleSwitchButton tcButton = new SimpleSwitchButton();
    public SimpleSwitchButton CluthPointButton = new SimpleSwitchButton();
    public MyLabelAP TestButton = new MyLabelAP();
    public RangeSlider m_RangeSlider = new RangeSlider();
    public MyLabel RangeSlider_title = new MyLabel();
    public MyLabel RangeSliderLeft_value = new MyLabel();
    public MyLabel RangeSliderRight_value = new MyLabel();
    /// <summary>
    /// Copied from Setup's DeviceType; nothing in this file reads it afterwards.
    /// </summary>
    public int AxisType = 0;

    /// <summary>
    /// Wired to MouseDown on both TestButton and its inner l, so a press on either counts as one
    /// toggle.
    /// </summary>
    private void OnTestButtonDownChangedEvent(object sender, MouseEventArgs e)
    {
        // Each press alternates: with motor_test_next_on true it sends 1 and turns red, otherwise it sends 0 and
        // turns black. The flag then flips, so the next press sends the other value.
        if (Module1.motor_test_next_on)
        {

            raise_MotorTestEvent(1);
            TestButton.ForeColor = Color.Red;
            TestButton.Set(5, 5);
        }
        else
        {

            raise_MotorTestEvent(0);
            TestButton.ForeColor = Color.Black;
            TestButton.Set(5, 5);

        }
        // The flag is reached through the Module1 type rather than this card, so every card shares
        // it, and a press on one card decides what the next press on any card sends.
        Module1.motor_test_next_on = !Module1.motor_test_next_on;
     
    }
    /// <summary>
    /// Hooked to MouseUp but does nothing, so only presses change state.
    /// </summary>
    private void OnTestButtonUpChangedEvent(object sender, MouseEventArgs e)
    {

    }

    /// <summary>
    /// Size is set before the tabs are placed because tab tops are computed from Height, which is
    /// 423 here.
    /// </summary>
    public void Setup(int DeviceType)
    {
        DoubleBuffered = true;

        ResizeRedraw = true;

        //bg
        BackgroundImageLayout = ImageLayout.Stretch;
        Size = new Size(323, 423);
        BackColor = Color.Transparent;
        // Images load from paths relative to Application.StartupPath; the Bitmap constructor
        // throws if a file is absent, so Setup fails partway.
        BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bg1.png");

        AxisType = DeviceType;

        Label device_title = new Label();
        device_title.Text = title;
        device_title.Location = new Point(9, 5);
        device_title.AutoSize = true;
        device_title.Font = new Font("Source Han Sans SC Medium", 18);
        device_title.ForeColor = Color.White;
        Controls.Add(device_title);

        TestButton.Text = Ct.str[320];
        TestButton.Size = new Size(48, 24);
        TestButton.Image = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/MotorTest.png");
        // Placed 5 pixels right of the title label, so the button moves with the title's width.
        TestButton.Location = new Point(device_title.Right + 5, 10);
        TestButton.Font = new Font("Source Han Sans SC Medium", 12);
        TestButton.ForeColor = Color.White;
        TestButton.ForeColor = Color.Black;
        TestButton.Set(5, 5);
        TestButton.BringToFront();
        TestButton.MouseDown += OnTestButtonDownChangedEvent;
        TestButton.l.MouseDown += OnTestButtonDownChangedEvent;
        TestButton.MouseUp += OnTestButtonUpChangedEvent;
        Controls.Add(TestButton);

        // Both arrays must exist before the Create* calls below, since those methods add controls
        // to tabs[0] through tabs[2].
        tabs = new MyPanel[4];

        dropDownButtons = new Label[3];
        for (int i = 0; i < 3; i++)
        {
            dropDownButtons[i] = new Label();
            // All three labels share one location, but each sits in its own tab, so each appears
            // at the top right of its tab.
            dropDownButtons[i].Location = new Point(282, 14);
            dropDownButtons[i].Size = new Size(30, 16);
            dropDownButtons[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/dropdown.png");

            dropDownButtons[i].MouseDown += OnDropDownMouseDown;
        }

        //tab0
        tabs[0] = new MyPanel();
        tabs[0].Size = new Size(323, 372);
        tabs[0].BackgroundImageLayout = ImageLayout.Stretch;
        tabs[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bg2.png");
        tabs[0].Location = new Point(0, 55);
        tabs[0].BackColor = Color.Transparent;
        CreateMotorTab();
        tabs[0].Controls.Add(dropDownButtons[0]);
        Controls.Add(tabs[0]);
        // The motor tab starts open, so its own dropdown label is hidden.
        dropDownButtons[0].Visible = false;

        //tab1
        tabs[1] = new MyPanel();
        tabs[1].Size = new Size(323, 372);
        tabs[1].BackgroundImageLayout = ImageLayout.Stretch;
        tabs[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bg2.png");
        // With Height 423, tab1's top is 287, tab2's is 327 and tab3's is 367, and each later
        // BringToFront stacks the lower tab over the one above, so tabs 0, 1 and 2 show about
        // 40-pixel header strips while collapsed.
        tabs[1].Location = new Point(0, Height - 136);
        tabs[1].BackColor = Color.Transparent;
        CreateFeedBackTab();
        tabs[1].Controls.Add(dropDownButtons[1]);
        Controls.Add(tabs[1]);
        tabs[1].BringToFront();

        //tab2
        tabs[2] = new MyPanel();
        tabs[2].Size = new Size(323, 372);
        tabs[2].BackgroundImageLayout = ImageLayout.Stretch;
        tabs[2].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bg2.png");
        tabs[2].Location = new Point(0, Height - 96);
        tabs[2].BackColor = Color.Transparent;
        CreatePresetTab();
        tabs[2].Controls.Add(dropDownButtons[2]);
        Controls.Add(tabs[2]);
        tabs[2].BringToFront();

        //tab3
        tabs[3] = new MyPanel();
        tabs[3].Size = new Size(323, 56);
        tabs[3].BackgroundImageLayout = ImageLayout.Stretch;
        tabs[3].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/bg_more.png");
        // 423 - 56 = 367 pins this tab to the bottom edge; the dropdown handlers never move it.
        tabs[3].Location = new Point(0, Height - tabs[3].Height);
        tabs[3].BackColor = Color.Transparent;
        CreateMoreTab();
        Controls.Add(tabs[3]);
        tabs[3].BringToFront();

    }


    MyPanel[] tabs;
    Label[] dropDownButtons;

    #region motor
    MyLabel motor_view_title = new MyLabel();
    Label force_pic = new Label();
    MyLabel force_name = new MyLabel();
    Label freq_pic = new Label();
    MyLabel freq_name = new MyLabel();
    /// <summary>
    /// Force runs 0–100 % and frequency 10–50 Hz; each editor and slider starts at its minimum, and
    /// the handlers near the end of the class keep each pair in sync.
    /// </summary>
    public void CreateMotorTab()
    {

        motor_view_title.Text = Ct.str[296] ;
        motor_view_title.Location = new Point(9, 5);
        motor_view_title.AutoSize = true;
        motor_view_title.Font = new Font("Source Han Sans SC Medium", 14);
        motor_view_title.ForeColor = Color.FromArgb(100, Color.White);
        tabs[0].Controls.Add(motor_view_title);

        //force
        force_pic.Size = new Size(16, 16);
        force_pic.Location = new Point(13, 50);
        force_pic.AutoSize = false;
        force_pic.Font = new Font("Source Han Sans SC Medium", 14);
        force_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/force_pic.png");
        tabs[0].Controls.Add(force_pic);

        force_name.Text = Ct.str[297];
        force_name.Location = new Point(40, force_pic.Top - 6);
        force_name.AutoSize = true;
        force_name.Font = new Font("Source Han Sans SC Medium", 14);
        force_name.ForeColor = Color.White;
        tabs[0].Controls.Add(force_name);

        force_value.Location = new Point(130, force_pic.Top - 2);
        force_value.SetUnit("%");
        force_value.SetMinMax(0, 100);
        force_value.Setup();
        force_value.SetValue(0);
        force_value.valueChangedEvent += OnForceValueChangedEvent;
        tabs[0].Controls.Add(force_value);

        force_slider.Location = new Point(16, 80);
        force_slider.Size = new Size(290, 14);
        force_slider.SetMinMax(0, 100);
        force_slider.Setup();
        force_slider.SetValue(0);
        force_slider.valueChangedEvent += OnSliderValueChangedEvent;
        tabs[0].Controls.Add(force_slider);

        //freq
        freq_pic.Size = new Size(16, 16);
        freq_pic.Location = new Point(13, 110);
        freq_pic.AutoSize = false;
        freq_pic.Font = new Font("Source Han Sans SC Medium", 14);
        freq_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/motor/freq_pic.png");
        tabs[0].Controls.Add(freq_pic);

        freq_name.Text = Ct.str[298];
        freq_name.Location = new Point(40, freq_pic.Top - 6);
        freq_name.AutoSize = true;
        freq_name.Font = new Font("Source Han Sans SC Medium", 14);
        freq_name.ForeColor = Color.White;
        tabs[0].Controls.Add(freq_name);

        freq_value.Location = new Point(150, freq_pic.Top - 2);
        freq_value.SetUnit("Hz");
        freq_value.SetMinMax(10, 50);
        freq_value.Setup();
        freq_value.SetValue(10);
        freq_value.valueChangedEvent += OnFreqValueChangedEvent;
        tabs[0].Controls.Add(freq_value);

        freq_slider.Location = new Point(14, 140);
        freq_slider.Size = new Size(291, 77);
        freq_slider.SetMinMax(10, 50);
        freq_slider.Setup();
        freq_slider.SetValue(10);
        freq_slider.valueChangedEvent += OnFreqSliderChangedEvent;
        tabs[0].Controls.Add(freq_slider);
    }
    #endregion

    #region feedback
    MyLabel feedback_view_title = new MyLabel();
    /// <summary>
    /// Both switch buttons feed one handler that only relays a no-argument event.
    /// </summary>
    public void CreateFeedBackTab()
    {
        feedback_view_title.Text = Ct.str[299];
        feedback_view_title.Location = new Point(9, 5);
        feedback_view_title.AutoSize = true;
        feedback_view_title.Font = new Font("Source Han Sans SC Medium", 14);
        feedback_view_title.ForeColor = Color.FromArgb(30, Color.White);
        tabs[1].Controls.Add(feedback_view_title);

        absButton.SetName(Ct.str[300]);
        absButton.SetValue(false);
        absButton.Set();
        absButton.Location = new Point(12, 58);
        absButton.valueChangedEvent += OnGameFeedbackSettingChanged;
        tabs[1].Controls.Add(absButton);

        tcButton.SetName(Ct.str[301]);
        tcButton.SetValue(false);
        tcButton.Set();
        tcButton.Top = absButton.Top;
        // tcButton is placed 10 pixels right of absButton's right edge, so it depends on
        // absButton's Width after Set().
        tcButton.Left = absButton.Width + absButton.Left + 10;
        tcButton.valueChangedEvent += OnGameFeedbackSettingChanged;
        tabs[1].Controls.Add(tcButton);

        CluthPointButton.SetName(Ct.str[318]);
        CluthPointButton.SetValue(false);
        CluthPointButton.Set();
        // Sits 20 pixels below tcButton, aligned with its left edge.
        CluthPointButton.Location = new Point(tcButton.Left, tcButton.Bottom + 20);
        CluthPointButton.valueChangedEvent += onEnableRangeSlider;
        tabs[1].Controls.Add(CluthPointButton);

        //rangeSlider
        m_RangeSlider.Location = new Point(12, 160);
        m_RangeSlider.Size = new Size(290, 14);
        m_RangeSlider.SetMinMax(0, 100);
        m_RangeSlider.Setup();
        m_RangeSlider.SetValueLeft(0);
        m_RangeSlider.SetValueRight(20);
        // The range slider starts disabled with a gray strip at 0–20; only CluthPointButton's
        // handler is hooked to change that.
        m_RangeSlider.Enabled = false;
        m_RangeSlider.SetStripColor(Color.DarkGray);
        m_RangeSlider.valueLeftChangedEvent += onRangeLeftSliderChange;
        m_RangeSlider.valueRightChangedEvent += onRangeRightSliderChange;
        m_RangeSlider.ArrowUpEvent += OnCluthPointLimitChange;
        tabs[1].Controls.Add(m_RangeSlider);

        RangeSlider_title.Text = Ct.str[318];
        RangeSlider_title.Location = new Point(9, 115);
        RangeSlider_title.AutoSize = true;
        RangeSlider_title.Font = new Font("Source Han Sans SC Medium", 14);
        RangeSlider_title.ForeColor = Color.FromArgb(255, Color.White);
        tabs[1].Controls.Add(RangeSlider_title);

        // Both value labels take their text from the slider's getters, so they start as 0 and 20.
        RangeSliderLeft_value.Text = Convert.ToString(m_RangeSlider.GetValueLeft());
        RangeSliderLeft_value.Location = new Point(9, 170);
        RangeSliderLeft_value.AutoSize = true;
        RangeSliderLeft_value.Font = new Font("Source Han Sans SC Medium", 12);
        RangeSliderLeft_value.ForeColor = Color.FromArgb(255, Color.White);
        RangeSliderLeft_value.Enabled = false;
        tabs[1].Controls.Add(RangeSliderLeft_value);

        RangeSliderRight_value.Text = Convert.ToString(m_RangeSlider.GetValueRight());
        RangeSliderRight_value.Location = new Point(275, 170);
        RangeSliderRight_value.AutoSize = true;
        RangeSliderRight_value.Font = new Font("Source Han Sans SC Medium", 12);
        RangeSliderRight_value.ForeColor = Color.FromArgb(255, Color.White);
        tabs[1].Controls.Add(RangeSliderRight_value);
        //rangeSlider end
    }
    #endregion

    #region preset
    MyLabel preset_view_title = new MyLabel();
    public void CreatePresetTab()
    {
        preset_view_title.Text = Ct.str[302];
        preset_view_title.Location = new Point(9, 5);
        preset_view_title.AutoSize = true;
        preset_view_title.Font = new Font("Source Han Sans SC Medium", 14);
        preset_view_title.ForeColor = Color.FromArgb(30, Color.White);
        tabs[2].Controls.Add(preset_view_title);
    }
    public void CreateMoreTab()
    {}
    #endregion

    /// <summary>
    /// Moves one tab at most 100 pixels toward y per call and returns true only once Top equals y,
    /// so callers loop until it reports arrival; the MarshalAs attribute shapes the bool as one
    /// byte only when called through interop. Example: Top 287 and y 95 gives 187 and false, then
    /// 95 and true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)] public bool MoveTab(int tab_id, int y)
    {
        if (tabs[tab_id].Top > y)
        {
            if (tabs[tab_id].Top - 100 <= y)
            {
                tabs[tab_id].Top = y;
                return true;
            }
            else
            {
                tabs[tab_id].Top -= 100;
                return false;
            }
        }
        else if (tabs[tab_id].Top < y)
        {
            if (tabs[tab_id].Top + 100 >= y)
            {
                tabs[tab_id].Top = y;
                return true;
            }
            else
            {
                tabs[tab_id].Top += 100;
                return false;
            }
        }
        else
            return true;
    }

    /// <summary>
    /// Each branch loops on MoveTab for tabs 1 and 2; because &amp;&amp; short-circuits, tab 2
    /// moves only after tab 1 has arrived, so the tabs slide one after the other.
    /// </summary>
    private void OnDropDownMouseDown(object sender, MouseEventArgs e)
    {
        Label l = sender as Label;
        if (l == dropDownButtons[0])
        {
            while (true)
            {
                // Returns tabs 1 and 2 to their collapsed tops of 287 and 327, uncovering the
                // motor tab.
                if (MoveTab(1, Height - 136) && MoveTab(2, Height - 96))
                {
                    break;
                }
                // The loop holds the UI thread, so Refresh is what repaints each intermediate
                // step.
                Refresh();
            }


            dropDownButtons[0].Hide();
            dropDownButtons[1].Show();
            dropDownButtons[2].Show();

            // Alpha 100 marks the open tab's title; the others drop to 30.
            motor_view_title.ForeColor = Color.FromArgb(100, Color.White);
            feedback_view_title.ForeColor = Color.FromArgb(30, Color.White);
            preset_view_title.ForeColor = Color.FromArgb(30, Color.White);

            Refresh();
            return;
        }
        else if (l == dropDownButtons[1])
        {
            while (true)
            {
                // Raises tab 1 to 40 pixels below tab 0 (55 + 40 = 95) while tab 2 stays
                // collapsed, uncovering the feedback tab.
                if (MoveTab(1, tabs[0].Top + 40) && MoveTab(2, Height - 96))
                {
                    break;
                }
                Refresh();
            }


            dropDownButtons[0].Show();
            dropDownButtons[1].Hide();
            dropDownButtons[2].Show();

            motor_view_title.ForeColor = Color.FromArgb(30, Color.White);
            feedback_view_title.ForeColor = Color.FromArgb(100, Color.White);
            preset_view_title.ForeColor = Color.FromArgb(30, Color.White);

            Refresh();
            return;
        }
        else if (l == dropDownButtons[2])
        {
            while (true)
            {
                // Tab 2's target is read from tabs[1].Top on every pass, so it becomes 135 only
                // once tab 1 has reached 95.
                if (MoveTab(1, tabs[0].Top + 40) && MoveTab(2, tabs[1].Top + 40))
                {
                    break;
                }
                Refresh();
                // Only this branch pauses between steps.
                System.Threading.Thread.Sleep(1);
            }


            dropDownButtons[0].Show();
            dropDownButtons[1].Show();
            dropDownButtons[2].Hide();

            motor_view_title.ForeColor = Color.FromArgb(30, Color.White);
            feedback_view_title.ForeColor = Color.FromArgb(30, Color.White);
            preset_view_title.ForeColor = Color.FromArgb(100, Color.White);

            Refresh();
            return;
        }

    }


    /// <summary>
    /// Each of these four handlers copies the new value to the partner control and then raises
    /// valueChangedEvent, so force and frequency both leave the card through the same event.
    /// </summary>
    private void OnForceValueChangedEvent(int value)
    {
        force_slider.SetValue(value);
        raise_valueChangedEvent(value);
    }
    private void OnSliderValueChangedEvent(int value)
    {
        force_value.SetValue(value);
        raise_valueChangedEvent(value);
    }

    private void OnFreqValueChangedEvent(int value)
    {
        freq_slider.SetValue(value);
        raise_valueChangedEvent(value);
    }
    private void OnFreqSliderChangedEvent(int value)
    {
        freq_value.SetValue(value);
        raise_valueChangedEvent(value);
    }
    /// <summary>
    /// Shared by absButton and tcButton, so the event does not say which switch changed.
    /// </summary>
    private void OnGameFeedbackSettingChanged()
    {
        raise_gameFeedbackSettingEvent();
    }
    /// <summary>
    /// Relays the range slider's ArrowUpEvent without passing the left or right value.
    /// </summary>
    private void OnCluthPointLimitChange()
    {
        raise_CluthPointLimitEvent();
    }
}
