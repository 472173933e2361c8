using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

internal static unsafe partial class Module1
{
    // Font zoom that every dialog passes to Grow.
    internal static float size = 1f;

    // First show of the main window; OnActivated clears it after starting hidden in the tray.
    internal static bool first_show = true;

    // Drag state of the title bars made by CreateTitlebarA/B and of the dragged items.
    internal static bool mouse_down;
    internal static Point mouse_location_to_controller;

    [STAThread]
    internal static int Main(string[] args)
    {
        return main(args);
    }

    /// <summary>
    /// Captures the screen rectangle (x, y, width, height), scales its saturation and brightness and
    /// blurs it by drawing it down by the factor blur + 1 and back up. Where the screen can't be
    /// read, the dark grey the pages use stands in for it.
    /// </summary>
    internal static Bitmap CreateBlurA(int width, int height, int x, int y, double saturation, double brightness, int blur)
    {
        Bitmap capture = new Bitmap(width, height);
        Graphics graphics = Graphics.FromImage(capture);
        try
        {
            graphics.CopyFromScreen(x, y, 0, 0, new Size(width, height));
        }
        catch (Exception)
        {
            graphics.Clear(Color.FromArgb(31, 31, 31));
        }
        graphics.Dispose();

        int small_width = Math.Max(1, width / (blur + 1));
        int small_height = Math.Max(1, height / (blur + 1));
        Bitmap small = new Bitmap(small_width, small_height);
        graphics = Graphics.FromImage(small);
        graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
        graphics.DrawImage(capture, 0, 0, small_width, small_height);
        graphics.Dispose();
        capture.Dispose();

        // Saturation mixes each channel with the luminance; brightness scales the result.
        float s = (float)saturation;
        float b = (float)brightness;
        float r = 0.3086f * (1 - s);
        float g = 0.6094f * (1 - s);
        float bl = 0.0820f * (1 - s);
        ColorMatrix matrix = new ColorMatrix(new float[][]
        {
            new float[] { (r + s) * b, r * b, r * b, 0, 0 },
            new float[] { g * b, (g + s) * b, g * b, 0, 0 },
            new float[] { bl * b, bl * b, (bl + s) * b, 0, 0 },
            new float[] { 0, 0, 0, 1, 0 },
            new float[] { 0, 0, 0, 0, 1 }
        });
        ImageAttributes attributes = new ImageAttributes();
        attributes.SetColorMatrix(matrix);
        attributes.SetWrapMode(WrapMode.TileFlipXY);

        Bitmap result = new Bitmap(width, height);
        graphics = Graphics.FromImage(result);
        graphics.InterpolationMode = InterpolationMode.HighQualityBilinear;
        graphics.DrawImage(small, new Rectangle(0, 0, width, height), 0, 0, small_width, small_height, GraphicsUnit.Pixel, attributes);
        graphics.Dispose();
        small.Dispose();
        return result;
    }

    /// <summary>
    /// The notification toolbar of the taskbar, found through the shell's window classes.
    /// </summary>
    internal static HWND__* FindTrayToolbar()
    {
        HWND__* tray = FindWindowW("Shell_TrayWnd", null);
        HWND__* notify = FindWindowExW(tray, null, "TrayNotifyWnd", null);
        HWND__* pager = FindWindowExW(notify, null, "SysPager", null);
        return FindWindowExW(pager, null, "ToolbarWindow32", null);
    }

    /// <summary>
    /// The toolbar of the hidden-icons overflow window.
    /// </summary>
    internal static HWND__* FindOverflowToolbar()
    {
        HWND__* overflow = FindWindowW("NotifyIconOverflowWindow", null);
        return FindWindowExW(overflow, null, "ToolbarWindow32", null);
    }

    /// <summary>
    /// Moves the mouse over every icon of the toolbar, so icons of ended processes drop out.
    /// </summary>
    internal static void SweepTrayIcons(HWND__* toolbar)
    {
        RECT rect;
        GetClientRect(toolbar, &rect);
        for (int x = 0; x < rect.right; x += 5)
        {
            for (int y = 0; y < rect.bottom; y += 5)
            {
                SendMessageW(toolbar, 0x0200 /*WM_MOUSEMOVE*/, 0, (y << 16) + x);
            }
        }
    }
}
