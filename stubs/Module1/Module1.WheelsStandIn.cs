// STAND-IN for the wheel attached to the base: it takes the wheel settings the program sends
// through the base (feature report 128, sub-command 10, [2] = section, [3] = count, [4..] = values)
// and writes each to the device log as a readable line, e.g.
// "wheel rev 50,1,1,2,0,0,0,0" (see the README). Which wheel is attached, its buttons and
// paddles come from the device state file (base.wheel, base.wheel.model, base.buttons,
// base.wheel.axes).
internal static unsafe partial class Module1
{
    static readonly string[] simWheelSections = { "", "buttons", "colors", "functions", "clutch", "rev", "leds", "q1", "screens", "calibrate" };

    static partial void SimWheelFeature(string device, byte* report, uint length, bool get, ref bool handled)
    {
        if (device != "base" || get || report[0] != 128 || report[1] != 10)
        {
            return;
        }
        int section = report[2];
        int count = report[3];
        byte[] values = new byte[count];
        for (int i = 0; i < count; i++) values[i] = report[4 + i];
        string name = section < simWheelSections.Length ? simWheelSections[section] : section.ToString();
        SimLog("wheel " + name + " " + string.Join(",", values));
        handled = true;
    }
}
