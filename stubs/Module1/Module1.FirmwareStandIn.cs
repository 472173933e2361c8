// STAND-IN for the flash loader of the wheel base and the P2000 pedals (the devices themselves are
// simulated in Module1.DeviceStandIn.cs). It takes the firmware transfer Cdownload_form sends:
//   set [128, 0x10, length u32, version u16]  begin: "erases" and answers get [129, 0x10] with 1,
//                                             or 0 for an empty image
//   set [146, page u16, 60 bytes]             pages, kept in order
//   set [128, 0x11, crc32 u32]                end: answers get [129, 0x11] with 1 when the pages
//                                             hold exactly length bytes (then 0xFF padding) whose
//                                             CRC-32 matches, else 0
// An accepted image makes the device restart: its handles are dropped, so the program reopens it,
// and from then on it reports the image's version (base: 129/6 bytes 58-59, pedals: 241/1) while the
// state file names the version it had then.
using System.Collections.Generic;
using System.IO;

internal static unsafe partial class Module1
{
    sealed class SimFlash
    {
        public int length;
        public int version;
        public bool erased;
        public bool accepted;
        public MemoryStream pages = new MemoryStream();
    }

    static readonly Dictionary<string, SimFlash> simFlash = new Dictionary<string, SimFlash>();
    static readonly Dictionary<string, int> simFlashedVersion = new Dictionary<string, int>();
    // The state file's version when it was flashed: a state file naming another version is another device.
    static readonly Dictionary<string, string> simFlashedOver = new Dictionary<string, string>();

    static partial void SimFirmwareFeature(string device, byte* report, uint length, bool get, ref bool handled)
    {
        if (device != "base" && device != "p2000")
        {
            return;
        }
        lock (simLock)
        {
            SimFlash flash;
            simFlash.TryGetValue(device, out flash);
            if (!get && report[0] == 128 && report[1] == 0x10)
            {
                flash = new SimFlash();
                flash.length = *(int*)(report + 2);
                flash.version = report[6] | report[7] << 8;
                flash.erased = flash.length > 0;
                simFlash[device] = flash;
                SimLog(device + " firmware begin " + flash.length + " bytes, version " + flash.version + (flash.erased ? "" : " refused"));
                handled = true;
            }
            else if (!get && report[0] == 146 && flash != null && flash.erased)
            {
                int page = report[1] | report[2] << 8;
                if (page * 60 == flash.pages.Length)
                {
                    for (int i = 0; i < 60; i++) flash.pages.WriteByte(report[3 + i]);
                }
                handled = true;
            }
            else if (!get && report[0] == 128 && report[1] == 0x11 && flash != null)
            {
                uint crc = *(uint*)(report + 2);
                byte[] image = flash.pages.ToArray();
                bool ok = flash.erased && image.Length == (flash.length + 59) / 60 * 60;
                for (int i = flash.length; ok && i < image.Length; i++) ok = image[i] == 0xFF;
                if (ok)
                {
                    uint check = 0xFFFFFFFF;
                    for (int i = 0; i < flash.length; i++)
                    {
                        check ^= image[i];
                        for (int k = 0; k < 8; k++) check = (check & 1) != 0 ? (check >> 1) ^ 0xEDB88320 : check >> 1;
                    }
                    ok = ~check == crc;
                }
                flash.accepted = ok;
                SimLog(device + " firmware end " + (ok ? "accepted, version " + flash.version : "rejected"));
                handled = true;
            }
            else if (get && report[0] == 129 && (report[1] == 0x10 || report[1] == 0x11) && flash != null)
            {
                report[2] = (byte)(report[1] == 0x10 ? (flash.erased ? 1 : 0) : (flash.accepted ? 1 : 0));
                handled = true;
                if (report[1] == 0x11 && flash.accepted)
                {
                    // Restart with the new image.
                    simFlashedVersion[device] = flash.version;
                    simFlashedOver[device] = SimValue(device + ".version", "");
                    simFlash.Remove(device);
                    List<int> ids = new List<int>();
                    foreach (KeyValuePair<int, string> h in simHandles)
                    {
                        if (h.Value == device) ids.Add(h.Key);
                    }
                    foreach (int id in ids) simHandles.Remove(id);
                    SimLog(device + " restarted");
                }
            }
        }
    }

    static partial void SimVersion(string device, ref int version)
    {
        lock (simLock)
        {
            int flashed;
            if (simFlashedVersion.TryGetValue(device, out flashed) && simFlashedOver[device] == SimValue(device + ".version", "")) version = flashed;
        }
    }
}
