using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

// Drives Module1's own device functions as the panel workers do, against the device stand-in
// (state file and log set through RENDARIO_DEVICE_STATE / RENDARIO_DEVICE_LOG).
public unsafe class DeviceTests
{
    readonly string state = Path.Combine(Path.GetTempPath(), "rendario-device-state.txt");
    readonly string log = Path.Combine(Path.GetTempPath(), "rendario-device-log.txt");

    public DeviceTests()
    {
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_STATE", state);
        Environment.SetEnvironmentVariable("RENDARIO_DEVICE_LOG", log);
        new FileStream(log, FileMode.Create, FileAccess.Write, FileShare.ReadWrite).Dispose();
    }

    void Plug(string text)
    {
        TestApp.Plug(state, text);
    }

    // Blocks of their own, so workers of other tests running on Module1.motor/pedal don't interfere.
    static byte* Block(int size)
    {
        return Clear((void*)Marshal.AllocHGlobal(size), size);
    }

    static byte* Clear(void* block, int size)
    {
        byte* data = (byte*)block;
        for (int i = 0; i < size; i++) data[i] = 0;
        return data;
    }

    // The calibration steps move the calibration screens' labels: run them on the program's UI thread.
    static void OnUi(Action<IntPtr> step, byte* block)
    {
        IntPtr at = (IntPtr)block;
        TestApp.Ui(() => step(at));
    }

    string Log()
    {
        return TestApp.ReadShared(log);
    }

    [Fact]
    public void BaseOpensReadsWritesStoresAndReconnects()
    {
        byte* m = Block(sizeof(CMotor));
        CMotor* motor = (CMotor*)m;
        Plug("base = 1\nbase.angle = 40000\nbase.buttons = 2\nbase.wheel = 7\nbase.wheel.model = 5\n");
        Module1.StartRead(motor);
        Assert.Equal(1, m[4217]);
        Assert.Equal(1, m[4215]);
        Assert.Equal(1, m[4218]);
        Module1.StartRead(motor);
        Assert.Equal(40000, *(int*)(m + 864));
        Assert.Equal(1, *(int*)(m + 916));
        Assert.Equal(5, *(int*)(m + 1156));

        Module1.EndRead(motor);
        *(int*)(m + 1204) = 1080;
        *(int*)(m + 1208) = -50;
        Module1.ConfigData(motor);
        *(int*)(m + 1204) = 0;
        Module1.EndRead(motor);
        Assert.Equal(1080, *(int*)(m + 1204));
        Assert.Equal(-50, *(int*)(m + 1208));
        Module1.StoreEEPROM(motor);
        Assert.Contains("base set 128 8 2", Log());

        Plug("base = 0\n");
        Module1.StartRead(motor);
        Assert.Equal(0, m[4217]);
        Assert.Equal(1, m[4216]);
        Module1.StartRead(motor);
        Assert.Equal(0, m[4217]);

        // Replugged in compatibility mode: opens, but settings are not read.
        Plug("base = 1\nbase.usb = 1155:1314:768\n");
        m[4215] = 0;
        Module1.StartRead(motor);
        Assert.Equal(1, m[4217]);
        Assert.Equal(1, m[4215]);
        Assert.Equal(1, m[4220]);
        *(int*)(m + 1204) = 0;
        Module1.EndRead(motor);
        Assert.Equal(0, *(int*)(m + 1204));
    }

    [Fact]
    public void BaseFilterPagesComeBack()
    {
        byte* m = Block(sizeof(CMotor));
        CMotor* motor = (CMotor*)m;
        Plug("base = 1\n");
        Module1.StartRead(motor);
        Module1.EQ_Filter(motor);
        *(int*)(m + 1516 + 39 * 4) = 77;
        *(int*)(m + 2396 + 10 * 4) = 1;
        *(int*)(m + 4188) = 9;
        Module1.ReadBeAdv(motor);
        Clear(m + 1516, 4184 - 1516);
        Module1.EQ_Filter(motor);
        Assert.Equal(77, *(int*)(m + 1516 + 39 * 4));
        Assert.Equal(1, *(int*)(m + 2396 + 10 * 4));
        Assert.Equal(9, *(int*)(m + 4188));
        Assert.Contains("base set 128 13", Log());
    }

