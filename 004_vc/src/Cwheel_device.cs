using System;

/// <summary>
/// The wheel's side of the base (Module1.motor): the attached wheel's fields of the input report,
/// and its settings, sent through the base as feature report 128 sub-command 10 ([2] = section,
/// [3..] = values).
/// </summary>
public static unsafe class Cwheel_device
{
    public static bool Open()
    {
        return Module1.motor != null && ((byte*)Module1.motor)[4217] != 0;
    }

    public static int Int(int offset)
    {
        return Module1.motor == null ? 0 : *(int*)((byte*)Module1.motor + offset);
    }

    static readonly object sending = new object();

    public static void Send(int section, byte[] payload)
    {
        lock (sending)
        {
            SendLocked(section, payload);
        }
    }

    // The UI and the telemetry thread both send.
    static void SendLocked(int section, byte[] payload)
    {
        if (!Open())
        {
            return;
        }
        byte* data = (byte*)Module1.motor;
        byte* report = stackalloc byte[64];
        report[0] = 128;
        report[1] = 10;
        report[2] = (byte)section;
        report[3] = (byte)Math.Min(payload.Length, 60);
        for (int i = 0; i < report[3]; i++)
        {
            report[4 + i] = payload[i];
        }
        // A failed write marks the base closed, as ConfigData does.
        if (Module1.HidD_SetFeature(*(void**)data, report, 64U) == 0)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }
}
