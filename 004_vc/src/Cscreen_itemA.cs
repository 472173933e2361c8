/*
 * Shows one screen as a 210 by 120 thumbnail that reveals a move overlay and a delete button on
 * hover, and starts a drag of itself from the overlay. Set must run after location, parent,
 * screen_index and screen_page are assigned, and screen_page picks the image file. A drag begins
 * once the pointer moves far enough from the press point. It carries a DragDropInfo marked as
 * moving, which CScreen_seperator checks in OnDragEnter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class Cscreen_itemA
{
  public Point location;
  public Control parent;
  public MyLabel page_pic;
  public MyLabel move_pic;
  public MyLabel delete_pic;
  public int screen_index;
  public int screen_page;
  private bool m_isDragging;
  private int m_x;
  private int m_y;
  private int m_radius;
  public void HideDelete(object sender, EventArgs e)
  {
    if (move_pic.Visible)
    {
      move_pic.Hide();
    }
    if (delete_pic.Visible)
    {
      delete_pic.Hide();
    }
    GC.KeepAlive(this);
  }
  public void ShowDelete(object sender, MouseEventArgs e)
  {
    if (!move_pic.Visible)
    {
      move_pic.Show();
      // Focus is given so that the overlay's LostFocus later hides both controls again.
      move_pic.Focus();
    }
    if (!delete_pic.Visible)
    {
      delete_pic.Show();
      delete_pic.Focus();
    }
    GC.KeepAlive(this);
  }
  public void DeleteItem(object sender, MouseEventArgs e)
  {
    Cwheel_screens.Remove(screen_index);
  }
  public void onFrontpMouseDown(object sender, MouseEventArgs e)
  {
    m_x = e.X;
    m_y = e.Y;
    m_isDragging = false;
  }
  public void onFrontpMouseMove(object sender, MouseEventArgs e)
  {
    int a;
    int d;
    var g = sender as MyLabel;
    if (!m_isDragging && e.Button == MouseButtons.Left)
    {
      a = m_x - e.X;
      d = m_y - e.Y;
      // Compares the squared distance with m_radius (40): moving 6 pixels across and 3 down gives
      // 45 and starts the drag, while 4 and 4 gives 32 and does not.
      if (d * d + a * a > m_radius)
      {
        var h = g.parentObj as Cscreen_itemA;
        var i = new DragDropInfo();
        i.index = h.screen_index;
        i.page = h.screen_page;
        i.isMoving = true;
        // DoDragDrop blocks until the drop ends; m_isDragging then stays true until the next press
        // resets it.
        g.DoDragDrop(i, DragDropEffects.Move);
        m_isDragging = true;
      }
    }
  }
  public void onFrontpMouseUp(object sender, MouseEventArgs e)
  {
  }
  public void Set()
  {
    page_pic.Location = location;
    Size a;
    Size g;
    Size j;
    a = new Size(210, 120);
    page_pic.Size = a;
    page_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/screen_" + Convert.ToString(screen_page) + ".png");
    page_pic.MouseMove += new MouseEventHandler(ShowDelete);
    parent.Controls.Add(page_pic);
    g = page_pic.Size;
    move_pic.Size = g;
    move_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/move_cover.png");
    move_pic.parentObj = this;
    move_pic.LostFocus += new EventHandler(HideDelete);
    move_pic.BackColor = Color.Transparent;
    move_pic.MouseDown += new MouseEventHandler(onFrontpMouseDown);
    move_pic.MouseMove += new MouseEventHandler(onFrontpMouseMove);
    move_pic.MouseUp += new MouseEventHandler(onFrontpMouseUp);
    page_pic.Controls.Add(move_pic);
    move_pic.Hide();
    delete_pic.Left = 185;
    delete_pic.Top = 8;
    j = new Size(24, 16);
    delete_pic.Size = j;
    delete_pic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/delete.png");
    move_pic.Controls.Add(delete_pic);
    delete_pic.Hide();
    delete_pic.parentObj = this;
    delete_pic.MouseDown += new MouseEventHandler(OnDeletePicMouseDown);
    GC.KeepAlive(this);
  }
  public Cscreen_itemA()
  {
    var srt = new Point(0, 32);
    location = srt;
    parent = new Control();
    page_pic = new MyLabel();
    move_pic = new MyLabel();
    delete_pic = new MyLabel();
    screen_index = -1;
    screen_page = -1;
    m_isDragging = false;
    m_radius = 40;
  }
}
/// <summary>
/// Drag payload holding the dragged item's index and page, with isMoving telling a move apart from
/// other drops.
/// </summary>
internal class DragDropInfo
{
  public int index;
  public int page;
  public bool isMoving;
}
