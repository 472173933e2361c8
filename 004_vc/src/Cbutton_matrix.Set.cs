using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

// The Set halves of the button matrices and their workers (Cwheel_matrix holds what they share).

public partial class Cbutton_matrix_GT
{
    public CWheel_panel panel;

    /// <summary>
    /// Builds the grid, the index buttons, one Cindex per button number and one Ccolor per LED
    /// slot, then starts the worker. The order matters: lp must exist before the index loop reads
    /// lp[i], index_GT before ShowNumbers, and everything before the worker starts.
    /// </summary>
    public void Set()
    {
        Cwheel_setting s = Cwheel_setting.Get("GT");
        l = Cwheel_matrix.Grid(parent1, @base, location, titlel, 40);
        Cwheel_matrix.IndexButtons(@base, set_indexb, reset_indexb, finish_indexb, ShowIndexConfg, ResetIndex, HideIndexConfg);
        // One overlay entry per button, so lp[i], s.buttons[i] and index_GT[i] line up.
        lp = Cwheel_matrix.Overlay(parent2, s.buttons.Length);
        index_GT = new Cindex_GT[s.buttons.Length];
        for (int i = 0; i < index_GT.Length; i++)
        {
            index_GT[i] = new Cindex_GT();
            index_GT[i].parent = parent2;
            index_GT[i].index = i;
            // Each index button is placed from its matching overlay entry.
            index_GT[i].location = Cwheel_matrix.InPanel(parent2, lp[i].Location);
            index_GT[i].Set();
        }
        color_GT = new Ccolor_GT[s.colors.Length];
        for (int i = 0; i < color_GT.Length; i++)
        {
            color_GT[i] = new Ccolor_GT();
            color_GT[i].parent = parent2;
            color_GT[i].index = i;
            // An LED's position depends only on its slot number.
            color_GT[i].location = Cwheel_matrix.Led(i);
            color_GT[i].Set();
        }
        // GT uses rev_count[0] and OpenLights(@base, 0). The number must agree for each model: FX
        // uses 1, FX_pro 2, GTS 3.
        speedb = Cwheel_matrix.RevLights(parent2, speedb_base, Cwheel_setting.rev_count[0], ShowLights);
        ShowNumbers();
        // Called directly with null arguments, not from a click.
        HideIndexConfg(null, null);
        // Started last, because UpdateProgressChanged reads l, lp and panel.
        Cwheel_matrix.Start(update_worker, UpdateDoWork, UpdateProgressChanged);
    }

    public void ShowNumbers()
    {
        Cwheel_setting s = Cwheel_setting.Get("GT");
        for (int i = 0; i < index_GT.Length; i++)
        {
            // s.buttons must have at least as many entries as index_GT, and both labels show the
            // same number.
            index_GT[i].confgs.itemAF.textl.Text = Convert.ToString(s.buttons[i]);
            index_GT[i].confgs.textl.Text = Convert.ToString(s.buttons[i]);
        }
    }

    public void ResetIndex(object sender, MouseEventArgs e)
    {
        // The reset changes the shared GT setting, so the labels are read again from it
        // afterwards.
        Cwheel_matrix.ResetNumbers(Cwheel_setting.Get("GT"));
        ShowNumbers();
    }

    public void ShowLights(object sender, MouseEventArgs e)
    {
        Cwheel_matrix.OpenLights(@base, 0);
    }

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        // Every matrix polls the same way; the worker is passed on as sender.
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // Only GT also refreshes Chome_wheel and the panel docking on each tick.
        Cwheel_matrix.Show(panel, l, lp, Cwheel_setting.Get("GT").buttons);
        Cwheel_axis.Live(CGT_panel.axis_input_GT);
        Chome_wheel.Live();
        CWheel_panel.Dock();
    }
}

public partial class Cbutton_matrix_FX
{
    public CWheel_panel panel;

