using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Management.Instrumentation;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

internal static unsafe partial class Module1
{
    /// <summary>
    /// Forwards every argument to CreateBlurA and passes a fixed 7 as its last parameter, the same
    /// value the two background helpers below use.
    /// </summary>
    internal static Bitmap CreateBlurB(int width, int height, int x, int y, double saturation, double brightness)
    {
        return Module1.CreateBlurA(width, height, x, y, saturation, brightness, 7);
    }

    /// <summary>
    /// Every pixel painted in exactly LimeGreen becomes see-through, including the form's own
    /// background. A child control painted in that color also disappears.
    /// </summary>
    internal static void Transparent(Form form)
    {
        form.BackColor = Color.LimeGreen;
        form.TransparencyKey = Color.LimeGreen;
    }

    /// <summary>
    /// Blurs behind the control, taking the control's own Location as the origin. X and Y come from
    /// two copies of the same point, so they match. The 1-pixel outline is drawn on a separate
    /// bitmap and set as the background of Controls[0], so the control needs at least one child; an
    /// empty collection throws ArgumentOutOfRangeException.
    /// </summary>
    internal static void BackgroundPicture(Control form)
    {
        Point location = form.Location;
        Point point = form.Location;
        int width = form.Width;
        int height = form.Height;
        int x = point.X;
        int y = location.Y;
        Bitmap backgroundImage = Module1.CreateBlurA(width, height, x, y, 1.0, 0.3, 7);
        form.BackgroundImage = backgroundImage;
        Bitmap bitmap = new Bitmap(form.Width, form.Height);
        Graphics graphics = Graphics.FromImage(bitmap);
        graphics.SmoothingMode = SmoothingMode.HighSpeed;
        Pen pen = new Pen(Color.FromArgb(30, 255, 255, 255), 1f);
        // Five points close the outline back at (1,1), one pixel inside the edge. For a 100x50
        // control the corners are (1,1), (98,1), (98,48) and (1,48).
        Point[] points = new Point[]
        {
            new Point(1, 1),
            new Point(form.Width - 2, 1),
            new Point(form.Width - 2, form.Height - 2),
            new Point(1, form.Height - 2),
            new Point(1, 1)
        };
        graphics.DrawLines(pen, points);
        form.Controls[0].BackgroundImage = bitmap;
    }

    /// <summary>
    /// Fades the form in on the calling thread, in steps of 0.1 with a repaint and a 1 ms sleep
    /// each, so the caller is blocked until the fade ends.
    /// </summary>
    internal static void ShowForm(Form form)
    {
        double num = 0.0;
        do
        {
            form.Opacity = num;
            form.Refresh();
            num += 0.1;
            Thread.Sleep(1);
        }
        while (num <= 1.0);
        // Ten additions of 0.1 sum to 0.9999999999999999, not to 1.0, so this line pins the
        // opacity to exactly 1.0.
        form.Opacity = 1.0;
    }

    /// <summary>
    /// Same as BackgroundPicture, except that the blur origin is the given point rather than the
    /// control's Location. Controls[0] must also exist here.
    /// </summary>
    internal static void BackgroundPictureB(Control form, Point location)
    {
        int width = form.Width;
        int height = form.Height;
        int x = location.X;
        int y = location.Y;
        Bitmap backgroundImage = Module1.CreateBlurA(width, height, x, y, 1.0, 0.3, 7);
        form.BackgroundImage = backgroundImage;
        Bitmap bitmap = new Bitmap(form.Width, form.Height);
        Graphics graphics = Graphics.FromImage(bitmap);
        graphics.SmoothingMode = SmoothingMode.HighSpeed;
        Pen pen = new Pen(Color.FromArgb(30, 255, 255, 255), 1f);
        Point[] points = new Point[]
        {
            new Point(1, 1),
            new Point(form.Width - 2, 1),
            new Point(form.Width - 2, form.Height - 2),
            new Point(1, form.Height - 2),
            new Point(1, 1)
        };
        graphics.DrawLines(pen, points);
        form.Controls[0].BackgroundImage = bitmap;
    }

    /// <summary>
    /// Returns true only when the HKLM Run key exists and holds a value named "rendario.exe". If
    /// OpenSubKey returns null for a missing key, GetValue throws, and the catch turns that into
    /// false.
    /// </summary>
    internal static bool isAutoStartUpAlreadySet()
    {
        object obj = null;
        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
        try
        {
            obj = key.GetValue("rendario.exe");
        }
        catch (Exception)
        {
            return false;
        }
        return obj != null;
    }

    /// <summary>
    /// Startup order: sweep the tray (errors swallowed), load settings, reset outdated settings,
    /// sync autostart, call Ct.Set, kill older instances, then run center_form. The form is
    /// disposed once the message loop ends, and the method returns 0.
    /// </summary>
    [STAThread]
    internal static int main(string[] args)
    {
        try
        {
            Module1.RefreshNotification();
        }
        catch (Exception)
        {
        }
        // The path is built from the executable's folder, so it does not depend on the working
        // directory.
        Settings.filePath = Application.StartupPath + "\\software\\settings.xml";
        Settings.ReadSettings();
        // Any stored version other than exactly "1.0.0", including another release's file,
        // replaces every item with defaults and writes them back.
        bool flag = Settings.items.version != "1.0.0";
        if (flag)
        {
            Settings.items = new SettingItems();
            Settings.WriteSettings();
        }
        // This only removes the entry and never adds one. DeleteValue with false does not throw
        // when the value is already gone.
        bool flag2 = Module1.isAutoStartUpAlreadySet() && !Settings.items.AppAutoStartup;
        if (flag2)
        {
            Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run").DeleteValue("rendario.exe", false);
        }
        Ct.Set();
        Process currentProcess = Process.GetCurrentProcess();
        // The result includes the current process too, so the Id comparison makes sure only other
        // instances are killed. The newest launch survives.
        Process[] processesByName = Process.GetProcessesByName(currentProcess.ProcessName);
        int num = 0;
        bool flag3 = 0 < processesByName.Length;
        if (flag3)
        {
            do
            {
                bool flag4 = processesByName[num].Id != currentProcess.Id;
                if (flag4)
                {
                    processesByName[num].Kill();
                }
                num++;
            }
            while (num < processesByName.Length);
        }
        Application.EnableVisualStyles();
        // WinForms requires this before any window is created; called later it throws
        // InvalidOperationException.
        Application.SetCompatibleTextRenderingDefault(true);
        using (center_form center_form = new center_form(args))
        {
            Application.Run(center_form);
        }
        return 0;
    }

    internal static void Log(string msg)
    {
    }

