/*
 * Drives a two-step pick on the canvas and then places a figure at the picked node and segment.
 * The constructor installs a highlight picking tool on the node layer; its collision handler
 * stores the node figure and installs a second tool on the segment layer. The segment handler
 * stores the segment figure, restores selection mode, runs CCNodeWithSegmentCreation with the
 * stored figure and gaps, and re-renders the view. Each picking step starts only when
 * GetSingleSelectedFigure returns null for its category.
 */
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using WiringSystem.Presentor.CreationTool;
using GuiLabs.Undo;
using ZenbeNex.Command;
using Lemonade.Core.Action;
using Lemonade.Core;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CCNodeWithSegmentInfo
    {
        #region Property

        private IHarnessDesign _design;
        private IFigure _figure;
        private IFigure _nodeF = null;
        private IFigure _segF = null;
        private double _angleGap;
        private double _yGap;

        #endregion Property

        #region Constructor

        public CCNodeWithSegmentInfo(IHarnessDesign design, IFigure figure, double angleGap, double yGap)
        {
            _design = design;
            _figure = figure;
            _angleGap = angleGap;
            _yGap = yGap;
            NodeCollisionChk();
        }

        #endregion Constructor

        #region Methods
        private void NodeCollisionChk()
        {
            var selfF = _design.Presentor.SelectionService.GetSingleSelectedFigure(1027); 
            if (selfF == null)
            {
                // The tool becomes the presenter's controller before the handler is attached, so
                // picks go to it from then on.
                var tool = new HilightPickingTool3(_design, HarnessLayerType.Node, "CircuitCheck Input Tool");
                _design.Presentor.Controller = tool;
                tool.CollisionOccured += AddNodeOccured;
            }
        }

        private void SegCollisionChk()
        {
            var selfF = _design.Presentor.SelectionService.GetSingleSelectedFigure(1030); 
            if (selfF == null)
            {
                var tool = new HilightPickingTool3(_design, HarnessLayerType.Segment, "CircuitCheck Input Tool");
                _design.Presentor.Controller = tool;
                tool.CollisionOccured += AddSegOccured;
            }
        }

        private void AddNodeOccured(ICollisionChecker collcheck)
        {
            _nodeF = collcheck.CollisionFigure;
            // A pick with no figure ends here, and segment picking is not started.
            if (_nodeF == null)
                return;

            if (_nodeF != null)
                SegCollisionChk();
        }

        private void AddSegOccured(ICollisionChecker collcheck)
        {
            _segF = collcheck.CollisionFigure;
            if (_segF == null)
                return;

            // Selection mode comes back before the creation runs, whether or not the action adds
            // anything.
            _design.Presentor.View.RestoreSelectionMode();
            
            if (_nodeF != null && _segF != null)
            {
                // Built without a list, so the creation collects its actions in a list of its own.
                var act = new CCNodeWithSegmentCreation(_design, _figure, _nodeF, _segF, _angleGap, _yGap);
                act.Execute();
                _design.Presentor.View.RenderAll(true);
            }
        }
        #endregion
    }
}