    public void Set()
    {
        Cwheel_setting s = Cwheel_setting.Get("FX");
        l = Cwheel_matrix.Grid(parent1, @base, location, titlel, 40);
        Cwheel_matrix.IndexButtons(@base, set_indexb, reset_indexb, finish_indexb, ShowIndexConfg, ResetIndex, HideIndexConfg);
        lp = Cwheel_matrix.Overlay(parent2, s.buttons.Length);
        index_FX = new Cindex_FX[s.buttons.Length];
        for (int i = 0; i < index_FX.Length; i++)
        {
            index_FX[i] = new Cindex_FX();
            index_FX[i].parent = parent2;
            index_FX[i].index = i;
            index_FX[i].location = Cwheel_matrix.InPanel(parent2, lp[i].Location);
            index_FX[i].Set();
        }
        color_FX = new Ccolor_FX[s.colors.Length];
        for (int i = 0; i < color_FX.Length; i++)
        {
            color_FX[i] = new Ccolor_FX();
            color_FX[i].parent = parent2;
            color_FX[i].index = i;
            color_FX[i].location = Cwheel_matrix.Led(i);
            color_FX[i].Set();
        }
        // The FX's light button opens its RPM light configuration.
        parent2.Controls.Add(lightb);
        lightb.AutoSize = false;
        lightb.Size = new Size(40, 40);
        // Centred horizontally: Width/2 - 20 for a 40 px button, e.g. Width 400 gives x = 180.
        lightb.Location = new Point(parent2.Width / 2 - 20, 130);
        lightb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/light_icon.png");
        lightb.MouseDown += ShowLights;
        ShowNumbers();
        HideIndexConfg(null, null);
        Cwheel_matrix.Start(update_worker, UpdateDoWork, UpdateProgressChanged);
    }

    public void ShowNumbers()
    {
        Cwheel_setting s = Cwheel_setting.Get("FX");
        for (int i = 0; i < index_FX.Length; i++)
        {
            index_FX[i].confgs.itemAF.textl.Text = Convert.ToString(s.buttons[i]);
            index_FX[i].confgs.textl.Text = Convert.ToString(s.buttons[i]);
        }
    }

    public void ResetIndex(object sender, MouseEventArgs e)
    {
        Cwheel_matrix.ResetNumbers(Cwheel_setting.Get("FX"));
        ShowNumbers();
    }

    public void ShowLights(object sender, MouseEventArgs e)
    {
        // FX's light number is 1, matching its slot in the other models' rev_count order.
        Cwheel_matrix.OpenLights(@base, 1);
    }

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        Cwheel_matrix.Show(panel, l, lp, Cwheel_setting.Get("FX").buttons);
        Cwheel_axis.Live(CFX_panel.axis_input_FX);
    }
}

public partial class Cbutton_matrix_FX_pro
{
    public CWheel_panel panel;

    public void Set()
    {
        Cwheel_setting s = Cwheel_setting.Get("FX_pro");
        l = Cwheel_matrix.Grid(parent1, @base, location, titlel, 40);
        Cwheel_matrix.IndexButtons(@base, set_indexb, reset_indexb, finish_indexb, ShowIndexConfg, ResetIndex, HideIndexConfg);
        lp = Cwheel_matrix.Overlay(parent2, s.buttons.Length);
        index_FX_pro = new Cindex_FX_pro[s.buttons.Length];
        for (int i = 0; i < index_FX_pro.Length; i++)
        {
            index_FX_pro[i] = new Cindex_FX_pro();
            index_FX_pro[i].parent = parent2;
            index_FX_pro[i].index = i;
            index_FX_pro[i].location = Cwheel_matrix.InPanel(parent2, lp[i].Location);
            index_FX_pro[i].Set();
        }
        color_FX_pro = new Ccolor_FX_pro[s.colors.Length];
        for (int i = 0; i < color_FX_pro.Length; i++)
        {
            color_FX_pro[i] = new Ccolor_FX_pro();
            color_FX_pro[i].parent = parent2;
            color_FX_pro[i].index = i;
            color_FX_pro[i].location = Cwheel_matrix.Led(i);
            color_FX_pro[i].Set();
        }
        // FX_pro uses rev_count[2] and OpenLights(@base, 2).
        speedb = Cwheel_matrix.RevLights(parent2, speedb_base, Cwheel_setting.rev_count[2], ShowLights);
        // The dash screen button opens the screen page editor.
        parent2.Controls.Add(screenb);
        screenb.AutoSize = false;
        screenb.Size = new Size(120, 70);
        // Centred horizontally: Width/2 - 60 for a 120 px button.
        screenb.Location = new Point(parent2.Width / 2 - 60, 170);
        screenb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/screen_0.png");
        screenb.MouseDown += SetScreen;
        ShowNumbers();
        HideIndexConfg(null, null);
        Cwheel_matrix.Start(update_worker, UpdateDoWork, UpdateProgressChanged);
    }

