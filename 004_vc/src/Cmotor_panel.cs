/*
 * Assembles the motor settings page. Set adds a 1200x700 panel to parent and stacks the sub-blocks
 * inside it from top to bottom, then places a configuration block at a fixed point and wires the
 * update worker. The sub-blocks are static fields, so every Cmotor_panel instance shares the same
 * objects. Order matters: each block's Y is taken from the Bottom of the block set just before it,
 * so that block must already be laid out.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using BRAVOLIA.Common;
using System.Management;
using System.ComponentModel;
using System.Security.Cryptography;
using Newtonsoft.Json;

public partial class Cmotor_panel
{
    public MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location;
    public BackgroundWorker update_worker = new BackgroundWorker();
    public static CconfigurationA configurationA = new CconfigurationA();
    public static Cmotor_info motor_info = new Cmotor_info();
    public static Cangle angle = new Cangle();
    public static Cwheelangle wheel_angle = new Cwheelangle();
    public static TrackBarD limit_angel = new TrackBarD();
    public static Climithardness limit_hardness = new Climithardness();
    public static CconfigurationD configurationD = new CconfigurationD();

    public void Set(bool login, string[] args)
    {
        parent.Controls.Add(@base);
        //
        //base
        //
        @base.Location = location;
        @base.Size = new Size(1200, 700);
        //
        //configurationA
        //
        configurationA.SetConfigurationA(@base);
        configurationA.total_force.percentage_label.Text = "-14%";


        //
        //motor_info
        //

        var m3location = new Point(100, 32);
        motor_info.location = m3location;
        motor_info.parent = @base;
        motor_info.SetMotorInfo();

        //
        //angel
        //
        angle.parent = @base;
        // 18.5 pixels below motor info; the int cast truncates, so a Bottom of 200 gives Y = 218.
        var angleLocation = new Point(125, (int)((float)motor_info.@base.Bottom + 18.5));
        angle.location = angleLocation;
        angle.Setangle();

        //
        //wheelangle
        //
        wheel_angle.parent = @base;
        var wheelAngleLocation = new Point(108, (int)((float)angle.@base.Bottom + 18.5));
        wheel_angle.location = wheelAngleLocation;
        wheel_angle.Set();

        //
        //limitAngel
        //
        limit_angel.parent = @base;
        // Anchored to wheel_angle.base1 rather than its base, 10 pixels below.
        var limitAngelLocation = new Point(108, wheel_angle.base1.Bottom + 10);
        limit_angel.location = limitAngelLocation;
        limit_angel.Set();

        //
        //limithardness
        //
        limit_hardness.parent = @base;
        // Only 3 pixels below the slider's base_panel.
        var limitHardnessLocation = new Point(108, limit_angel.base_panel.Bottom + 3);
        limit_hardness.location = limitHardnessLocation;
        limit_hardness.Set();



        //
        //configurationD
        //
        configurationD.parent = @base;
        var configurationDLocation = new Point(343, 480);
        configurationD.location = configurationDLocation;
        // login and args are passed on only to this block.
        configurationD.Set(login, args);




        // BackgroundWorker.ReportProgress throws unless this is true, so it is set before any work
        // starts.
        update_worker.WorkerReportsProgress = true;
        update_worker.DoWork += UpdateDoWork;
        update_worker.ProgressChanged += UpdateProgressChanged;
        GC.KeepAlive(this);
    }
}
