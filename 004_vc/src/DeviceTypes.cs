using System.Runtime.InteropServices;

// Device blocks that Module1 reads and writes through fixed byte offsets (see Module1.cs). The
// handle slots are 4 bytes wide: CPedal holds three of them at +0, +4 and +8, and CMotor's input
// report starts at +4.

/// <summary>Wheel base: handle at +0, input report at +4, feature buffers, decoded values.</summary>
[StructLayout(LayoutKind.Sequential, Size = 4340)]
public unsafe struct CMotor
{
    public fixed byte raw[4340];
}

/// <summary>P2000 (+0), P1000 (+4) and TB1 (+8) handles, input report at +12, settings and values.</summary>
[StructLayout(LayoutKind.Sequential, Size = 592)]
public unsafe struct CPedal
{
    public fixed byte raw[592];
}

/// <summary>DS-8X shifter: handle at +0, then the input report and the feature buffer.</summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
public unsafe struct HShifter
{
    public int handle;
    public fixed byte report[16];
    public fixed byte feature[64];
    public uint read;
}

/// <summary>A window handle target, used only through pointers.</summary>
public struct HWND__
{
    public int unused;
}

/// <summary>One entry of the iRacing variable table: offset at +4, name at +16.</summary>
[StructLayout(LayoutKind.Sequential, Size = 144)]
public unsafe struct irsdk_varHeader
{
    public int type;
    public int offset;
    public int count;
    public byte countAsTime;
    public fixed byte pad[3];
    public fixed sbyte name[32];
    public fixed sbyte desc[64];
    public fixed sbyte unit[32];
}

/// <summary>One iRacing data buffer descriptor: 16 bytes.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct irsdk_varBuf
{
    public int tickCount;
    public int bufOffset;
    public int pad0;
    public int pad1;
}

/// <summary>The iRacing shared memory header: status at +4, session info at +20, variables at
/// +24/+28, buffers at +32/+36 and their descriptors from +48.</summary>
[StructLayout(LayoutKind.Sequential)]
public struct irsdk_header
{
    public int ver;
    public int status;
    public int tickRate;
    public int sessionInfoUpdate;
    public int sessionInfoLen;
    public int sessionInfoOffset;
    public int numVars;
    public int varHeaderOffset;
    public int numBuf;
    public int bufLen;
    public int pad0;
    public int pad1;
    public irsdk_varBuf varBuf0;
    public irsdk_varBuf varBuf1;
    public irsdk_varBuf varBuf2;
    public irsdk_varBuf varBuf3;
}
