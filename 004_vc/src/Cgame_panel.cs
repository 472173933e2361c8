using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The games page: title, "Manually add game", the card area (box scrolls list_base, which holds
/// the cards) and, when no game is listed, the empty-state texts with the Steam button.
/// </summary>
public class Cgame_panel
{
    /// <summary>
    /// Static because the static ShowEmpty needs the page's controls.
    /// </summary>
    public static MyPanel @base = new MyPanel();
    public Control parent = new Control();
    public Point location = new Point(100, 32);

    public MyLabel[] l;
    public MyLabelFixedA addb = new MyLabelFixedA();
    public static MyLabelFixedA steamb = new MyLabelFixedA();
    public MyPanel box = new MyPanel();
    public MyPanel list_base = new MyPanel();

    /// <summary>
    /// Starts empty, so ShowEmpty before Set shows no text and keeps the Steam button hidden.
    /// </summary>
    static MyLabel[] empty = new MyLabel[0];

    public void Set()
    {
        parent.Controls.Add(@base);
        @base.Location = location;
        @base.Size = new Size(1100, 668);
        @base.BackColor = Color.FromArgb(0, 255, 255, 255);

        l = new MyLabel[3];
        for (int i = 0; i < 3; i++)
        {
            l[i] = new MyLabel();
            l[i].AutoSize = true;
            l[i].BackColor = Color.FromArgb(0, 255, 255, 255);
            @base.Controls.Add(l[i]);
        }
        //标题
        l[0].Text = Ct.str[54];
        l[0].Font = new Font("Source Han Sans SC Medium", 15.75f);
        l[0].Location = new Point(20, 24);

        //手动添加游戏
        @base.Controls.Add(addb);
        addb.Text = Ct.str[58];
        addb.ForeColor = Color.Red;
        addb.Size = new Size(200, 34);
        // Right-aligned, 20 px from the base's right edge.
        addb.Location = new Point(@base.Width - 20 - addb.Width, 20);
        addb.Set();
        addb.MouseDown += AddGame;

        //卡片区域
        @base.Controls.Add(box);
        box.Location = new Point(10, 70);
        box.Size = new Size(1090, 598);
        box.AutoScroll = true;
        box.Controls.Add(list_base);
        list_base.Location = new Point(0, 0);
        list_base.Width = 1080;
        list_base.BackColor = Color.FromArgb(0, 255, 255, 255);

        //没有游戏时
        l[1].Text = Ct.str[56];
        l[2].Text = Ct.str[57];
        for (int i = 1; i < 3; i++)
        {
            l[i].Font = new Font("Source Han Sans SC Normal", 13.5f);
            l[i].ForeColor = Color.FromArgb(155, 255, 255, 255);
            // Text and Font are set first so the AutoSize width used for centring is the final
            // one.
            l[i].Location = new Point(@base.Width / 2 - l[i].Width / 2, 230 + (i - 1) * 36);
        }
        empty = new MyLabel[] { l[1], l[2] };
        @base.Controls.Add(steamb);
        // Added after the card area, which would cover it.
        steamb.BringToFront();
        steamb.Text = Ct.str[59];
        steamb.ForeColor = Color.Red;
        steamb.Size = new Size(240, 36);
        steamb.Location = new Point(@base.Width / 2 - steamb.Width / 2, 330);
        steamb.Set();
        steamb.MouseDown += GoToSteam;

        // The parent has to be set before Update so the cards are built inside list_base.
        Cgame_list.parent = list_base;
        Cgame_list.Update();
    }

    public static void ShowEmpty(bool show)
    {
        foreach (MyLabel label in empty)
            label.Visible = show;
        // The button shows only after Set has filled the empty-state labels.
        steamb.Visible = show && empty.Length != 0;
    }

    public void AddGame(object sender, MouseEventArgs e)
    {
        // The flag is static, so it is cleared first; otherwise an earlier add would add the game
        // again.
        Cadd_game_form.add = false;
        Cadd_game_form form = new Cadd_game_form();
        form.Show_Cadd_game_form(@base.FindForm());
        form.ShowDialog();
        if (Cadd_game_form.add)
        {
            Cgame_list.Add(Cadd_game_form.l[6].Text, Cadd_game_form.l[3].Text);
        }
    }

    public void GoToSteam(object sender, MouseEventArgs e)
    {
        Cgame_card.Launch("steam://open/games");
    }
}
