using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// What the button matrices share: the numbered grid (as Cbutton_matrix_GT1.Set lays it out), the
/// set/reset/finish buttons of the button numbers, the overlays on the wheel picture, the LED and
/// rev-light slots, and the worker that lights the buttons the base reports pressed.
/// </summary>
public static class Cwheel_matrix
{
    static Bitmap on_image, off_image;

    /// <summary>Puts @base into parent1 with its title and count 28x28 buttons, 10 to a row.</summary>
    public static Label[] Grid(Control parent1, MyPanel @base, Point location, MyLabel titlel, int count)
    {
        parent1.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(470, 220);
        titlel.AutoSize = true;
        titlel.Font = new Font("Source Han Sans SC Medium", 13.5f, FontStyle.Regular);
        titlel.ForeColor = Color.White;
        titlel.Text = Ct.str[22];
        titlel.Location = new Point(7, 12);
        @base.Controls.Add(titlel);
        Label[] l = new Label[count];
        for (int i = 0; i < count; i++)
        {
            l[i] = Button(Convert.ToString(i + 1));
            @base.Controls.Add(l[i]);
            l[i].Location = new Point(16 + i % 10 * 46, 58 + i / 10 * 43);
        }
        return l;
    }

    public static Label Button(string text)
    {
        Label b = new Label();
        b.AutoSize = false;
        b.Size = new Size(28, 28);
        b.BackgroundImageLayout = ImageLayout.Stretch;
        b.BackgroundImage = Off();
        b.Text = text;
        b.Font = new Font("Source Han Sans SC Medium", 12f, FontStyle.Regular);
        b.ForeColor = Color.White;
        b.BackColor = Color.FromArgb(0, 255, 255, 255);
        b.TextAlign = ContentAlignment.MiddleCenter;
        return b;
    }

    static Bitmap On()
    {
        return on_image ?? (on_image = new Bitmap(Application.StartupPath + "/images/Cwheels/button_on.png"));
    }

    static Bitmap Off()
    {
        return off_image ?? (off_image = new Bitmap(Application.StartupPath + "/images/Cwheels/button_off.png"));
    }

    /// <summary>Lights or darkens a button; only a change repaints it.</summary>
    public static void Light(Label b, bool on)
    {
        if (b != null && b.Tag as string != (on ? "on" : "off"))
        {
            b.Tag = on ? "on" : "off";
            b.BackgroundImage = on ? On() : Off();
        }
    }

    /// <summary>The set/reset/finish buttons of the button numbers, right-aligned in the title row.</summary>
    public static void IndexButtons(MyPanel @base, MyLabelCP set, MyLabelCP reset, MyLabelCP finish,
        MouseEventHandler show, MouseEventHandler resetHandler, MouseEventHandler hide)
    {
        MyLabelCP[] b = { set, reset, finish };
        string[] text = { Ct.str[23], Ct.str[24], Ct.str[25] };
        int right = @base.Width - 10;
        for (int i = 0; i < 3; i++)
        {
            b[i].Text = text[i];
            b[i].ForeColor = Color.FromArgb(25, 255, 255, 255);
            b[i].Set();
            @base.Controls.Add(b[i]);
        }
        set.Location = new Point(right - set.Width, 8);
        finish.Location = new Point(right - finish.Width, 8);
        reset.Location = new Point(finish.Left - 10 - reset.Width, 8);
        set.MouseDown += show;
        reset.MouseDown += resetHandler;
        finish.MouseDown += hide;
        reset.Hide();
        finish.Hide();
    }

    /// <summary>
    /// Position of button slot i on the wheel picture: the slots go round the rim, two rings when
    /// there are many.
    /// </summary>
    public static Point Slot(Control picture, int i, int count)
    {
        int ring = count > 20 ? 2 : 1;
        int per = (count + ring - 1) / ring;
        int r = i / per;
        double angle = Math.PI * 2 * (i % per) / per;
        int radius = picture.Width / 2 - 40 - r * 60;
        return new Point(picture.Width / 2 - 14 + (int)(Math.Cos(angle) * radius),
            picture.Height / 2 - 14 + (int)(Math.Sin(angle) * radius));
    }

    /// <summary>Buttons over the wheel picture, one per button slot.</summary>
    public static Label[] Overlay(Control picture, int count)
    {
        Label[] lp = new Label[count];
        for (int i = 0; i < count; i++)
        {
            lp[i] = Button("");
            lp[i].Size = new Size(20, 20);
            picture.Controls.Add(lp[i]);
            lp[i].Location = Slot(picture, i, count);
        }
        return lp;
    }

    /// <summary>The same point in the coordinates of the picture's parent panel.</summary>
    public static Point InPanel(Control picture, Point p)
    {
        return new Point(picture.Left + p.X, picture.Top + p.Y);
    }

