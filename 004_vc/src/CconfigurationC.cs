/*
 * Shows a borderless form with a heading and four TrackBarA sliders, each bound to a fixed
 * configuration index (9, 8, 10, 11). The constructor lays everything out on a full-size panel and
 * disposes the form if any step throws. UpdateFeatures reads those indices from a raw int array,
 * converts each value with Module1.FeatureToPercentage and calls Move on its slider.
 * ShowConfigurationC centres the form on a given control and keeps it on top.
 */
using System;
using System.Drawing;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Management;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PageCommon;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Management.Instrumentation;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

public class CconfigurationC : Form
{
    protected MyPanel form_panel = new MyPanel();

    protected TrackBarA game_spring = new TrackBarA();

    protected TrackBarA game_damper = new TrackBarA();

    protected TrackBarA game_friction = new TrackBarA();

    protected TrackBarA game_inertia = new TrackBarA();

    protected MyLabel game = new MyLabel();

    private System.ComponentModel.Container components;

    public CconfigurationC()
    {
        // flag becomes true only after the last setup step, so the finally block disposes the form
        // only when construction failed partway.
        bool flag = false;
        try
        {
            InitializeComponent();
            form_panel.Controls.Add(game);
            game.Text = Ct.str[87];
            Point location = game.Location = new Point(14, 50);
            Color white = game.ForeColor = Color.White;
            game.AutoSize = true;
            game.Font = new Font("Source Han Sans SC Medium", 12f);
            // The four sliders share help text and images and differ only in caption, index and y
            // position, spaced 60 px apart from y 92.
            game_inertia.str = Ct.str[242] + "\n" + Ct.str[243] + "\n ";
            game_inertia.text = Ct.str[88];
            game_inertia.location = new Point(14, 92);
            game_inertia.png1 = "trackbarA1";
            game_inertia.png2 = "trackbarA2";
            game_inertia.png3 = "trackbarA3";
            // index selects which entry of the configuration array UpdateFeatures feeds to this
            // slider.
            game_inertia.index = 9;
            game_inertia.SetTrackBarA(form_panel);
            game_spring.str = Ct.str[242] + "\n" + Ct.str[243] + "\n ";
            game_spring.text = Ct.str[89];
            game_spring.location = new Point(14, 152);
            game_spring.png1 = "trackbarA1";
            game_spring.png2 = "trackbarA2";
            game_spring.png3 = "trackbarA3";
            game_spring.index = 8;
            game_spring.SetTrackBarA(form_panel);
            game_damper.str = Ct.str[242] + "\n" + Ct.str[243] + "\n ";
            game_damper.text = Ct.str[90];
            game_damper.location = new Point(14, 212);
            game_damper.png1 = "trackbarA1";
            game_damper.png2 = "trackbarA2";
            game_damper.png3 = "trackbarA3";
            game_damper.index = 10;
            game_damper.SetTrackBarA(form_panel);
            game_friction.str = Ct.str[242] + "\n" + Ct.str[243] + "\n ";
            game_friction.text = Ct.str[91];
            game_friction.location = new Point(14, 272);
            game_friction.png1 = "trackbarA1";
            game_friction.png2 = "trackbarA2";
            game_friction.png3 = "trackbarA3";
            game_friction.index = 11;
            game_friction.SetTrackBarA(form_panel);
            Module1.Transparent(this);
            Module1.CreateTitlebarB(form_panel);
            Module1.Grow(this, Module1.size);
            Module1.BackgroundPicture(this);
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                base.Dispose(true);
            }
        }
    }

    private void DisposeComponents()
    {
        if (components != null)
        {
            components.Dispose();
        }

        GC.KeepAlive(this);
    }

    /// <summary>
    /// Creates the component container, docks form_panel to fill the client area, and makes the
    /// form borderless with a 443×353 client size and a manually set position. The title and Name
    /// both come from Ct.str[73].
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.Text = Ct.str[73];
        Color transparent = form_panel.BackColor = Color.Transparent;
        form_panel.Dock = DockStyle.Fill;
        Point point  = form_panel.Location = new System.Drawing.Point(0, 0);
        form_panel.Name = "form_panel";
        Size panelSize = form_panel.Size = new System.Drawing.Size(1200, 700);
        form_panel.TabIndex = 0;
        this.Controls.Add(form_panel);
        System.Drawing.SizeF scaleDimensions = this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Color activeCaptionText = this.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        Size clientSize = base.ClientSize = new Size(443, 353);
        base.FormBorderStyle = FormBorderStyle.None;
        base.StartPosition = FormStartPosition.Manual;
        Name = Ct.str[73];
    }

    private void OnShown(object sender, EventArgs e)
    {
        if (WindowState == FormWindowState.Minimized)
        {
            WindowState = FormWindowState.Normal;
        }
        else
        {
            Show();
        }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // With disposing true, the finally block disposes the base form even if releasing
        // components throws; with false, only the base class runs.
        if (disposing)
        {
            try
            {
                DisposeComponents();
            }
            finally
            {
                base.Dispose(disposing: true);
            }
        }
        else
        {
            base.Dispose(disposing: false);
        }
    }

    /// <summary>
    /// configuration must point to at least 12 ints, because indices up to 11 are read through the
    /// pointer without bounds checks.
    /// </summary>
    public unsafe void UpdateFeatures(int* configuration)
    {
        int index = game_inertia.index;
        TrackBarA trackBarA = game_inertia;
        trackBarA.value = Module1.FeatureToPercentage(index, configuration[index]);
        trackBarA.Move();
        int index2 = game_spring.index;
        TrackBarA trackBarA2 = game_spring;
        trackBarA2.value = Module1.FeatureToPercentage(index2, configuration[index2]);
        trackBarA2.Move();
        int index3 = game_damper.index;
        TrackBarA trackBarA3 = game_damper;
        trackBarA3.value = Module1.FeatureToPercentage(index3, configuration[index3]);
        trackBarA3.Move();
        int index4 = game_friction.index;
        TrackBarA trackBarA4 = game_friction;
        trackBarA4.value = Module1.FeatureToPercentage(index4, configuration[index4]);
        trackBarA4.Move();
        GC.KeepAlive(this);
    }

    public void ShowConfigurationC(Control sender)
    {
        Point location = sender.Location;
        Point location2 = sender.Location;
        // Offsets that centre this form on sender. For a 400×300 sender and a 443×353 form, num2 =
        // 200 − 221 = −21 and num = 150 − 176 = −26, so the form's corner sits 21 px left of and
        // 26 px above sender's.
        int num = sender.Height / 2 - base.Height / 2;
        int num2 = sender.Width / 2 - base.Width / 2;
        Point point = base.Location = new Point(location2.X + num2, location.Y + num);
        Module1.BackgroundPicture(this);
        base.TopMost = true;
    }
}
