using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using rendario;

/// <summary>
/// Shared fixture: one center_form per test run, built the way Module1.main builds it (settings
/// from software/settings.xml beside the test assembly, Ct.Set, new center_form(args)) and run by
/// Application.Run on its own STA thread. Touch controls only through Ui.
/// </summary>
internal static class TestApp
{
    static center_form form;
    static readonly object gate = new object();

    public static string Dir
    {
        get { return Application.StartupPath; }
    }

    public static center_form Form
    {
        get
        {
            lock (gate)
            {
                if (form == null)
                {
                    Start();
                }
                return form;
            }
        }
    }

    static void Start()
    {
        Settings.filePath = Application.StartupPath + "\\software\\settings.xml";
        Settings.ReadSettings();
        if (Settings.items.version != "1.0.0")
        {
            Settings.items = new SettingItems();
        }
        // Started as a user starts it, not by the system: the window is shown.
        Settings.items.AppAutoStartup = false;
        Settings.items.AppMinimizeToTray = false;
        Settings.WriteSettings();
        Ct.Set();

        ManualResetEvent shown = new ManualResetEvent(false);
        Exception error = null;
        Thread ui = new Thread(() =>
        {
            try
            {
                center_form f = new center_form(new string[0]);
                f.Shown += (s, e) => shown.Set();
                form = f;
                Application.Run(f);
            }
            catch (Exception e)
            {
                error = e;
                shown.Set();
            }
        });
        ui.SetApartmentState(ApartmentState.STA);
        ui.IsBackground = true;
        ui.Start();
        shown.WaitOne(120000);
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
        // Ends the message loop before the runner unloads, so no paint is cut off halfway.
        AppDomain.CurrentDomain.DomainUnload += (s, e) => Stop(ui);
        AppDomain.CurrentDomain.ProcessExit += (s, e) => Stop(ui);
    }

    static void Stop(Thread ui)
    {
        try
        {
            form.Invoke(new Action(() =>
            {
                // Hidden as the program's own exits hide it, so no finalizer removes it after the X connection is gone.
                form.notifyicon.Visible = false;
                Application.ExitThread();
            }));
            ui.Join(10000);
        }
        catch (Exception)
        {
        }
    }

    public static void Ui(Action action)
    {
        Exception error = null;
        Form.Invoke(new Action(() =>
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                error = e;
            }
        }));
        if (error != null)
        {
            ExceptionDispatchInfo.Capture(error).Throw();
        }
    }

    public static T Ui<T>(Func<T> func)
    {
        T result = default(T);
        Ui(() => { result = func(); });
        return result;
    }

    /// <summary>
    /// Polls the condition on the UI thread until it holds or ms pass; returns its last value.
    /// </summary>
    public static bool Wait(Func<bool> condition, int ms = 5000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (true)
        {
            if (Ui(condition))
            {
                return true;
            }
            if (watch.ElapsedMilliseconds > ms)
            {
                return false;
            }
            Thread.Sleep(50);
        }
    }

    /// <summary>
    /// Raises MouseDown (left button at x, y) on the control, as a press does: the program's
    /// handlers are attached to MouseDown. Call inside Ui.
    /// </summary>
    public static void Press(Control control, int x = 5, int y = 5)
    {
        typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    /// <summary>
    /// Raises MouseUp (left button at x, y) on the control. Call inside Ui.
    /// </summary>
    public static void Release(Control control, int x = 5, int y = 5)
    {
        typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    /// <summary>
    /// Raises Click on the control. Call inside Ui.
    /// </summary>
    public static void Click(Control control)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(control, new object[] { EventArgs.Empty });
    }

    static int stamp;

    /// <summary>
    /// Writes a stand-in state file with a new write time, so the stand-in re-reads it even
    /// within the same second. Written beside it and moved over it (retrying while the stand-in
    /// reads it), so the stand-in never reads it half written: an empty file unplugs everything.
    /// </summary>
    public static void Plug(string path, string text)
    {
        string next = path + ".next";
        File.WriteAllText(next, text);
        File.SetLastWriteTimeUtc(next, new DateTime(2020, 1, 1).AddSeconds(++stamp));
        for (int i = 0; ; i++)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.Replace(next, path, null);
                }
                else
                {
                    File.Move(next, path);
                }
                break;
            }
            catch (IOException) when (i < 20)
            {
                Thread.Sleep(50);
            }
        }
    }

    /// <summary>
    /// Starts one test method in an xunit runner of its own (beside the tests, with the variable
    /// set to 1, which the method reads as "run the inner part"); output is all it printed.
    /// </summary>
    public static Process RunAlone(string method, string variable, out string output)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "xunit.console.exe Rendario.Tests.dll -noappdomain -method " + method)
        {
            UseShellExecute = false,
            WorkingDirectory = Dir,
            RedirectStandardOutput = true
        };
        info.EnvironmentVariables[variable] = "1";
        Process p = Process.Start(info);
        output = p.StandardOutput.ReadToEnd();
        return p;
    }

    /// <summary>
    /// Reads a file another thread keeps appending to (the stand-in's log).
    /// </summary>
    public static string ReadShared(string path)
    {
        using (StreamReader reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
        {
            return reader.ReadToEnd();
        }
    }
}
