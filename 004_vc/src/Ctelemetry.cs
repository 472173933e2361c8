using System;
using System.Runtime.InteropServices;
using System.Threading;

/// <summary>
/// Game telemetry to the wheel's lights. A background thread waits on the iRacing reader in
/// Module1; while a game runs it reads engine RPM and its shift range, gear and the ABS / TC / pit
/// limiter / DRS / flag states, turns them into the lit rev lights and LEDs that the attached
/// wheel's light settings ask for, and sends them through the base (sections 5 and 6 of the wheel
/// report, only when they change). Without a game the wait fails and the thread sleeps; the rev
/// lights then show the static setting and the LEDs are dark.
/// </summary>
public unsafe class Ctelemetry
{
    // Variables read from the game (iRacing names).
    static readonly string[] names = { "RPM", "Gear", "PlayerCarSLFirstRPM", "PlayerCarSLShiftRPM",
        "PlayerCarSLBlinkRPM", "BrakeABSactive", "TCactive", "EngineWarnings", "DRS_Status", "SessionFlags" };
    const int RPM = 0, GEAR = 1, FIRST = 2, SHIFT = 3, BLINK = 4, ABS = 5, TC = 6, WARNINGS = 7, DRS = 8, FLAGS = 9;
    // EngineWarnings bit of the pit speed limiter.
    const int PIT_LIMITER = 0x10;

    public volatile bool connected = false;
    public double[] values = new double[names.Length];
    // The last rev-light and LED frames sent (colour 0..9 per light).
    public byte[] rev_frame = new byte[0];
    public byte[] led_frame = new byte[0];

    Thread thread;
    sbyte* data;
    int data_length = 0;
    int[] offsets;
    int[] types;

    public void Start()
    {
        thread = new Thread(Run);
        thread.IsBackground = true;
        thread.Start();
    }

    void Run()
    {
        while (true)
        {
            Poll(1000);
        }
    }

    /// <summary>
    /// One pass: waits up to timeOut ms for new data, reads it and sends the lights; when the game
    /// is gone, reports not connected and lets go of its memory so a new start is found.
    /// </summary>
    public void Poll(int timeOut)
    {
        // The buffer must hold the game's bufLen before the reader copies into it.
        if (!Module1.telemetry_open)
        {
            Module1.irsdk_startup();
        }
        int length = Module1.telemetry_open ? *(int*)((byte*)Module1.telemetry_header + 36) : 0;
        if (data == null || data_length < length)
        {
            Buffer(Math.Max(4096, length));
        }
        if (Module1.irsdk_waitForDataReady(timeOut, data) && Module1.irsdk_isConnected())
        {
            if (!connected)
            {
                Lookup();
                connected = true;
            }
            Read();
            Lights(RpmPercent(), Signals());
        }
        else if (connected && !Module1.irsdk_isConnected())
        {
            connected = false;
            Module1.irsdk_shutdown();
        }
        if (!connected)
        {
            // No RPM (-1) and no signals: the frames of the static setting.
            Lights(-1, 0);
        }
    }

    void Buffer(int length)
    {
        if (data != null)
        {
            Marshal.FreeHGlobal((IntPtr)data);
        }
        data = (sbyte*)Marshal.AllocHGlobal(length);
        data_length = length;
    }

    // Offsets and types of the variables (-1: the game does not have it).
    void Lookup()
    {
        offsets = new int[names.Length];
        types = new int[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            IntPtr name = Marshal.StringToHGlobalAnsi(names[i]);
            offsets[i] = Module1.irsdk_varNameToOffset((sbyte*)name);
            int index = Module1.irsdk_varNameToIndex((sbyte*)name);
            irsdk_varHeader* header = Module1.irsdk_getVarHeaderEntry(index);
            types[i] = header == null ? -1 : *(int*)header;
            Marshal.FreeHGlobal(name);
        }
    }

    // irsdk types: 0 char, 1 bool, 2 int, 3 bitfield, 4 float, 5 double.
    void Read()
    {
        for (int i = 0; i < names.Length; i++)
        {
            byte* p = (byte*)data + offsets[i];
            switch (offsets[i] < 0 ? -1 : types[i])
            {
                case 0:
                case 1: values[i] = *p; break;
                case 2:
                case 3: values[i] = *(int*)p; break;
                case 4: values[i] = *(float*)p; break;
                case 5: values[i] = *(double*)p; break;
                default: values[i] = 0; break;
            }
        }
    }

    /// <summary>RPM as a percentage of the shift range (first light .. blink RPM).</summary>
    public int RpmPercent()
    {
        double first = values[FIRST];
        double top = values[BLINK] > 0 ? values[BLINK] : values[SHIFT];
        if (top <= first)
        {
            return 0;
        }
        int pct = (int)((values[RPM] - first) * 100 / (top - first));
        return Math.Max(0, Math.Min(100, pct));
    }

