/*
 * A double-buffered header panel shows a device's icon, name and version, plus a connection
 * indicator with a mode icon and text. Callers set the image, name and version through the setters
 * and call Setup, which places six labels in a row, adds them and starts in the not-connected
 * state. SetConnectionState then lays the row out again for the given state and swaps the
 * indicator image and mode text. It also stores the state for GetConnectionState and repaints.
 */
using System.Windows.Forms;
using System.Drawing;

namespace rendario.device
{
    public class DeviceTitleBar : Panel
    {
        /// <summary>
        /// Holds the last state passed to SetConnectionState; Setup sets it to CS_NONE.
        /// </summary>
        ConnectState m_ConnectState;
        Label m_DeviceIcon = new Label();
        Label m_DeviceName = new Label();
        Label m_DeviceVersion = new Label();
        Label m_ConnectModeIndicator = new Label();
        Label m_ConnectModeIcon = new Label();
        Label m_ConnectModeText = new Label();

        public DeviceTitleBar() : base()
        {
            // 解决闪烁问题
            this.DoubleBuffered = true;
            this.ResizeRedraw = true;
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }

        public void SetDeviceImage(string img_path)
        {
            // Loads the image from disk on every call; the Bitmap constructor throws if the file
            // cannot be opened.
            m_DeviceIcon.BackgroundImage = new Bitmap(img_path);
        }
        public void SetDeviceName(string name)
        {
            m_DeviceName.Text = name;
        }
        public void SetDeviceVersion(string version)
        {
            m_DeviceVersion.Text = version;
        }

        public void Setup()
        {

            this.BackColor = Color.Transparent;

            m_DeviceIcon.Location = new Point(15, 0);
            m_DeviceIcon.Size = new Size(48, 48);
            m_DeviceIcon.AutoSize = false;
            m_DeviceIcon.BackgroundImageLayout = ImageLayout.Center;

            // 设备名称
            m_DeviceName.Left = m_DeviceIcon.Left + 50;
            m_DeviceName.Top = 14;
            m_DeviceName.AutoSize = true;
            m_DeviceName.Font = new Font("Source Han Sans SC Medium", 10.5f);
            m_DeviceName.ForeColor = Color.White;

            // 设备版本
            m_DeviceVersion.Left = m_DeviceName.Left + 60;
            m_DeviceVersion.Top = 14;
            m_DeviceVersion.AutoSize = true;
            m_DeviceVersion.Font = new Font("Source Han Sans SC Medium", 10.5f);
            m_DeviceVersion.ForeColor = Color.White;

            // 连接状态指示灯
            m_ConnectModeIndicator.Left = m_DeviceVersion.Left + 60;
            m_ConnectModeIndicator.Top = 14;
            m_ConnectModeIndicator.Size = new Size(20, 20);
            m_ConnectModeIndicator.AutoSize = false;
            m_ConnectModeIndicator.BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
            m_ConnectModeIndicator.AutoSize = false;
            m_ConnectModeIndicator.BackgroundImageLayout = ImageLayout.Center;

            // 通信模式图标
            m_ConnectModeIcon.Left = m_ConnectModeIndicator.Left + 25;
            m_ConnectModeIcon.Top = 0;
            m_ConnectModeIcon.AutoSize = false;
            m_ConnectModeIcon.Size = new Size(20, 48);
            m_ConnectModeIcon.BackgroundImageLayout = ImageLayout.Center;
            m_ConnectModeIcon.BackgroundImage = new Bitmap(Application.StartupPath + "/images/ConnectBase.png");

            // 通信模式文本
            m_ConnectModeText.Left = m_ConnectModeIcon.Left + 25;
            m_ConnectModeText.Top = 14;
            m_ConnectModeText.AutoSize = true;
            m_ConnectModeText.Font = new Font("Source Han Sans SC Medium", 10.5f);
            m_ConnectModeText.ForeColor = Color.White;
            m_ConnectModeText.Text = Ct.str[21];

            this.Controls.Add(m_DeviceIcon);
            this.Controls.Add(m_DeviceName);
            this.Controls.Add(m_DeviceVersion);
            this.Controls.Add(m_ConnectModeIndicator);
            this.Controls.Add(m_ConnectModeIcon);
            this.Controls.Add(m_ConnectModeText);
            // The positions set above are then overwritten by the shorter not-connected layout.
            SetConnectionState(ConnectState.CS_NONE);
        }

