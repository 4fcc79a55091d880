/*
 * Controls figures of category -8000 as draggable items on the design view. Mouse down over the
 * figure starts a body move. Each mouse move shifts a ghost copy and stretches a dotted guide line
 * from the parent segment's center to the ghost's center. Mouse up queues move actions for the
 * figure and its child figures by the ghost's center offset. Figures of any other category only
 * get the selection highlight. Initialize, which runs at every mouse down, resets the ghost to the
 * figure's boxes, so each drag starts from the figure's current place.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class SubConnectorController : BaseCircuitController
    {
        private readonly Brush m_highlightBrush;
        public bool CanShowGuideLine { get; set; }
        public bool CanSelfMove { get; set; }
        /// <summary>
        /// Dotted line whose start is set in the constructor at the parent segment's center and
        /// whose end follows the ghost during a drag; it is drawn only when CanShowGuideLine is
        /// true.
        /// </summary>
        private SegmentFigure m_guideSegment;

        public SubConnectorController(ICircuitDesign design, ZenbeNex.IFigure figure)
            : base(design, figure)
        {
            // The shared brush is recoloured to the style's highlight color; the Debug.Assert
            // expects the factory to hand back a SolidBrush.
            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            var sb = m_highlightBrush as SolidBrush;
            Debug.Assert(sb != null, "sb != null");
            sb.Color = GraphicsStyle.HighlightBrushColor;
            _selectPen = new Pen(Color.FromArgb(200, Color.SpringGreen), 4f);
            _ghostPen = new Pen(Color.YellowGreen);
            m_guideSegment = new SegmentFigure();
            m_guideSegment.StrokeStyle.DashStyle = DashStyle.Dot;

            // Only category -8000 gets a guide start point and the two move flags; for other
            // categories both flags stay false, and the mouse-down and mouse-up handlers return
            // early.
            if (Figure.Category == -8000)
            {
                var wireLayerHandler = CircuitDesignPackage.AppHelper.GetLayer(design, MfgLayerCategory.Wire);
                var schm = FindQueries.Schm(design, Figure.UniqueName);
                // The parent segment is looked up on the wire layer by the schema's ParentId; if
                // the layer, schema or segment is missing, the guide's start point is not set.
                var segment = (wireLayerHandler != null && schm != null) ? wireLayerHandler.FindFigure(schm.ParentId) : null;
                if (segment != null)
                {
                    //设置GuideSegment属性
                    m_guideSegment.X1 = segment.FitBox.CenterX;
                    m_guideSegment.Y1 = segment.FitBox.CenterY;
                }
                CanShowGuideLine = true;
                CanSelfMove = true;
            }
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            if (Figure.Category != -8000)
                return;
            // No body move starts while a size handle is being dragged.
            if (!IsNotSizeControlling) return;
            if (Figure.HitTest(hitInfo, _view.ViewHandler))
                CanBodyMove = true;
        }

        public override void OnKeyDown(KeyEventArgs e)
        {

        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;
            if (CanBodyMove)
            {
                if (!CanSelfMove) return;
                // Each move event shifts the ghost by one tick's logical offset from the selection
                // service; the real figure stays put until mouse up.
                var oneMovingOffset = _selService.FigureMoveOffset;
                _ghostFigure.Move(CanSelfMove ? oneMovingOffset.OneTickLogicalMovement : oneMovingOffset.OneTickGridLogicalMovement);
                if (CanShowGuideLine)
                {
                    m_guideSegment.X2 = _ghostFigure.FitBox.CenterX;
                    m_guideSegment.Y2 = _ghostFigure.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            if (Figure.Category != -8000)
                return;
            // The figure is moved by the difference between the ghost's and the figure's centers,
            // e.g. ghost center (12, 5) over figure center (10, 5) gives a move of (2, 0); child
            // figures get the same offset so their text labels follow the connector.
            if (CanAddAction)
            {
                //子Connector文本标注跟随主Connector
                var offsetObject = _selService.FigureMoveOffset;
                var vector = CanSelfMove ? offsetObject.TotalLogicalMovement : offsetObject.TotalGridLogicalMovement;
                Vector2D moveVector = new Vector2D(vector.X, vector.Y);
                double offsetCenterX = GhostFigure.FitBox.CenterX - Figure.FitBox.CenterX;
                double offsetCenterY = GhostFigure.FitBox.CenterY- Figure.FitBox.CenterY;
                MoveAction moveCommand = new MoveAction(Figure, new Vector2D(offsetCenterX, offsetCenterY));
                // The actions are queued on the selection service's AfterMouseUpActions list
                // rather than run here.
                _selService.AfterMouseUpActions.Add(moveCommand);

                var connectorRelativeFigures = MFGHelper.GetChildFigures(_design, Figure.UniqueName);
                foreach (var relFig in connectorRelativeFigures)
                {
                    // The figure itself is skipped if GetChildFigures returns it, so it is not
                    // queued for a second move.
                    if (relFig.UniqueName == Figure.UniqueName) continue;
                    MoveAction moveCommand2 = new MoveAction(relFig, new Vector2D(offsetCenterX, offsetCenterY));
                    _selService.AfterMouseUpActions.Add(moveCommand2);
                }
            }
        }

        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, _view.ViewHandler, _selectPen, m_highlightBrush);  //被選中的元件會發亮
            // The ghost and the guide line are drawn only while a control action is under way, and
            // only for category -8000.
            if (IsControllingTriggered) //拖曳線條
            {
                if (Figure.Category != -8000)
                    return;
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _selectPen, m_highlightBrush);
                if (CanShowGuideLine)
                {
                    m_guideSegment.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
                }
            }
        }

        /// <summary>
        /// After the base reset, the figure's fit and visible boxes are copied onto the ghost so a
        /// drag starts from the figure's current place.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            _ghostFigure.FitBox.Set(Figure.FitBox);
            _ghostFigure.VisibleBox.Set(Figure.VisibleBox);
        }
    }
}
