using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Firmware transfer over the device's feature reports, 64 bytes each:
///   set [128, 0x10, length (u32), version (u16)]  begin: the device erases its flash;
///   get [129, 0x10] -> byte 2 is 1 when erased
///   set [146, page (u16), 60 bytes of the file]    one page, the last one padded with 0xFF
///   set [128, 0x11, crc32 of the file (u32)]       end;
///   get [129, 0x11] -> byte 2 is 1 when the device took the file; it then restarts and the
///                                                  workers read the new version when it is back
/// The base takes it on its own handle, the P2000 pedals on theirs.
/// </summary>
public partial class Cdownload_form
{
    public void StartUpdatePedals()
    {
        Transfer(false);
    }

    public void StartUpdatePedalsManual()
    {
        Transfer(false);
    }

    public void StartUpdateMotor()
    {
        Transfer(true);
    }

    public void StartUpdateMotorManual()
    {
        Transfer(true);
    }

    unsafe void Transfer(bool motor)
    {
        bool ok = false;
        try
        {
            byte[] file = File.ReadAllBytes(bin_path);
            void* handle = motor ? *(void**)Module1.motor : *(void**)Module1.pedal;
            byte[] report = new byte[64];
            uint crc = Crc32(file);

            report[0] = 128;
            report[1] = 0x10;
            BitConverter.GetBytes(file.Length).CopyTo(report, 2);
            BitConverter.GetBytes((ushort)Cupdate_form.FileVersion(bin_path)).CopyTo(report, 6);
            erase_flash_result = Send(handle, report) && Answer(handle, 0x10);
            ok = erase_flash_result;

            int pages = (file.Length + 59) / 60;
            for (int page = 0; ok && page < pages; page++)
            {
                report = new byte[64];
                report[0] = 146;
                report[1] = (byte)page;
                report[2] = (byte)(page >> 8);
                for (int i = 0; i < 60; i++)
                {
                    int n = page * 60 + i;
                    report[3 + i] = n < file.Length ? file[n] : (byte)0xFF;
                }
                ok = Send(handle, report);
                int percent = (page + 1) * 100 / pages;
                BeginInvoke((Action)(() =>
                {
                    l2.Text = percent + "%";
                    l2.Left = this.Width - 15 - l2.Width;
                    p2.Width = 370 * percent / 100;
                }));
            }

            if (ok)
            {
                report = new byte[64];
                report[0] = 128;
                report[1] = 0x11;
                BitConverter.GetBytes(crc).CopyTo(report, 2);
                ok = Send(handle, report) && Answer(handle, 0x11);
            }
        }
        catch (IOException)
        {
            ok = false;
        }

        string name = device.Replace(" Manual", "");
        BeginInvoke((Action)(() =>
        {
            Form result;
            if (ok)
            {
                Csuccess_form success = new Csuccess_form(name);
                success.Show_Csuccess_form(this);
                result = success;
            }
            else
            {
                Cfail_form fail = new Cfail_form(name);
                fail.Show_Cfail_form(this);
                result = fail;
            }
            Hide();
            result.ShowDialog();
            Close();
        }));
    }

    static unsafe bool Send(void* handle, byte[] report)
    {
        fixed (byte* data = report)
        {
            return Module1.HidD_SetFeature(handle, data, 64U) != 0;
        }
    }

    static unsafe bool Answer(void* handle, byte step)
    {
        byte[] report = new byte[64];
        report[0] = 129;
        report[1] = step;
        fixed (byte* data = report)
        {
            return Module1.HidD_GetFeature(handle, data, 64U) != 0 && report[2] == 1;
        }
    }

    static uint Crc32(byte[] data)
    {
        uint crc = 0xFFFFFFFF;
        foreach (byte b in data)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++)
                crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        return ~crc;
    }
}
