/*
 * Builds a round steering-angle gauge from stacked controls and redraws its arc when the axis
 * value or the range changes. Setangle must run first: it nests the picture box, the image label,
 * the panel and the two text labels inside the parent, then starts the background worker. OnPaint
 * converts a raw axis value into degrees, draws the arc into a new bitmap and swaps it into the
 * base picture box. It caches the inputs in temp and range so that repeated identical calls do
 * nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

public partial class Cangle
{
    public Control parent         = new Control();
    public Point location;
    public MyPictureBox @base     = new MyPictureBox();
    public Label layer1           = new Label();
    public MyPanel layer2         = new MyPanel();
    public MyLabel label1         = new MyLabel();
    public MyLabel label2         = new MyLabel();
    public float wheelAngle       = 0;    //用于储存方向盘角度
    public BackgroundWorker paint_worker = new BackgroundWorker();
    /// <summary>
    /// GDI+ measures -90 degrees at the top of the ellipse, so zero angle starts at twelve o'clock
    /// and positive sweeps run clockwise.
    /// </summary>
    public float startAngle       = -90;
    public float sweepAngle       = 180;
    public bool start             = false;

    //组装控件
    public void Setangle()
    {
        parent.Controls.Add(@base);
        Size size = new Size(190, 190);
        @base.Size = size;
        @base.Location = location;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/X_base.png");

        @base.Controls.Add(layer1);
        Size size1 = new Size(190, 190);
        layer1.Size = size1;
        layer1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/X_layer1.png");
        layer1.BackgroundImageLayout = ImageLayout.Stretch;
        layer1.ForeColor = Color.White;
        layer1.Font = new Font("Source Han Sans SC Medium", 16);
        layer1.TextAlign = ContentAlignment.MiddleCenter;
        layer1.Controls.Add(layer2);
        layer1.MouseDown += OnMouseDown;

        Size size2 = new Size(190, 190);
        layer2.Size = size2;
        layer2.Controls.Add(label2);
        layer2.Controls.Add(label1);

        label1.Text = "0°";
        label1.ForeColor = Color.White;
        label1.Font = new Font("Source Han Sans SC Heavy", 27);
        label1.AutoSize = true;
        // Width is read after AutoSize is set, so it reflects the text. The offset centres the
        // label on the 190-pixel base, then shifts it 15 pixels right.
        int a_offset1 = label1.Width / 2;
        Point loc1 = new Point(@base.Width / 2 - a_offset1 + 15, 64);
        label1.Location = loc1;

        label2.Text = "Angle";
        label2.ForeColor = Color.FromArgb(130, 255, 255, 255);
        label2.Font = new Font("Source Han Sans SC Normal", 13);
        label2.AutoSize = true;
        int a_offset2 = label2.Width / 2;
        Point loc2 = new Point(@base.Width / 2 - a_offset2 + 5, 110);
        label2.Location = loc2;

        paint_worker.WorkerReportsProgress = true;
        paint_worker.DoWork += PaintDoWork;
        paint_worker.ProgressChanged += PaintProgressChanged;
        paint_worker.RunWorkerAsync();

        GC.KeepAlive(this);
    }

    //绘图
    public void OnPaint(int X_input, int max)
    {
        
        // temp and range are updated even after an ArgumentException, so a failed input is not
        // retried until a value changes.
        if (X_input != this.temp || max != this.range)
        {
            try
            {
                // The centre value 32767 maps to 0. With max = 900, input 65535 gives 32768 × 900
                // / 65535 ≈ 450.0 and input 0 gives about -450.0, so max is the full lock-to-lock
                // span in degrees.
                wheelAngle = (float)((float)(X_input- 32767) * max / 65535);
                Bitmap painBase = new Bitmap(380, 380);
                sweepAngle = wheelAngle;
                Graphics pg = Graphics.FromImage(painBase);
                pg.SmoothingMode = SmoothingMode.AntiAlias;
                Pen p = new Pen(Color.Red, 30);
                try
                {
                    //左高右低为正角度，右高左低为负角度
                    float a = sweepAngle;
                    if (a != 0)
                    {
                        // Turns stack in fading shades. The bright red arc covers the whole sweep,
                        // and each darker arc draws only the part beyond one, two or three full
                        // turns. For a = 450, the red arc is drawn and then a 90-degree darker arc
                        // over it.
                        pg.DrawArc(p, 24, 26, 330, 325, startAngle, a);
                        p.Color = Color.FromArgb(170, 0, 0);

                        a = sweepAngle;
                        if (a > 360)
                        {
                            pg.DrawArc(p, 24, 26, 330, 325, startAngle, a-360);
                        }
                        else if(a < -360)
                        {
                            pg.DrawArc(p, 24, 26, 330, 325, startAngle, a+360);
                        }

                        p.Color = Color.FromArgb(100, 0, 0);
                        a = sweepAngle;
                        if (a > 720)
                        {
                            pg.DrawArc(p, 24, 26, 330, 325, startAngle, a - 720);
                        }
                        else if (a < -720)
                        {
                            pg.DrawArc(p, 24, 26, 330, 325, startAngle, a + 720);
                        }

                        p.Color = Color.FromArgb(30, 0, 0);
                        a = sweepAngle;
                        if (a > 1080)
                        {
                            pg.DrawArc(p, 24, 26, 330, 325, startAngle, a - 1080);
                        }
                        else if (a < -1080)
                        {
                            pg.DrawArc(p, 24, 26, 330, 325, startAngle, a + 1080);
                        }

                    }
                    p.Color = Color.White;
                    // The 2-degree white marker starts one degree early so that it is centred on
                    // startAngle + sweepAngle.
                    pg.DrawArc(p, 24, 26, 330, 325, (float)(startAngle + sweepAngle - 1), 2);
                }
                catch (OutOfMemoryException)
                {
                    // If drawing throws OutOfMemoryException, only the marker at the zero position
                    // is drawn, centred on -90.
                    p.Color = Color.White;
                    pg.DrawArc(p, 24, 26, 330, 325, -91, 2);
                }
                Image oldImage = @base.Image;
                @base.Image = painBase;
                // The new bitmap is assigned before the old one is disposed, so the picture box
                // never shows a disposed image.
                if (oldImage != null) oldImage.Dispose();
            }
            catch (ArgumentException)
            {

            }
            this.temp = X_input;
            this.range = max;
            GC.KeepAlive(this);
        }
    }
}
