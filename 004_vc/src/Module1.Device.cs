using System;
using System.Runtime.InteropServices;

internal static unsafe partial class Module1
{
    // The one block of each device, shared by every panel that reads or drives it. Unmanaged and
    // zeroed, so the pointers stay valid across the worker and UI threads.
    internal static readonly CMotor* motor = (CMotor*)Module1.NewDeviceBlock(sizeof(CMotor));
    internal static readonly CPedal* pedal = (CPedal*)Module1.NewDeviceBlock(sizeof(CPedal));
    internal static readonly HShifter* shifter = (HShifter*)Module1.NewDeviceBlock(sizeof(HShifter));

    // iRacing telemetry: file mapping, data-valid event, mapped view, its header, initialised flag,
    // last tick count and time of the last new data.
    internal static void* telemetry_map;
    internal static void* telemetry_event;
    internal static sbyte* telemetry_view;
    internal static irsdk_header* telemetry_header;
    internal static bool telemetry_open;
    internal static int telemetry_tick = int.MaxValue;
    internal static long telemetry_time;

    static void* NewDeviceBlock(int size)
    {
        byte* block = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
        {
            block[i] = 0;
        }
        return block;
    }

    internal static bool irsdk_startup()
    {
        if (Module1.telemetry_map == null)
        {
            Module1.telemetry_map = Module1.OpenFileMappingW(4U, 0, "Local\\IRSDKMemMapFileName");
            Module1.telemetry_tick = int.MaxValue;
        }
        if (Module1.telemetry_map != null)
        {
            if (Module1.telemetry_view == null)
            {
                Module1.telemetry_view = (sbyte*)Module1.MapViewOfFile(Module1.telemetry_map, 4U, 0U, 0U, 0U);
                Module1.telemetry_header = (irsdk_header*)Module1.telemetry_view;
                Module1.telemetry_tick = int.MaxValue;
            }
            if (Module1.telemetry_view != null)
            {
                if (Module1.telemetry_event == null)
                {
                    Module1.telemetry_event = Module1.OpenEventW(1048576U, 0, "Local\\IRSDKDataValidEvent");
                    Module1.telemetry_tick = int.MaxValue;
                }
                if (Module1.telemetry_event != null)
                {
                    Module1.telemetry_open = true;
                    return true;
                }
            }
        }
        Module1.telemetry_open = false;
        return false;
    }

    internal static bool irsdk_getNewData(sbyte* data)
    {
        if (!Module1.telemetry_open || (*(int*)((byte*)Module1.telemetry_header + 4) & 1) == 0)
        {
            return false;
        }
        byte* header = (byte*)Module1.telemetry_header;
        // The newest of the numBuf buffers (count at +32, length at +36, descriptors from +48).
        int latest = 0;
        for (int i = 1; i < *(int*)(header + 32); i++)
        {
            if (*(int*)(header + 48 + latest * 16) < *(int*)(header + 48 + i * 16))
            {
                latest = i;
            }
        }
        int tick = *(int*)(header + 48 + latest * 16);
        if (Module1.telemetry_tick < tick)
        {
            if (data != null)
            {
                // The game may rewrite the buffer while it is copied: try twice, keep a copy whose
                // tick count did not change meanwhile.
                for (int attempt = 0; attempt < 2; attempt++)
                {
                    int before = *(int*)(header + 48 + latest * 16);
                    byte* source = (byte*)Module1.telemetry_view + *(int*)(header + 52 + latest * 16);
                    int length = *(int*)(header + 36);
                    for (int i = 0; i < length; i++)
                    {
                        ((byte*)data)[i] = source[i];
                    }
                    if (before == *(int*)(header + 48 + latest * 16))
                    {
                        Module1.telemetry_tick = before;
                        Module1.telemetry_time = Module1._time64(null);
                        return true;
                    }
                }
                return false;
            }
            Module1.telemetry_tick = tick;
            Module1.telemetry_time = Module1._time64(null);
            return true;
        }
        if (Module1.telemetry_tick > tick)
        {
            // The game restarted its counter.
            Module1.telemetry_tick = tick;
        }
        return false;
    }

    /// <summary>Button number of sequential lever i when the shifter talks to the PC itself.</summary>
    internal static int GetQ1Index(int i)
    {
        return i + 1;
    }

    // ---- wheel base ----

    /// <summary>Selects the page of report 144 (17 filter, 13 EQ) named at +4184: 128/cmd.</summary>
    internal static void SelectMotorPage(CMotor* motor)
    {
        byte* data = (byte*)motor;
        data[541] = 128;
        data[542] = (byte)*(int*)(data + 4184);
        if (Module1.HidD_SetFeature(*(void**)data, data + 541, 64U) == 0)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }

    // ---- pedals: report 241 (49 bytes, buffer at +52) on the handle at +0 (P2000), +4 (P1000)
    // or +8 (TB1). Byte 1 is the command: 1 version, 2 settings, 3 limits (read); 4 limits,
    // 5 store, 32 settings (write). ----

    internal static bool PedalFeature(CPedal* pedal, int slot, byte command, bool read)
    {
        byte* data = (byte*)pedal;
        byte* report = data + 52;
        void* handle = *(void**)(data + slot);
        if (read)
        {
            report[0] = 241;
            report[1] = command;
            return Module1.HidD_GetFeature(handle, report, 49U) != 0 && report[0] == 241 && report[1] == command;
        }
        report[0] = 241;
        report[1] = command;
        int attempts = 0;
        while (Module1.HidD_SetFeature(handle, report, 49U) == 0)
        {
            attempts++;
            if (attempts >= 4)
            {
                return false;
            }
        }
        return true;
    }

