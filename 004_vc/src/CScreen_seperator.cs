/*
 * Draws a thin horizontal line inside a parent control and uses it as a drop target between screen
 * items. Set must run after location, parent and pos are assigned. It builds the 210 by 13 strip,
 * nests the line image inside it and wires the drag handlers. During a drag, entering swaps the
 * line for a taller insert marker and leaving restores the thin line, and both update
 * Module1.isInsideDragAera.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal partial class CScreen_seperator
{
  public MyLabel seperator;
  public MyLabel image;
  public Point location;
  public Control parent;
  public int pos;
  public void Set()
  {
    seperator.Location = location;
    Size a;
    Point b;
    a = new Size(210, 13);
    seperator.Size = a;
    b = new Point(13, 6);
    image.Location = b;
    a = new Size(184, 1);
    image.Size = a;
    image.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/seperator.png");
    seperator.Controls.Add(image);
    parent.Controls.Add(seperator);
    seperator.AllowDrop = true;
    seperator.DragEnter += new DragEventHandler(OnDragEnter);
    seperator.DragDrop += new DragEventHandler(OnDragDrop);
    seperator.DragLeave += new EventHandler(OnDragLeave);
    // Lets the drag handlers reach this object, and its pos, from the sender label.
    seperator.parentObj = this;
  }
  public void OnDragEnter(object sender, DragEventArgs e)
  {
    if (e.Data.GetDataPresent(typeof(DragDropInfo)))
    {
      DragDropInfo a;
      int b, c;
      a = (DragDropInfo)e.Data.GetData(typeof(DragDropInfo));
      if (a.isMoving)
      {
        c = ((sender as MyLabel).parentObj as CScreen_seperator).pos;
        b = a.index;
        // Dropping a moved item right before or right after itself would leave the order
        // unchanged, so those two slots refuse it: a dragged item with index 3 is refused by
        // separators 3 and 4.
        if (c != b && c != b + 1)
        {
          image.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/inserter.png");
          Size g;
          Point h;
          g = new Size(190, 9);
          image.Size = g;
          h = new Point(10, 2);
          image.Location = h;
          e.Effect = DragDropEffects.Move;
        }
        else
        {
          e.Effect = DragDropEffects.None;
        }
      }
      else
      {
        // Payloads not marked as moving are accepted as a copy, with no slot check.
        image.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/inserter.png");
        Size d;
        Point p;
        d = new Size(190, 9);
        image.Size = d;
        p = new Point(10, 2);
        image.Location = p;
        e.Effect = DragDropEffects.Copy;
      }
    }
    // Set even when the drag data is not a DragDropInfo.
    Module1.isInsideDragAera = true;
    GC.KeepAlive(this);
  }
  public void OnDragLeave(object sender, EventArgs arg)
  {
    Size d;
    Point e;
    e = new Point(13, 6);
    image.Location = e;
    d = new Size(184, 1);
    image.Size = d;
    image.BackgroundImage = new Bitmap(Application.StartupPath + "/images/screen/seperator.png");
    Module1.isInsideDragAera = false;
    GC.KeepAlive(this);
  }
  public CScreen_seperator()
  {
    seperator = new MyLabel();
    image = new MyLabel();
    var srt = new Point(0, 0);
    location = srt;
    parent = new Control();
    pos = -1;
  }
}
