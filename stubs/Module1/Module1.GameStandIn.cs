// STAND-IN for the racing game's telemetry shared memory (iRacing's "Local\IRSDKMemMapFileName"
// mapping and "Local\IRSDKDataValidEvent" event, as irsdk_startup opens them). The game cannot run
// here: this answers the mapping and event calls with a block laid out as the reader expects
// (header, variable headers, one data buffer, session info text) whose values come from a small
// state file re-read while running (RENDARIO_GAME_STATE, default game-state.txt beside the exe):
//   running = 1            # 0 or no file: no game (a game that stops clears the connected bit)
//   RPM = 6500             # any variable below, by name
// Variables: RPM, PlayerCarSLFirstRPM, PlayerCarSLShiftRPM, PlayerCarSLBlinkRPM (float), Gear,
// DRS_Status (int), EngineWarnings, SessionFlags (bitfield; 0x10 = pit limiter), BrakeABSactive,
// TCactive (bool). While running, each wait gives a new tick about 60 times a second.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

internal static unsafe partial class Module1
{
    static readonly string[] simGameNames = { "RPM", "PlayerCarSLFirstRPM", "PlayerCarSLShiftRPM", "PlayerCarSLBlinkRPM",
        "Gear", "DRS_Status", "EngineWarnings", "SessionFlags", "BrakeABSactive", "TCactive" };
    // irsdk types: 1 bool, 2 int, 3 bitfield, 4 float.
    static readonly int[] simGameTypes = { 4, 4, 4, 4, 2, 2, 3, 3, 1, 1 };
    const int simGameHeader = 112, simGameVars = 144;
    static readonly void* simGameMapping = (void*)0x4D415000;
    static readonly void* simGameEvent = (void*)0x45564E00;
    static byte* simGameBlock;
    static int simGameTick = 0;
    static Dictionary<string, string> simGameState = new Dictionary<string, string>();
    static DateTime simGameTime;
    static long simGameLength = -1;

    static bool SimGameRunning()
    {
        SimGameReload();
        string running;
        return simGameState.TryGetValue("running", out running) && running == "1";
    }

    static void SimGameReload()
    {
        string path = Environment.GetEnvironmentVariable("RENDARIO_GAME_STATE");
        if (string.IsNullOrEmpty(path))
        {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "game-state.txt");
        }
        SimReadState(path, ref simGameTime, ref simGameLength, ref simGameState);
    }

    // Header, variable headers, data buffer (4 bytes a variable) and the session info text.
    static void SimGameBuild()
    {
        int n = simGameNames.Length;
        int data = simGameHeader + n * simGameVars;
        int session = data + n * 4;
        byte[] info = Encoding.ASCII.GetBytes("WeekendInfo:\n TrackName: standin\n...\n\0");
        int size = session + info.Length;
        simGameBlock = (byte*)Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++) simGameBlock[i] = 0;
        int* h = (int*)simGameBlock;
        h[0] = 2;                 // ver
        h[2] = 60;                // tickRate
        h[4] = info.Length;       // sessionInfoLen
        h[5] = session;           // sessionInfoOffset
        h[6] = n;                 // numVars
        h[7] = simGameHeader;     // varHeaderOffset
        h[8] = 1;                 // numBuf
        h[9] = n * 4;             // bufLen
        h[13] = data;             // varBuf[0].bufOffset
        for (int i = 0; i < n; i++)
        {
            byte* v = simGameBlock + simGameHeader + i * simGameVars;
            *(int*)v = simGameTypes[i];
            *(int*)(v + 4) = i * 4;
            *(int*)(v + 8) = 1;
            byte[] name = Encoding.ASCII.GetBytes(simGameNames[i]);
            for (int k = 0; k < name.Length; k++) v[16 + k] = name[k];
        }
        for (int k = 0; k < info.Length; k++) simGameBlock[session + k] = info[k];
    }

    // Values from the state file into the buffer, a new tick, the connected bit.
    static void SimGameUpdate()
    {
        bool running = SimGameRunning();
        int* h = (int*)simGameBlock;
        h[1] = running ? 1 : 0;
        if (!running)
        {
            return;
        }
        byte* data = simGameBlock + h[13];
        for (int i = 0; i < simGameNames.Length; i++)
        {
            string text;
            double value = 0;
            if (simGameState.TryGetValue(simGameNames[i], out text))
            {
                text = text.Trim();
                if (text.StartsWith("0x"))
                    value = Convert.ToInt32(text.Substring(2), 16);
                else
                    double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            }
            if (simGameTypes[i] == 4) *(float*)(data + i * 4) = (float)value;
            else if (simGameTypes[i] == 1) *(int*)(data + i * 4) = value != 0 ? 1 : 0;
            else *(int*)(data + i * 4) = (int)value;
        }
        simGameTick++;
        h[12] = simGameTick;      // varBuf[0].tickCount
    }

    static partial void GameOpenFileMapping(string name, ref void* handle)
    {
        if (name == "Local\\IRSDKMemMapFileName" && SimGameRunning())
        {
            handle = simGameMapping;
        }
    }

    static partial void GameMapViewOfFile(void* mapping, ref void* view)
    {
        if (mapping == simGameMapping)
        {
            if (simGameBlock == null) SimGameBuild();
            SimGameUpdate();
            view = simGameBlock;
        }
    }

    static partial void GameOpenEvent(string name, ref void* handle)
    {
        if (name == "Local\\IRSDKDataValidEvent" && SimGameRunning())
        {
            handle = simGameEvent;
        }
    }

    static partial void GameWait(void* handle, uint ms, ref uint result, ref bool handled)
    {
        if (handle != simGameEvent)
        {
            return;
        }
        handled = true;
        SimGameUpdate();
        if (*(int*)(simGameBlock + 4) == 1)
        {
            Thread.Sleep((int)Math.Min(ms, 16U));
            result = 0;
        }
        else
        {
            Thread.Sleep((int)ms);
            result = 258;
        }
    }

    static partial void GameClose(void* handle, ref bool handled)
    {
        handled = handle == simGameMapping || handle == simGameEvent;
    }

    static partial void GameUnmapView(void* view, ref bool handled)
    {
        // The block stays allocated for the next start; only the program's view of it ends.
        handled = view == simGameBlock;
    }
}
