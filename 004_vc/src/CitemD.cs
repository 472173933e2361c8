/*
 * Creates one 195×30 row for a combo-box list, with a 24×24 button at its right end. Hover tints
 * the row, and a mouse-down on the row or on the button goes to separate handlers. Set uses
 * `parent` and `location`, so both must be assigned first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CitemD
{
	public Control parent = new Control();
	public ComboLabelA @base = new ComboLabelA();
	public MyLabel buttonl = new MyLabel();
	public Point location;
	
	public void Set()
	{
		//base
		parent.Controls.Add(@base);
		@base.Location = location;
		@base.Size = new Size(195,30);
		@base.BackgroundImage = new Bitmap(Application.StartupPath + "/images/MyComboBox/CitemB.png");
		
		@base.MouseEnter += new EventHandler(OnMouseEnter);
		@base.MouseLeave += new EventHandler(OnMouseLeave);
		@base.MouseDown += new MouseEventHandler(OnMouseDown);
		
		@base.Controls.Add(buttonl);
		buttonl.Location = new Point(169,4);
		buttonl.Size = new Size(24,24);
		// The button also handles enter and leave: moving from the row onto the button fires the
		// row's MouseLeave, and the button's MouseEnter then brings the highlight back.
		buttonl.MouseEnter += new EventHandler(OnMouseEnter);
		buttonl.MouseLeave += new EventHandler(OnMouseLeave);
		buttonl.MouseDown += new MouseEventHandler(DeleteItem);
	}
	
	public void OnMouseEnter(Object sender, EventArgs e)
	{
		@base.BackColor = Color.FromArgb(26,255,255,255);
		// An alpha of 0 makes the button fully transparent while the row shows its faint white
		// tint.
		buttonl.BackColor = Color.FromArgb(0,255,255,255);
	}

	public void OnMouseLeave(Object sender, EventArgs e)
	{
		@base.BackColor = Color.Transparent;
		buttonl.BackColor = Color.Transparent;
	}
}
