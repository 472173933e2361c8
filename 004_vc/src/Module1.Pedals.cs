using System;

// P2000 calibration start/end (the P1000 and TB1 ones are in Module1.cs), and the pedal settings,
// motor, light and direction commands, sent through PedalFeature (report 241, command in byte 1,
// data from report byte 2 = CPedal+54).
internal static unsafe partial class Module1
{
    internal const byte PEDAL_SETTINGS = 32;
    internal const byte P1000_MOTOR = 48;
    internal const byte P1000_MOTOR_TEST = 49;
    internal const byte P1000_LIGHT = 50;
    internal const byte P1000_DIRECTION = 51;

    internal static void StartCalibrationPedal(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        data[514] = 1;
        // The pause lets fresh readings arrive before the current values become the baseline.
        Module1.Sleep(500u);
        for (int i = 0; i < 6; i++)
        {
            *(int*)(data + 388 + i * 4) = *(int*)(data + 340 + i * 4);
        }
        // The rows of the three pedals UpdateCalibrationPedal moves; the fourth row's marker stays at
        // the start of its track.
        for (int i = 12; i < 15; i++)
        {
            CcalibrationPedal.l[i + 4].Width = 0;
            CcalibrationPedal.l[i].Left = 0;
        }
    }

    /// <summary>
    /// Sends the baselines and limits (SaveLimits block at +200) to the P2000 and stores them there.
    /// </summary>
    internal static void EndCalibrationPedal(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        int* limits = (int*)(data + 480);
        for (int i = 0; i < 4; i++)
        {
            limits[i] = *(int*)(data + 388 + i * 4);
            limits[i + 4] = *(int*)(data + 412 + i * 4);
        }
        Module1.SaveLimits(limits, (int*)(data + 200));
        Module1.SendPedalLimits(pedal, 0);
        Module1.PedalFeature(pedal, 0, 5, false);
        data[514] = 0;
    }

    /// <summary>
    /// Sends the settings image (+552..+574, filled by StorePedalSettings) to the pedal in slot
    /// (0 P2000, 4 P1000, 8 TB1).
    /// </summary>
    internal static void WritePedalSettings(CPedal* pedal, int slot)
    {
        byte* data = (byte*)pedal;
        for (int i = 0; i < 23; i++)
        {
            data[54 + i] = data[552 + i];
        }
        Module1.PedalFeature(pedal, slot, PEDAL_SETTINGS, false);
    }

    /// <summary>
    /// A P1000 command with one byte per value.
    /// </summary>
    internal static void SendPedalDataP1000(CPedal* pedal, byte command, int[] values)
    {
        byte* data = (byte*)pedal;
        for (int i = 0; i < values.Length; i++)
        {
            data[54 + i] = (byte)values[i];
        }
        Module1.PedalFeature(pedal, 4, command, false);
    }
}

internal static unsafe partial class Module1
{
    internal const byte BASE_PEDAL_LIMIT = 11;

    /// <summary>
    /// Min/Max of a pedal connected through the base: feature 128, sub-command 11, [2] = the
    /// operation, from the 128 buffer at +733 (as PedalRawReset).
    /// </summary>
    internal static void SendPedalLimitBase(CMotor* motor, int operation)
    {
        byte* data = (byte*)motor;
        byte* report = data + 733;
        report[0] = 128;
        report[1] = BASE_PEDAL_LIMIT;
        report[2] = (byte)operation;
        if (Module1.HidD_SetFeature(*(void**)data, report, 64U) == 0)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }
}
