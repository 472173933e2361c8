using System;
using System.ComponentModel;

public partial class Cangle
{
    /// <summary>
    /// Last input drawn by this gauge; each gauge keeps its own, so both repaint.
    /// </summary>
    public int temp = 0;
    /// <summary>
    /// Steering range (degrees) of the last drawing; a new range redraws the same input.
    /// </summary>
    public int range = 0;

    //绘图线程
    public void PaintDoWork(object sender, DoWorkEventArgs e)
    {
        BackgroundWorker worker = (BackgroundWorker)sender;
        for (;;)
        {
            worker.ReportProgress(0);
            Module1.Sleep(20);
        }
    }

    public unsafe void PaintProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        byte* data = (byte*)Module1.motor;
        int x = *(int*)(data + 864);
        int max = *(int*)(data + 1204);
        if (x == this.temp && max == this.range)
        {
            return;
        }
        this.OnPaint(x, max);
        label1.Text = (int)wheelAngle + "°";
        GC.KeepAlive(this);
    }

    /// <summary>
    /// A click on the gauge takes the focus, so a value being typed elsewhere on the page is
    /// committed (as a click on MyPanel does).
    /// </summary>
    public void OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
    {
        @base.Focus();
        GC.KeepAlive(this);
    }
}
