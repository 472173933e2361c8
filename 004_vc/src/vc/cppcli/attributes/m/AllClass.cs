/*
 * Defines Windows Forms control subclasses that turn on double buffering, stretch their background
 * images and take the focus when clicked. It also defines TrackBarA, which builds a slider out of
 * panels, labels and a text box, with a value label and a help tooltip. TrackBarA stores its
 * position as `value`, a fraction from 0 to 1 of the thumb's travel. Dragging sets `value` from
 * the mouse, and Move turns it back into pixel positions and into label text chosen by `index`.
 * The labels share the static flag press_moved_focus: OnMouseDown sets it and the OnMouseClick
 * that follows reads it, so each press must be handled before its click.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
namespace vc.cppcli.attributes.m
{
    using System;

    /// <summary>
    /// The constructor stores nothing from its argument, so the attribute only marks the assembly,
    /// and it may be applied many times.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    internal class CppInlineNamespaceAttribute : Attribute
    {
        public CppInlineNamespaceAttribute(string ns)
        {
        }
    }
}

/// <summary>
/// Stretches both the background image and the Image to whatever size the control is given.
/// </summary>
public class MyPictureBox : PictureBox
{
    public MyPictureBox()
    {
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;//当控件大小更改时让控件自动调整重绘
        this.BackgroundImageLayout = ImageLayout.Stretch;    //控件背景尺寸自动调整铺满
        this.SizeMode = PictureBoxSizeMode.StretchImage;    //控件图片尺寸自动调整铺满
    }

    /// <summary>
    /// base.OnMouseClick is not called, so MouseClick handlers attached to this control are not
    /// raised; a click only moves the focus here.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        this.Focus(); //点击后控件获得焦点
    }
}

public class MyPanel:Panel
{
    public MyPanel()
    {
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.BackgroundImageLayout = ImageLayout.Stretch;
    }

    /// <summary>
    /// As in MyPictureBox, MouseClick handlers are not raised because the base method is not
    /// called.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        this.Focus(); //点击后控件获得焦点
    }
}

public class MyLabel:Label
{
    public object parentObj;

    public MyLabel()
    {
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.BackgroundImageLayout = ImageLayout.Stretch;
        System.Drawing.Color forecolor = System.Drawing.Color.White;
        this.ForeColor = forecolor;
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Replaces Label's own text drawing: the text is always drawn from the top-left corner, so
    /// TextAlign and Padding have no effect. GenericTypographic leaves out the extra leading space
    /// GDI+ adds, so the glyphs start at the left edge.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        System.Drawing.Color color = this.ForeColor;
        System.Drawing.PointF point = new System.Drawing.Point(0, 0);
        e.Graphics.DrawString(this.Text, this.Font, new System.Drawing.SolidBrush(color), point,StringFormat.GenericTypographic);
        System.GC.KeepAlive(this);
    }

    // Set by each press on a label: true when the press moved the focus (its handler opened a
    // text box or a list and focused it). The click that follows, on the pressed label or on one
    // the press showed under the pointer, then leaves the focus where the press put it.
    public static bool press_moved_focus;

    // The control that has the focus, if it can be seen. Mono leaves the focus on a control that
    // was hidden, so a press that shows it again and focuses it moves the focus too.
    public static Control SeenFocus(Form form)
    {
        Control focus = form.ActiveControl;
        // A focused control that is hidden counts as no focus. For example, if the hidden
        // TrackBarA text box is the ActiveControl before a press, this returns null; after
        // SetFeature shows and focuses it, this returns the text box, and the two results differ.
        if (focus != null && focus.Visible)
        {
            return focus;
        }
        return null;
    }

    /// <summary>
    /// The focus is read before base.OnMouseDown because that call raises the MouseDown handlers,
    /// such as TrackBarA.SetFeature, that may move it. Comparing before and after shows whether
    /// this press moved the focus.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        Form form = FindForm();
        Control focus = MyLabel.SeenFocus(form);
        base.OnMouseDown(e);
        MyLabel.press_moved_focus = MyLabel.SeenFocus(form) != focus;
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        // A label named "ManualHide" does not take focus when clicked, nor does a label after a
        // press that moved the focus.
        if(this.Name == "ManualHide" || MyLabel.press_moved_focus)
        {
            // The focus is left where it is.
            System.GC.KeepAlive(this);
        }
        else
        {
            this.Focus(); //点击后控件获得焦点
        }
    }
}

/// <summary>
/// Runs after each key release. If the text is not a lone "-" and does not parse as an Int32, every
/// character other than a digit or '.' is removed. For example, "4a2" fails to parse and becomes
/// "42", and "1.5" fails to parse but keeps all its characters. An empty box also fails the parse
/// and stays empty.
/// </summary>
public class MyTextBoxA:TextBox
{
    protected override void OnKeyUp(KeyEventArgs e)
    {
        if (this.Text != "-")
        {
            try
            {
                // The parsed result is thrown away; the call is used only as a test.
                Convert.ToInt32(this.Text);
            }
            catch (FormatException)
            {
                this.Text = Regex.Replace(this.Text, "[^.0-9]", "");
            }
        }
    }
}

/// <summary>
/// A fixed-size editor, 372 by 38 at (14, 76), white on black, that accepts at most 16 characters.
/// </summary>
public class MyTextBoxB:TextBox
{
    public MyTextBoxB()
    {
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.BackColor = System.Drawing.Color.Black;
        this.ForeColor = System.Drawing.Color.White;
        this.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Normal", emSize: 10.5f);
        this.BorderStyle = BorderStyle.FixedSingle;
        this.Size = new System.Drawing.Size(372, 38);
        this.Location = new System.Drawing.Point(14, 76);
        this.MaxLength = 16;
    }
}

public partial class TrackBarA
{
    /// <summary>
    /// The thumb's x position in pixels inside trackbarA1. Move recomputes it from value, so the
    /// starting 168 is overwritten once SetTrackBarA runs.
    /// </summary>
    public int slider_location = 168;
    /// <summary>
    /// Selects the scale Move uses for the value label text.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// The slider position as a fraction from 0 to 1 of the thumb's travel. It starts at 0.42,
    /// which matches the "42%" set in SetTrackBarA.
    /// </summary>
    public double value = 0.42;
    public ToolTip tooltip = new ToolTip();
    /// <summary>
    /// The text of the tooltip shown over the help icon.
    /// </summary>
    public string str = "异常检查";

    public MyPanel base_panel = new MyPanel();
    public MyLabel name_label = new MyLabel();
    public MyPanel textbox_panel = new MyPanel();
    public MyTextBoxA textbox = new MyTextBoxA();
    public MyPanel percentage_panel = new MyPanel();
    public MyLabel percentage_label = new MyLabel();
    /// <summary>
    /// trackbarA1 is the track and trackbarA2 is the thumb on it. trackbarA3 covers the track from
    /// x 0 to just past the thumb and holds trackbarA4, the second track image, which in turn holds
    /// trackbarA5, a copy of the thumb.
    /// </summary>
    public MyPanel trackbarA1 = new MyPanel();
    public MyPanel trackbarA2 = new MyPanel();
    public MyPanel trackbarA3 = new MyPanel();
    public MyPanel trackbarA4 = new MyPanel();
    public MyPanel trackbarA5 = new MyPanel();
    public MyPanel trackbarA6 = new MyPanel();
    public MyLabel help = new MyLabel();   //这个Label是问号图标

    /// <summary>
    /// text, location and png1 to png3 are read by SetTrackBarA, so they must be set before it is
    /// called.
    /// </summary>
    public string text;
    public Point location = new Point();
    public string png1;
    public string png2;
    public string png3;

    /// <summary>
    /// Builds the whole slider inside sender, wires its events and finally calls Move to match the
    /// thumb, the fill and the label to value.
    /// </summary>
    public void SetTrackBarA(Control sender)
    {
        sender.Controls.Add(base_panel);
        base_panel.Size = new System.Drawing.Size(415, 60);
        base_panel.Location = this.location;

        // In a Controls collection, controls added earlier sit above those added later.
        // textbox_panel therefore covers percentage_panel when it is shown, and trackbarA3 lies
        // over trackbarA1.
        base_panel.Controls.Add(this.name_label);
        base_panel.Controls.Add(this.textbox_panel);
        base_panel.Controls.Add(this.percentage_panel);
        base_panel.Controls.Add(this.trackbarA3);
        base_panel.Controls.Add(this.trackbarA1);
        base_panel.Controls.Add(this.help);

        this.name_label.Text = this.text;
        this.name_label.Location = new System.Drawing.Point(0, 10);
        this.name_label.Font = new System.Drawing.Font(familyName:"Source Han Sans SC Normal", emSize: 9f);  //参数名字文本字体
        this.name_label.ForeColor = System.Drawing.Color.FromArgb(alpha: 215, baseColor: System.Drawing.Color.White);
        this.name_label.AutoSize = true;    //设置Label自适应，能够自适应文本的长度

        this.percentage_panel.Location = new System.Drawing.Point(364, 5);
        this.percentage_panel.Size = new System.Drawing.Size(48, 24);
        this.percentage_panel.Controls.Add(this.percentage_label);
        this.percentage_label.Location = new System.Drawing.Point(14, 4);
        this.percentage_label.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 9f);  //参数用来控制的百分比数值的字体
        this.percentage_label.ForeColor = System.Drawing.Color.FromArgb(alpha: 215, baseColor: System.Drawing.Color.White);
        // Move replaces this text, formatted according to index.
        this.percentage_label.Text = "42%";

        // Giving the editor panel the same place and size lets it cover the value label exactly
        // when SetFeature shows it.
        this.textbox_panel.Location = this.percentage_panel.Location;  //将控件panel的位置设置为percentage控件panel的位置
        this.textbox_panel.Size = this.percentage_panel.Size;   //将控件panel的尺寸设置为percentage控件的尺寸
        // Images are loaded from the images folder under the startup path. Constructing a Bitmap
        // from a file that is not there throws.
        this.textbox_panel.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/textboxB.png");  //设置控件的背景图片
        this.textbox_panel.Controls.Add(this.textbox);  //将文本框添加到控件panel中
        this.textbox_panel.Hide();  //隐藏控件panel，默认不显示

        this.textbox.Location = new System.Drawing.Point(12, 2);   //设置控件的位置
        this.textbox.Width = 35;    //设置控件的宽度和高度
        this.textbox.Height = 20;
        this.textbox.BackColor = System.Drawing.Color.Red;  //设置控件的背景色、文字颜色和字体
        this.textbox.ForeColor = System.Drawing.Color.White;
        this.textbox.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 9f);
        this.textbox.BorderStyle = BorderStyle.None;    //设置控件的边框
        this.textbox.MaxLength = 4; //设置文本的最大长度
        this.textbox.Multiline = false; //设置文本框是否可以多行显示、在其中键入和编辑文本

        this.trackbarA1.Size = new System.Drawing.Size(413, 20);    //设置进度条panel的大小
        this.trackbarA1.Location = new System.Drawing.Point(1, 38);   //设置进度条panel的位置
        this.trackbarA1.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/" + this.png1 + ".png");  //设置进度条panel的背景
        this.trackbarA1.Controls.Add(this.trackbarA2);  //将滑块部件添加到trackbarA1中

        this.trackbarA2.Size = new System.Drawing.Size(10, 16);  //设置进度条panel中的slider部件
        this.trackbarA2.Location = new System.Drawing.Point(this.slider_location, 2);
        this.trackbarA2.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/" + this.png2 + ".png");

        // The width ends 7 pixels into the 10-pixel thumb, so only the part of trackbarA4's image
        // left of the thumb shows. For example, slider_location 168 gives a width of 175.
        this.trackbarA3.Size = new System.Drawing.Size(this.slider_location + 7, 20);
        this.trackbarA3.Location = this.trackbarA1.Location;
        this.trackbarA3.Controls.Add(this.trackbarA4);

        // trackbarA4 is as large as the track and sits at trackbarA3's origin, which is where the
        // track is. Its image lines up with the track, and trackbarA3 cuts it off at its own
        // width.
        this.trackbarA4.Size = this.trackbarA1.Size;
        this.trackbarA4.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/" + this.png3 + ".png");
        this.trackbarA4.Controls.Add(this.trackbarA5);

        this.trackbarA5.Size = this.trackbarA2.Size;
        // Because trackbarA4 shares the track's origin, copying the thumb's location puts
        // trackbarA5 exactly over trackbarA2. The thumb therefore looks the same whether
        // trackbarA3 covers it or not.
        this.trackbarA5.Location = this.trackbarA2.Location;
        this.trackbarA5.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/" + this.png2 + ".png");

        // An x equal to the name label's width puts the icon just right of the name text.
        this.help.Location = new System.Drawing.Point(this.name_label.Width, 10);   //设置帮助控件的位置
        this.help.AutoSize = false; //设置帮助控件的尺寸
        this.help.Size = new System.Drawing.Size(16, 16);
        this.help.BackgroundImage = new System.Drawing.Bitmap(Application.StartupPath + "/images/helpA.png"); //设置帮助控件的背景，一般为问号logo

        this.tooltip.OwnerDraw = true;  //控制工具提示的矩形显示是自绘制还是可视化
        this.tooltip.Draw += new DrawToolTipEventHandler(this.OnDraw); //ToolTip工具提示在绘制时的事件
        this.tooltip.ShowAlways = true; //设置即使窗体不活动也显示工具提示
        this.tooltip.InitialDelay = 100;    //设置鼠标悬停多少毫秒后显示
        this.tooltip.AutoPopDelay = 1000000000; //获取或设置延迟时间（毫秒），在指针静止的情况下Tooltip 显示的时间长度。反正就是能一直停在上面不消失吧
        this.tooltip.ReshowDelay = 100; //获取或设置设备指针如何从一个控件移到另一个控件时在显示下一提示之前控制的延迟时间
        this.tooltip.SetToolTip(this.help, this.str);

        // Both thumb copies get the same handlers, so dragging works on whichever one is under the
        // pointer.
        this.trackbarA2.MouseDown += new MouseEventHandler(this.MouseDown);
        this.trackbarA2.MouseMove += new MouseEventHandler(this.MouseMoveA);
        this.trackbarA2.MouseUp += new MouseEventHandler(this.MouseUp);

        this.trackbarA5.MouseDown += new MouseEventHandler(this.MouseDown);
        this.trackbarA5.MouseMove += new MouseEventHandler(this.MouseMoveA);
        this.trackbarA5.MouseUp += new MouseEventHandler(this.MouseUp);

        // Pressing the value label opens the editor. MyLabel's press check then sees that the
        // focus moved to the text box, and the click that follows leaves it there.
        this.percentage_label.MouseDown += new MouseEventHandler(this.SetFeature);
        this.textbox.LostFocus += new EventHandler(this.OnLostFocus);
        // Enter ends editing; see OnKeyDown.
        this.textbox.KeyDown += new KeyEventHandler(this.OnKeyDown);

        // With value 0.42 and a travel of 413 - 10 = 403 pixels, the thumb moves to (int)(403 *
        // 0.42) = 169.
        this.Move();
    }

    /// <summary>
    /// Starts a drag. The press flag and the grab point are held in Module1 members reached through
    /// the type name, so all TrackBarA objects share them. e.Location is in the pressed thumb's own
    /// coordinates, so it is the grab offset inside the thumb.
    /// </summary>
    public void MouseDown(object sender, MouseEventArgs e)
    {
        Module1.press = true;
        Module1.sliderpos = e.Location;
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// The screen position of the mouse is converted against trackbarA1 rather than using
    /// e.Location. The sender may be either thumb, each inside a different parent, and this gives
    /// both of them one coordinate system.
    /// </summary>
    public void MouseMoveA(object sender, MouseEventArgs e)
    {
        if (Module1.press)
        {
            Point point = Control.MousePosition;
            Point mousePos = new Point();
            mousePos = this.trackbarA1.PointToClient(point);

            // Subtracting the grab offset keeps the thumb from jumping under the pointer. For
            // example, the mouse at track x 208, grabbed at x 5, gives 203.
            slider_location = mousePos.X - Module1.sliderpos.X;
            if (slider_location < 0)
            {
                slider_location = 0;
            }
            // The position is clamped to 0 through 403, the track width minus the thumb width, so
            // the thumb never leaves the track.
            if (slider_location > this.trackbarA1.Width - this.trackbarA2.Width)
            {
                slider_location = this.trackbarA1.Width - this.trackbarA2.Width;
            }
            // The int is stored in the double first so the division is done in floating point. For
            // example, 203 / 403 gives about 0.504, not 0.
            value = slider_location;
            value = value / (this.trackbarA1.Width - this.trackbarA2.Width);
            this.Move();
        }
    }

    public void SetFeature(object sender, MouseEventArgs e)
    {
        // Shows the editor panel over the value label and gives the text box the focus.
        this.textbox_panel.Show();
        this.textbox.Focus();
        System.GC.KeepAlive(this);
    }

    public void OnKeyDown(object sender, KeyEventArgs ee)
    {
        if (ee.KeyCode == Keys.Return)
        {
            // Moving the focus to the track takes it away from the text box, which raises the text
            // box's LostFocus handler.
            this.trackbarA1.Focus();
            System.GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Converts value into positions. The thumb x is the travel times value, truncated, and both
    /// thumb copies and the fill width are set from it. Move does not clamp value; only MouseMoveA
    /// does.
    /// </summary>
    public void Move()
    {
        int num = (int)((double)(this.trackbarA1.Width - this.trackbarA2.Width) * this.value);
        this.slider_location = num;
        this.trackbarA2.Location = new System.Drawing.Point(num, this.trackbarA2.Location.Y);
        this.trackbarA5.Location = this.trackbarA2.Location;
        this.trackbarA3.Size = new System.Drawing.Size(this.slider_location + 7, this.trackbarA3.Height);
        // Each index has its own scale. Index 0 gives 90 to 2520 degrees. Index 1 gives -100 to
        // 100 percent. Index 2 gives 0 to 10. Indexes 8 to 11 give 0 to 200 percent. Indexes 13
        // and 14 give 0 to 9. Every other index gives 0 to 100 percent. The int cast truncates
        // toward zero, so with index 1 a value of 0.004 gives -99.2, shown as "-99%".
        switch (this.index)
        {
            case 0:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 2430.0 + 90.0)) + "°";
                System.GC.KeepAlive(this);
                break;
            case 1:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 200.0 - 100.0)) + "%";
                System.GC.KeepAlive(this);
                break;
            case 2:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 10.0));
                System.GC.KeepAlive(this);
                break;
            case 3:
            case 4:
            case 5:
            case 6:
            case 7:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 100.0)) + "%";
                System.GC.KeepAlive(this);
                break;
            case 8:
            case 9:
            case 10:
            case 11:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 200.0)) + "%";
                System.GC.KeepAlive(this);
                break;
            case 12:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 100.0)) + "%";
                System.GC.KeepAlive(this);
                break;
            case 13:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 9.0));
                System.GC.KeepAlive(this);
                break;
            case 14:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 9.0));
                System.GC.KeepAlive(this);
                break;
            default:
                this.percentage_label.Text = Convert.ToString((int)(this.value * 100.0)) + "%";
                System.GC.KeepAlive(this);
                break;
        }
    }

    /// <summary>
    /// Draws the help bubble: a dark gray background, the default border, and the tooltip text in
    /// light gray, 2 pixels from the left and 1 from the top.
    /// </summary>
    public void OnDraw(object sender, DrawToolTipEventArgs e)
    {
        System.Drawing.Font font = new System.Drawing.Font(familyName: "Source Han Sans SC Normal", emSize: 10f);
        Color color = Color.FromArgb(red:54, green:54, blue:54);    //帮助气泡的背景色是浅深灰色
        ((ToolTip)sender).BackColor = color;    //设置帮助气泡的背景色
        e.DrawBackground(); //绘制提示的背景
        e.DrawBorder(); //绘制提示的边框（如果样式是 OwnerDraw 的话）
        PointF loc = new PointF(2, 1);  //当帮助气泡（帮助气泡的背景色是浅深灰色）出现时，显示帮助内容文本的位置
        e.Graphics.DrawString(e.ToolTipText, font, Brushes.LightGray, loc); //绘制帮助气泡中的帮助内容文本
        System.GC.KeepAlive(this);
    }
}

/// <summary>
/// A label with a child label l that shows Image as an icon at its left, while OnPaint draws the
/// text to the right of it. ForeColor colors the background image and wordcolor colors the text.
/// </summary>
public class MyLabelAP:Label
{
    public Color wordcolor;
    public Label l;

    public MyLabelAP()
    {
        this.wordcolor = Color.White;
        this.l = new Label();
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.AutoSize = false;  //取消Label自适应
        this.BackgroundImageLayout = ImageLayout.Stretch;   //Label控件的背景图设置为自适应
        this.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 10.5f);//字体初始化
        this.Controls.Add(this.l);
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Works like Set(): the label takes the measured text size plus 36 pixels and a height of 34,
    /// and its background is redrawn. Text, Font, ForeColor and Image must be set first, because
    /// later changes do not redraw the background.
    /// </summary>
    public void Set(int x, int y) //根据实际放置对Label进行初始化
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        this.Size = t;
        this.Width = this.Width + 36;
        this.Height = 34;
        Color forecolor = this.ForeColor;
        // The image is built for the current size. Changing the size later leaves the image
        // stretched to fit.
        this.BackgroundImage = Module1.PaintLabelA(4, this.Width, this.Height, forecolor);
        this.l.AutoSize = false;
        this.l.Size = new System.Drawing.Size(20, 20);
        this.l.Location = new Point(8, 6);
        this.l.Image = this.Image;
        System.GC.KeepAlive(this);
    }

    public void Set()
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        this.Size = t;
        this.Width = this.Width + 36;
        this.Height = 34;
        Color forecolor = this.ForeColor;
        this.BackgroundImage = Module1.PaintLabelA(4, this.Width, this.Height, forecolor);
        this.l.AutoSize = false;
        this.l.Size = new Size(20, 20);
        this.l.Location = new Point(8, 6);
        this.l.Image = this.Image;
        System.GC.KeepAlive(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(Text, Font);
        // 17 is half the height of 34, so the text is centered vertically. For example, a text
        // height of 20 gives y 7. x 34 clears the icon, which spans x 8 to 28.
        Point point = new Point(34, 17 - t.Height / 2);
        e.Graphics.DrawString(s: Text, font: Font, brush: new SolidBrush(wordcolor), point: (PointF)point,format: StringFormat.GenericTypographic);
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Same press check as MyLabel.OnMouseDown.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        Form form = FindForm();
        Control focus = MyLabel.SeenFocus(form);
        base.OnMouseDown(e);
        MyLabel.press_moved_focus = MyLabel.SeenFocus(form) != focus;
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        // A press that moved the focus keeps it (see MyLabel).
        if (!MyLabel.press_moved_focus)
        {
            Focus(); //点击后控件获得焦点
        }
    }
}

/// <summary>
/// Like MyLabelAP, but its background comes from PaintLabelB, using penwidth and backcolor as well.
/// It does not override OnMouseDown, so a press on it leaves press_moved_focus unchanged, and its
/// click always takes the focus.
/// </summary>
public class MyLabelBP : Label
{
    public Color wordcolor;
    public Color backcolor;
    public Label l;
    public float penwidth;

    public MyLabelBP()
    {
        this.wordcolor = Color.White;
        this.backcolor = Color.Transparent;
        this.l = new Label();
        this.penwidth = 1f;
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.AutoSize = false;  //取消Label自适应
        this.BackgroundImageLayout = ImageLayout.Stretch;   //Label控件的背景图设置为自适应
        this.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 10.5f);//字体初始化
        this.Controls.Add(this.l);
        System.GC.KeepAlive(this);
    }
    public void Set()
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        this.Size = t;
        this.Width = this.Width + 36;
        this.Height = 34;
        Color forecolor = this.ForeColor;
        this.BackgroundImage = Module1.PaintLabelB(4, penwidth, this.Width, this.Height, forecolor, this.backcolor);
        this.l.AutoSize = false;
        this.l.Size = new Size(20, 20);
        this.l.Location = new Point(8, 6);
        this.l.Image = this.Image;
        System.GC.KeepAlive(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(Text, Font);
        Point point = new Point(34, 17 - t.Height / 2);
        e.Graphics.DrawString(s: Text, font: Font, brush: new SolidBrush(wordcolor), point: (PointF)point,format: StringFormat.GenericTypographic);
        System.GC.KeepAlive(this);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        Focus(); //点击后控件获得焦点
    }
}

/// <summary>
/// Like MyLabelAP, but with a larger 30 by 30 icon at (8, 1). It is 42 pixels wider than its text,
/// and the text starts at x 42.
/// </summary>
public class MyLabelCP : Label
{
    public Color wordcolor;
    public Label l;

    public MyLabelCP()
    {
        this.wordcolor = Color.White;
        this.l = new Label();
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.AutoSize = false;  //取消Label自适应
        this.BackgroundImageLayout = ImageLayout.Stretch;   //Label控件的背景图设置为自适应
        this.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 10.5f);//字体初始化
        this.Controls.Add(this.l);
        System.GC.KeepAlive(this);
    }

    public void Set()
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        this.Size = t;
        this.Width = this.Width + 42;
        this.Height = 34;
        Color forecolor = this.ForeColor;
        this.BackgroundImage = Module1.PaintLabelA(4, this.Width, this.Height, forecolor);
        this.l.AutoSize = false;
        this.l.Size = new System.Drawing.Size(30, 30);
        this.l.Location = new Point(8, 1);
        this.l.Image = this.Image;
        System.GC.KeepAlive(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(Text, Font);
        Point point = new Point(42, 17 - t.Height / 2);
        e.Graphics.DrawString(s: Text, font: Font, brush: new SolidBrush(wordcolor), point: (PointF)point, format: StringFormat.GenericTypographic);
        System.GC.KeepAlive(this);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        Focus(); //点击后控件获得焦点
    }
}

/// <summary>
/// Keeps the size its caller gives it instead of sizing to the text. Set paints the background at
/// the current Width and Height, so it must be called after the label is sized.
/// </summary>
public class MyLabelFixedA : Label
{
    public Color wordcolor;

    public MyLabelFixedA()
    {
        this.wordcolor = Color.White;
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.AutoSize = false;  //取消Label自适应
        this.BackgroundImageLayout = ImageLayout.Stretch;   //Label控件的背景图设置为自适应
        this.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 10.5f);//字体初始化
    }

    public void Set()
    {
        Color forecolor = this.ForeColor;
        this.BackgroundImage = Module1.PaintLabelA(4, this.Width, this.Height, forecolor);
        System.GC.KeepAlive(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        int num = this.Height / 2;
        int num2 = this.Width / 2;
        // Centers the measured text, then shifts it 2 pixels right and 2 up. For example, a 100 by
        // 34 label with 40 by 20 text draws at (32, 5).
        Point point = new Point(num2 - t.Width / 2 + 2, num - t.Height / 2 - 2);
        e.Graphics.DrawString(s: Text, font: Font, brush: new SolidBrush(wordcolor), point: (PointF)point, format: StringFormat.GenericTypographic);
        System.GC.KeepAlive(this);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        Form form = FindForm();
        Control focus = MyLabel.SeenFocus(form);
        base.OnMouseDown(e);
        MyLabel.press_moved_focus = MyLabel.SeenFocus(form) != focus;
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        // A press that moved the focus keeps it (see MyLabel).
        if (!MyLabel.press_moved_focus)
        {
            Focus(); //点击后控件获得焦点
        }
    }
}

/// <summary>
/// Like MyLabelFixedA, but its background comes from PaintLabelB, using radius, penwidth and
/// backcolor, which default to 4, 1 and transparent.
/// </summary>
public class MyLabelFixedB : Label
{
    public Color wordcolor;
    public Color backcolor;
    public float penwidth;
    public int radius;

    public MyLabelFixedB()
    {
        this.wordcolor = Color.White;
        this.backcolor = Color.Transparent;
        this.penwidth = 1f;
        this.radius = 4;
        this.DoubleBuffered = true;
        this.ResizeRedraw = true;
        this.AutoSize = false;  //取消Label自适应
        this.BackgroundImageLayout = ImageLayout.Stretch;   //Label控件的背景图设置为自适应
        this.Font = new System.Drawing.Font(familyName: "Source Han Sans SC Medium", emSize: 10.5f);//字体初始化
    }
    public void Set()
    {
        Color forecolor = this.ForeColor;
        // Uses the current size and fields, so set them before calling.
        this.BackgroundImage = Module1.PaintLabelB(this.radius, this.penwidth, this.Width, this.Height, forecolor, this.backcolor);
        System.GC.KeepAlive(this);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        Size t = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);
        int num = this.Height / 2;
        int num2 = this.Width / 2;
        Point point = new Point(num2 - t.Width / 2 + 2, num - t.Height / 2 - 2);
        e.Graphics.DrawString(s: Text, font: Font, brush: new SolidBrush(wordcolor), point: (PointF)point, format: StringFormat.GenericTypographic);
        System.GC.KeepAlive(this);
    }

    /// <summary>
    /// Same press check as MyLabel.OnMouseDown.
    /// </summary>
    protected override void OnMouseDown(MouseEventArgs e)
    {
        Form form = FindForm();
        Control focus = MyLabel.SeenFocus(form);
        base.OnMouseDown(e);
        MyLabel.press_moved_focus = MyLabel.SeenFocus(form) != focus;
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        // A press that moved the focus keeps it (see MyLabel).
        if (!MyLabel.press_moved_focus)
        {
            Focus(); //点击后控件获得焦点
        }
    }
}
