/*
 * Contract for setting a control's foreground color in table-layout and bottom-panel areas.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ProjectSystem
{
    public interface IStageControl
    {
        void TableLayoutForeColor(Control ctrl, Color color);
        void BottomPanelForeColor(Control ctrl, Color color);
    }
}
