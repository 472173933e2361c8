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

    string Log()
    {
        return TestApp.ReadShared(log);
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
        *(int*)(m + 4200) = 1;
        Module1.ReadBeAdv(motor);
        Clear(m + 1516, 4184 - 1516);
        *(int*)(m + 4200) = 0;
        Module1.EQ_Filter(motor);
        Assert.Equal(1, *(int*)(m + 4200));
        Assert.Equal(77, *(int*)(m + 1516 + 39 * 4));
        Assert.Equal(1, *(int*)(m + 2396 + 10 * 4));
        Assert.Equal(9, *(int*)(m + 4188));
        Assert.Contains("base set 128 13", Log());
    }

    [Fact]
    public void P2000OpensOnlyWithSupportedFirmware()
    {
        byte* p = Block(sizeof(CPedal));
        CPedal* pedal = (CPedal*)p;
        Plug("p2000 = 1\np2000.version = 3500\n");
        Module1.ReadPedal(pedal);
        Assert.Equal(0, p[517]);
    }

    [Fact]
    public void P1000BrakeChannelFollowsTheSensor()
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
    }
}
