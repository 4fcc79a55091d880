/*
 * Two actions register themselves with the selection service when constructed. The after-move
 * action resets AutoRayActor, the auto router and the two once-per-operation flags; the cancel
 * action also clears the design's batch action pool.
 */
using ZenbeNex.Controller;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Etc;

namespace CircuitDesignPresentor.Controller {
    public class CircuitAfterMoveThinker : IMouseAction {
        private readonly ISelectionService _svc;
        public CircuitAfterMoveThinker(ISelectionService svc) {
            this._svc = svc;
            // Registers itself in the constructor, so creating the object is enough to install it.
            _svc.AfterMoveMouseAction = this;
            // The flags start cleared so the first operation is not seen as already run.
            CircuitAppSettings.OnceExecutedWireBodyMove = false;
            CircuitAppSettings.OnceExecutedAutoRoute = false;
        }
        public void Do(MouseEventArgs e) {
            AutoRayActor.InitAll();
            LayoutAlgorithm.AutoRouter.InitAll();
            CircuitAppSettings.OnceExecutedWireBodyMove = false;
            CircuitAppSettings.OnceExecutedAutoRoute = false;
        }
    }

    /// <summary>
    /// 図形Controlの停止により行う処理を実装します。
    /// </summary>
    public class CircuitAppCancelAction : ICadAction {
        private readonly ICircuitDesign _design;
        public CircuitAppCancelAction(ICircuitDesign design) {
            _design = design;
            _design.Presentor.SelectionService.CancelAction = this;
        }
        /// <summary>
        /// Clears pending batch actions before resetting the router and ray actor.
        /// </summary>
        public void Do() {
            _design.BatchActionPool.ClearAll();
            LayoutAlgorithm.AutoRouter.InitAll();
            AutoRayActor.InitAll();
        }
    }
}