    [Fact]
    public void P2000OpensOnlyWithSupportedFirmwareAndReads()
    {
        byte* p = Block(sizeof(CPedal));
        CPedal* pedal = (CPedal*)p;
        Plug("p2000 = 1\np2000.version = 3500\n");
        Module1.ReadPedal(pedal);
        Assert.Equal(0, p[517]);

        Plug("p2000 = 1\np2000.version = 3626\np2000.out = 10,20,30\np2000.raw = 1000,2000,3000\n");
        Module1.ReadPedal(pedal);
        Assert.Equal(1, p[517]);
        Assert.Equal(3626, *(int*)(p + 528));
        Module1.ReadPedal(pedal);
        Assert.Equal(2000, *(int*)(p + 344));
        Assert.Equal(30, *(int*)(p + 372));
    }

    [Fact]
    public void P1000BrakeChannelsSensorAndCalibration()
    {
        byte* p = Block(sizeof(CPedal));
        CPedal* pedal = (CPedal*)p;
        Plug("p1000 = 1\np1000.raw = 100,200,300,400\n");
        Module1.ReadPedalP1000(pedal);
        Assert.Equal(1, p[522]);
        Module1.SendPedalCommandP1000(pedal, 0);
        Module1.ReadPedalP1000(pedal);
        Assert.Equal(300, *(int*)(p + 344));
        Assert.Equal(1, *(int*)(p + 584));
        Module1.SendPedalCommandP1000(pedal, 1);
        Module1.ReadPedalP1000(pedal);
        Assert.Equal(200, *(int*)(p + 344));
        Assert.Equal(0, *(int*)(p + 584));
        Assert.Equal(1, *(int*)(p + 580));

        OnUi(at => Module1.StartCalibrationP1000((CPedal*)at), p);
        Assert.Equal(400, *(int*)(p + 396));
        Plug("p1000 = 1\np1000.raw = 100,200,300,3000\n");
        Module1.ReadPedalP1000(pedal);
        OnUi(at => Module1.UpdateCalibrationP1000((CPedal*)at), p);
        int limit = *(int*)(p + 420);
        Assert.InRange(limit, 2990, 3000);
        OnUi(at => Module1.EndCalibrationP1000((CPedal*)at), p);
        Assert.Equal(0, p[519]);
        Assert.Contains("p1000 set 241 29", Log());

        // Unplug, replug: the stored limits come back on open.
        Plug("p1000 = 0\n");
        Module1.ReadPedalP1000(pedal);
        Assert.Equal(0, p[522]);
        *(int*)(p + 396) = 0;
        *(int*)(p + 420) = 0;
        Plug("p1000 = 1\n");
        Module1.ReadPedalP1000(pedal);
        Assert.Equal(1, p[522]);
        Assert.Equal(400, *(int*)(p + 396));
        Assert.Equal(limit, *(int*)(p + 420));
    }

    [Fact]
    public void Tb1ReadsAndCalibrates()
    {
        byte* p = Block(sizeof(CPedal));
        CPedal* pedal = (CPedal*)p;
        Plug("tb1 = 1\ntb1.out = 55\ntb1.raw = 500\n");
        Module1.ReadHandbrake(pedal);
        Assert.Equal(1, p[527]);
        Module1.ReadHandbrake(pedal);
        Assert.Equal(55, *(int*)(p + 376));
        Assert.Equal(500, *(int*)(p + 352));

        OnUi(at => Module1.StartCalibrationHandbrake((CPedal*)at), p);
        Plug("tb1 = 1\ntb1.raw = 2500\n");
        Module1.ReadHandbrake(pedal);
        OnUi(at => Module1.UpdateCalibrationHandbrake((CPedal*)at), p);
        int limit = *(int*)(p + 424);
        Assert.InRange(limit, 2490, 2500);
        OnUi(at => Module1.EndCalibrationHandbrake((CPedal*)at), p);
        Assert.Equal(0, p[524]);
        Assert.Contains("tb1 set 241 5", Log());

        // Replugged, the handbrake gives its stored limit back.
        Plug("tb1 = 0\n");
        Module1.ReadHandbrake(pedal);
        *(int*)(p + 424) = 0;
        Plug("tb1 = 1\n");
        Module1.ReadHandbrake(pedal);
        Assert.Equal(limit, *(int*)(p + 424));
    }

    [Fact]
    public void ShifterOpensWhenPlugged()
    {
        HShifter* shifter = (HShifter*)Block(sizeof(HShifter));
        Plug("ds8x = 0\n");
        Assert.False(Module1.OpenDeviceByVid_Pid(shifter));
        Plug("ds8x = 1\n");
        Assert.True(Module1.OpenDeviceByVid_Pid(shifter));
    }
}
