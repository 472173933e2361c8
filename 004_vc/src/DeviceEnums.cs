// Where two names stand for one state they share a value: DeviceTitleBar switches on the CS_
// names, DS8X_Panel and Cpedal_panel on the others; LightBarPanel on Single..Feedback, LightBar on
// OFF..RAINBOW.

namespace rendario.device
{
    public enum ConnectState
    {
        CS_NONE = 0,
        Disconnected = 0,
        CS_EDIT = 1,
        AppModeConnected = 1,
        CS_PC = 2,
        Connected = 2,
        CONNECTED = 2,
        CS_DEMO = 3,
        Connecting = 4
    }
}

public enum LightBarMode
{
    Single = 0,
    OFF = 0,
    Pulse = 1,
    SINGLE_COLOR_BREATH = 1,
    Cycle = 2,
    SINGLE_COLOR_FLOW = 2,
    Snake = 3,
    RAINBOW = 3,
    Feedback = 4
}

public enum Ds8xMode_t
{
    HMode,
    SqMode
}

public enum Ds8xSeqVal_t
{
    QNone,
    QLeft,
    QRight
}

public enum PedalDevice
{
    None,
    P2000,
    P1000,
    TB1
}

public enum PedalContent
{
    p2000,
    p1000,
    p1000_motor,
    p1000_light,
    tb1
}
