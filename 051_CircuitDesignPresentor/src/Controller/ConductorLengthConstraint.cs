/*
 * Assigns itself to the selection service's EachMoveMouseAction while it is being constructed.
 */
using ZenbeNex.Controller;
using System.Windows.Forms;
namespace CircuitDesignPresentor.Controller
{
    public class ConductorLengthConstraint : IMouseAction
    {
        private readonly ISelectionService _svc;

        public ConductorLengthConstraint(ISelectionService svc)
        {
            _svc = svc;
            // Installed from the constructor, so creating the object is enough; svc must not be
            // null or this line throws.
            _svc.EachMoveMouseAction = this;
        }

        public void Do(MouseEventArgs e)
        {

        }
        private bool SegmentAreZero(double x1, double y1, double x2, double y2, double tor)
        {
            var dispx = System.Math.Abs(x1 - x2);
            var dispy = System.Math.Abs(y1 - y2);
            var dist = dispx + dispy;
            if (dist < tor) return true;
            return false;
        }
    }
}
