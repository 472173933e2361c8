// STAND-IN for the Windows HID / SetupAPI / kernel32 / CRT functions Module1 calls (ReadFile,
// HidD_GetFeature, HidD_SetFeature, CloseHandle, WaitForSingleObject, UnmapViewOfFile,
// OpenFileMappingW, MapViewOfFile, OpenEventW, GetKeyState, _time64, _difftime64, clock, strncmp)
// and for the devices behind them: a wheel base (1155:1314 revision 512, compatibility revision
// 768, or 4660:48813), P2000, P1000, TB1 and DS-8X. GetHandle, Module1's own device lookup by
// (vid, pid, revision), is answered here by these simulated devices.
// Which devices are plugged in and their live inputs come from a small state file that is re-read
// whenever it changes (RENDARIO_DEVICE_STATE, default device-state.txt beside the exe); every
// command is appended to a log (RENDARIO_DEVICE_LOG, default device-log.txt beside the exe).
// Handles are 32-bit ids: the program keeps them 4 bytes apart, so only the low 32 bits count.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;

internal static unsafe partial class Module1
{
    // The partial methods below are answered by the other stand-in files: the wheel settings by
    // Module1.WheelsStandIn.cs, the firmware transfer and version by Module1.FirmwareStandIn.cs, the
    // game's shared memory by Module1.GameStandIn.cs. A report none of them takes is kept per
    // (device, report id, byte 1) and a get of the same pair returns the last one set.

    /// <summary>Wheel settings sent through the base (device "base").</summary>
    static partial void SimWheelFeature(string device, byte* report, uint length, bool get, ref bool handled);
    /// <summary>Firmware transfer (any device).</summary>
    static partial void SimFirmwareFeature(string device, byte* report, uint length, bool get, ref bool handled);
    /// <summary>Firmware: the version a device reports (base 129/6 bytes 58..59, pedals 241/1).</summary>
    static partial void SimVersion(string device, ref int version);
    /// <summary>The racing game: answer OpenFileMappingW / MapViewOfFile / OpenEventW /
    /// WaitForSingleObject / CloseHandle / UnmapViewOfFile for the game's shared memory.</summary>
    static partial void GameOpenFileMapping(string name, ref void* handle);
    static partial void GameMapViewOfFile(void* mapping, ref void* view);
    static partial void GameOpenEvent(string name, ref void* handle);
    static partial void GameWait(void* handle, uint ms, ref uint result, ref bool handled);
    static partial void GameClose(void* handle, ref bool handled);
    static partial void GameUnmapView(void* view, ref bool handled);

    static readonly object simLock = new object();
    static Dictionary<string, string> simState = new Dictionary<string, string>();
    static string simStatePath;
    static DateTime simStateTime;
    static long simStateLength = -1;
    static int simNextId = 1;
    static readonly Dictionary<int, string> simHandles = new Dictionary<int, string>();
    static readonly Dictionary<string, byte[]> simKept = new Dictionary<string, byte[]>();
    static readonly int simStart = Environment.TickCount;

    /// <summary>The 64-byte image the base answers 129/6 with; 128/1 writes into it.</summary>
    internal static byte[] SimBaseSettings = SimDefaultBaseSettings();
    /// <summary>The 241-byte filter/EQ image the base answers 144 with; 145 pages write into it.</summary>
    internal static byte[] SimBaseFilter = new byte[241];

    static byte[] SimDefaultBaseSettings()
    {
        // Range 900, torque 50, smoothing 2, speed 50, spring 0, damper 10, inertia 0, friction 0,
        // game effects 100 x4, limit 900, suspension 0, interpolation 0, hardness 1, sync 0.
        byte[] s = new byte[64];
        s[0] = 129;
        s[1] = 6;
        s[2] = 900 & 255; s[3] = 900 >> 8;
        s[4] = 50;
        byte[] cfg = { 2, 50, 0, 10, 0, 0, 100, 100, 100, 100 };
        Array.Copy(cfg, 0, s, 6, 10);
        s[16] = 900 & 255; s[17] = 900 >> 8;
        s[20] = 1;
        s[56] = 48;
        return s;
    }