    /// <summary>The screen button shows the first page of the dash.</summary>
    public void Update()
    {
        int[] pages = Cwheel_setting.Get("FX_pro").screens;
        // With no pages the button shows screen_0, the same image Set starts with.
        int first = pages.Length > 0 ? pages[0] : 0;
        screenb.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/screen_" + Convert.ToString(first) + ".png");
    }

    public void ShowNumbers()
    {
        Cwheel_setting s = Cwheel_setting.Get("FX_pro");
        for (int i = 0; i < index_FX_pro.Length; i++)
        {
            index_FX_pro[i].confgs.itemAF.textl.Text = Convert.ToString(s.buttons[i]);
            index_FX_pro[i].confgs.textl.Text = Convert.ToString(s.buttons[i]);
        }
    }

    public void ResetIndex(object sender, MouseEventArgs e)
    {
        Cwheel_matrix.ResetNumbers(Cwheel_setting.Get("FX_pro"));
        ShowNumbers();
    }

    public void ShowLights(object sender, MouseEventArgs e)
    {
        Cwheel_matrix.OpenLights(@base, 2);
    }

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // The same refresh as FX, reading the FX_pro setting and axis input.
        Cwheel_matrix.Show(panel, l, lp, Cwheel_setting.Get("FX_pro").buttons);
        Cwheel_axis.Live(CFX_pro_panel.axis_input_FX_pro);
    }
}

public partial class Cbutton_matrix_GTS
{
    public CWheel_panel panel;

    public void Set()
    {
        Cwheel_setting s = Cwheel_setting.Get("GTS");
        l = Cwheel_matrix.Grid(parent1, @base, location, titlel, 40);
        Cwheel_matrix.IndexButtons(@base, set_indexb, reset_indexb, finish_indexb, ShowIndexConfg, ResetIndex, HideIndexConfg);
        lp = Cwheel_matrix.Overlay(parent2, s.buttons.Length);
        index_GTS = new Cindex_GTS[s.buttons.Length];
        for (int i = 0; i < index_GTS.Length; i++)
        {
            index_GTS[i] = new Cindex_GTS();
            index_GTS[i].parent = parent2;
            index_GTS[i].index = i;
            index_GTS[i].location = Cwheel_matrix.InPanel(parent2, lp[i].Location);
            index_GTS[i].Set();
        }
        color_GTS = new Ccolor_GTS[s.colors.Length];
        for (int i = 0; i < color_GTS.Length; i++)
        {
            color_GTS[i] = new Ccolor_GTS();
            color_GTS[i].parent = parent2;
            color_GTS[i].index = i;
            color_GTS[i].location = Cwheel_matrix.Led(i);
            color_GTS[i].Set();
        }
        // GTS uses rev_count[3] and OpenLights(@base, 3).
        speedb = Cwheel_matrix.RevLights(parent2, speedb_base, Cwheel_setting.rev_count[3], ShowLights);
        ShowNumbers();
        HideIndexConfg(null, null);
        Cwheel_matrix.Start(update_worker, UpdateDoWork, UpdateProgressChanged);
    }

    public void ShowNumbers()
    {
        Cwheel_setting s = Cwheel_setting.Get("GTS");
        for (int i = 0; i < index_GTS.Length; i++)
        {
            index_GTS[i].confgs.itemAF.textl.Text = Convert.ToString(s.buttons[i]);
            index_GTS[i].confgs.textl.Text = Convert.ToString(s.buttons[i]);
        }
    }

    public void ResetIndex(object sender, MouseEventArgs e)
    {
        Cwheel_matrix.ResetNumbers(Cwheel_setting.Get("GTS"));
        ShowNumbers();
    }

    public void ShowLights(object sender, MouseEventArgs e)
    {
        Cwheel_matrix.OpenLights(@base, 3);
    }

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        Cwheel_matrix.Show(panel, l, lp, Cwheel_setting.Get("GTS").buttons);
        Cwheel_axis.Live(CGTS_panel.axis_input_GTS);
    }
}

public partial class Cbutton_matrix_GT1
{
    public CWheel_panel panel;

    public void UpdateDoWork(object sender, DoWorkEventArgs e)
    {
        Cwheel_matrix.Poll(sender);
    }

    public void UpdateProgressChanged(object sender, ProgressChangedEventArgs e)
    {
        // GT1 has no overlay or button numbers, so null is passed for both and its axes are shown
        // as 4 bars.
        Cwheel_matrix.Show(panel, l, null, null);
        Cwheel_axis.Bars(Caxis_input_GT1.l, 4);
    }
}
