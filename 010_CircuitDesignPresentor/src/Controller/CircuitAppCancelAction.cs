/*
 * Registers itself as the selection service's cancel action when it is built. Do clears the
 * design's batch action pool and reinitialises the auto router and auto ray actor.
 */
using ZenbeNex;
using ZenbeNex.Controller;

using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Symbol.Commands; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
	public class CircuitAppCancelAction : ICadAction
	{
		private readonly ICircuitDesign _design;

		public CircuitAppCancelAction(ICircuitDesign design )
		{
			_design = design;
			// Building this object replaces whatever cancel action the selection service held.
			_design.Presentor.SelectionService.CancelAction = this;
		}

		public void Do()
		{
			_design.BatchActionPool.ClearAll();
			LayoutAlgorithm.AutoRouter.InitAll();
            Etc.AutoRayActor.InitAll();
		}
	}
}
