using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class Cpedal_configuraton
{
    private int painted_input = -1;
    private int painted_game_input = -1;

    /// <summary>
    /// Ends a slider drag and hands the new curve and dead zones to the pedal.
    /// </summary>
    public void MouseUp(object sender, MouseEventArgs e)
    {
        Module1.mouse_click = false;
        Cpedal_panel.StoreCurve(this);
    }

    // 预设曲线: slider1/slider5 keep the dead zones; the three middle points move.
    public void Sample1(object sender, MouseEventArgs e) // 线性
    {
        SetCurve(340, 270, 200);
    }

    public void Sample2(object sender, MouseEventArgs e) // 凸
    {
        SetCurve(270, 200, 158);
    }

    public void Sample3(object sender, MouseEventArgs e) // 凹
    {
        SetCurve(382, 340, 270);
    }

    public void Sample4(object sender, MouseEventArgs e) // S
    {
        SetCurve(382, 270, 158);
    }

    private unsafe void SetCurve(int y2, int y3, int y4)
    {
        int* target = stackalloc int[5];
        target[0] = slider1.Location.X;
        target[1] = y2;
        target[2] = y3;
        target[3] = y4;
        target[4] = slider5.Location.X;
        MovingAnimation(target, 3);
        Cpedal_panel.StoreCurve(this);
    }

    /// <summary>
    /// Slider positions as the pedal keeps them: slider1.X, slider2..4.Y, slider5.X.
    /// </summary>
    public unsafe void GetCurve(int* group)
    {
        group[0] = slider1.Location.X;
        group[1] = slider2.Location.Y;
        group[2] = slider3.Location.Y;
        group[3] = slider4.Location.Y;
        group[4] = slider5.Location.X;
    }

    public unsafe void SetCurve(int* group)
    {
        slider1.Location = new Point(group[0], slider1.Location.Y);
        slider2.Location = new Point(slider2.Location.X, group[1]);
        slider3.Location = new Point(slider3.Location.X, group[2]);
        slider4.Location = new Point(slider4.Location.X, group[3]);
        slider5.Location = new Point(group[4], slider5.Location.Y);
        Move234();
        Paint();
    }

    public void PaintDoWork(object sender, DoWorkEventArgs e)
    {
        while (true)
        {
            System.Threading.Thread.Sleep(50);
            paint_worker.ReportProgress(0);
        }
    }

    /// <summary>
    /// Redraws the plot and the percentage when the pedal worker has put new values in
    /// input_show / game_input_show (0..100).
    /// </summary>
    public void PaintProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        if (painted_input == input_show && painted_game_input == game_input_show)
            return;
        painted_input = input_show;
        painted_game_input = game_input_show;
        percentagel.Text = Convert.ToString(input_show) + "%";
        Paint();
    }
}
