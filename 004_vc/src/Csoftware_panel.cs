using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

/// <summary>
/// The Options page: language, start with the system, minimise to the tray on close, and the
/// feedback dialog. Each choice is stored in the settings at once.
/// </summary>
public class Csoftware_panel
{
    public MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location = new Point(100, 32);

    // The names Ct knows the languages by, in AppLanguageId order.
    public static string[] languages = { "简体中文", "繁體中文", "English", "Español" };

    public MyLabel[] l;
    public MyLabel[] language_icon;
    public MyLabel[] language_name;
    public SimpleSwitchButton autostartb = new SimpleSwitchButton();
    public SimpleSwitchButton trayb = new SimpleSwitchButton();
    public MyLabelFixedA feedbackb = new MyLabelFixedA();

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(1100, 668);
        @base.BackColor = Color.FromArgb(0, 255, 255, 255);

        // 0 page title, 1 language heading, 2 system options heading
        l = new MyLabel[3];
        string[] text = { Ct.str[107], Ct.str[183], Ct.str[184] };
        for (int i = 0; i < 3; i++)
        {
            l[i] = new MyLabel();
            l[i].AutoSize = true;
            l[i].Text = text[i];
            l[i].Font = new Font("Source Han Sans SC Medium", i == 0 ? 15.75f : 10.5f);
            l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            @base.Controls.Add(l[i]);
        }
        l[0].Location = new Point(20, 24);
        l[1].Location = new Point(20, 80);
        l[2].Location = new Point(20, 260);

        language_icon = new MyLabel[4];
        language_name = new MyLabel[4];
        for (int i = 0; i < 4; i++)
        {
            language_icon[i] = new MyLabel();
            language_icon[i].Name = Convert.ToString(i);
            language_icon[i].Size = new Size(20, 20);
            language_icon[i].Location = new Point(30, 115 + i * 32);
            language_icon[i].MouseDown += SelectLanguage;
            @base.Controls.Add(language_icon[i]);

            language_name[i] = new MyLabel();
            language_name[i].Name = Convert.ToString(i);
            language_name[i].AutoSize = true;
            language_name[i].Text = languages[i];
            language_name[i].Font = new Font("Source Han Sans SC Normal", 10.5f);
            language_name[i].Location = new Point(60, 117 + i * 32);
            language_name[i].MouseDown += SelectLanguage;
            @base.Controls.Add(language_name[i]);
        }
        Update();

        autostartb.SetName(Ct.str[178]);
        autostartb.Location = new Point(30, 295);
        autostartb.Set();
        autostartb.SetValue(Settings.items.AppAutoStartup);
        autostartb.valueChangedEvent += OnAutoStartup;
        @base.Controls.Add(autostartb);

        trayb.SetName(Ct.str[179]);
        trayb.Location = new Point(30, 340);
        trayb.Set();
        trayb.SetValue(Settings.items.AppMinimizeToTray);
        trayb.valueChangedEvent += OnMinimizeToTray;
        @base.Controls.Add(trayb);

        feedbackb.Text = Ct.str[255];
        feedbackb.ForeColor = Color.Red;
        feedbackb.Size = new Size(200, 34);
        feedbackb.Location = new Point(30, 400);
        feedbackb.Set();
        feedbackb.MouseDown += OpenFeedback;
        @base.Controls.Add(feedbackb);
    }

    /// <summary>
    /// Marks the current language.
    /// </summary>
    public void Update()
    {
        for (int i = 0; i < 4; i++)
        {
            string icon = languages[i] == Ct.language ? "selected_icon.png" : "unselected_icon.png";
            language_icon[i].BackgroundImage = new Bitmap(Application.StartupPath + "/images/" + icon);
        }
    }

    /// <summary>
    /// Renames the default profiles to the new language's default name (Rename reads the old name
    /// from Ct.str[0]), then stores the language. The texts change with the next start.
    /// </summary>
    public void SelectLanguage(object sender, MouseEventArgs e)
    {
        string next = languages[Convert.ToInt32(((Control)sender).Name)];
        if (next == Ct.language)
        {
            return;
        }
        Ct.Rename(Ct.GetDefault(next));
        Ct.language = next;
        Ct.SaveLanguage();
        Ct.Set();
        Update();
    }

    /// <summary>
    /// On: the Run value rendario.exe starts the program with the system. Off: the value goes.
    /// </summary>
    private void OnAutoStartup()
    {
        Settings.items.AppAutoStartup = autostartb.GetValue();
        Settings.WriteSettings();
        RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
        if (Settings.items.AppAutoStartup)
        {
            key.SetValue("rendario.exe", Application.ExecutablePath);
        }
        else
        {
            key.DeleteValue("rendario.exe", false);
        }
        key.Close();
    }

    private void OnMinimizeToTray()
    {
        Settings.items.AppMinimizeToTray = trayb.GetValue();
        Settings.WriteSettings();
    }

    public void OpenFeedback(object sender, MouseEventArgs e)
    {
        Csuggestion_form form = new Csuggestion_form();
        form.Show_Csuggestion_form(@base.FindForm());
        form.ShowDialog();
    }
}
