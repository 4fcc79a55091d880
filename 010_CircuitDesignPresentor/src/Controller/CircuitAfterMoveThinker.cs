/*
 * Registers itself as the selection service's after-move mouse action and clears the once-executed
 * wire-move and auto-route flags. On each call it resets the auto-ray and auto-router state and
 * clears those flags again.
 */
using System.Windows.Forms;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Etc;
using CircuitDesignPackage;
using LayoutAlgorithm;

namespace CircuitDesignPresentor.Controller
{
    public class CircuitAfterMoveThinker : IMouseAction
    {
        readonly ISelectionService _svc;

        public CircuitAfterMoveThinker(ISelectionService svc)
        {
            _svc = svc;
            _svc.AfterMoveMouseAction = this;

            CircuitAppSettings.OnceExecutedWireBodyMove = false;
            CircuitAppSettings.OnceExecutedAutoRoute = false;
        }

        public void Do(MouseEventArgs e)
        {
            AutoRayActor.InitAll();
            LayoutAlgorithm.AutoRouter.InitAll();

            CircuitAppSettings.OnceExecutedWireBodyMove = false;
            CircuitAppSettings.OnceExecutedAutoRoute = false;
        }
    }
}
