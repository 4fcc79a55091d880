/*
 * Sets the shared segment-freeze flag once per mouse move. It registers itself as the selection
 * service's per-move mouse action and raises the flag whenever any segment-constraint controller
 * is triggered, which segment and table controllers check.
 */
using ZenbeNex.Controller;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Controller
{
    public class SegmentConstaintActor : IMouseAction
    {
        private readonly ISelectionService m_svc;
        public SegmentConstaintActor(ISelectionService svc)
        {
            m_svc = svc;
            svc.EachMoveMouseAction = this;
        }
        /// <summary>
        /// The flag is cleared first and set again on the first triggered ISegmentConstraint found.
        /// It stays false when no controller implements the interface.
        /// </summary>
        public void Do(MouseEventArgs e)
        {
            HarnessControlAgent.FreezeSegmentConstraint = false;
            foreach(var fc in m_svc.FigureControllers.Values)
            {
                var dc = fc as ISegmentConstraint;
                if(dc != null)
                {
                    if(dc.Triggered)
                    {
                        HarnessControlAgent.FreezeSegmentConstraint = true;
                        break;
                    }
                }
            }
        }
    }
}
