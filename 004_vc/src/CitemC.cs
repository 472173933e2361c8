/*
 * Builds one 195x30 row of the preset drop-down list, with a 24x24 button at its right edge wired
 * to DeleteItem. Hovering over the row or its button tints the row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CitemC {
    public Control parent = new Control();
    public ComboLabelA @base = new ComboLabelA();
    public MyLabel buttonl = new MyLabel(); 
    public Point location = new Point();

    public void Set() {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(195, 30);
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/MyComboBox/CitemB.png");
        @base.MouseEnter += OnMouseEnter;
        @base.MouseLeave += OnMouseLeave;
        @base.MouseDown += OnMouseDown;
        @base.Controls.Add(buttonl);
        buttonl.Location = new Point(169, 4);
        buttonl.Size = new Size(24, 24);
        // The button carries the same hover handlers: moving onto it fires MouseLeave on the row,
        // then MouseEnter on the button re-tints the row.
        buttonl.MouseEnter += OnMouseEnter;
        buttonl.MouseLeave += OnMouseLeave;
        buttonl.MouseDown += DeleteItem;
    }

    public void OnMouseEnter(object sender, EventArgs e) {
        @base.BackColor = Color.FromArgb(26, 255, 255, 255);
        // Alpha 0 keeps the button's background fully clear while the row is tinted.
        buttonl.BackColor = Color.FromArgb(0, 255, 255, 255 );
    }

    public void OnMouseLeave(object sender, EventArgs e) {
        @base.BackColor = Color.Transparent;
        buttonl.BackColor = Color.Transparent;
    }
}