    static int PedalVersion(CPedal* pedal, int slot)
    {
        byte* data = (byte*)pedal;
        if (!Module1.PedalFeature(pedal, slot, 1, true))
        {
            return 0;
        }
        return data[55] * 256 + data[54];
    }

    /// <summary>Settings image: 23 bytes to +552..+574 and nine 16-bit values to +436..+468.</summary>
    static void ReadPedalImage(CPedal* pedal, int slot)
    {
        byte* data = (byte*)pedal;
        if (!Module1.PedalFeature(pedal, slot, 2, true))
        {
            return;
        }
        for (int i = 0; i < 23; i++)
        {
            data[552 + i] = data[54 + i];
        }
        for (int i = 0; i < 9; i++)
        {
            *(int*)(data + 436 + i * 4) = data[78 + i * 2] * 256 + data[77 + i * 2];
        }
    }

    /// <summary>Reads the four (minimum, maximum) pairs into the block at +200 and puts channels
    /// first..last back as baselines (+388) and limits (+412).</summary>
    static void ReadPedalLimits(CPedal* pedal, int slot, int first, int last)
    {
        byte* data = (byte*)pedal;
        if (!Module1.PedalFeature(pedal, slot, 3, true))
        {
            return;
        }
        int* block = (int*)(data + 200);
        for (int i = 0; i < 4; i++)
        {
            block[i] = *(int*)(data + 54 + i * 4);
        }
        for (int i = first; i <= last; i++)
        {
            *(int*)(data + 388 + i * 4) = block[i] & 65535;
            *(int*)(data + 412 + i * 4) = block[i] >> 16 & 65535;
        }
    }

    internal static void SendPedalLimits(CPedal* pedal, int slot)
    {
        byte* data = (byte*)pedal;
        int* block = (int*)(data + 200);
        for (int i = 0; i < 4; i++)
        {
            *(int*)(data + 54 + i * 4) = block[i];
        }
        Module1.PedalFeature(pedal, slot, 4, false);
    }

    /// <summary>Packs baselines limits[0..3] and limits limits[4..7] per channel into block[0..3]:
    /// minimum in the low 16 bits, maximum in the high 16 bits.</summary>
    internal static void SaveLimits(int* limits, int* block)
    {
        for (int i = 0; i < 4; i++)
        {
            block[i] = (limits[i] & 65535) | (limits[i + 4] & 65535) << 16;
        }
    }

    /// <summary>P2000 after open: firmware version to +528, settings image, stored limits.</summary>
    internal static void ReadP2000AfterOpen(CPedal* pedal)
    {
        *(int*)((byte*)pedal + 528) = Module1.PedalVersion(pedal, 0);
        Module1.ReadPedalImage(pedal, 0);
        Module1.ReadPedalLimits(pedal, 0, 0, 2);
    }

    /// <summary>P1000 after open: firmware version to +532.</summary>
    internal static void ReadP1000Version(CPedal* pedal)
    {
        *(int*)((byte*)pedal + 532) = Module1.PedalVersion(pedal, 4);
    }

    /// <summary>P1000 after open: settings image and the stored limits of its three pedals.</summary>
    internal static void ReadP1000Settings(CPedal* pedal)
    {
        Module1.ReadPedalImage(pedal, 4);
        Module1.ReadPedalLimits(pedal, 4, 0, 2);
    }

    /// <summary>P1000 after each report: its brake sensor mode (report byte 8: 0 pressure, 1 angle,
    /// 2 mixture) to +580.</summary>
    internal static void ReadP1000SensorMode(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        *(int*)(data + 580) = data[20];
    }

    /// <summary>TB1 after open: firmware version to +536, settings image and its stored handbrake
    /// limits.</summary>
    internal static void ReadTB1AfterOpen(CPedal* pedal)
    {
        *(int*)((byte*)pedal + 536) = Module1.PedalVersion(pedal, 8);
        Module1.ReadPedalImage(pedal, 8);
        Module1.ReadPedalLimits(pedal, 8, 3, 3);
    }

    /// <summary>End of P1000 calibration: send the limits block.</summary>
    internal static void SendP1000Limits(CPedal* pedal)
    {
        Module1.SendPedalLimits(pedal, 4);
    }

    /// <summary>End of P1000 calibration: store them on the pedals.</summary>
    internal static void StoreP1000Limits(CPedal* pedal)
    {
        Module1.PedalFeature(pedal, 4, 5, false);
    }

    /// <summary>End of TB1 calibration: send the limits block.</summary>
    internal static void SendTB1Limits(CPedal* pedal)
    {
        Module1.SendPedalLimits(pedal, 8);
    }

    /// <summary>End of TB1 calibration: store them on the handbrake.</summary>
    internal static void StoreTB1Limits(CPedal* pedal)
    {
        Module1.PedalFeature(pedal, 8, 5, false);
    }

    /// <summary>End of TB1 calibration: read the stored limit back.</summary>
    internal static void ReadTB1Limits(CPedal* pedal)
    {
        Module1.ReadPedalLimits(pedal, 8, 3, 3);
    }
}