    // Which LED functions are on now (Cwheel_setting bits).
    int Signals()
    {
        int s = 0;
        if (values[ABS] != 0) s |= Cwheel_setting.ABS;
        if (values[TC] != 0) s |= Cwheel_setting.TC;
        if (((int)values[WARNINGS] & PIT_LIMITER) != 0) s |= Cwheel_setting.PIT;
        if (values[DRS] >= 2) s |= Cwheel_setting.DRS;
        if (values[DRS] == 1) s |= Cwheel_setting.DRSZ;
        if (values[FLAGS] != 0) s |= Cwheel_setting.FLAG;
        return s;
    }

    void Lights(int pct, int signals)
    {
        int m = CWheel_panel.AttachedModel();
        if (m < 0 || Cwheel_setting.rev_count[m] == 0)
        {
            // No wheel to light: the frames sent are forgotten, so a wheel that comes gets them.
            rev_frame = new byte[0];
            led_frame = new byte[0];
            return;
        }
        Cwheel_setting s = Cwheel_setting.Get(Cwheel_setting.models[m]);
        byte[] rev = Rev(s, pct, signals, Environment.TickCount);
        byte[] led = Leds(s, signals);
        if (!Same(rev, rev_frame))
        {
            rev_frame = rev;
            CWheel_panel.Send(5, Ints(rev));
        }
        if (!Same(led, led_frame))
        {
            led_frame = led;
            CWheel_panel.Send(6, Ints(led));
        }
    }

    /// <summary>
    /// The rev lights: form A by its page (static colour, the colour of the first active signal, or
    /// the RPM thresholds), forms B/C by the colour grid; at the top threshold they blink at the
    /// flashing rate (0: no blinking). With pct -1 (no game) only the static colour is lit. The first
    /// byte is the brightness.
    /// </summary>
    public static byte[] Rev(Cwheel_setting s, int pct, int signals, int now)
    {
        int n = Cwheel_setting.rev_count[s.model];
        byte[] frame = new byte[n + 1];
        frame[0] = (byte)s.brightness;
        bool top;
        if (n == 7)
        {
            top = s.light_mode == 2 && pct >= s.rpm_percent[0];
            for (int k = 0; k < n; k++)
            {
                int color = 0;
                if (s.light_mode == 0)
                {
                    color = s.static_color + 1;
                }
                else if (s.light_mode == 1)
                {
                    int[] bits = { Cwheel_setting.ABS, Cwheel_setting.TC, Cwheel_setting.PIT, Cwheel_setting.DRS };
                    for (int i = bits.Length - 1; i >= 0; i--)
                    {
                        if ((signals & bits[i]) != 0) color = s.game_colors[i] + 1;
                    }
                }
                else if (pct >= s.rpm_percent[n - 1 - k])
                {
                    // Light k comes on at threshold item n-1-k: item 6 is the lowest.
                    color = s.rpm_color[n - 1 - k];
                }
                frame[k + 1] = (byte)color;
            }
        }
        else
        {
            // Row r (0 top) is reached at grid_percent[9 - r]; the top-most reached row is shown.
            int row = -1;
            for (int r = 9; r >= 0; r--)
            {
                if (pct >= s.grid_percent[9 - r]) row = r;
            }
            top = row == 0;
            for (int k = 0; k < n; k++)
            {
                frame[k + 1] = (byte)(row < 0 ? 0 : s.grid[k * 10 + row]);
            }
        }
        if (top && s.flashing > 0 && now / (1000 / (s.flashing + 1)) % 2 == 1)
        {
            for (int k = 1; k <= n; k++) frame[k] = 0;
        }
        return frame;
    }

    /// <summary>An LED with telemetry on is lit in its colour while one of its functions is on.</summary>
    public static byte[] Leds(Cwheel_setting s, int signals)
    {
        byte[] frame = new byte[s.colors.Length];
        for (int k = 0; k < frame.Length; k++)
        {
            int f = s.functions[k];
            if ((f & Cwheel_setting.DATA) != 0 && (f & signals) != 0)
            {
                frame[k] = (byte)s.colors[k];
            }
        }
        return frame;
    }

    static bool Same(byte[] a, byte[] b)
    {
        if (a.Length != b.Length) return false;
        for (int i = 0; i < a.Length; i++)
        {
            if (a[i] != b[i]) return false;
        }
        return true;
    }

    static int[] Ints(byte[] a)
    {
        int[] v = new int[a.Length];
        for (int i = 0; i < a.Length; i++) v[i] = a[i];
        return v;
    }
}
