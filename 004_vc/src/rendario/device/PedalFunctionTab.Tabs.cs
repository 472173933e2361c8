using System.Windows.Forms;
using System.Drawing;

namespace rendario.device
{
    public partial class PedalFunctionTab
    {
        /// <summary>
        /// Selects the tab whose text or button was pressed, marks it with alpha 100 (the others 30)
        /// and shows the matching P1000 view.
        /// </summary>
        private void OnButtonMouseDown(object sender, MouseEventArgs e)
        {
            if (lockState)
                return;

            if (sender == basicTabText || sender == basicTabButton)
                currentTabSel = 0;
            else if (sender == motorTabText || sender == motorTabButton)
                currentTabSel = 1;
            else if (sender == ledTabText || sender == ledTabButton)
                currentTabSel = 2;

            basicTabText.ForeColor = Color.FromArgb(currentTabSel == 0 ? 100 : 30, Color.White);
            motorTabText.ForeColor = Color.FromArgb(currentTabSel == 1 ? 100 : 30, Color.White);
            ledTabText.ForeColor = Color.FromArgb(currentTabSel == 2 ? 100 : 30, Color.White);

            PedalContent[] contents = { PedalContent.p1000, PedalContent.p1000_motor, PedalContent.p1000_light };
            Cpedal_panel.ShowContent(contents[currentTabSel]);
        }
    }
}