    /// <summary>LED slot i: a row along the top of the picture, wrapping every 13 slots.</summary>
    public static Point Led(int i)
    {
        return new Point(40 + i % 13 * 37, 20 + i / 13 * 50);
    }

    /// <summary>
    /// The rev-light strip under the LEDs: count small lights on speedb_base; clicking the strip
    /// opens the model's light configuration.
    /// </summary>
    public static MyLabel[] RevLights(Control picture, MyLabel speedb_base, int count, MouseEventHandler open)
    {
        picture.Controls.Add(speedb_base);
        speedb_base.AutoSize = false;
        speedb_base.Size = new Size(count * 16 + 8, 20);
        speedb_base.Location = new Point(picture.Width / 2 - speedb_base.Width / 2, 130);
        speedb_base.BackColor = Color.FromArgb(38, 255, 255, 255);
        speedb_base.MouseDown += open;
        MyLabel[] speedb = new MyLabel[count];
        for (int i = 0; i < count; i++)
        {
            speedb[i] = new MyLabel();
            speedb[i].AutoSize = false;
            speedb[i].Size = new Size(12, 12);
            speedb[i].Location = new Point(6 + i * 16, 4);
            speedb[i].BackgroundImageLayout = ImageLayout.Stretch;
            speedb[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cwheels/speed1.png");
            speedb[i].MouseDown += open;
            speedb_base.Controls.Add(speedb[i]);
        }
        return speedb;
    }

    /// <summary>Opens the light configuration that drives a wheel's rev lights (7: A, 9: B, 15: C).</summary>
    public static void OpenLights(Control from, int model)
    {
        Control page = from.TopLevelControl ?? from;
        Cwheel_setting.current_lights = Cwheel_setting.Get(Cwheel_setting.models[model]);
        switch (Cwheel_setting.rev_count[model])
        {
            case 7:
                Clight_confg_form_A a = new Clight_confg_form_A();
                a.Showlight_confg_form_A(page);
                a.UpdateFeatures();
                a.ShowDialog();
                break;
            case 9:
                Clight_confg_form_B b = new Clight_confg_form_B();
                b.Showlight_confg_form_B(page);
                b.UpdateFeatures();
                b.ShowDialog();
                break;
            default:
                Clight_confg_form_C c = new Clight_confg_form_C();
                c.Showlight_confg_form_C(page);
                c.UpdateFeatures();
                c.ShowDialog();
                break;
        }
    }

    /// <summary>Badge and list texts of the number pickers from the settings.</summary>
    public static void ShowNumbers(CitemAF[] badges, MyLabel[] texts, int[] buttons)
    {
        for (int i = 0; i < badges.Length; i++)
        {
            badges[i].textl.Text = Convert.ToString(buttons[i]);
            texts[i].Text = Convert.ToString(buttons[i]);
        }
    }

    /// <summary>Button numbers back to slot order, saved and sent.</summary>
    public static void ResetNumbers(Cwheel_setting s)
    {
        for (int i = 0; i < s.buttons.Length; i++)
        {
            s.buttons[i] = i + 1;
        }
        s.Changed(1);
    }

    /// <summary>Attaches the worker handlers, then starts it.</summary>
    public static void Start(BackgroundWorker worker, DoWorkEventHandler work, ProgressChangedEventHandler progress)
    {
        worker.WorkerReportsProgress = true;
        worker.DoWork += work;
        worker.ProgressChanged += progress;
        worker.RunWorkerAsync();
    }

    /// <summary>The worker loop: a refresh on the UI thread every 50 ms.</summary>
    public static void Poll(object sender)
    {
        BackgroundWorker worker = (BackgroundWorker)sender;
        while (true)
        {
            System.Threading.Thread.Sleep(50);
            worker.ReportProgress(0);
        }
    }

    /// <summary>
    /// Connection state, the numbered grid (button n lit when the base reports bit n-1) and the
    /// overlays (slot k lit when the number it carries is pressed), for the panel of one model.
    /// </summary>
    public static void Show(CWheel_panel panel, Label[] l, Label[] lp, int[] buttons)
    {
        int m = Cwheel_setting.ModelIndex(panel.model);
        bool attached = CWheel_panel.AttachedModel() == m;
        string state = attached ? Ct.str[60] : Ct.str[21];
        if (panel.GetState() != state)
        {
            panel.SetState(state);
        }
        for (int i = 0; i < l.Length; i++)
        {
            Light(l[i], attached && Pressed(i + 1));
        }
        if (lp != null)
        {
            for (int k = 0; k < lp.Length; k++)
            {
                Light(lp[k], attached && Pressed(buttons[k]));
            }
        }
    }

    // Button numbers run from 1; the base reports 56 of them as ints at CMotor +912.
    public static bool Pressed(int number)
    {
        return number >= 1 && number <= 56 && Cwheel_device.Int(912 + (number - 1) * 4) == 1;
    }
}
