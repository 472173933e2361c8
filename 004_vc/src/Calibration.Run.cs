using System;
using System.Drawing;
using System.Windows.Forms;

// Start, finish and cancel of the three calibration screens. Start and finish call Module1's
// calibration steps; the live bars move in Cpedal_panel.UpdateProgressChanged while the flag is set.
internal static class CalibrationPage
{
    /// <summary>
    /// Set creates the calibration page at alpha 0: the texts from l[7] up to the first marker, the
    /// markers and fill bars up to the first track, and finishb. Start shows them at full alpha.
    /// </summary>
    public static void Opaque(MyLabel[] l, int marker, int track, MyLabelFixedA finishb)
    {
        for (int i = 7; i < marker; i++)
        {
            l[i].ForeColor = Color.FromArgb(255, l[i].ForeColor);
        }
        for (int i = marker; i < track; i++)
        {
            l[i].BackColor = Color.FromArgb(255, l[i].BackColor);
        }
        finishb.ForeColor = Color.FromArgb(255, finishb.ForeColor);
        finishb.wordcolor = Color.FromArgb(255, finishb.wordcolor);
        finishb.Set();
    }
}

public partial class CcalibrationPedal
{
    public unsafe void BeginCalibration(object sender, MouseEventArgs e)
    {
        HideNotice();
        ShowCalibration();
        CalibrationPage.Opaque(l, 12, 20, finishb);
        Module1.StartCalibrationPedal(Module1.pedal);
    }

    /// <summary>
    /// finishb saves the limits; the close label cancels and leaves them.
    /// </summary>
    public unsafe void OnClose(object sender, MouseEventArgs e)
    {
        if (sender == finishb)
            Module1.EndCalibrationPedal(Module1.pedal);
        else
            ((byte*)Module1.pedal)[514] = 0;
        @base.Hide();
        ShowNotice();
        HideCalibration();
    }
}

public partial class CalibrationP1000
{
    public unsafe void BeginCalibration(object sender, MouseEventArgs e)
    {
        HideNotice();
        ShowCalibration();
        CalibrationPage.Opaque(l, 12, 20, finishb);
        Module1.StartCalibrationP1000(Module1.pedal);
    }

    public unsafe void OnClose(object sender, MouseEventArgs e)
    {
        // Only a calibration that Start began (519) is ended on the pedals.
        if (((byte*)Module1.pedal)[519] != 0)
            Module1.EndCalibrationP1000(Module1.pedal, sender == finishb);
        @base.Hide();
        ShowNotice();
        HideCalibration();
    }
}

public partial class CalibrationTB1
{
    public unsafe void BeginCalibration(object sender, MouseEventArgs e)
    {
        HideNotice();
        ShowCalibration();
        CalibrationPage.Opaque(l, 9, 11, finishb);
        // StartCalibrationHandbrake takes the baseline but leaves the bar and marker alone.
        l[10].Width = 0;
        l[9].Left = 0;
        Module1.StartCalibrationHandbrake(Module1.pedal);
    }

    public unsafe void OnClose(object sender, MouseEventArgs e)
    {
        if (sender == finishb)
            Module1.EndCalibrationHandbrake(Module1.pedal);
        else
            ((byte*)Module1.pedal)[524] = 0;
        @base.Hide();
        ShowNotice();
        HideCalibration();
    }
}