        public void SetConnectionState(ConnectState state)
        {
            switch(state)
            {
                // 未连接
                case ConnectState.CS_NONE:
                    // With the version and mode icon hidden, the indicator moves into the
                    // version's slot and the text follows 25 pixels after it, for example at 125
                    // and 150 when the name starts at 65.
                    m_ConnectModeIndicator.Left = m_DeviceName.Left + 60;
                    m_ConnectModeText.Left = m_ConnectModeIndicator.Left + 25;
                    m_DeviceVersion.Hide();
                    m_ConnectModeIcon.Hide();
                    m_ConnectModeIndicator.BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_red.png");
                    m_ConnectModeText.Text = Ct.str[21];
                    m_ConnectModeText.ForeColor = Color.Gray;
                    break;

                // 编辑模式
                case ConnectState.CS_EDIT:
                    // Each connected state rebuilds the row from the name outward, undoing the
                    // CS_NONE layout; a name at 65 gives the version 125, indicator 185, icon 210
                    // and text 235.
                    m_DeviceVersion.Left = m_DeviceName.Left + 60;
                    m_ConnectModeIndicator.Left = m_DeviceVersion.Left + 60;
                    m_ConnectModeIcon.Left = m_ConnectModeIndicator.Left + 25;
                    m_ConnectModeText.Left = m_ConnectModeIcon.Left + 25;
                    m_DeviceVersion.Show();
                    m_ConnectModeIcon.Show();
                    m_ConnectModeIndicator.BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
                    m_ConnectModeIcon.BackgroundImage = new Bitmap(Application.StartupPath + "/images/ConnectBase.png");
                    m_ConnectModeText.Text = Ct.str[271];
                    m_ConnectModeText.ForeColor = Color.White;
                    break;

                // 直连
                case ConnectState.CS_PC:
                    // Same layout as CS_EDIT; only the mode icon image and the text differ.
                    m_DeviceVersion.Left = m_DeviceName.Left + 60;
                    m_ConnectModeIndicator.Left = m_DeviceVersion.Left + 60;
                    m_ConnectModeIcon.Left = m_ConnectModeIndicator.Left + 25;
                    m_ConnectModeText.Left = m_ConnectModeIcon.Left + 25;
                    m_DeviceVersion.Show();
                    m_ConnectModeIcon.Show();
                    m_ConnectModeIndicator.BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
                    m_ConnectModeIcon.BackgroundImage = new Bitmap(Application.StartupPath + "/images/ConnectPC.png");
                    m_ConnectModeText.Text = Ct.str[272];
                    m_ConnectModeText.ForeColor = Color.White;
                    break;

                // 体验
                case ConnectState.CS_DEMO:
                    // The mode icon stays hidden here, so the text takes its place 25 pixels after
                    // the indicator, at 210 when the name starts at 65.
                    m_DeviceVersion.Left = m_DeviceName.Left + 60;
                    m_ConnectModeIndicator.Left = m_DeviceVersion.Left + 60;
                    m_ConnectModeText.Left = m_ConnectModeIndicator.Left + 25;
                    m_DeviceVersion.Show();
                    m_ConnectModeIcon.Hide();
                    m_ConnectModeIndicator.BackgroundImage = new Bitmap(Application.StartupPath + "/images/state_icon_green.png");
                    m_ConnectModeText.Text = Ct.str[60];
                    m_ConnectModeText.ForeColor = Color.White;
                    break;

            }
            // A state with no matching case leaves the layout as it was, but it is still stored
            // and repainted.
            m_ConnectState = state;
            Refresh();
        }

        public ConnectState GetConnectionState()
        {
            return m_ConnectState;
        }

        /// <summary>
        /// The base handler is not called, so MouseClick subscribers on this panel are not raised
        /// and the click only takes focus.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            Focus();
        }
    }
}
