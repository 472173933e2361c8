using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

// The DS-8X input report (9 bytes, read with Module1.ReadFile): [0] = 1; [1] mode (0 H pattern,
// 1 sequential); [2] gear (0 neutral, 1..8, 9 reverse); [3] sequential lever (0 none, 1 left,
// 2 right); [4] link (0 USB to the PC, 1 through the wheel base); [5..7] firmware version major,
// minor, patch; [8] switches (bit 0 sync with paddles, bit 1 invert lever).
// The switches are set with feature report 128/1: [2] = the switch bits.

/// <summary>
/// H-pattern view: one bar per gear position, gear_bar[0] for reverse and gear_bar[1..8] for the
/// gears; DS8X_Panel.Update shows the engaged one.
/// </summary>
public class DS8X_HPanel
{
    public Point location = new Point(0, 0);
    public MyPanel @base = new MyPanel();
    public Label title = new Label();
    public Label other_mode_title = new Label();
    public Label[] gear_bar = new Label[9];
    public Control parent = null;
    public bool isCalibrationMode = false;
    public ConnectState connectState = ConnectState.Disconnected;

    public void Set()
    {
        @base.Size = new Size(556, 422);
        @base.Location = location;
        @base.BackColor = Color.FromArgb(0, 255, 255, 255);

        title.AutoSize = true;
        title.Font = new Font("Source Han Sans SC Medium", 13.5F);
        title.ForeColor = Color.White;
        title.Text = Ct.str[260];
        title.Location = new Point(8, 5);
        @base.Controls.Add(title);

        other_mode_title.AutoSize = true;
        other_mode_title.Font = new Font("Source Han Sans SC Medium", 13.5F);
        other_mode_title.ForeColor = Color.Gray;
        other_mode_title.Text = Ct.str[261];
        other_mode_title.Location = new Point(165, 5);
        @base.Controls.Add(other_mode_title);

        // Gears 1..8 sit in the H: odd gears on the upper row, even gears below, one column per
        // pair, 60 px apart; reverse takes a fifth column.
        for (int i = 0; i < gear_bar.Length; i++)
        {
            int column = i == 0 ? 4 : (i - 1) / 2;
            int row = i == 0 ? 0 : (i - 1) % 2;
            gear_bar[i] = new Label();
            gear_bar[i].AutoSize = false;
            gear_bar[i].Size = new Size(40, 40);
            gear_bar[i].BackgroundImageLayout = ImageLayout.Stretch;
            gear_bar[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/button_on.png");
            gear_bar[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            gear_bar[i].Text = i == 0 ? "R" : Convert.ToString(i);
            gear_bar[i].Font = new Font("Source Han Sans SC Medium", 12);
            gear_bar[i].ForeColor = Color.White;
            gear_bar[i].TextAlign = ContentAlignment.MiddleCenter;
            gear_bar[i].Location = new Point(127 + column * 60, 129 + row * 60);
            gear_bar[i].Hide();
            @base.Controls.Add(gear_bar[i]);
        }

        if (parent != null) parent.Controls.Add(@base);
    }
}

public partial class DS8X_SqPanel
{
    /// <summary>State of the two switches: [0] sync with paddles, [1] invert lever.</summary>
    public bool[] switch_state = new bool[2];

    public void Update()
    {
        for (int i = 0; i < switchs.Length; i++)
        {
            switchs[i].BackgroundImage = new Bitmap(Application.StartupPath + (switch_state[i] ? "/images/on_icon.png" : "/images/off_icon.png"));
        }
    }

    /// <summary>Flips the pressed switch and sends both to the shifter (feature 128/1).</summary>
    public unsafe void OnMouseDown(object sender, MouseEventArgs e)
    {
        int i = Convert.ToInt32(((Label)sender).Name);
        switch_state[i] = !switch_state[i];
        HShifter* shifter = Module1.shifter;
        shifter->feature[0] = 128;
        shifter->feature[1] = 1;
        shifter->feature[2] = (byte)((switch_state[0] ? 1 : 0) | (switch_state[1] ? 2 : 0));
        Module1.HidD_SetFeature(*(void**)shifter, shifter->feature, 64U);
        this.Update();
    }
}

public partial class DS8X_Panel
{
    /// <summary>
    /// Opens the shifter, then reads its reports; a failed read closes it and the next pass opens
    /// it again. A report goes to the UI thread when it changed, and every 50 reads anyway so a
    /// page shown later catches up.
    /// </summary>
    unsafe void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        HShifter* shifter = Module1.shifter;
        bool open = false;
        byte[] last = null;
        int count = 0;
        while (true)
        {
            if (!open)
            {
                open = Module1.OpenDeviceByVid_Pid(shifter);
                if (!open)
                {
                    Thread.Sleep(500);
                    continue;
                }
            }
            if (Module1.ReadFile(*(void**)shifter, shifter->report, 9U, &shifter->read, null) == 0)
            {
                open = false;
                last = null;
                update_worker.ReportProgress(0);
                continue;
            }
            if (shifter->report[0] != 1) continue;
            byte[] report = new byte[9];
            bool same = last != null;
            for (int i = 0; i < 9; i++)
            {
                report[i] = shifter->report[i];
                same = same && report[i] == last[i];
            }
            count++;
            if (!same || count >= 50)
            {
                update_worker.ReportProgress(1, report);
                last = report;
                count = 0;
            }
        }
    }

    void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        if (e.ProgressPercentage == 0)
        {
            SetConnectioState(ConnectState.Disconnected);
            center_form.dockB.Light(center_form.dockB.shifterb, false);
            return;
        }
        byte[] report = (byte[])e.UserState;
        ConnectState state = report[4] == 1 ? ConnectState.AppModeConnected : ConnectState.Connected;
        if (GetConnectState() != state)
        {
            // Back on the PC link, Connecting first restores what app mode hid.
            if (state == ConnectState.Connected) SetConnectioState(ConnectState.Connecting);
            SetConnectioState(state);
            center_form.dockB.Light(center_form.dockB.shifterb, true);
        }
        SetVersion("V" + report[5] + "." + report[6] + "." + report[7]);
        sqPanel.switch_state[0] = (report[8] & 1) != 0;
        sqPanel.switch_state[1] = (report[8] & 2) != 0;
        sqPanel.Update();
        if (report[1] == 1) SetSeqModeValue((Ds8xSeqVal_t)report[3]);
        else SetHModeValue(report[2]);
    }
}
