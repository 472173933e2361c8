using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

// The FX pro dash pages: the list on the left of Cscreen_form (CLdock: Cscreen_itemA pages with
// CScreen_seperator drop places between them) over Cwheel_setting.screens; templates on the right
// (CRdock: Cscreen_itemB) are added by their add icon or dragged onto a separator.

public static class Cwheel_screens
{
    static Cwheel_setting S
    {
        get { return Cwheel_setting.Get("FX_pro"); }
    }

    static void Keep(List<int> pages)
    {
        Cwheel_setting s = S;
        s.screens = pages.ToArray();
        s.Changed(8);
        if (CLdock.dock != null)
        {
            CLdock.dock.Update();
        }
    }

    public static void Add(int template)
    {
        List<int> pages = new List<int>(S.screens);
        pages.Add(template);
        Keep(pages);
    }

    /// <summary>Puts a template in before page `pos` (pos = count appends).</summary>
    public static void Insert(int pos, int template)
    {
        List<int> pages = new List<int>(S.screens);
        pages.Insert(Math.Min(pos, pages.Count), template);
        Keep(pages);
    }

    /// <summary>Moves page `from` to the place before page `pos`.</summary>
    public static void Move(int from, int pos)
    {
        List<int> pages = new List<int>(S.screens);
        int page = pages[from];
        pages.RemoveAt(from);
        pages.Insert(pos > from ? pos - 1 : pos, page);
        Keep(pages);
    }

    public static void Remove(int index)
    {
        List<int> pages = new List<int>(S.screens);
        pages.RemoveAt(index);
        Keep(pages);
    }
}

public partial class CLdock
{
    public static CLdock dock;
    internal static CScreen_seperator[] seperator;

    /// <summary>
    /// Lays out the pages with a separator above each and one after the last, sizes list_base and
    /// the scroll bar (no bar while everything fits).
    /// </summary>
    public void Update()
    {
        dock = this;
        list_base.Controls.Clear();
        int[] pages = Cwheel_setting.Get("FX_pro").screens;
        screen_number = pages.Length;
        item = new Cscreen_itemA[pages.Length];
        seperator = new CScreen_seperator[pages.Length + 1];
        int y = 0;
        for (int i = 0; i <= pages.Length; i++)
        {
            seperator[i] = new CScreen_seperator();
            seperator[i].parent = list_base;
            seperator[i].pos = i;
            seperator[i].location = new Point(0, y);
            seperator[i].Set();
            y += 13;
            if (i == pages.Length)
            {
                break;
            }
            item[i] = new Cscreen_itemA();
            item[i].parent = list_base;
            item[i].screen_index = i;
            item[i].screen_page = pages[i];
            item[i].location = new Point(0, y);
            item[i].Set();
            y += 120;
        }
        list_base.Top = 0;
        list_base.Height = y;
        bar.Top = box.Top;
        bar.Height = list_base.Height > box.Height ? box.Height * box.Height / list_base.Height : 0;
        @base.Refresh();
    }
}

internal partial class CScreen_seperator
{
    /// <summary>A dragged page moves here; a dragged template is put in here.</summary>
    public void OnDragDrop(object sender, DragEventArgs e)
    {
        OnDragLeave(sender, e);
        if (!e.Data.GetDataPresent(typeof(DragDropInfo)))
        {
            return;
        }
        DragDropInfo a = (DragDropInfo)e.Data.GetData(typeof(DragDropInfo));
        if (!a.isMoving)
        {
            Cwheel_screens.Insert(pos, a.page);
        }
        else if (pos != a.index && pos != a.index + 1)
        {
            Cwheel_screens.Move(a.index, pos);
        }
    }
}

public partial class Cscreen_itemB
{
    public void AddItem(object sender, MouseEventArgs e)
    {
        Cwheel_screens.Add(screen_index);
    }
}

public partial class Cscreen_itemA
{
    public void OnDeletePicMouseDown(object sender, MouseEventArgs e)
    {
        DeleteItem(sender, e);
    }
}
