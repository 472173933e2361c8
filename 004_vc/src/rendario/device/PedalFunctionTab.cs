/*
 * Builds a three-tab header for the general, motor and LED sections on a 476x45 background label,
 * with one text label and one transparent hit area per tab. GetTabSel reports the current
 * selection, which Setup resets to 0, and isLocked reports lockState. Every text label and hit
 * area sends MouseDown to OnButtonMouseDown, so a click anywhere on a tab reaches one handler.
 * Setup creates and adds a new set of controls each time it runs.
 */
using System.Windows.Forms;
using System.Drawing;

namespace rendario.device
{
    public partial class PedalFunctionTab : Panel
    {
        // 0 - 通用
        // 1 - 电机
        // 2 - LED
        int currentTabSel = 0;
        /// <summary>
        /// Read through isLocked; Setup never changes it.
        /// </summary>
        bool lockState = false;
        Label[] tabs = new Label[3];

        Label backPic;
        MyLabel basicTabText;
        MyLabel motorTabText;
        MyLabel ledTabText;
        Label basicTabButton;
        Label motorTabButton;
        Label ledTabButton;

        public int GetTabSel()
        {
            return currentTabSel;
        }

        public bool isLocked()
        {
            return lockState;
        }

        public void Setup()
        {
            currentTabSel = 0;

            // 背景UI
            backPic = new Label();
            // The positions of the child controls below are relative to this label, not to the
            // panel.
            backPic.Size = new Size(476, 45);
            backPic.Location = new Point(0, 0);
            backPic.BackgroundImage = new Bitmap(Application.StartupPath + "/images/Cpedal/tab_basic.png");

            // 通用
            basicTabText = new MyLabel();
            basicTabText.Text = Ct.str[286];
            basicTabText.Size = new Size(80, 30);
            basicTabText.Location = new Point(70, 7);
            basicTabText.AutoSize = false;
            basicTabText.Font = new Font("Source Han Sans SC Medium", 14);
            // Only the first tab's text uses alpha 100 while the other two use 30, which marks tab
            // 0 as selected to match currentTabSel.
            basicTabText.ForeColor = Color.FromArgb(100, Color.White);

            // 电机
            motorTabText = new MyLabel();
            motorTabText.Text = Ct.str[287];
            motorTabText.Size = new Size(80, 30);
            motorTabText.Location = new Point(213, 7);
            motorTabText.AutoSize = false;
            motorTabText.Font = new Font("Source Han Sans SC Medium", 14);
            motorTabText.ForeColor = Color.FromArgb(30, Color.White);

            // LED
            ledTabText = new MyLabel();
            ledTabText.Text = Ct.str[288];
            ledTabText.Size = new Size(80, 30);
            ledTabText.Location = new Point(357, 7);
            ledTabText.AutoSize = false;
            ledTabText.Font = new Font("Source Han Sans SC Medium", 14);
            ledTabText.ForeColor = Color.FromArgb(30, Color.White);

            // 通用
            basicTabButton = new Label();
            basicTabButton.AutoSize = false;
            basicTabButton.Size = new Size(120, 40);
            // The hit areas are 120x40 at X = 19, 168 and 317, 149 apart; the first spans 19 to
            // 139 and overlaps its text label at 70 to 150.
            basicTabButton.Location = new Point(19, 4);
            basicTabButton.BackColor = Color.Transparent;

            // 电机
            motorTabButton = new Label();
            motorTabButton.AutoSize = false;
            motorTabButton.Size = new Size(120, 40);
            motorTabButton.Location = new Point(168, 4);
            motorTabButton.BackColor = Color.Transparent;

            // LED
            ledTabButton = new Label();
            ledTabButton.AutoSize = false;
            ledTabButton.Size = new Size(120, 40);
            ledTabButton.Location = new Point(317, 4);
            ledTabButton.BackColor = Color.Transparent;

            // The text labels are added before the hit areas, so they sit earlier in the child
            // collection and draw in front where the two overlap.
            backPic.Controls.Add(basicTabText);
            backPic.Controls.Add(motorTabText);
            backPic.Controls.Add(ledTabText);
            backPic.Controls.Add(basicTabButton);
            backPic.Controls.Add(motorTabButton);
            backPic.Controls.Add(ledTabButton);

            basicTabText.MouseDown += OnButtonMouseDown;
            motorTabText.MouseDown += OnButtonMouseDown;
            ledTabText.MouseDown += OnButtonMouseDown;
            basicTabButton.MouseDown += OnButtonMouseDown;
            motorTabButton.MouseDown += OnButtonMouseDown;
            ledTabButton.MouseDown += OnButtonMouseDown;

            this.Controls.Add(backPic);
        }
    }
}
