using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime;

/// <summary>
/// Lighting preview: a colour area inside colorRect with the overlay bg drawn on top; a 50 ms timer
/// repaints it for animated modes.
/// </summary>
public class LightBar : Label
{
    public Image bg;

    private Rectangle colorRect = new Rectangle(0, 0, 10, 10);
    private Color brushColor = Color.Black;
    private bool isRainbowMode;
    private System.Timers.Timer timer;
    private Bitmap rainbow_bmp;
    private Bitmap rainbow_bmp_org;

    private LightBarMode m_mode;

    public LightBar()
    {
        bg = null;
        rainbow_bmp = null;
        rainbow_bmp_org = null;

        try
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackgroundImageLayout = ImageLayout.Stretch;


            // Two copies of the same image: the _org copy is the source that stays fixed, and
            // rainbow_bmp is overwritten each frame.
            rainbow_bmp_org = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/light/rainbow.png");
            rainbow_bmp = new Bitmap(System.Windows.Forms.Application.StartupPath + "/images/Cpedal/light/rainbow.png");

            //System.Timers.Timer 是基於伺服器的計時器，它可用來激發事件並在工作執行緒上執行事件處理常式。
            this.timer = new System.Timers.Timer();

            //這個值必須大於零，而且應該低於 Integer.MaxValue 常數。預設值為 100 毫秒。
            this.timer.Interval = (double)50;

            //當間隔過去時，就會發生 Elapsed 事件。
            timer.Elapsed += this.OnTimedEvent;
            // Raises Elapsed on the UI thread: a repaint queued from another thread races the paint
            // in progress.
            timer.SynchronizingObject = this;

            //AutoReset 應該始終保持為 true，以使 Timer 引發 Elapsed 事件，而不是只引發一次。此屬性預設值為 true。
            timer.AutoReset = true;

            //設定Enabled 為 true 開始執行 Timer，將 Enabled 設定為 false 來停止計時器。您也可以使用 Start 及 Stop 方法來開始及停止計時器。
            timer.Enabled = false;
            GC.KeepAlive(this);
        }
        catch
        {
            // Releases whatever was created before the failure, such as a bitmap that loaded when
            // the second one or the timer did not.
            Dispose(true);
            throw;
        }
    }

    public void SetColorRect(Rectangle rect)
    {
        colorRect = rect;
    }

    public void SetColor(Color color)
    {
        brushColor = color;
        Invalidate();
    }

    public void SetBackgroundImage(string path)
    {
        bg = new Bitmap(path);
    }

    public void SetMode(LightBarMode mode)
    {
        m_mode = mode;
        if (mode == LightBarMode.OFF)
        {
            // OFF paints a static fill, so the timer only runs while an animated mode is chosen.
            this.timer.Enabled = false;
        }
        else
        {
            this.timer.Enabled = true;
        }

        Invalidate();
    }

    /// <summary>
    /// Runs on the UI thread (SynchronizingObject); Invalidate queues a repaint, and the drawing
    /// happens in OnPaint.
    /// </summary>
    private void OnTimedEvent(System.Object source, System.Timers.ElapsedEventArgs e)
    {
        Invalidate();
    }

    /// <summary>
    /// Scrolls the source image sideways: destination column i takes source column (i + lightbar_offset) mod
    /// width. With width 100 and lightbar_offset 98, column 5 reads source column 3.
    /// </summary>
    private unsafe void rainbow_effect()
    {
        int width = rainbow_bmp.Width;
        int height = rainbow_bmp.Height;
        Rectangle rect = new Rectangle(0, 0, width, height);

        // 鎖定點陣圖資料
        BitmapData srcData = rainbow_bmp_org.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
        BitmapData destData = rainbow_bmp.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

        uint* srcScan0 = (uint*)(void*)srcData.Scan0;
        uint* destScan0 = (uint*)(void*)destData.Scan0;

        for (int i = 0; i < srcData.Width; i++)
        {
            // 直接設置像素的顏色屬性 b;b
            for (int j = 0; j < srcData.Height; j++)
            {
                uint* p = destScan0 + j * width + i;
                // Row offset uses j * width, which assumes the stride equals width * 4 bytes;
                // 32bpp rows need no padding, so this holds.
                uint* p_org = srcScan0 + (((i + Module1.lightbar_offset) % srcData.Width) + (j * width));
                *p = *(p_org);
            }
        }
        // Moves 2 columns per frame; at 50 ms per tick that is about 40 columns per second.
        Module1.lightbar_offset += 2;
        Module1.lightbar_offset %= srcData.Width;

        //解除鎖定
        rainbow_bmp.UnlockBits(destData);
        rainbow_bmp_org.UnlockBits(srcData);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Fills the whole bitmap with brushColor scaled by lightbar_level / 255, keeping the alpha. With R 200
    /// and lightbar_level 128, r = 200 * 128 / 255 = 100.
    /// </summary>
    private unsafe void breathe_effect()
    {
        int width = rainbow_bmp.Width;
        int height = rainbow_bmp.Height;
        Rectangle rect = new Rectangle(0, 0, width, height);

        // 鎖定點陣圖資料
        BitmapData destData = rainbow_bmp.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);

        uint* destScan0 = (uint*)(void*)destData.Scan0;

        for (int i = 0; i < destData.Width; i++)
        {
            // 直接設置像素的顏色屬性 b;b
            for (int j = 0; j < destData.Height; j++)
            {
                uint* p = destScan0 + j * width + i;

                uint r = (uint)(brushColor.R * Module1.lightbar_level / 255);
                uint g = (uint)(brushColor.G * Module1.lightbar_level / 255);
                uint b = (uint)(brushColor.B * Module1.lightbar_level / 255);

                *p = (uint)(brushColor.A << 24 | r << 16 | g << 8 | b);
            }
        }
        // lightbar_step is the step, ±5. The level bounces between 0 and 255 and is clamped at each end
        // before the step reverses.
        Module1.lightbar_level += Module1.lightbar_step;
        if (Module1.lightbar_level > 255)
        {
            Module1.lightbar_step = -5;
            Module1.lightbar_level = 255;
        }
        else if (Module1.lightbar_level < 0)
        {
            Module1.lightbar_step = 5;
            Module1.lightbar_level = 0;
        }

        //解除鎖定
        rainbow_bmp.UnlockBits(destData);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// The rainbow's moving pattern in brushColor: each pixel keeps the brightness of the scrolled
    /// rainbow pixel (its largest channel) and takes the hue of brushColor.
    /// </summary>
    private unsafe void single_color_rainbow_effect()
    {
        rainbow_effect();

        Rectangle rect = new Rectangle(0, 0, rainbow_bmp.Width, rainbow_bmp.Height);
        BitmapData destData = rainbow_bmp.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
        uint* p = (uint*)(void*)destData.Scan0;
        for (int i = 0; i < destData.Width * destData.Height; i++, p++)
        {
            uint level = Math.Max(*p >> 16 & 255, Math.Max(*p >> 8 & 255, *p & 255));
            *p = (*p & 0xFF000000) | (brushColor.R * level / 255) << 16 | (brushColor.G * level / 255) << 8 | (brushColor.B * level / 255);
        }
        rainbow_bmp.UnlockBits(destData);
    }

    /// <summary>
    /// Nothing is drawn until bg is set, whatever the mode.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        if (bg != null)
        {
            switch (m_mode)
            {
                case LightBarMode.OFF:
                    e.Graphics.FillRectangle(new SolidBrush(brushColor), colorRect);
                    // bg is drawn last, so it sits on top of the colour area.
                    e.Graphics.DrawImage(bg, 0, 0, bg.Width, bg.Height);
                    break;

                case LightBarMode.SINGLE_COLOR_BREATH:
                    breathe_effect();
                    e.Graphics.DrawImage(rainbow_bmp, colorRect.Left, colorRect.Top, colorRect.Width, colorRect.Height);
                    e.Graphics.DrawImage(bg, 0, 0, bg.Width, bg.Height);
                    break;

                case LightBarMode.SINGLE_COLOR_FLOW:
                    single_color_rainbow_effect();
                    e.Graphics.DrawImage(rainbow_bmp, colorRect.Left, colorRect.Top, colorRect.Width, colorRect.Height);
                    e.Graphics.DrawImage(bg, 0, 0, bg.Width, bg.Height);
                    break;

                case LightBarMode.RAINBOW:
                    rainbow_effect();
                    e.Graphics.DrawImage(rainbow_bmp, colorRect.Left, colorRect.Top, colorRect.Width, colorRect.Height);
                    e.Graphics.DrawImage(bg, 0, 0, bg.Width, bg.Height);
                    break;
            }

            GC.KeepAlive(this);
        }
    }
}
