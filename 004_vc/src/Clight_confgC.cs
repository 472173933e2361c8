/*
 * Builds a 15 by 10 grid of color cells with row percentage labels and action buttons, then polls
 * the mouse on a BackgroundWorker so a rectangle of cells can be chosen by pressing and dragging.
 * The worker loop only paces the polling. ColorProgressChanged does the hit test and tracks press
 * and release through mousestate_temp. It highlights the box between p3 (the press cell) and p4
 * (the current cell), and on release it opens color_panel_C below the bottom right cell with p1
 * and p2 as the corners. Set must run after parent is assigned, and setting stop ends the polling
 * loop.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class Clight_confgC
{
  public Control parent;
  /// <summary>
  /// Static, so each Set call replaces these arrays for every instance; the form reaches la[0]
  /// through the class.
  /// </summary>
  public static MyLabel[] l;
  public static MyLabel[] colorl;
  public static MyLabelAuto[] la;
  public static MyLabelFixedB[] lf;
  public Point p0;
  public Point p1;
  public Point p2;
  public Point p3;
  public Point p4;
  public Point ptemp;
  public Point location;
  public int mousestate_temp;
  public bool mousedown;
  public bool mouseup;
  public bool stop;
  public Ccolor_panel_C color_panel_C;
  public Cpercentage percentage;
  public Cbrightness brightness;
  public CflashingB flashingB;
  public BackgroundWorker color_worker;
  public void Set()
  {
    colorl = new MyLabel[150];
    lf = new MyLabelFixedB[150];
    la = new MyLabelAuto[2];
    int e = 0;
    // The outer loop is the column (x from 130 to 634, 15 steps) and the inner loop is the row (y
    // from 80 to 368, 10 steps), so a cell's index is column * 10 + row; column 2, row 2 is index
    // 22.
    for (int f = 130; f < 670; f = f + 36)
    {
      for (int ex = 80; ex < 400; ex = ex + 32)
      {
        colorl[e] = new MyLabel();
        colorl[e].Location = new Point(3, 3);
        colorl[e].Size = new Size(20, 20);
        colorl[e].Name = Convert.ToString(e);
        lf[e] = new MyLabelFixedB();
        lf[e].Location = new Point(f, ex);
        lf[e].Size = new Size(26, 26);
        lf[e].backcolor = Color.FromArgb(25, 255, 255, 255);
        lf[e].ForeColor = Color.FromArgb(25, 255, 255, 255);
        lf[e].BackColor = Color.FromArgb(0, 255, 255, 255);
        lf[e].Set();
        parent.Controls.Add(lf[e]);
        lf[e].Controls.Add(colorl[e]);
        lf[e].Name = Convert.ToString(e);
        e = e + 1;
      }
    }
    color_panel_C.parent = parent.Parent;
    color_panel_C.Set();
    for (int i = 0; i < la.Length; i++)
    {
      la[i] = new MyLabelAuto();
      la[i].wordcolor = Color.White;
      la[i].Name = Convert.ToString(i);
      la[i].Height = 32;
      la[i].Top = 410;
      la[i].Parent = parent;
    }
    la[0].Text = Ct.str[66];
    la[0].ForeColor = Color.Red;
    la[0].backcolor = Color.Red;
    la[0].Set();
    // Puts the right edge of la[0] 80 pixels past the last cell: lf[149] ends at 660, so the label
    // ends at 740. la[1] then ends 10 pixels left of la[0], and l[0] ends 15 pixels left of la[1].
    la[0].Left = lf[149].Right + (80 - la[0].Width);
    la[1].Text = Ct.str[68];
    la[1].ForeColor = Color.FromArgb(0, 255, 255, 255);
    la[1].backcolor = Color.FromArgb(37, 255, 255, 255);
    la[1].Set();
    la[1].Left = la[0].Left + (-10 - la[1].Width);
    la[1].MouseDown += new MouseEventHandler(Clear);
    l = new MyLabel[14];
    for (int c = 0; c < l.Length; c++)
    {
      l[c] = new MyLabel();
      l[c].AutoSize = false;
      l[c].Top = 410;
      l[c].Size = new Size(32, 32);
      l[c].BackColor = Color.FromArgb(0, 255, 255, 255);
      parent.Controls.Add(l[c]);
    }
    l[0].BackgroundImage = new Bitmap(Application.StartupPath + "/images/refresh_icon.png");
    l[0].MouseDown += new MouseEventHandler(Reset);
    l[1].BackgroundImage = new Bitmap(Application.StartupPath + "/images/all_icon.png");
    l[0].Left = la[1].Left + (-15 - l[0].Width);
    l[1].Left = 20;
    l[1].Hide();
    l[2].AutoSize = true;
    l[2].Text = Ct.str[67];
    l[2].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
    l[2].Top = lf[149].Bottom + 16;
    l[2].Left = 20;
    l[3].AutoSize = true;
    l[3].Font = new System.Drawing.Font("Source Han Sans SC Medium", 9f);
    l[3].Text = Ct.str[69];
    l[3].Top = 45;
    l[3].Left = parent.Width / 2 - l[2].Width / 2 - 30;
    int percent = 10;
    // Labels l[4] to l[13] read 10% to 100% and line up with rows 0 to 9, because lf[0] to lf[9]
    // form the first column.
    for (int d = 4; d < 14; d++)
    {
      l[d].AutoSize = true;
      l[d].Font = new System.Drawing.Font("Source Han Sans SC Medium", 10.5f);
      l[d].ForeColor = Color.FromArgb(140, 255, 255, 255);
      l[d].Text = Convert.ToString(percent) + "%";
      l[d].Left = lf[0].Left + (-10 - l[d].Width);
      l[d].Top = lf[d - 4].Top + 3;
      percent = percent + 10;
    }
    percentage.parent = parent;
    percentage.Set();
    brightness.parent = parent;
    brightness.location.Y = l[2].Top + 2;
    brightness.location.X = l[2].Right + 5;
    brightness.Set();
    flashingB.parent = parent;
    flashingB.location = new Point(670, 50);
    flashingB.Set();
    // The worker is started last, after every control it polls against exists.
    Update();
    color_worker.WorkerReportsProgress = true;
    color_worker.DoWork += new DoWorkEventHandler(ColorDoWork);
    color_worker.ProgressChanged += new ProgressChangedEventHandler(ColorProgressChanged);
    color_worker.RunWorkerAsync();
    GC.KeepAlive(this);
  }
  public void ColorDoWork(object sender, DoWorkEventArgs e)
  {
    int i = 0;
    p0 = new Point(1000, 1000);
    p1 = new Point(1001, 1001);
    p2 = new Point(1002, 1002);
    p3 = new Point(1003, 1003);
    p4 = new Point(1004, 1004);
    ptemp = p0;
    Module1.GetKeyState(1);
    Module1.Sleep(1000);
    Module1.Sleep(30);
    while (!stop)
    {
      // The cursor is read and converted to a cell in ColorProgressChanged, on the UI thread.
      i = i + 1;
      color_worker.ReportProgress(0, i.ToString());
      Module1.Sleep(30);
    }
    GC.KeepAlive(this);
  }
  public void ColorProgressChanged(object sender, ProgressChangedEventArgs e)
  {
    int i;
    int n, o;
    // Polling pauses while either popup panel is open or the grid is hidden, so the selection
    // state stays as it was.
    if (color_panel_C.@base.Visible || percentage.base1.Visible || !parent.Visible)
    {
      return;
    }
    // Grid origin is (130, 80) with a 36 by 32 pitch; a cursor at client (202, 144) gives cell
    // (2, 2). Positions left of or above the grid give negative values.
    Point a = parent.PointToClient(Control.MousePosition);
    int x = (int)Math.Floor((a.X - 130) / 36.0);
    int y = (int)Math.Floor((a.Y - 80) / 32.0);
    // Key state values 0 and 1 give n = 1, read as released; any other value gives n = 0, read as
    // held. mousestate_temp starts at 1, so the first held poll counts as a press.
    i = Module1.GetKeyState(1);
    switch (i)
    {
    case 0:
    case 1:
      n = 1;
      break;
    default:
      n = 0;
      break;
    }
    o = mousestate_temp;
    // Outside the grid a poll only ends a drag that is in progress.
    if (x < 0 || x > 14 || y < 0 || y > 9)
    {
      // A release that ends a press (n is 1, o is 0) still goes on, with p0 left at the last cell
      // inside the grid.
      if (!(n == 1 && o == 0))
      {
        return;
      }
    }
    else
    {
      p0 = new Point(x, y);
    }
    // o above n is a press edge and o below n is a release edge; each flag is cleared by the block
    // that handles it.
    if (o > n)
    {
      mousedown = true;
    }
    else if (o < n)
    {
      mouseup = true;
    }
    if (mousedown)
    {
      p3 = p0;
      mousedown = false;
      mousestate_temp = n;
    }
    // While the button is held, p1 and p2 become the top left and bottom right of the box from p3
    // to p4; pressing at (5, 7) and moving to (2, 3) gives p1 (2, 3) and p2 (5, 7).
    if (n == 0)
    {
      p4 = p0;
      if (p3.X < p4.X)
      {
        p1.X = p3.X;
      }
      else
      {
        p1.X = p4.X;
      }
      if (p3.X < p4.X)
      {
        p2.X = p4.X;
      }
      else
      {
        p2.X = p3.X;
      }
      if (p3.Y < p4.Y)
      {
        p1.Y = p3.Y;
      }
      else
      {
        p1.Y = p4.Y;
      }
      if (p3.Y < p4.Y)
      {
        p2.Y = p4.Y;
      }
      else
      {
        p2.Y = p3.Y;
      }
      int column = 0;
      int m = 0;
      // Walks the cells in creation order, column outer and row inner, and calls Set only on cells
      // whose color changes.
      do
      {
        for (int k = 0; k < 10; k++)
        {
          if (column >= p1.X && column <= p2.X && k >= p1.Y && k <= p2.Y)
          {
            if (lf[m].ForeColor != Color.White)
            {
              lf[m].ForeColor = Color.White;
              lf[m].Set();
            }
          }
          else
          {
            if (lf[m].ForeColor != Color.FromArgb(25, 255, 255, 255))
            {
              lf[m].ForeColor = Color.FromArgb(25, 255, 255, 255);
              lf[m].Set();
            }
          }
          m = m + 1;
        }
        column = column + 1;
      }
      while (m < 150);
      ptemp = p2;
      mousestate_temp = 0;
    }
    if (mouseup)
    {
      // Anchors the panel under the bottom right cell of the selection, 36 pixels left of that
      // cell's left edge.
      Point q = new Point(lf[p2.Y + p2.X * 10].Left - 36, lf[p2.Y + p2.X * 10].Bottom);
      color_panel_C.@base.Location = q;
      color_panel_C.p1 = p1;
      color_panel_C.p2 = p2;
      color_panel_C.@base.Show();
      color_panel_C.@base.BringToFront();
      color_panel_C.@base.Focus();
      mouseup = false;
      // Puts the state back to released, so the next held poll is a new press.
      mousestate_temp = n;
    }
  }
  public Clight_confgC()
  {
    parent = new Control();
    mousestate_temp = 1;
    mousedown = false;
    mouseup = false;
    stop = false;
    color_panel_C = new Ccolor_panel_C();
    percentage = new Cpercentage();
    brightness = new Cbrightness();
    flashingB = new CflashingB();
    color_worker = new BackgroundWorker();
  }
}
