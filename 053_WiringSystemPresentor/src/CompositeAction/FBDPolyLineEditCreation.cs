/*
 * Wraps placement of an edited polyline figure as a composite with one undoable step that adds the
 * figure to the Others layer and passes along the design's selection service. No model object is
 * created or changed; only the figure is added.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using ZenbeNex.Command;
using ZenbeNex;
using WiringSystem.Model.Topology;
using Lemonade.Core;
using ZenbeNex.Controller;
using WiringSystem.Presentor.Helper;
// using ZenbeNex.Utility; (no file declares this namespace)


namespace WiringSystem.Presentor.CompositeAction
{
	public class FBDPolyLineEditCreation : CompositeAction
	{
		IFigure m_polyFigure = null;
		public FBDPolyLineEditCreation(IHarnessDesign design, IFigure polyFigure) : base(design)
		{
			this.m_polyFigure = polyFigure;
		}
		public override IEnumerable<AbstractAction> ExecutionItems
		{
			get
			{
				List<AbstractAction> actions = new List<AbstractAction>();

				ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
				CreateFigureOnLayerAction cfa = new CreateFigureOnLayerAction(this.m_polyFigure, otherLayer, m_design.Presentor.SelectionService);
				actions.Add(cfa);
				return actions;
				
			}
		}
	}
}
