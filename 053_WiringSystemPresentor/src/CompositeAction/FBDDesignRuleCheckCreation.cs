/*
 * Marks the figures found by a design rule check with coloured circles, returned as create actions
 * so the marks can be undone together. Node figures get a fixed-size lime green circle, connector
 * figures a red one and figures in the not-circuit-check-jig map a yellow one. Every circle is
 * centred on the marked figure's box, and only the map values are used, never the keys.
 */
using System.Collections.Generic;
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDDesignRuleCheckCreation:CompositeAction
    {
        /// <summary>
        /// Each map's values are the figures to mark; the constructor takes nodes, connectors and
        /// then the not-circuit-check-jig map, an order different from these fields.
        /// </summary>
        private Dictionary<string, IFigure> _connMap;
        private Dictionary<string, IFigure> _nodeMap;
        private Dictionary<string, IFigure> _ncjMap;

        public FBDDesignRuleCheckCreation(IHarnessDesign design,
                                        Dictionary<string, IFigure> nodeMap,
                                        Dictionary<string, IFigure> connMap,
                                        Dictionary<string, IFigure> notCircuitCheckJigMap)
            : base(design)
        {
            _nodeMap = nodeMap;
            _connMap = connMap;
            _ncjMap = notCircuitCheckJigMap;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                IFigureContainer figureContainer = m_design.Presentor.FigureContainer;
                ISelectionService selectionService = m_design.Presentor.SelectionService;
                foreach (var node in _nodeMap)
                {
                    PointD point = new PointD(node.Value.FitBox.CenterX, node.Value.FitBox.CenterY);
                    // Node marks always have radius 12, whatever the size of the node figure.
                    var circle = new CircleFigure(point, 12);
                    circle.StrokeColor = Color.LimeGreen;
                    circle.StrokeThickness = 15f;
                    var cmAction = new CreateFigureAction(circle, figureContainer, selectionService);
                    actions.Add(cmAction);
                }
                foreach (var conn in _connMap)
                {
                    // Connector marks are sized from the figure: a box 30 wide gives radius 15 + 5
                    // = 20, so the circle clears the figure's left and right sides by 5.
                    double radiu = conn.Value.FitBox.Width / 2;
                    PointD point = new PointD(conn.Value.FitBox.CenterX, conn.Value.FitBox.CenterY);
                    var circle = new CircleFigure(point, radiu+5);
                    circle.StrokeColor = Color.Red;
                    circle.StrokeThickness = 15f;
                    var cmAction = new CreateFigureAction(circle, figureContainer, selectionService);
                    actions.Add(cmAction);
                }
                foreach (var ncj in _ncjMap)
                {
                    // Sized the same way as the connector marks; only the colour differs.
                    double radiu = ncj.Value.FitBox.Width / 2;
                    PointD point = new PointD(ncj.Value.FitBox.CenterX, ncj.Value.FitBox.CenterY);
                    var circle = new CircleFigure(point, radiu + 5);
                    circle.StrokeColor = Color.Yellow;
                    circle.StrokeThickness = 15f;
                    var cmAction = new CreateFigureAction(circle, figureContainer, selectionService);
                    actions.Add(cmAction);
                }
                return actions;
            }
        }
    }
}
