/*
 * Builds a hidden overlay showing a firmware information page and animates it on and off the
 * screen. Set must run first: it creates the overlay (`@base`), the page (`base1`) parked just
 * past the parent's right edge, a side panel (`base2`), the labels, the buttons and the channel
 * control, and wires their mouse events. ShowStatus takes a screenshot under the parent as a
 * frozen backdrop, then darkens it step by step while sliding `base1` left into view. A mouse-down
 * on the backdrop, on `base2` or on the close button runs OnMouseDown, which plays the reverse
 * slide and hides everything. `l`, `updateb`, `stateb` and `setchannel` are static, so every
 * instance shares them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public partial class CfirmwareA
{
	public Control parent = new Control();
	public MyPictureBox @base = new MyPictureBox();
	public MyPanel base1 = new MyPanel();
	public MyPanel base2 = new MyPanel();
	/// <summary>
	/// `location` places the overlay inside `parent`. `form_location` is the screen point that
	/// ShowStatus measures its screenshot from, so it must be set before ShowStatus runs.
	/// </summary>
	public Point location;
	public Point form_location;
	public static Csetchannel setchannel = new Csetchannel();
	
	public MyPanel closeb = new MyPanel();
	/// <summary>
	/// The array is static, so each call to Set replaces the labels that every instance sees.
	/// </summary>
	public static MyLabel[] l;
	public MyLabelAP factoryb = new MyLabelAP();
	public static MyLabelAP updateb = new MyLabelAP();
	public MyLabelBP manual_updateb = new MyLabelBP();
	public static MyLabelAP stateb = new MyLabelAP();
	
	public void Set()
	{
        //pictureBox1
        parent.Controls.Add(@base);
        @base.Location = location;
        // The overlay leaves the top 32 pixels of the parent uncovered. ShowStatus captures the
        // same region by using the same 32-pixel offset.
        @base.Size = new Size(parent.Width,parent.Height - 32);
        @base.MouseDown += new MouseEventHandler(OnMouseDown);
        @base.Controls.Add(base1);
        @base.Controls.Add(base2);
		@base.Hide();
		
		//base2
		base2.Location = new Point(310, base1.Top);
		base2.Size = new Size(241,668);
		base2.BackgroundImage = new Bitmap(Application.StartupPath + "/images/CfirmwareA/base2.png");
		base2.MouseDown += new MouseEventHandler(OnMouseDown);
		base2.Hide();
		
		//base1
		base1.Location = new Point(parent.Width,0 );
		base1.Size = new Size(657,668);
		base1.BackgroundImage = new Bitmap(Application.StartupPath + "/images/CfirmwareA/base1.png");
		base1.Controls.Add(closeb);
		closeb.Location = new Point(596,11);
		closeb.Size = new Size(43,43);
		closeb.MouseDown += new MouseEventHandler(OnMouseDown);
		
		// Index layout: 0 is the title, 1–3 are section headings, 4–9 are field captions ending in
		// a colon, 10–15 are the matching values, and 16–17 are small notes.
		l = new MyLabel[18];
		for(int i=0;i<18;i++) 
        {
            l[i] = new MyLabel();
            l[i].AutoSize = true;
            base1.Controls.Add(l[i]);
        }
        l[0].ForeColor = Color.White;
        l[0].Font = new Font("Source Han Sans SC Medium", 13.5F);
        l[0].Text = Ct.str[117];
        l[0].Location = new Point(61,22);
        
        for(int i=1;i<4;i++) 
        {
            l[i].ForeColor = Color.White;
            l[i].Font = new Font("Source Han Sans SC Medium", 12F);
        }
        l[1].Text = Ct.str[118];
        l[2].Text = Ct.str[119];
        l[3].Text = Ct.str[120];
        l[1].Location = new Point(61,104);
	    l[2].Location = new Point(61,282);
	    l[3].Location = new Point(61,421);
	    
	    for(int i=4;i<10;i++) 
        {
            l[i].ForeColor = Color.FromArgb(179,255,255,255);
            l[i].Font = new Font("Source Han Sans SC Normal", 10.5F);
        }
	    l[4].Text = Ct.str[121] + ":";
	    l[5].Text = Ct.str[122] + ":";
	    l[6].Text = Ct.str[123] + ":";
	    l[7].Text = Ct.str[124] + ":";
	    l[8].Text = Ct.str[125] + ":";
	    l[9].Text = Ct.str[126] + ":";
	   
	    l[4].Location = new Point(30,145);
	    l[5].Location = new Point(30,172);
	    l[6].Location = new Point(30,321);
	    l[7].Location = new Point(30,348);
	    l[8].Location = new Point(30,460);
	    l[9].Location = new Point(30,488);
	    for(int i=10;i<16;i++) 
        {
            l[i].ForeColor = Color.White;
            l[i].Font = new Font("Source Han Sans SC Normal", 10.5F);
            // Value label i pairs with caption i−6, so 10 pairs with 4 and 15 pairs with 9. Each
            // value sits 20 px right of its caption on the same row, which depends on the
            // caption's text and position being set above.
            int j = i - 6;
            l[i].Location = new Point(l[j].Right + 20,l[j].Top);
        }
        l[15].ForeColor = Color.Red;
        l[10].Text = "V3520";
        l[11].Text = "Alpha Mini";
        l[12].Text = "48V";
	    l[13].Text = Ct.str[127];
	    l[14].Text = "V3520";
	    l[15].Text = "V159";
        for(int i=16;i<18;i++) 
        {
            l[i].Font = new Font("Source Han Sans SC Normal", 9F);
        }
        l[16].ForeColor = Color.FromArgb(153,255,255,255);
        l[17].ForeColor = Color.FromArgb(94,255,255,255);
        l[16].Text = Ct.str[128];
        l[17].Text = Ct.str[129];
        // The note follows the third heading and is nudged 2 px down to align with it.
        l[16].Location = new Point(l[3].Right + 20,l[3].Top + 2);
        
        // The label is right-aligned 30 px from the page's right edge, using its own width once
        // its text is set.
        l[17].Location = new Point(base1.Width - (30 + l[17].Width),632);
        
        //factoryb
        base1.Controls.Add(factoryb);
        factoryb.Location = new Point(30,208);
        factoryb.Text = Ct.str[130];
        factoryb.wordcolor = Color.FromArgb(178,255,255,255);
        factoryb.ForeColor = Color.FromArgb(26,255,255,255);
        factoryb.Image = new Bitmap(Application.StartupPath + "/images/CfirmwareA/factoryreset.png");
        factoryb.Set();
        
        //updateb
        base1.Controls.Add(updateb);
        updateb.Text = Ct.str[131];
        updateb.Location = new Point(30,530);
        updateb.ForeColor = Color.Red;
        updateb.Image = new Bitmap(Application.StartupPath + "/images/CfirmwareA/update_icon.png");
        updateb.Set();
        
        //manual_updateb
        base1.Controls.Add(manual_updateb);
        manual_updateb.Text = Ct.str[132];
        manual_updateb.Location = new Point(updateb.Right + 30,530);
        manual_updateb.wordcolor = Color.Red;
        manual_updateb.ForeColor = Color.Red;
        manual_updateb.backcolor =  Color.FromArgb(0,255,255,255);
        manual_updateb.BackColor =  Color.FromArgb(0,255,255,255);
        manual_updateb.Image = new Bitmap(Application.StartupPath + "/images/CfirmwareA/manual_update_icon.png");
        manual_updateb.Set();
        
        //stateb
        base1.Controls.Add(stateb);
        stateb.Text = Ct.str[133];
        // The status badge sits just right of the second section heading.
        stateb.Location = new Point(l[2].Right + 10,l[2].Top + 1);
        stateb.wordcolor = Color.Green;
        stateb.ForeColor =  Color.FromArgb(0,255,255,255);
        stateb.Image = new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
        stateb.Set();
        
        
        
        // Each button's handlers are attached both to the button and to its inner `l` label, so a
        // press on the text counts the same as a press on the button.
        factoryb.MouseDown += new MouseEventHandler(FactoryDown);
        factoryb.l.MouseDown += new MouseEventHandler(FactoryDown);
        factoryb.MouseUp += new MouseEventHandler(Factory);
        factoryb.l.MouseUp += new MouseEventHandler(Factory);
        updateb.MouseDown += new MouseEventHandler(Update);
        updateb.l.MouseDown += new MouseEventHandler(Update);
        manual_updateb.MouseDown += new MouseEventHandler(UpdateManual);
        manual_updateb.l.MouseDown += new MouseEventHandler(UpdateManual);
        l[17].MouseDown += new MouseEventHandler(DownloadFirmware);
        
        // The channel control is a child of `base1`, so it slides in and out with the page.
        setchannel.parent = base1;
        setchannel.location = new Point(385,430);
		setchannel.Set();
	}
	
	/// <summary>
	/// `opacity` is the final darkness as a fraction and `time` is the number of animation steps.
	/// The alpha reaches opacity×255, so an opacity above 1 gives Color.FromArgb an out-of-range
	/// alpha. If time ≤ 0 the loop is skipped: the page stays off-screen and only `base2` appears.
	/// </summary>
	public void ShowStatus(double opacity,double time)
    { 
    	double a,int1;
		Graphics graphics1;
		Bitmap bitmap1;
		Bitmap bitmap = new Bitmap(parent.Width,parent.Height - 32);
		Graphics graphics = Graphics.FromImage(bitmap);
		Size size = new Size(parent.Width,parent.Height - 32);
		Point poi1 = new Point(0,0);
		Point poi = new Point(form_location.X,form_location.Y + 32);
		// The backdrop is a snapshot of the screen under the parent, starting 32 px below
		// `form_location`, matching the region the overlay covers.
		graphics.CopyFromScreen(poi,poi1,size);
		
		@base.BackgroundImage = bitmap;
		
		bitmap1 = new Bitmap(parent.Width,parent.Height - 32);
		graphics1 = Graphics.FromImage(bitmap1);
		graphics1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
		int1 = 0;//设置初始时间为0
		a = 0;//设置初始透明度为0

		// Example: opacity 0.5 and time 10 give an alpha step of 0.05, so the dark layer reaches
		// alpha (int)(0.5×255) = 127.
		double y = opacity / time;//设置透明度渐变的量
		// Example: a 657 px wide page and time 10 give 65.2 px per step. Each step truncates the
		// new X, so the page actually travels slightly more than 652 px.
		double x = (base1.Width -5) / time;//设置base1位移渐变的量
		
		@base.Show();//显示窗口
		@base.BringToFront();//调至窗口对象上层
		if(0 < time)
		{
			do 
			{
				// Every step repaints synchronously on the UI thread, so the animation's speed
				// depends on how long each paint takes.
				@base.Refresh();
				a = y + a;
				Color y4 = Color.FromArgb((int)(a * 255), 0, 0, 0);
				graphics1.Clear(y4);
				base1.Location = new Point((int)(base1.Location.X - x),base1.Location.Y);
				@base.Image = bitmap1;
				int1 = int1 + 1;
			}while (int1 < time);
		}
		// The side panel appears only after the slide finishes.
		base2.Show();
		@base.Refresh();
    }
    
	/// <summary>
	/// Fades out in a fixed 5 steps: alpha falls from about 0.4×255 toward 0 while the page moves
	/// back to the right.
	/// </summary>
	public void OnMouseDown(object sender,System.Windows.Forms.MouseEventArgs e)
	{
		Bitmap bitmap;
		Graphics graphics;
		bitmap = new Bitmap(parent.Width,parent.Height - 32);
		graphics = Graphics.FromImage(bitmap);
		graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
		double a;
		double int1;
		//定义一个数用于渐变计数
		int1 = 0;
		//定义透明颜色的渐变幅度
		a = 0.5;
		
		// This is integer division, so a 657 px page moves 652/5 = 130 px per step, 650 px in
		// total.
		double x = (base1.Width - 5) / 5;//以5为底，设置base1位移渐变的量
		base2.Hide();
		do 
		{
			@base.Refresh();
			a = a - 0.1;
			Color y4 = Color.FromArgb((int)(a * 255), 0, 0, 0);
			graphics.Clear(y4);
			base1.Location = new Point((int)(base1.Location.X + x),base1.Location.Y);
			@base.Image = bitmap;
			int1 = int1 + 1;
		}while (int1 < 5);
		
		// Snaps the page back to its exact parked position, because the stepped moves do not add
		// up to the full distance.
		base1.Location = new Point(parent.Width,0 );
		@base.Hide();
		@base.SendToBack();
		parent.Refresh();
    }
    
	public void Update(Object sender, MouseEventArgs e)
	{
		// The update dialog opens only while the button's word colour is White; any other colour
		// leaves the press with no effect.
		if(updateb.wordcolor != Color.White)
		{
			return;
		}
		
		Cupdate_form cupdate = new Cupdate_form("Motor");
		// The cast requires the parent's own parent to be a Form, which becomes the owner the
		// dialog is shown against.
		Form f_form = ((Form)parent.Parent);
		cupdate.Show_Cupdate_form(f_form);
		cupdate.ShowDialog();
	}
	
	public void UpdateManual(Object sender, MouseEventArgs e)
	{
		Cmanual_form cmanual = new Cmanual_form("Motor");
		Form f_form = ((Form)parent.Parent);
		cmanual.Show_Cmanual_form(f_form);
		cmanual.ShowDialog();
	}
	
	public void FactoryDown(Object sender, MouseEventArgs e)
	{
		// Gives the pressed look by raising the background alpha to 100; Set is called again to
		// apply it.
		factoryb.ForeColor = Color.FromArgb(100,255,255,255);
		factoryb.Set();
		factoryb.Refresh();
	}
	
	public void DownloadFirmware(Object sender, MouseEventArgs e)
	{
		// Opens the string at index 218 through the shell; without a shell handler for URLs (Mono),
		// xdg-open opens it.
		try
		{
			System.Diagnostics.Process.Start(Ct.str[218]);
		}
		catch (System.ComponentModel.Win32Exception)
		{
			System.Diagnostics.Process.Start("xdg-open", Ct.str[218]);
		}
	}
}