    /// <summary>
    /// GetHandle writes the handle into the first pointer-sized slot of the shifter struct. The
    /// result is true only when it returns nonzero.
    /// </summary>
    internal static bool OpenDeviceByVid_Pid(HShifter* shifter)
    {
        bool result;
        bool flag = Module1.GetHandle(1155, 1329, 1024, (void**)shifter) != 0;
        if (flag)
        {
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The first loop divides 900000000 by 10 until the value is 10 or less (900000000, 90000000,
    /// ... 9), so num ends at 8. Up to 8 characters each add their code modulo 10 as one decimal
    /// digit, the first character in the ones place. Example: "AB" gives 900000000 + 5 + 60 =
    /// 900000065. An empty name gives 900000000, and the largest result, 999999999, still fits an
    /// int. Names with the same digits collide: "A" and "K" both give 900000005.
    /// </summary>
    internal static int GenerateIdByName(string name)
    {
        int num = 0;
        int value = 900000000;
        do
        {
            value /= 10;
            num++;
        }
        while (value > 10);
        int num2 = 900000000;
        int num3 = 1;
        int num4 = 0;
        bool flag = 0 < num;
        if (flag)
        {
            while (num4 < name.Length)
            {
                // num3 walks 1, 10, 100 and so on, placing each character's digit one decimal
                // place higher than the previous one.
                num2 = name[num4] % 10 * num3 + num2;
                num3 *= 10;
                num4++;
                bool flag2 = num4 >= num;
                if (flag2)
                {
                    break;
                }
            }
        }
        return num2;
    }

    /// <summary>
    /// Releases the event handle, then unmaps the view, then closes the mapping handle, so the view
    /// is unmapped before its mapping is closed. Each release is skipped when its pointer is
    /// already null, so calling this twice does nothing the second time.
    /// </summary>
    internal static void irsdk_shutdown()
    {
        bool flag = Module1.telemetry_event != null;
        if (flag)
        {
            Module1.CloseHandle(Module1.telemetry_event);
        }
        bool flag2 = Module1.telemetry_view != null;
        if (flag2)
        {
            Module1.UnmapViewOfFile((void*)Module1.telemetry_view);
        }
        bool flag3 = Module1.telemetry_map != null;
        if (flag3)
        {
            Module1.CloseHandle(Module1.telemetry_map);
        }
        Module1.telemetry_event = null;
        Module1.telemetry_view = null;
        Module1.telemetry_header = null;
        Module1.telemetry_map = null;
        Module1.telemetry_open = false;
        // After shutdown every pointer is null and telemetry_open is false. Every accessor above then returns
        // null.
        Module1.telemetry_tick = int.MaxValue;
    }

    /// <summary>
    /// Not open, and startup fails: sleeps timeOut ms when it is positive and returns false. A
    /// caller polling in a loop therefore waits instead of spinning. Open: checks for new data
    /// first, and only when there is none waits on the event. The wait's own result is ignored;
    /// only the second check decides.
    /// </summary>
    internal static bool irsdk_waitForDataReady(int timeOut, sbyte* data)
    {
        bool flag = !Module1.telemetry_open && !Module1.irsdk_startup();
        if (flag)
        {
            bool flag2 = timeOut > 0;
            if (flag2)
            {
                Module1.Sleep((uint)timeOut);
            }
            return false;
        }
        bool flag3 = Module1.irsdk_getNewData(data);
        bool result;
        if (flag3)
        {
            result = true;
        }
        else
        {
            // Without fresh data, this waits up to the timeout on the telemetry_event handle and checks once
            // more.
            Module1.WaitForSingleObject(Module1.telemetry_event, (uint)timeOut);
            result = Module1.irsdk_getNewData(data);
        }
        return result;
    }

    internal static bool irsdk_isConnected()
    {
        bool flag = Module1.telemetry_open;
        bool result;
        if (flag)
        {
            // The session counts as connected only while the status bit in the header is set and
            // fewer than 30 seconds have passed since the time stored in telemetry_time.
            int num = (int)Module1._difftime64(Module1._time64(null), Module1.telemetry_time);
            // The elapsed time is truncated to int before the comparison, so 29.9 seconds counts
            // as 29 and still reads as connected.
            result = (*(int*)((byte*)Module1.telemetry_header + 4) & 1) > 0 && num < 30.0;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// The entry for each index is 16 bytes apart, starting at header byte 52, and holds an offset
    /// into the view. Index 2 reads header+84. The index is not range-checked here, so callers must
    /// pass a valid one.
    /// </summary>
    internal static sbyte* irsdk_getData(int index)
    {
        bool flag = !Module1.telemetry_open;
        sbyte* result;
        if (flag)
        {
            result = null;
        }
        else
        {
            // The result is view base plus the stored offset, so it points inside the mapped view.
            result = (sbyte*)((byte*)Module1.telemetry_view + *(int*)((byte*)Module1.telemetry_header + index * 16 + 52));
        }
        return result;
    }

    internal static sbyte* irsdk_getSessionInfoStr()
    {
        bool flag = !Module1.telemetry_open;
        sbyte* result;
        if (flag)
        {
            result = null;
        }
        else
        {
            // Header byte 20 holds the offset of the session info text within the view.
            result = (sbyte*)((byte*)Module1.telemetry_view + *(int*)((byte*)Module1.telemetry_header + 20));
        }
        return result;
    }

    internal static irsdk_varHeader* irsdk_getVarHeaderPtr()
    {
        bool flag = !Module1.telemetry_open;
        irsdk_varHeader* result;
        if (flag)
        {
            result = null;
        }
        else
        {
            // Header byte 28 holds the offset of the variable header array within the view.
            result = (irsdk_varHeader*)((byte*)Module1.telemetry_view + *(int*)((byte*)Module1.telemetry_header + 28));
        }
        return result;
    }

    internal static irsdk_varHeader* irsdk_getVarHeaderEntry(int index)
    {
        // Header byte 24 holds the entry count. A closed session, a negative index or one at or
        // past the count all give null.
        bool flag = !Module1.telemetry_open || index < 0 || index >= *(int*)((byte*)Module1.telemetry_header + 24);
        irsdk_varHeader* result;
        if (flag)
        {
            result = null;
        }
        else
        {
            // Entries are 144 bytes apart. Index 3 lands at view + array offset + 432.
            result = (irsdk_varHeader*)((byte*)Module1.telemetry_view + *(int*)((byte*)Module1.telemetry_header + 28) + index * 144);
        }
        return result;
    }

    /// <summary>
    /// Linear search that compares at most 32 characters of name with the name stored at byte 16 of
    /// each entry. The first match wins, and -1 means no match or a null name. The count is read
    /// straight from telemetry_header before any open check, so this expects an open session.
    /// </summary>
    internal static int irsdk_varNameToIndex(sbyte* name)
    {
        if (name != null)
        {
            int index = 0;
            int count = *(int*)((byte*)Module1.telemetry_header + 24);
            while (index < count)
            {
                irsdk_varHeader* header = Module1.irsdk_getVarHeaderEntry(index);
                if (header != null && Module1.strncmp(name, (sbyte*)header + 16, 32u) == 0)
                {
                    return index;
                }
                index++;
                // The count is read again after each entry, so a count that changes during the
                // search bounds the remaining steps.
                count = *(int*)((byte*)Module1.telemetry_header + 24);
            }
        }
        return -1;
    }

    /// <summary>
    /// Same search as irsdk_varNameToIndex, but it returns the int at byte 4 of the matching entry
    /// instead of its index. It still returns -1 when nothing matches.
    /// </summary>
    internal static int irsdk_varNameToOffset(sbyte* name)
    {
        if (name != null)
        {
            int index = 0;
            int count = *(int*)((byte*)Module1.telemetry_header + 24);
            while (index < count)
            {
                irsdk_varHeader* header = Module1.irsdk_getVarHeaderEntry(index);
                if (header != null && Module1.strncmp(name, (sbyte*)header + 16, 32u) == 0)
                {
                    return *(int*)((byte*)header + 4);
                }
                index++;
                count = *(int*)((byte*)Module1.telemetry_header + 24);
            }
        }
        return -1;
    }

    internal static uint irsdk_getBroadcastMsgID()
    {
        return 0U;
    }

    /// <summary>
    /// Fills a control-sized bitmap with a vertical gradient, color1 at the top and color2 at the
    /// bottom. A control of zero width or height makes the Bitmap constructor throw
    /// ArgumentException.
    /// </summary>
    internal static Bitmap PaintBackgroundImage(Control control, Color color1, Color color2)
    {
        Bitmap result = new Bitmap(control.Width, control.Height);
        Graphics graphics = Graphics.FromImage(result);
        LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, control.Height), color1, color2);
        graphics.FillRectangle(brush, 0, 0, control.Width, control.Height);
        return result;
    }

    /// <summary>
    /// Scales a 0..1 fraction into the device range for each feature index, truncating toward zero.
    /// Index 0 with 0.5 gives 1305; index 1 maps 0..1 to -100..100, so 0.5 gives 0; index 2 with
    /// 0.37 gives 3. Unknown indices give 0.
    /// </summary>
    internal static int PercentageToFeature(int index, double percentage)
    {
        switch (index)
        {
            case 0:
                return (int)(percentage * 2430.0 + 90.0);
            case 1:
                return (int)(percentage * 200.0 - 100.0);
            case 2:
                return (int)(percentage * 10.0);
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                return (int)(percentage * 100.0);
            case 8:
            case 9:
            case 10:
            case 11:
                return (int)(percentage * 200.0);
            case 12:
                return (int)(percentage * 2430.0 + 90.0);
            case 13:
            case 14:
                return (int)(percentage * 9.0);
            case 15:
                return (int)(percentage * 4.0);
        }
        return 0;
    }

    /// <summary>
    /// Inverse of PercentageToFeature for each index. Because the forward step truncates, a round
    /// trip can lose precision: index 2 turns 0.37 into 3 and back into 0.3. Index 1 maps -100 to 0
    /// and 100 to 1, and unknown indices give 0.0.
    /// </summary>
    internal static double FeatureToPercentage(int index, int feature)
    {
        switch (index)
        {
            case 0:
                return (feature - 90) / 2430.0;
            case 1:
                return feature / 200.0 + 0.5;
            case 2:
                return feature / 10.0;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                return feature / 100.0;
            case 8:
            case 9:
            case 10:
            case 11:
                return feature / 200.0;
            case 12:
                return (feature - 90) / 2430.0;
            case 13:
            case 14:
                return feature / 9.0;
            case 15:
                return feature * 0.25;
        }
        return 0.0;
    }

    /// <summary>
    /// Fills a rounded rectangle in a box 2 pixels smaller than the bitmap, leaving the last two
    /// columns and rows empty. Each corner arc has a diameter of 2*radius. Example: radius 5 with a
    /// 50x20 bitmap gives a 48x18 box, right arcs starting at x=38 and bottom arcs at y=8.
    /// </summary>
    internal static Bitmap PaintLabelA(int radius, int Width, int Height, Color color)
    {
        int height = Height - 2;
        int width = Width - 2;
        Point[] points = new Point[]
        {
            new Point(radius, 0),
            new Point(width - radius, 0),
            new Point(width, radius),
            new Point(width, height - radius),
            new Point(width - radius, height),
            new Point(radius, height),
            new Point(0, height - radius),
            new Point(0, radius)
        };
        Bitmap result = new Bitmap(Width, Height);
        Graphics graphics = Graphics.FromImage(result);
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        GraphicsPath graphicsPath = new GraphicsPath();
        graphicsPath.AddArc(0, 0, radius * 2, radius * 2, 180f, 90f);
        graphicsPath.AddLine(points[0], points[1]);
        // Arc origins sit one diameter in from the right and bottom edges of the inner box, so
        // each arc ends where the straight segment in points begins.
        int num = width - radius * 2;
        graphicsPath.AddArc(num, 0, radius * 2, radius * 2, 270f, 90f);
        graphicsPath.AddLine(points[2], points[3]);
        int num2 = height - radius * 2;
        graphicsPath.AddArc(num, num2, radius * 2, radius * 2, 0f, 90f);
        graphicsPath.AddLine(points[4], points[5]);
        graphicsPath.AddArc(0, num2, radius * 2, radius * 2, 90f, 90f);
        graphicsPath.AddLine(points[6], points[7]);
        graphics.FillPath(new SolidBrush(color), graphicsPath);
        bool flag = graphics != null;
        if (flag)
        {
            graphics.Dispose();
        }
        return result;
    }

    /// <summary>
    /// Builds the same rounded path as PaintLabelA, outlines it with color1, then fills it with
    /// color2. Because the fill comes after the outline, it covers the inner half of the stroke, so
    /// only the outer half of penwidth shows.
    /// </summary>
    internal static Bitmap PaintLabelB(int radius, float penwidth, int Width, int Height, Color color1, Color color2)
    {
        int height = Height - 2;
        int width = Width - 2;
        Point[] points = new Point[]
        {
            new Point(radius, 0),
            new Point(width - radius, 0),
            new Point(width, radius),
            new Point(width, height - radius),
            new Point(width - radius, height),
            new Point(radius, height),
            new Point(0, height - radius),
            new Point(0, radius)
        };
        Bitmap result = new Bitmap(Width, Height);
        Graphics graphics = Graphics.FromImage(result);
        graphics.SmoothingMode = SmoothingMode.HighQuality;
        GraphicsPath graphicsPath = new GraphicsPath();
        graphicsPath.AddArc(0, 0, radius * 2, radius * 2, 180f, 90f);
        graphicsPath.AddLine(points[0], points[1]);
        int num = width - radius * 2;
        graphicsPath.AddArc(num, 0, radius * 2, radius * 2, 270f, 90f);
        graphicsPath.AddLine(points[2], points[3]);
        int num2 = height - radius * 2;
        graphicsPath.AddArc(num, num2, radius * 2, radius * 2, 0f, 90f);
        graphicsPath.AddLine(points[4], points[5]);
        graphicsPath.AddArc(0, num2, radius * 2, radius * 2, 90f, 90f);
        graphicsPath.AddLine(points[6], points[7]);
        graphics.DrawPath(new Pen(color1, penwidth), graphicsPath);
        graphics.FillPath(new SolidBrush(color2), graphicsPath);
        bool flag = graphics != null;
        if (flag)
        {
            graphics.Dispose();
        }
        return result;
    }

    /// <summary>
    /// Fills a rectangle of the given size at (X, Y) with a vertical gradient from Color1 at the
    /// top edge to Color2 at the bottom edge.
    /// </summary>
    internal static void DrawLinearGradientRtg(Graphics g, int X, int Y, int W, int H, Color Color1, Color Color2)
    {
        LinearGradientBrush brush = new LinearGradientBrush(new Point(X, Y), new Point(X, Y + H), Color1, Color2);
        g.FillRectangle(brush, X, Y, W, H);
    }

    /// <summary>
    /// Adds a 12x12 green-light label at (42,2), then trades places in CdockB.@base. The unlit
    /// control (no children) at slot Left = device_connected*100+40 moves to this control's old
    /// Left, and this control takes the slot. With device_connected 2, the slot is Left 240.
    /// </summary>
    internal static void LightOnp(Control control)
    {
        MyLabel myLabel = new MyLabel();
        myLabel.Size = new Size(12, 12);
        myLabel.Location = new Point(42, 2);
        ((Label)myLabel).BackgroundImage = new Bitmap(Application.StartupPath + "/images/green_light.png");
        control.Controls.Add(myLabel);
        int num = 0;
        bool flag = 0 < CdockB.@base.Controls.Count;
        if (flag)
        {
            do
            {
                bool flag2 = CdockB.@base.Controls[num].Left == Module1.device_connected * 100 + 40 && CdockB.@base.Controls[num].Controls.Count == 0;
                if (flag2)
                {
                    CdockB.@base.Controls[num].Left = control.Left;
                }
                num++;
            }
            while (num < CdockB.@base.Controls.Count);
        }
        control.Left = Module1.device_connected * 100 + 40;
    }

    /// <summary>
    /// Mirror of LightOnp. The lit control (exactly one child) at the slot moves to this control's
    /// old Left, this control takes the slot, and then only its first child, the light, is removed.
    /// </summary>
    internal static void LightOffp(Control control)
    {
        int num = 0;
        bool flag = 0 < CdockB.@base.Controls.Count;
        if (flag)
        {
            do
            {
                bool flag2 = CdockB.@base.Controls[num].Left == Module1.device_connected * 100 + 40 && CdockB.@base.Controls[num].Controls.Count == 1;
                if (flag2)
                {
                    CdockB.@base.Controls[num].Left = control.Left;
                }
                num++;
            }
            while (num < CdockB.@base.Controls.Count);
        }
        control.Left = Module1.device_connected * 100 + 40;
        bool flag3 = control.Controls.Count != 0;
        if (flag3)
        {
            control.Controls.Remove(control.Controls[0]);
        }
    }

    /// <summary>
    /// Does exactly what PaintBackgroundImage does: a control-sized bitmap with a top-to-bottom
    /// gradient.
    /// </summary>
    internal static Bitmap PaintBackgroundImageB(Control control, Color color1, Color color2)
    {
        Bitmap result = new Bitmap(control.Width, control.Height);
        Graphics graphics = Graphics.FromImage(result);
        LinearGradientBrush brush = new LinearGradientBrush(new Point(0, 0), new Point(0, control.Height), color1, color2);
        graphics.FillRectangle(brush, 0, 0, control.Width, control.Height);
        return result;
    }

    /// <summary>
    /// Tries three GetHandle combinations in order, and the first to succeed stores its handle at
    /// the start of the motor struct. Byte 4220 becomes 1 only for the second combination, and byte
    /// 4218 becomes 1 for the first two. A nonzero 4220 makes EndRead, ReadFilter and EQ_Filter
    /// return early, and 4218 chooses the argument in StoreEEPROM. When all three fail, both flags
    /// keep their old values.
    /// </summary>
    internal static bool OpenDevice(CMotor* motor)
    {
        byte* data = (byte*)motor;
        if (Module1.GetHandle(1155, 1314, 512, (void**)motor) != 0)
        {
            data[4220] = 0;
            data[4218] = 1;
            return true;
        }
        if (Module1.GetHandle(1155, 1314, 768, (void**)motor) != 0)
        {
            data[4220] = 1;
            data[4218] = 1;
            return true;
        }
        if (Module1.GetHandle(4660, 48813, 512, (void**)motor) != 0)
        {
            data[4220] = 0;
            data[4218] = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Byte 4217 is the open flag. When it is clear, this call only tries to open and returns, and
    /// reading starts on the next call. On a read failure it sets error flag 4216 and clears 4217,
    /// so the next call reopens. Only reports whose id byte is 1 are decoded.
    /// </summary>
    internal static void StartRead(CMotor* motor)
    {
        byte* data = (byte*)motor;
        if (data[4217] == 0)
        {
            byte opened = (byte)(Module1.OpenDevice(motor) ? 1 : 0);
            data[4217] = opened;
            // Byte 4220 may still hold the value from an earlier successful open, since OpenDevice
            // leaves it untouched on failure. So 4215 can be set even when this open failed.
            if (data[4220] != 0)
            {
                data[4215] = 1;
            }
            else if (opened != 0)
            {
                data[4215] = 1;
            }
            return;
        }
        byte* report = data + 4;
        // The 33-byte report lands at data+4, so report byte n is data[4+n]; the handle is the
        // pointer stored at offset 0.
        if (Module1.ReadFile(*(void**)data, report, 33u, (uint*)(data + 4284), null) == 0)
        {
            data[4216] = 1;
            data[4217] = 0;
            return;
        }
        if (report[0] != 1)
        {
            return;
        }
        *(int*)(data + 864) = data[6] * 256 + data[5];
        // Three bytes carry two 12-bit values. Example: bytes 7, 8 and 9 equal to 0x34, 0x12 and
        // 0xAB give (2*256 + 0x34) = 564 and (0xAB*16 + 1) = 2737.
        int value = data[8];
        *(int*)(data + 868) = (value & 15) * 256 + data[7];
        *(int*)(data + 872) = data[9] * 16 + (value >> 4);
        value = data[11];
        *(int*)(data + 876) = (value & 15) * 256 + data[10];
        *(int*)(data + 880) = data[12] * 16 + (value >> 4);
        value = data[14];
        *(int*)(data + 884) = (value & 15) * 256 + data[13];
        *(int*)(data + 888) = data[15] * 16 + (value >> 4);
        // Byte 16 splits into a low nibble and four single bits, stored as ints at 892..908.
        value = data[16];
        *(int*)(data + 892) = value & 15;
        *(int*)(data + 896) = (value >> 4) & 1;
        *(int*)(data + 900) = (value >> 5) & 1;
        *(int*)(data + 904) = (value >> 6) & 1;
        *(int*)(data + 908) = value >> 7;
        // Seven bytes become 56 ints at 912..1135, bit 0 of each byte first. Byte 24's low four
        // bits follow at 1136..1148.
        int* bits = (int*)(data + 912);
        for (int i = 0; i < 7; i++)
        {
            int flags = data[17 + i];
            for (int bit = 0; bit < 8; bit++)
            {
                bits[i * 8 + bit] = (flags >> bit) & 1;
            }
        }
        *(int*)(data + 1136) = data[24] & 1;
        *(int*)(data + 1140) = (data[24] >> 1) & 1;
        *(int*)(data + 1144) = (data[24] >> 2) & 1;
        *(int*)(data + 1148) = (data[24] >> 3) & 1;
        byte deviceType = data[25];
        // +1152 follows the type of every report, so a wheel that is taken off no longer reads 7.
        *(int*)(data + 1152) = deviceType;
        if (deviceType == 7)
        {
            // Byte 26 splits into 6 low bits and 2 high bits. Byte 27 gives bits 2-3, the two-bit
            // mode (bits 4-5) and the top two bits.
            value = data[26];
            *(int*)(data + 1156) = value & 63;
            *(int*)(data + 1160) = value >> 6;
            value = data[27];
            *(int*)(data + 1168) = (value >> 2) & 3;
            int mode = (value >> 4) & 3;
            *(int*)(data + 1172) = mode;
            *(int*)(data + 1176) = value >> 6;
            *(int*)(data + 1200) = data[28];
            *(int*)(data + 1196) = data[29];
            *(int*)(data + 1164) = (mode << 1) | (value & 3);
            // Two more 12-bit pairs, unpacked the same way as above, from bytes 30-32 and 33-35.
            value = data[31];
            *(int*)(data + 1188) = (value & 15) * 256 + data[30];
            *(int*)(data + 1184) = data[32] * 16 + (value >> 4);
            value = data[34];
            *(int*)(data + 1180) = (value & 15) * 256 + data[33];
            *(int*)(data + 1192) = data[35] * 16 + (value >> 4);
        }
        else if (deviceType == 8)
        {
            // Counter 4338 stops at 20, so the first 20 type-8 reports only count, and every
            // report after them copies byte 26 to 4196.
            byte count = data[4338];
            if (count < 20)
            {
                data[4338] = (byte)(count + 1);
            }
            else
            {
                *(int*)(data + 4196) = data[26];
            }
            *(short*)(data + 4326) = data[27];
            *(short*)(data + 4328) = data[28];
            *(short*)(data + 4330) = data[29];
            *(short*)(data + 4334) = (short)(data[31] << 8 | data[30]);
            *(short*)(data + 4336) = (short)(data[33] << 8 | data[32]);
            *(short*)(data + 4332) = (short)(data[35] << 8 | data[34]);
        }
        else if (deviceType == 9)
        {
            // Any nonzero byte 26 stores 1.
            data[4324] = (byte)(data[26] == 0 ? 0 : 1);
        }
    }

    /// <summary>
    /// Runs only while the device is open and 4220 is clear. It asks for feature report 129 with 6
    /// in the next byte and reads 64 bytes into data+37. The result is kept only if both bytes come
    /// back unchanged.
    /// </summary>
    internal static void EndRead(CMotor* motor)
    {
        byte* data = (byte*)motor;
        if (data[4220] != 0 || data[4217] == 0)
        {
            return;
        }
        byte* report = data + 37;
        report[0] = 129;
        data[38] = 6;
        if (Module1.HidD_GetFeature(*(void**)data, report, 64u) == 0 || report[0] != 129 || data[38] != 6)
        {
            return;
        }
        *(int*)(data + 1204) = data[40] * 256 + data[39];
        int torque = data[41];
        *(int*)(data + 1208) = torque;
        // Torque bytes above 100 read as negative two's complement: 200 becomes -56 and 255
        // becomes -1. Values 0..100 stay positive.
        if (torque > 100)
        {
            *(int*)(data + 1208) = torque - 256;
        }
        // Ten single bytes (43..52) go to 1212..1248, and bytes 55..58 go to 1256..1268. Sixteen
        // little-endian pairs from 59..90 fill 1272..1332.
        for (int i = 0; i < 10; i++)
        {
            *(int*)(data + 1212 + i * 4) = data[43 + i];
        }
        *(int*)(data + 1252) = data[54] * 256 + data[53];
        for (int i = 0; i < 4; i++)
        {
            *(int*)(data + 1256 + i * 4) = data[55 + i];
        }
        for (int i = 0; i < 16; i++)
        {
            *(int*)(data + 1272 + i * 4) = data[60 + i * 2] * 256 + data[59 + i * 2];
        }
        *(int*)(data + 1336) = data[91];
        *(int*)(data + 1340) = data[92];
        *(int*)(data + 1344) = data[93];
        // The low nibble of byte 94 becomes an int, while bits 6, 5 and 4 are stored as single
        // bytes at 101..103, just past the 64-byte report area.
        byte flags = data[94];
        *(int*)(data + 1348) = flags & 15;
        data[101] = (byte)((flags & 64) >> 6);
        data[102] = (byte)((flags & 32) >> 5);
        data[103] = (byte)((flags & 16) >> 4);
        *(int*)(data + 1352) = data[96] * 256 + data[95];
        *(int*)(data + 1356) = ((data[100] * 256 + data[99]) * 256 + data[98]) * 256 + data[97];
    }

    /// <summary>
    /// Selects page 17 through 4184 and SelectMotorPage, then checks the open flag. After a 1 ms
    /// pause it reads feature report 144 into data+104. Forty bytes after the id are copied to
    /// 4222..4261, but only when the id comes back as 144.
    /// </summary>
    internal static void ReadFilter(CMotor* motor)
    {
        byte* data = (byte*)motor;
        if (data[4220] != 0)
        {
            return;
        }
        *(int*)(data + 4184) = 17;
        Module1.SelectMotorPage(motor);
        if (data[4217] == 0)
        {
            return;
        }
        byte* report = data + 104;
        report[0] = 144;
        Module1.Sleep(1U);
        if (Module1.HidD_GetFeature(*(void**)data, report, 241U) != 0 && report[0] == 144)
        {
            for (int i = 0; i < 40; i++)
            {
                data[4222 + i] = data[105 + i];
            }
        }
    }

    /// <summary>
    /// Selects page 13 and reads feature report 144 the same way as ReadFilter. It then decodes the
    /// reply into one contiguous int block from 1516 through 3875, followed by scalar fields at
    /// 4188..4208.
    /// </summary>
    internal static void EQ_Filter(CMotor* motor)
    {
        byte* data = (byte*)motor;
        if (data[4220] != 0)
        {
            return;
        }
        *(int*)(data + 4184) = 13;
        Module1.SelectMotorPage(motor);
        if (data[4217] == 0)
        {
            return;
        }
        byte* report = data + 104;
        report[0] = 144;
        Module1.Sleep(1U);
        if (Module1.HidD_GetFeature(*(void**)data, report, 241U) == 0 || report[0] != 144)
        {
            return;
        }
        for (int i = 1; i <= 40; i++)
        {
            *(int*)(data + 1516 + (i - 1) * 4) = report[i];
        }
        for (int i = 0; i < 10; i++)
        {
            *(int*)(data + 3836 + i * 4) = data[145 + i];
        }
        // levels[i-180] starts 720 bytes before 2396, at 1676, right after the forty ints at
        // 1516..1675. The three 180-int arrays therefore fill 1676..3835, up to the ten ints at
        // 3836.
        int* levels = (int*)(data + 2396);
        for (int i = 0; i < 180; i++)
        {
            // Each byte packs three fields. Example: 0x5B gives low three bits 3, bit 3 equal to 1
            // and high nibble 5.
            int value = data[155 + i];
            levels[i - 180] = value & 7;
            levels[i] = (value >> 3) & 1;
            levels[i + 180] = value >> 4;
        }
        *(int*)(data + 4188) = data[335];
        // Byte 336 holds the two-bit value at 4192 and the single bit at 4200. Byte 339's high and
        // low nibbles go to 4204 and 4208.
        int mode = data[336];
        *(int*)(data + 4192) = mode & 3;
        *(int*)(data + 4200) = (mode >> 2) & 1;
        *(int*)(data + 4196) = data[337];
        int setting = data[339];
        *(int*)(data + 4204) = setting >> 4;
        *(int*)(data + 4208) = setting & 15;
    }

    /// <summary>
    /// Reverses EQ_Filter's decoding into the buffer at 104, then sends the 240 bytes 105..344 as
    /// four 62-byte feature reports with id 145. Each report carries its page number 0..3 at byte
    /// 416 and 60 data bytes from 417. A failed page clears the open flag and sets 4216, but the
    /// loop still sends the remaining pages.
    /// </summary>
    internal static void ReadBeAdv(CMotor* motor)
    {
        byte* data = (byte*)motor;
        data[104] = 145;
        for (int i = 1; i <= 40; i++)
        {
            data[104 + i] = (byte)*(int*)(data + 1516 + (i - 1) * 4);
        }
        for (int i = 0; i < 10; i++)
        {
            data[145 + i] = (byte)*(int*)(data + 3836 + i * 4);
        }
        int* levels = (int*)(data + 2396);
        for (int i = 0; i < 180; i++)
        {
            // Rebuilds each packed byte. Example: high 5, bit 1, low 3: 5<<1 = 10, then (10+1)<<3
            // = 88 = 0x58, then +3 = 0x5B, which matches EQ_Filter's example. The & 30 keeps only
            // four bits of the high field. The low field is not masked, so it must stay within
            // 0..7, or it carries into bit 3.
            byte value = (byte)(((byte)levels[i + 180] << 1) & 30);
            data[155 + i] = value;
            value = (byte)(((byte)(value + levels[i]) << 3) & 248);
            data[155 + i] = value;
            data[155 + i] = (byte)(levels[i - 180] + value);
        }
        data[335] = (byte)*(int*)(data + 4188);
        // Packs the bit from 4200 into bit 2 and the two-bit value from 4192 into bits 0-1,
        // reversing EQ_Filter's split.
        data[336] = (byte)(*(int*)(data + 4200) * 4 + (byte)*(int*)(data + 4192));
        data[337] = (byte)*(int*)(data + 4196);
        data[338] = 255;
        data[415] = 145;
        byte* source = data + 105;
        for (int page = 0; page < 4; page++)
        {
            for (int i = 0; i < 60; i++)
            {
                data[417 + i] = source[i];
            }
            data[416] = (byte)page;
            if (Module1.HidD_SetFeature(*(void**)data, data + 415, 62U) == 0)
            {
                data[4217] = 0;
                data[4216] = 1;
            }
            source += 60;
        }
    }

    /// <summary>
    /// First copies the 39 ints at 1204..1356 to 1360..1512, whether or not the send succeeds. It
    /// then sends feature report 128 with subcommand 1: two little-endian 16-bit values from 1204
    /// and 1208, and ten bytes from 1212..1248. A torque of -56 goes out as 0xC8, 0xFF. The rest of
    /// the 64 bytes are sent as they stand in the buffer.
    /// </summary>
    internal static void ConfigData(CMotor* motor)
    {
        byte* data = (byte*)motor;
        for (int i = 0; i < 39; i++)
        {
            *(int*)(data + 1360 + i * 4) = *(int*)(data + 1204 + i * 4);
        }
        byte* report = data + 477;
        report[0] = 128;
        data[478] = 1;
        data[479] = (byte)*(int*)(data + 1204);
        data[480] = (byte)(*(int*)(data + 1204) >> 8);
        data[481] = (byte)*(int*)(data + 1208);
        data[482] = (byte)(*(int*)(data + 1208) >> 8);
        for (int i = 0; i < 10; i++)
        {
            data[483 + i] = (byte)*(int*)(data + 1212 + i * 4);
        }
        bool flag = Module1.HidD_SetFeature(*(void**)data, report, 64U) == 0;
        if (flag)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }

    /// <summary>
    /// Sends feature report 128 with subcommand 7 and four bytes of 68. A failed send clears the
    /// open flag and sets error flag 4216.
    /// </summary>
    internal static void PedalRawReset(CMotor* motor)
    {
        byte* data = (byte*)motor;
        byte* report = data + 733;
        report[0] = 128;
        data[734] = 7;
        data[735] = 68;
        data[736] = 68;
        data[737] = 68;
        data[738] = 68;
        bool flag = Module1.HidD_SetFeature(*(void**)data, report, 64U) == 0;
        if (flag)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }

    /// <summary>
    /// Sends subcommand 8 with argument 2 when OpenDevice set 4218 (the first two handle
    /// combinations), and 1 otherwise.
    /// </summary>
    internal static void StoreEEPROM(CMotor* motor)
    {
        byte* data = (byte*)motor;
        byte* report = data + 797;
        report[0] = 128;
        data[798] = 8;
        bool flag = data[4218] != 0;
        if (flag)
        {
            data[799] = 2;
        }
        else
        {
            data[799] = 1;
        }
        bool flag2 = Module1.HidD_SetFeature(*(void**)data, report, 64U) == 0;
        if (flag2)
        {
            data[4217] = 0;
            data[4216] = 1;
        }
    }

    internal static bool OpenPedal(CPedal* pedal)
    {
        if (Module1.GetHandle(1155, 1316, 768, (void**)pedal) != 0)
        {
            Module1.ReadP2000AfterOpen(pedal);
            int value = *(int*)((byte*)pedal + 528);
            // The open counts only if the value at 528, read by ReadP2000AfterOpen, lies in 3612..3700 inclusive.
            // Otherwise the handle is opened but reported as failed.
            if (value >= 3612 && value <= 3700)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The P1000 handle lives at +4 and the handbrake handle at +8, so these offsets fit 4-byte
    /// pointers, which is the pointer size of a 32-bit process. Two handle combinations are tried
    /// in order.
    /// </summary>
    internal static bool OpenPedalP1000(CPedal* pedal)
    {
        void** handle = (void**)((byte*)pedal + 4);
        if (Module1.GetHandle(1155, 1317, 512, handle) != 0)
        {
            return true;
        }
        return Module1.GetHandle(13936, 2304, 512, handle) != 0;
    }

    internal static bool OpenHandbrake(CPedal* pedal)
    {
        return Module1.GetHandle(1155, 1328, 1024, (void**)((byte*)pedal + 8)) != 0;
    }

    /// <summary>
    /// Two-phase like StartRead, using open flag 527 and the handle at +8. A successful open runs
    /// ReadTB1AfterOpen and sets 525. A failed 7-byte read sets 526, clears the open flag and
    /// zeroes both output values.
    /// </summary>
    internal static void ReadHandbrake(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        if (data[527] == 0)
        {
            byte opened = (byte)(Module1.OpenHandbrake(pedal) ? 1 : 0);
            data[527] = opened;
            if (opened != 0)
            {
                Module1.ReadTB1AfterOpen(pedal);
                data[525] = 1;
            }
            return;
        }
        byte* report = data + 12;
        if (Module1.ReadFile(*(void**)(data + 8), report, 7u, (uint*)(data + 588), null) == 0)
        {
            data[526] = 1;
            data[527] = 0;
            *(int*)(data + 376) = 0;
            *(int*)(data + 352) = 0;
        }
        else if (report[0] == 1)
        {
            *(int*)(data + 376) = data[14] << 8 | data[13];
            // While 524 is set, which StartCalibrationHandbrake sets and EndCalibrationHandbrake
            // clears, 352 takes report bytes 3-4 instead of 5-6.
            if (data[524] != 0)
            {
                *(int*)(data + 352) = data[16] << 8 | data[15];
            }
            else
            {
                *(int*)(data + 352) = data[18] << 8 | data[17];
            }
        }
    }

    /// <summary>
    /// Same two-phase pattern with open flag 517, a 19-byte report and the handle at offset 0. It
    /// yields three little-endian pairs from report bytes 1-6 (364..372) and three from bytes 11-16
    /// (340..348).
    /// </summary>
    internal static void ReadPedal(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        if (data[517] == 0)
        {
            byte opened = (byte)(Module1.OpenPedal(pedal) ? 1 : 0);
            data[517] = opened;
            if (opened != 0)
            {
                data[515] = 1;
            }
            return;
        }
        byte* report = data + 12;
        if (Module1.ReadFile(*(void**)data, report, 19u, (uint*)(data + 588), null) == 0)
        {
            data[516] = 1;
            data[517] = 0;
            *(int*)(data + 364) = 0;
            *(int*)(data + 340) = 0;
            *(int*)(data + 368) = 0;
            *(int*)(data + 344) = 0;
            *(int*)(data + 372) = 0;
            *(int*)(data + 348) = 0;
        }
        else if (report[0] == 1)
        {
            *(int*)(data + 340) = data[24] * 256 + data[23];
            *(int*)(data + 344) = data[26] * 256 + data[25];
            *(int*)(data + 348) = data[28] * 256 + data[27];
            *(int*)(data + 364) = data[14] * 256 + data[13];
            *(int*)(data + 368) = data[16] * 256 + data[15];
            *(int*)(data + 372) = data[18] * 256 + data[17];
        }
    }

    /// <summary>
    /// Same pattern for the P1000 with open flag 522 and the handle at +4. Version and settings are
    /// read right after a successful open. Each good report also calls ReadP1000SensorMode.
    /// </summary>
    internal static void ReadPedalP1000(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        if (data[522] == 0)
        {
            byte opened = (byte)(Module1.OpenPedalP1000(pedal) ? 1 : 0);
            data[522] = opened;
            if (opened != 0)
            {
                Module1.ReadP1000Version(pedal);
                Module1.ReadP1000Settings(pedal);
                data[520] = 1;
            }
            return;
        }
        byte* report = data + 12;
        if (Module1.ReadFile(*(void**)(data + 4), report, 20u, (uint*)(data + 588), null) == 0)
        {
            data[521] = 1;
            data[522] = 0;
            *(int*)(data + 364) = 0;
            *(int*)(data + 340) = 0;
            *(int*)(data + 368) = 0;
            *(int*)(data + 344) = 0;
            *(int*)(data + 372) = 0;
            *(int*)(data + 348) = 0;
        }
        else if (report[0] == 1)
        {
            *(int*)(data + 364) = data[14] << 8 | data[13];
            *(int*)(data + 368) = data[16] << 8 | data[15];
            *(int*)(data + 372) = data[18] << 8 | data[17];
            *(int*)(data + 340) = data[22] << 8 | data[21];
            int first = data[24] << 8 | data[23];
            *(int*)(data + 356) = first;
            int second = data[26] << 8 | data[25];
            *(int*)(data + 360) = second;
            *(int*)(data + 348) = data[28] << 8 | data[27];
            // Report byte 7 equal to 128 picks the second value (360) as the brake reading at 344
            // and records 1 in 584; otherwise the first (356) and 0. EndCalibrationP1000 reads 584
            // to choose the matching limits.
            if (data[19] == 128)
            {
                *(int*)(data + 344) = second;
                *(int*)(data + 584) = 1;
            }
            else
            {
                *(int*)(data + 344) = first;
                *(int*)(data + 584) = 0;
            }
            Module1.ReadP1000SensorMode(pedal);
        }
    }

    /// <summary>
    /// Sets calibration flag 519 and sends command 28 in report 241. Then, after 500 ms, copies the
    /// six live values 340..360 to 388..408 as baselines, and resets bars 16..19 to width 0 and
    /// markers 12..15 to Left 0.
    /// </summary>
    internal static void StartCalibrationP1000(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        data[519] = 1;
        byte* report = data + 52;
        report[0] = 241;
        data[53] = 28;
        int attempts = 0;
        // The loop stops at the first successful send or after four failed ones, so there are at
        // most four attempts.
        while (Module1.HidD_SetFeature(*(void**)(data + 4), report, 49u) == 0)
        {
            attempts++;
            if (attempts >= 4)
            {
                break;
            }
        }
        Module1.Sleep(500u);
        for (int i = 0; i < 6; i++)
        {
            *(int*)(data + 388 + i * 4) = *(int*)(data + 340 + i * 4);
        }
        for (int i = 12; i < 16; i++)
        {
            CalibrationP1000.l[i + 4].Width = 0;
            CalibrationP1000.l[i].Left = 0;
        }
    }

    /// <summary>
    /// Ends the pedals' calibration (29); only a finish (save) keeps and sends the new limits.
    /// </summary>
    internal static void EndCalibrationP1000(CPedal* pedal, bool save)
    {
        byte* data = (byte*)pedal;
        byte* report = data + 52;
        report[0] = 241;
        data[53] = 29;
        int attempts = 0;
        while (Module1.HidD_SetFeature(*(void**)(data + 4), report, 49u) == 0)
        {
            attempts++;
            if (attempts >= 4)
            {
                break;
            }
        }
        if (!save)
        {
            data[519] = 0;
            return;
        }
        // limits[0..3] take the baselines 388..400 and limits[4..7] the limits 412..424, at
        // 480..511. Saving to 200 comes before sending and storing.
        int* limits = (int*)(data + 480);
        for (int i = 0; i < 4; i++)
        {
            limits[i] = *(int*)(data + 388 + i * 4);
            limits[i + 4] = *(int*)(data + 412 + i * 4);
        }
        // The brake is calibrated on the sensor in use (584: 0 angle at 404/428, 1 pressure at
        // 408/432), as UpdateCalibrationP1000 tracks it.
        limits[1] = *(int*)(data + 404 + *(int*)(data + 584) * 4);
        limits[5] = *(int*)(data + 428 + *(int*)(data + 584) * 4);
        Module1.SaveLimits(limits, (int*)(data + 200));
        Module1.SendP1000Limits(pedal);
        Module1.StoreP1000Limits(pedal);
        data[519] = 0;
    }

    /// <summary>
    /// Pairs each pedal's live, baseline and limit offsets by index. The brake's angle (356) and
    /// pressure (360) values are both tracked, at 404/428 and 408/432.
    /// </summary>
    internal static void UpdateCalibrationP1000(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        int[] liveOffsets = { 348, 356, 360, 340 };
        int[] baseOffsets = { 396, 404, 408, 388 };
        int[] limitOffsets = { 420, 428, 432, 412 };
        for (int i = 0; i < 4; i++)
        {
            for (int pass = 0; pass < 2; pass++)
            {
                // Example: baseline 400 and live 2450 give a width of 2050*668/4095 = 334 pixels.
                // The marker at 12+i only moves right, so it keeps the furthest position reached.
                // With the bar at Left 0, shift is 400*668/4095 = 65, and the limit becomes
                // (334+65)*4095/668 = 2445; integer truncation loses a few counts.
                CalibrationP1000.l[16 + i].Width = (*(int*)(data + liveOffsets[i]) - *(int*)(data + baseOffsets[i])) * 668 / 4095;
                if (CalibrationP1000.l[16 + i].Right > CalibrationP1000.l[12 + i].Left)
                {
                    CalibrationP1000.l[12 + i].Left = CalibrationP1000.l[16 + i].Right;
                }
                int shift = *(int*)(data + baseOffsets[i]) * 668 / 4095 - CalibrationP1000.l[16 + i].Left;
                *(int*)(data + limitOffsets[i]) = (CalibrationP1000.l[12 + i].Left + shift) * 4095 / 668;
            }
        }
    }

    /// <summary>
    /// Maps 0 to command 31, 1 to 30 and 2 to 34; any other value sends nothing. Up to four
    /// attempts are made.
    /// </summary>
    internal static void SendPedalCommandP1000(CPedal* pedal, byte val)
    {
        byte command;
        if (val == 0)
        {
            command = 31;
        }
        else if (val == 1)
        {
            command = 30;
        }
        else if (val == 2)
        {
            command = 34;
        }
        else
        {
            return;
        }
        byte* data = (byte*)pedal;
        byte* report = data + 52;
        report[0] = 241;
        data[53] = command;
        int attempts = 0;
        while (Module1.HidD_SetFeature(*(void**)(data + 4), report, 49u) == 0)
        {
            attempts++;
            if (attempts >= 4)
            {
                break;
            }
        }
    }

    internal static void UpdateCalibrationPedal(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        for (int i = 0; i < 3; i++)
        {
            int* baseValue = (int*)(data + 388 + i * 4);
            // Moving an int pointer by one step moves 4 bytes. So baseValue-12 is 48 bytes back
            // (the live value at 340+i*4), and baseValue+6 is 24 bytes on (the limit at 412+i*4).
            CcalibrationPedal.l[16 + i].Width = (*(baseValue - 12) - *baseValue) * 668 / 4095;
            if (CcalibrationPedal.l[16 + i].Right > CcalibrationPedal.l[12 + i].Left)
            {
                CcalibrationPedal.l[12 + i].Left = CcalibrationPedal.l[16 + i].Right;
            }
            int shift = *baseValue * 668 / 4095 - CcalibrationPedal.l[16 + i].Left;
            *(baseValue + 6) = (CcalibrationPedal.l[12 + i].Left + shift) * 4095 / 668;
        }
    }

    /// <summary>
    /// The 500 ms pause lies between switching ReadHandbrake to its alternate source and copying
    /// the current reading at 352 to baseline 400.
    /// </summary>
    internal static void StartCalibrationHandbrake(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        data[524] = 1;
        Module1.Sleep(500u);
        *(int*)(data + 400) = *(int*)(data + 352);
    }

    internal static void UpdateCalibrationHandbrake(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        // Uses the same 0..4095 to 668-pixel mapping as the pedals, with bar 10, marker 9 and the
        // limit at 424.
        CalibrationTB1.l[10].Width = (*(int*)(data + 352) - *(int*)(data + 400)) * 668 / 4095;
        if (CalibrationTB1.l[10].Right > CalibrationTB1.l[9].Left)
        {
            CalibrationTB1.l[9].Left = CalibrationTB1.l[10].Right;
        }
        int shift = *(int*)(data + 400) * 668 / 4095 - CalibrationTB1.l[10].Left;
        *(int*)(data + 424) = (CalibrationTB1.l[9].Left + shift) * 4095 / 668;
    }

    /// <summary>
    /// Four groups of five ints at 120..199. The first of each group is clamped to 6..56, the next
    /// three to 140..400 and the fifth to 252..302; for example, 500 becomes 400.
    /// </summary>
    internal static void ClampPedalSettings(CPedal* pedal)
    {
        int* group = (int*)((byte*)pedal + 120);
        for (int i = 0; i < 4; i++)
        {
            if (group[0] < 6)
            {
                group[0] = 6;
            }
            else if (group[0] > 56)
            {
                group[0] = 56;
            }
            for (int j = 1; j <= 3; j++)
            {
                if (group[j] < 140)
                {
                    group[j] = 140;
                }
                else if (group[j] > 400)
                {
                    group[j] = 400;
                }
            }
            if (group[4] < 252)
            {
                group[4] = 252;
            }
            else if (group[4] > 302)
            {
                group[4] = 302;
            }
            group += 5;
        }
    }

    /// <summary>
    /// Saves the same eight values as EndCalibrationP1000, then sends, stores and reads back the
    /// TB1 limits. Only after that does it clear 524, so ReadHandbrake returns to its normal
    /// source.
    /// </summary>
    internal static void EndCalibrationHandbrake(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        int* limits = (int*)(data + 480);
        for (int i = 0; i < 4; i++)
        {
            limits[i] = *(int*)(data + 388 + i * 4);
            limits[i + 4] = *(int*)(data + 412 + i * 4);
        }
        Module1.SaveLimits(limits, (int*)(data + 200));
        Module1.SendTB1Limits(pedal);
        Module1.StoreTB1Limits(pedal);
        Module1.ReadTB1Limits(pedal);
        data[524] = 0;
    }

    /// <summary>
    /// Widens 23 bytes, in the listed order, into consecutive ints at 208..296, then copies nine
    /// ints. Offset 312 is skipped between 308 and 316.
    /// </summary>
    internal static void LoadPedalSettings(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        int[] byteOffsets = { 555, 556, 557, 552, 553, 554, 570, 571, 572, 573, 574, 558, 559, 560, 561, 562, 563, 564, 565, 566, 567, 568, 569 };
        for (int i = 0; i < byteOffsets.Length; i++)
        {
            *(int*)(data + 208 + i * 4) = data[byteOffsets[i]];
        }
        int[] targets = { 300, 304, 308, 316, 320, 324, 328, 332, 336 };
        int[] sources = { 444, 436, 440, 468, 460, 464, 456, 448, 452 };
        for (int i = 0; i < targets.Length; i++)
        {
            *(int*)(data + targets[i]) = *(int*)(data + sources[i]);
        }
    }

    /// <summary>
    /// Inverse of LoadPedalSettings. Narrowing to byte keeps only the low 8 bits, so an int of 300
    /// is stored as 44.
    /// </summary>
    internal static void StorePedalSettings(CPedal* pedal)
    {
        byte* data = (byte*)pedal;
        int[] byteOffsets = { 555, 556, 557, 552, 553, 554, 570, 571, 572, 573, 574, 558, 559, 560, 561, 562, 563, 564, 565, 566, 567, 568, 569 };
        for (int i = 0; i < byteOffsets.Length; i++)
        {
            data[byteOffsets[i]] = (byte)*(int*)(data + 208 + i * 4);
        }
        int[] sources = { 300, 304, 308, 316, 320, 324, 328, 332, 336 };
        int[] targets = { 444, 436, 440, 468, 460, 464, 456, 448, 452 };
        for (int i = 0; i < targets.Length; i++)
        {
            *(int*)(data + targets[i]) = *(int*)(data + sources[i]);
        }
    }

    /// <summary>
    /// Pads values below 10 with a leading zero: 7 gives "07". A negative value also gets the
    /// prefix, so -5 gives "0-5".
    /// </summary>
    internal static string GetTime(int raw_time)
    {
        if (raw_time < 10)
        {
            return "0" + Convert.ToString(raw_time);
        }
        return Convert.ToString(raw_time);
    }

    /// <summary>
    /// Same placement swap as LightOnp, written as a for loop; the behavior is the same.
    /// </summary>
    internal static void LightOn(Control control)
    {
        MyLabel myLabel = new MyLabel();
        myLabel.Size = new Size(12, 12);
        myLabel.Location = new Point(42, 2);
        ((Label)myLabel).BackgroundImage = new Bitmap(Application.StartupPath + "/images/green_light.png");
        control.Controls.Add(myLabel);
        for (int i = 0; i < CdockB.@base.Controls.Count; i++)
        {
            if (CdockB.@base.Controls[i].Left == Module1.device_connected * 100 + 40 && CdockB.@base.Controls[i].Controls.Count == 0)
            {
                CdockB.@base.Controls[i].Left = control.Left;
            }
        }
        control.Left = Module1.device_connected * 100 + 40;
    }

    /// <summary>
    /// Same as LightOffp, written as a for loop.
    /// </summary>
    internal static void LightOff(Control control)
    {
        for (int i = 0; i < CdockB.@base.Controls.Count; i++)
        {
            if (CdockB.@base.Controls[i].Left == Module1.device_connected * 100 + 40 && CdockB.@base.Controls[i].Controls.Count == 1)
            {
                CdockB.@base.Controls[i].Left = control.Left;
            }
        }
        control.Left = Module1.device_connected * 100 + 40;
        if (control.Controls.Count != 0)
        {
            control.Controls.Remove(control.Controls[0]);
        }
    }

    /// <summary>
    /// Maps tmp_heartbeat 0..9 to localized texts from Ct.str, except state 3, which returns the
    /// fixed text "EEPROM". Anything else returns "Failed".
    /// </summary>
    internal static string GetSystemState()
    {
        switch (Module1.tmp_heartbeat)
        {
            case 0:
                return Ct.str[127];
            case 1:
                return Ct.str[155];
            case 2:
                return Ct.str[156];
            case 3:
                return "EEPROM";
            case 4:
                return Ct.str[157];
            case 5:
                return Ct.str[158];
            case 6:
                return Ct.str[159];
            case 7:
                return Ct.str[160];
            case 8:
                return Ct.str[161];
            case 9:
                return Ct.str[263];
            default:
                return "Failed";
        }
    }

    internal static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return Module1.SendMessageW(hWnd, Msg, wParam, lParam);
    }

    /// <summary>
    /// Each toolbar window is swept only when it is found; either one may be missing.
    /// </summary>
    internal static void RefreshNotification()
    {
        HWND__* trayWindow = Module1.FindTrayToolbar();
        if (trayWindow != null)
        {
            Module1.SweepTrayIcons(trayWindow);
        }
        HWND__* overflowWindow = Module1.FindOverflowToolbar();
        if (overflowWindow != null)
        {
            Module1.SweepTrayIcons(overflowWindow);
        }
    }

    internal static void SetWinForm(Form form)
    {
        form.StartPosition = FormStartPosition.CenterScreen;
    }

    /// <summary>
    /// The black 32-pixel bar is inset 2 pixels, and its text comes from sender.Parent.Name, so
    /// sender needs a parent. For a sender 400 wide, the bar's Right is 398, close sits at Left 349
    /// and mini at 308. With is_main true, no close handler is attached here.
    /// </summary>
    internal static void CreateTitlebarA(Control sender, bool is_main)
    {
        Label titlebar = new Label();
        titlebar.BackColor = Color.Black;
        titlebar.Location = new Point(2, 2);
        titlebar.Size = new Size(sender.Width - 4, 32);
        // The drag handlers reach the form as titlebar.Parent.Parent, and the button handlers go
        // three parents up. Both therefore expect the form, then sender, then the titlebar.
        titlebar.MouseDown += new MouseEventHandler(OnMouseDown);
        titlebar.MouseMove += new MouseEventHandler(OnMouseMove);
        titlebar.MouseUp += new MouseEventHandler(OnMouseUp);
        sender.Controls.Add(titlebar);
        titlebar.Font = new Font("Source Han Sans SC Normal", 9f);
        titlebar.ForeColor = Color.White;
        titlebar.TextAlign = ContentAlignment.MiddleLeft;
        titlebar.Text = "  " + sender.Parent.Name;
        titlebar.BringToFront();
        MyLabel close = new MyLabel();
        close.Size = new Size(34, 23);
        close.Location = new Point(titlebar.Right - 15 - close.Width, 4);
        ((Label)close).BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
        close.Name = "close";
        if (!is_main)
        {
            close.MouseDown += new MouseEventHandler(OnClose);
        }
        close.MouseEnter += new EventHandler(OnMouseEnter);
        close.MouseLeave += new EventHandler(OnMouseLeave);
        titlebar.Controls.Add(close);
        MyLabel mini = new MyLabel();
        mini.Size = new Size(34, 23);
        mini.Location = new Point(close.Left - 7 - mini.Width, 4);
        ((Label)mini).BackgroundImage = new Bitmap(Application.StartupPath + "/images/mini_rest.png");
        mini.Name = "mini";
        mini.MouseDown += new MouseEventHandler(OnMini);
        mini.MouseEnter += new EventHandler(OnMouseEnter);
        mini.MouseLeave += new EventHandler(OnMouseLeave);
        titlebar.Controls.Add(mini);
    }

    /// <summary>
    /// The close button gets no Name here, so OnMouseEnter and OnMouseLeave, which match on Name,
    /// never swap its image; it keeps the rest image.
    /// </summary>
    internal static void CreateTitlebarB(Control sender)
    {
        Label titlebar = new Label();
        titlebar.BackColor = Color.Black;
        titlebar.Location = new Point(2, 2);
        titlebar.Size = new Size(sender.Width - 4, 32);
        titlebar.MouseDown += new MouseEventHandler(OnMouseDown);
        titlebar.MouseMove += new MouseEventHandler(OnMouseMove);
        titlebar.MouseUp += new MouseEventHandler(OnMouseUp);
        sender.Controls.Add(titlebar);
        titlebar.Font = new Font("Source Han Sans SC Normal", 9f);
        titlebar.ForeColor = Color.White;
        titlebar.TextAlign = ContentAlignment.MiddleLeft;
        titlebar.Text = "  " + sender.Parent.Name;
        titlebar.BringToFront();
        MyLabel close = new MyLabel();
        close.Size = new Size(34, 23);
        close.Location = new Point(titlebar.Right - 15 - close.Width, 4);
        ((Label)close).BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
        // These windows are modal dialogs made anew for each use, so the close button closes them.
        close.MouseDown += new MouseEventHandler(OnHide);
        close.MouseEnter += new EventHandler(OnMouseEnter);
        close.MouseLeave += new EventHandler(OnMouseLeave);
        titlebar.Controls.Add(close);
        MyLabel mini = new MyLabel();
        mini.Size = new Size(34, 23);
        mini.Location = new Point(close.Left - 7 - mini.Width, 4);
        ((Label)mini).BackgroundImage = new Bitmap(Application.StartupPath + "/images/mini_rest.png");
        mini.Name = "mini";
        mini.MouseDown += new MouseEventHandler(OnMini);
        mini.MouseEnter += new EventHandler(OnMouseEnter);
        mini.MouseLeave += new EventHandler(OnMouseLeave);
        titlebar.Controls.Add(mini);
    }

    /// <summary>
    /// One static pair of fields serves every title bar, storing the grab point relative to the
    /// label that was pressed.
    /// </summary>
    internal static void OnMouseDown(object sender, MouseEventArgs e)
    {
        Module1.mouse_down = true;
        Module1.mouse_location_to_controller = e.Location;
    }

    internal static void OnMouseMove(object sender, MouseEventArgs e)
    {
        if (Module1.mouse_down)
        {
            // Example: grabbed at (10,5) with the mouse at screen (500,300), the form moves to
            // (489,294).
            int x = Control.MousePosition.X - Module1.mouse_location_to_controller.X - 1;
            int y = Control.MousePosition.Y - Module1.mouse_location_to_controller.Y - 1;
            Form form = (Form)((Label)sender).Parent.Parent;
            form.Location = new Point(x, y);
        }
    }

    internal static void OnMouseUp(object sender, MouseEventArgs e)
    {
        Module1.mouse_down = false;
        ((Form)((Label)sender).Parent.Parent).Refresh();
    }

    internal static void OnClose(object sender, MouseEventArgs e)
    {
        ((Form)((MyLabel)sender).Parent.Parent.Parent).Close();
    }

    /// <summary>
    /// Each hover loads a fresh Bitmap from disk. Labels with any other name are left unchanged.
    /// </summary>
    internal static void OnMouseEnter(object sender, EventArgs e)
    {
        MyLabel label = (MyLabel)sender;
        if (label.Name == "close")
        {
            ((Label)label).BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_hover.png");
        }
        if (label.Name == "mini")
        {
            ((Label)label).BackgroundImage = new Bitmap(Application.StartupPath + "/images/mini_hover.png");
        }
    }

    internal static void OnMouseLeave(object sender, EventArgs e)
    {
        MyLabel label = (MyLabel)sender;
        if (label.Name == "close")
        {
            ((Label)label).BackgroundImage = new Bitmap(Application.StartupPath + "/images/close_rest.png");
        }
        if (label.Name == "mini")
        {
            ((Label)label).BackgroundImage = new Bitmap(Application.StartupPath + "/images/mini_rest.png");
        }
    }

    internal static void OnHide(object sender, MouseEventArgs e)
    {
        ((Form)((MyLabel)sender).Parent.Parent.Parent).Close();
    }

    internal static void OnMini(object sender, MouseEventArgs e)
    {
        ((Form)((MyLabel)sender).Parent.Parent.Parent).WindowState = FormWindowState.Minimized;
    }

    internal static void Grow(Control sender, float zoom)
    {
        Font font = sender.Font;
        // Fonts are scaled down the whole control tree. The children go first, while a child that
        // inherits its font still reads the unscaled one, so each is scaled once. Repeated calls
        // compound, so 1.1 twice gives 1.21.
        for (int i = 0; i < sender.Controls.Count; i++)
        {
            Grow(sender.Controls[i], zoom);
        }
        // Keeps the font's name and style and scales only its size: 9 points with zoom 1.2 becomes
        // 10.8.
        sender.Font = new Font(font.Name, (float)((double)font.Size * (double)zoom), font.Style);
    }
}
