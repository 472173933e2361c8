/*
 * Builds the configuration header: a tab strip with Cloud and Local tabs, and below it the cloud
 * and local configuration bars, both placed at (0, 42) inside the strip. Set must run after parent
 * and location are assigned, because it adds the strip to parent at that location. It also creates
 * both bars, which rely on the strip already having a parent. The tab handlers swap the strip's
 * background image and record the choice in local_selected. They also show or hide the cloud bar
 * and the header of its preset combo box. The local view is revealed only by hiding the cloud bar;
 * the local bar is never shown or hidden here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

public class CconfigurationD {
    // 主要的, 包含云端和本地
    public Control parent = new Control();
    // 标签栏Panel
    public MyPanel @base = new MyPanel();
    // 位置
    public Point location = new Point();

    public MyPanel base1 = new MyPanel();

    public MyPanel base2 = new MyPanel();

    public MyLabelAP cloudb = new MyLabelAP();

    public MyLabelAP localb = new MyLabelAP();

    public CconfigurationD_cloud configurationD_cloud = new CconfigurationD_cloud();

    public CconfigurationD_local configurationD_local = new CconfigurationD_local();

    // The Local tab is selected: a connect that shows the cloud bar hides it again.
    public bool local_selected;

    public void Set(bool login,String[] args) {

        parent.Controls.Add(@base);
        @base.Size = new Size(842, 100);
        @base.Location = location;
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/CconfigurationD/base1.png");

        #region 标签面板
        #region 云端面板
        @base.Controls.Add(cloudb);
        cloudb.Location = new Point(10, 4);
        cloudb.Text = Ct.str[92];
        cloudb.Image = new Bitmap(Application.StartupPath + @"/images/cloud_icon.png");
        cloudb.ForeColor = Color.FromArgb(0, 255, 255, 255);
        cloudb.Set();
        // Both the tab control and its inner label l are subscribed, so a press anywhere on the
        // tab switches views.
        cloudb.MouseDown += OnCloud;
        cloudb.l.MouseDown += OnCloud;
        #endregion

        #region 本地Panel
        @base.Controls.Add(localb);
        localb.Location = new Point(155, 4);
        localb.Text = Ct.str[93];
        localb.Image = new Bitmap(Application.StartupPath + @"/images/local_icon.png");
        localb.ForeColor = Color.FromArgb(0, 255, 255, 255);
        localb.Set();
        localb.MouseDown += OnLocal;
        localb.l.MouseDown += OnLocal;
        #endregion
        #endregion

        #region 配置栏
        configurationD_cloud.location = new Point(0, 42);
        // The bars are parented to the strip, not to parent; the cloud bar later reparents its
        // drop-down list to the strip's own parent.
        configurationD_cloud.parent = @base;
        configurationD_cloud.Set(login,args);
        
        configurationD_local.location = new Point(0, 42);
        configurationD_local.parent = @base;
        configurationD_local.Set();
        #endregion

        // Without a login, the cloud preset header stays hidden until OnCloud runs.
        if (login == false) {
            configurationD_cloud.confgs.itemA.@base.Hide();
        }
    }

    /// <summary>
    /// 显示云端界面
    /// </summary>
    public void OnCloud(object sender, MouseEventArgs e) {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/CconfigurationD/base1.png");
        local_selected = false;
        configurationD_cloud.@base.Show();

        // Visible is false when l1 or any of its parents is hidden, so if Set hid the login panel
        // base1 (logged in), the preset header is shown, otherwise it is hidden.
        if (configurationD_cloud.l1.Visible == true) {
            configurationD_cloud.confgs.itemA.@base.Hide();
        }
        else {
            configurationD_cloud.confgs.itemA.@base.Show();
        } 
        
        
        // Repaints so the new background image appears at once.
        @base.Refresh();
    }

    /// <summary>
    /// 显示本地界面
    /// </summary>
    public void OnLocal(object sender, MouseEventArgs e) {
        @base.BackgroundImage = new Bitmap(Application.StartupPath + @"/images/CconfigurationD/base2.png");
        local_selected = true;
        
        // The preset header is hidden separately because it is not a child of the cloud bar's
        // @base.
        configurationD_cloud.@base.Hide();
        configurationD_cloud.confgs.itemA.@base.Hide();
        
        @base.Refresh();
    }

}