    /// <summary>Settings image a pedal answers 241/2 with (bytes 2..24 = CPedal 552..574, 25..42 nine
    /// 16-bit values); 241/32 writes bytes 2..24.</summary>
    static byte[] SimPedalImage(string device)
    {
        byte[] image;
        if (!simKept.TryGetValue(device + "/image", out image))
        {
            image = new byte[49];
            byte[] curves = { 75, 0, 0, 0, 25, 50, 25, 50, 75, 0, 0, 25, 50, 75, 0, 100, 0, 0, 25, 50, 75, 0, 0 };
            Array.Copy(curves, 0, image, 2, 23);
            simKept[device + "/image"] = image;
        }
        return image;
    }

    /// <summary>Rewrites (or adds) one line of the state file, as a device keeps a mode.</summary>
    internal static void SimSetState(string key, string value)
    {
        lock (simLock)
        {
            SimReload();
            List<string> lines = new List<string>();
            bool found = false;
            if (File.Exists(simStatePath))
            {
                foreach (string line in File.ReadAllLines(simStatePath))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    {
                        lines.Add(key + " = " + value);
                        found = true;
                    }
                    else lines.Add(line);
                }
            }
            if (!found) lines.Add(key + " = " + value);
            File.WriteAllLines(simStatePath, lines.ToArray());
            SimReload();
        }
    }

    // ---- state file ----

    internal static string SimValue(string key, string fallback)
    {
        lock (simLock)
        {
            SimReload();
            string value;
            return simState.TryGetValue(key, out value) ? value : fallback;
        }
    }

    internal static int SimInt(string key, int fallback)
    {
        int value;
        return int.TryParse(SimValue(key, ""), out value) ? value : fallback;
    }

    internal static int[] SimInts(string key, int count)
    {
        int[] values = new int[count];
        string[] parts = SimValue(key, "").Split(',');
        for (int i = 0; i < count && i < parts.Length; i++)
        {
            int.TryParse(parts[i].Trim(), out values[i]);
        }
        return values;
    }

    static void SimReload()
    {
        string path = Environment.GetEnvironmentVariable("RENDARIO_DEVICE_STATE");
        if (string.IsNullOrEmpty(path))
        {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device-state.txt");
        }
        if (path != simStatePath)
        {
            // Another state file is another set of devices: none of them was flashed.
            simStatePath = path;
            simStateLength = -2;
            simFlashedVersion.Clear();
        }
        SimReadState(path, ref simStateTime, ref simStateLength, ref simState);
    }

    /// <summary>
    /// Re-reads a `key = value` state file (`#` starts a comment) when its time or size changed since
    /// `time`/`length`; a missing file gives no keys. False when unchanged, or when it is being
    /// rewritten (then the next call reads it again).
    /// </summary>
    internal static bool SimReadState(string path, ref DateTime time, ref long length, ref Dictionary<string, string> state)
    {
        FileInfo file = new FileInfo(path);
        DateTime newTime = file.Exists ? file.LastWriteTimeUtc : DateTime.MinValue;
        long newLength = file.Exists ? file.Length : -1;
        if (newTime == time && newLength == length)
        {
            return false;
        }
        Dictionary<string, string> read = new Dictionary<string, string>();
        if (file.Exists)
        {
            try
            {
                // Shared read, so a test or an editor can rewrite the file meanwhile.
                using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        int hash = line.IndexOf('#');
                        if (hash >= 0) line = line.Substring(0, hash);
                        int eq = line.IndexOf('=');
                        if (eq > 0) read[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }
        }
        time = newTime;
        length = newLength;
        state = read;
        return true;
    }

    internal static void SimLog(string line)
    {
        string path = Environment.GetEnvironmentVariable("RENDARIO_DEVICE_LOG");
        if (string.IsNullOrEmpty(path))
        {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "device-log.txt");
        }
        lock (simLock)
        {
            try
            {
                using (StreamWriter writer = new StreamWriter(new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete)))
                {
                    writer.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + line);
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static string SimBytes(byte* data, uint length, int count)
    {
        int n = (int)Math.Min(length, (uint)count);
        string[] parts = new string[n];
        for (int i = 0; i < n; i++) parts[i] = data[i].ToString();
        return string.Join(" ", parts);
    }

    static bool SimPlugged(string device)
    {
        return SimValue(device, "0") == "1";
    }

    static string SimDeviceOf(void* handle)
    {
        int id = (int)(long)handle;
        lock (simLock)
        {
            string device;
            if (!simHandles.TryGetValue(id, out device)) return null;
            if (!SimPlugged(device))
            {
                simHandles.Remove(id);
                SimLog(device + " unplugged (handle " + id + ")");
                return null;
            }
            return device;
        }
    }

    static bool SimUsbMatches(string device, string fallback, ushort vid, ushort pid, ushort ver)
    {
        return SimValue(device + ".usb", fallback) == vid + ":" + pid + ":" + ver;
    }

    // ---- SetupAPI / HID ----

    internal static int GetHandle(ushort vid, ushort pid, ushort ver, void** handle)
    {
        string device = null;
        if (SimUsbMatches("base", "1155:1314:512", vid, pid, ver)) device = "base";
        else if (SimUsbMatches("p2000", "1155:1316:768", vid, pid, ver)) device = "p2000";
        else if (SimUsbMatches("p1000", "1155:1317:512", vid, pid, ver)) device = "p1000";
        else if (SimUsbMatches("tb1", "1155:1328:1024", vid, pid, ver)) device = "tb1";
        else if (SimUsbMatches("ds8x", "1155:1329:1024", vid, pid, ver)) device = "ds8x";
        if (device == null || !SimPlugged(device))
        {
            return 0;
        }
        int id;
        lock (simLock)
        {
            id = simNextId++;
            simHandles[id] = device;
        }
        *(int*)handle = id;
        SimLog(device + " open " + vid + ":" + pid + ":" + ver + " -> handle " + id);
        return 1;
    }

    internal static int ReadFile(void* handle, void* buffer, uint length, uint* read, void* overlapped)
    {
        // A device sends a report about every 8 ms; the read waits for it.
        Thread.Sleep(8);
        string device = SimDeviceOf(handle);
        if (device == null)
        {
            return 0;
        }
        byte* report = (byte*)buffer;
        for (uint i = 0; i < length; i++) report[i] = 0;
        report[0] = 1;
        if (device == "base") SimBaseReport(report);
        else if (device == "p2000") SimP2000Report(report);
        else if (device == "p1000") SimP1000Report(report);
        else if (device == "tb1") SimTb1Report(report);
        else if (device == "ds8x") SimShifterReport(report);
        if (read != null) *read = length;
        return 1;
    }

    static void SimPut16(byte* report, int at, int value)
    {
        report[at] = (byte)value;
        report[at + 1] = (byte)(value >> 8);
    }

    /// <summary>Two 12-bit values packed into three bytes as StartRead unpacks them.</summary>
    static void SimPut12(byte* report, int at, int lo, int hi)
    {
        report[at] = (byte)lo;
        report[at + 1] = (byte)((lo >> 8 & 15) | (hi & 15) << 4);
        report[at + 2] = (byte)(hi >> 4);
    }

    static void SimBaseReport(byte* report)
    {
        SimPut16(report, 1, SimInt("base.angle", 32767));
        int[] axes = SimInts("base.axes", 6);
        for (int i = 0; i < 3; i++) SimPut12(report, 3 + i * 3, axes[i * 2], axes[i * 2 + 1]);
        report[12] = (byte)((SimInt("base.state", 0) & 15) | (SimInt("base.flags", 0) & 15) << 4);
        foreach (string button in SimValue("base.buttons", "").Split(','))
        {
            int n;
            if (int.TryParse(button.Trim(), out n) && n >= 1 && n <= 56)
            {
                report[13 + (n - 1) / 8] |= (byte)(1 << ((n - 1) % 8));
            }
        }
        report[20] = (byte)(SimInt("base.bits", 0) & 15);
        int wheel = SimInt("base.wheel", 0);
        report[21] = (byte)wheel;
        int[] data = SimInts("base.wheel.data", 10);
        for (int i = 0; i < 10; i++) report[22 + i] = (byte)data[i];
        if (wheel == 7)
        {
            string model = SimValue("base.wheel.model", "");
            if (model != "") report[22] = (byte)((report[22] & 192) | (int.Parse(model) & 63));
            if (SimValue("base.wheel.axes", "") != "")
            {
                int[] paddles = SimInts("base.wheel.axes", 4);
                SimPut12(report, 26, paddles[0], paddles[1]);
                SimPut12(report, 29, paddles[2], paddles[3]);
            }
        }
    }

    static void SimP2000Report(byte* report)
    {
        int[] output = SimInts("p2000.out", 3);
        int[] raw = SimInts("p2000.raw", 3);
        for (int i = 0; i < 3; i++)
        {
            SimPut16(report, 1 + i * 2, output[i]);
            SimPut16(report, 11 + i * 2, raw[i]);
        }
    }

    static void SimP1000Report(byte* report)
    {
        int[] output = SimInts("p1000.out", 3);
        int[] raw = SimInts("p1000.raw", 4);
        for (int i = 0; i < 3; i++) SimPut16(report, 1 + i * 2, output[i]);
        int mode = SimKeptByte("p1000", 241, 255, SimInt("p1000.sensor", 0));
        report[7] = (byte)(mode == 0 ? 128 : 0);
        report[8] = (byte)mode;
        for (int i = 0; i < 4; i++) SimPut16(report, 9 + i * 2, raw[i]);
    }

    static void SimTb1Report(byte* report)
    {
        SimPut16(report, 1, SimInt("tb1.out", 0));
        int raw = SimInt("tb1.raw", 0);
        SimPut16(report, 3, raw);
        SimPut16(report, 5, raw);
    }

    static void SimShifterReport(byte* report)
    {
        report[1] = (byte)(SimValue("ds8x.mode", "h") == "seq" ? 1 : 0);
        string gear = SimValue("ds8x.gear", "0");
        report[2] = (byte)(gear == "R" || gear == "r" ? 9 : SimInt("ds8x.gear", 0));
        string seq = SimValue("ds8x.seq", "none");
        report[3] = (byte)(seq == "left" ? 1 : seq == "right" ? 2 : 0);
        report[4] = (byte)(SimValue("ds8x.link", "pc") == "base" ? 1 : 0);
        string[] parts = SimValue("ds8x.version", "1.0.0").Split('.');
        for (int i = 0; i < 3 && i < parts.Length; i++)
        {
            int part;
            int.TryParse(parts[i], out part);
            report[5 + i] = (byte)part;
        }
        byte[] kept;
        lock (simLock) simKept.TryGetValue("ds8x/128/1", out kept);
        report[8] = kept == null ? (byte)0 : kept[2];
    }

    static string SimKey(string device, byte id, byte sub)
    {
        return device + "/" + id + "/" + sub;
    }

    /// <summary>Byte `at` of the report last set under (device, id, sub); `fallback` if none.</summary>
    static int SimKeptByte(string device, byte id, byte sub, int fallback)
    {
        lock (simLock)
        {
            byte[] kept;
            return simKept.TryGetValue(SimKey(device, id, sub), out kept) ? kept[2] : fallback;
        }
    }

    static void SimKeep(string key, byte* report, uint length)
    {
        byte[] copy = new byte[length];
        for (int i = 0; i < length; i++) copy[i] = report[i];
        lock (simLock) simKept[key] = copy;
    }

    static bool SimAnswerKept(string key, byte* report, uint length)
    {
        byte[] kept;
        lock (simLock)
        {
            if (!simKept.TryGetValue(key, out kept)) return false;
        }
        for (int i = 0; i < length && i < kept.Length; i++) report[i] = kept[i];
        return true;
    }

    internal static byte HidD_GetFeature(void* handle, void* buffer, uint length)
    {
        string device = SimDeviceOf(handle);
        if (device == null)
        {
            return 0;
        }
        byte* report = (byte*)buffer;
        SimLog(device + " get " + SimBytes(report, length, 2));
        bool handled = false;
        SimFeatureHooks(device, report, length, true, ref handled);
        if (handled) return 1;
        byte id = report[0];
        byte sub = report[1];
        if (device == "base" && id == 129 && sub == 6)
        {
            int version = SimInt("base.version", 160);
            SimVersion(device, ref version);
            SimBaseSettings[58] = (byte)version;
            SimBaseSettings[59] = (byte)(version >> 8);
            // Byte 57: state nibble, model in bits 4..5 (0 alpha, 1 alpha mini, 2 alpha U, 3 M10).
            SimBaseSettings[57] = (byte)((SimBaseSettings[57] & 192) | (SimInt("base.model", 0) & 3) << 4 | (SimInt("base.state", 0) & 15));
            for (int i = 0; i < length && i < 64; i++) report[i] = SimBaseSettings[i];
            return 1;
        }
        if (device == "base" && id == 144)
        {
            SimBaseFilter[0] = 144;
            for (int i = 0; i < length && i < 241; i++) report[i] = SimBaseFilter[i];
            return 1;
        }
        if (id == 241 && sub == 1)
        {
            int version = SimInt(device + ".version", device == "p2000" ? 3626 : 100);
            SimVersion(device, ref version);
            SimPut16(report, 2, version);
            return 1;
        }
        if (id == 241 && sub == 3)
        {
            // The limits last sent with 241/4 (block of four channels, minimum | maximum << 16); before any calibration full travel on every channel.
            if (!SimAnswerKept(SimKey(device, 241, 4), report, length))
            {
                for (int i = 0; i < 4; i++)
                {
                    SimPut16(report, 2 + i * 4, 0);
                    SimPut16(report, 4 + i * 4, 4095);
                }
            }
            report[0] = 241;
            report[1] = 3;
            return 1;
        }
        if (id == 241 && sub == 2)
        {
            lock (simLock)
            {
                byte[] image = SimPedalImage(device);
                for (int i = 2; i < length && i < image.Length; i++) report[i] = image[i];
            }
            return 1;
        }
        if (!SimAnswerKept(SimKey(device, id, sub), report, length))
        {
            for (int i = 2; i < length; i++) report[i] = 0;
        }
        return 1;
    }

    internal static byte HidD_SetFeature(void* handle, void* buffer, uint length)
    {
        string device = SimDeviceOf(handle);
        if (device == null)
        {
            return 0;
        }
        byte* report = (byte*)buffer;
        SimLog(device + " set " + SimBytes(report, length, 18));
        bool handled = false;
        SimFeatureHooks(device, report, length, false, ref handled);
        if (handled) return 1;
        byte id = report[0];
        byte sub = report[1];
        if (device == "base" && id == 128 && sub == 1)
        {
            // Range, torque (low byte, signed) and cfg2..11 land where 129/6 reports them.
            // Bytes 16..63 carry cfg12.. in the 129/6 layout; the writable ones are kept: cfg12..16
            // (16..21), the channel (55) and the profile id (60..63).
            SimBaseSettings[2] = report[2];
            SimBaseSettings[3] = report[3];
            SimBaseSettings[4] = report[4];
            for (int i = 6; i < 16; i++) SimBaseSettings[i] = report[i];
            if (length >= 64)
            {
                for (int i = 16; i < 22; i++) SimBaseSettings[i] = report[i];
                SimBaseSettings[55] = report[55];
                for (int i = 60; i < 64; i++) SimBaseSettings[i] = report[i];
            }
        }
        else if (device == "base" && id == 128 && sub == 9)
        {
            // Compatibility (1) or normal (0) mode: the base keeps it and comes back under the
            // other revision.
            SimSetState("base.usb", report[2] == 1 ? "1155:1314:768" : "1155:1314:512");
            lock (simLock)
            {
                foreach (int handleId in new List<int>(simHandles.Keys))
                {
                    if (simHandles[handleId] == "base") simHandles.Remove(handleId);
                }
            }
            SimLog("base re-enumerates as " + SimValue("base.usb", ""));
        }
        else if (id == 241 && sub == 32)
        {
            lock (simLock)
            {
                byte[] image = SimPedalImage(device);
                for (int i = 2; i < 25; i++) image[i] = report[i];
            }
        }
        else if (device == "base" && id == 145 && sub < 4)
        {
            for (int i = 0; i < 60; i++) SimBaseFilter[1 + sub * 60 + i] = report[2 + i];
        }
        else if (device == "p1000" && id == 241 && (sub == 31 || sub == 30 || sub == 34))
        {
            // Brake sensor: 31 pressure, 30 angle, 34 mixture; the next reports show it.
            byte[] mode = { 241, 255, (byte)(sub == 31 ? 0 : sub == 30 ? 1 : 2) };
            lock (simLock) simKept[SimKey(device, 241, 255)] = mode;
        }
        SimKeep(SimKey(device, id, sub), report, length);
        return 1;
    }

    static void SimFeatureHooks(string device, byte* report, uint length, bool get, ref bool handled)
    {
        SimWheelFeature(device, report, length, get, ref handled);
        if (!handled) SimFirmwareFeature(device, report, length, get, ref handled);
    }

    // ---- kernel32 ----

    internal static void Sleep(uint ms)
    {
        Thread.Sleep((int)Math.Min(ms, (uint)int.MaxValue));
    }

    internal static int CloseHandle(void* handle)
    {
        bool handled = false;
        GameClose(handle, ref handled);
        if (handled) return 1;
        int id = (int)(long)handle;
        lock (simLock)
        {
            string device;
            if (simHandles.TryGetValue(id, out device))
            {
                simHandles.Remove(id);
                SimLog(device + " close handle " + id);
                return 1;
            }
        }
        return 0;
    }

    internal static void* OpenFileMappingW(uint access, int inherit, string name)
    {
        void* handle = null;
        GameOpenFileMapping(name, ref handle);
        return handle;
    }

    internal static void* MapViewOfFile(void* mapping, uint access, uint offsetHigh, uint offsetLow, uint bytes)
    {
        void* view = null;
        GameMapViewOfFile(mapping, ref view);
        return view;
    }

    internal static void* OpenEventW(uint access, int inherit, string name)
    {
        void* handle = null;
        GameOpenEvent(name, ref handle);
        return handle;
    }

    internal static int UnmapViewOfFile(void* view)
    {
        bool handled = false;
        GameUnmapView(view, ref handled);
        return handled ? 1 : 0;
    }

    internal static uint WaitForSingleObject(void* handle, uint ms)
    {
        uint result = 258U;
        bool handled = false;
        GameWait(handle, ms, ref result, ref handled);
        if (!handled)
        {
            Thread.Sleep((int)Math.Min(ms, (uint)int.MaxValue));
        }
        return result;
    }

    // ---- user32 / CRT ----

    internal static short GetKeyState(int key)
    {
        MouseButtons buttons = Control.MouseButtons;
        bool down = (key == 1 && (buttons & MouseButtons.Left) != 0) || (key == 2 && (buttons & MouseButtons.Right) != 0) || (key == 4 && (buttons & MouseButtons.Middle) != 0);
        return down ? (short)-32768 : (short)0;
    }

    internal static long _time64(long* time)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (time != null) *time = now;
        return now;
    }

    internal static double _difftime64(long end, long start)
    {
        return end - start;
    }

    /// <summary>Milliseconds since the process started (CLOCKS_PER_SEC is 1000).</summary>
    internal static int clock()
    {
        return Environment.TickCount - simStart;
    }

    internal static int strncmp(sbyte* a, sbyte* b, uint count)
    {
        for (uint i = 0; i < count; i++)
        {
            byte x = (byte)a[i];
            byte y = (byte)b[i];
            if (x != y) return x < y ? -1 : 1;
            if (x == 0) return 0;
        }
        return 0;
    }
}
