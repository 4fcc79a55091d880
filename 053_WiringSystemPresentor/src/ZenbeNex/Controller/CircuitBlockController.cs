/*
 * Handles mouse-driven moving of a circuit block figure in a harness design. The constructor
 * starts the block with no guide line and grid-stepped movement. SetRelationControllers then
 * switches to free movement and, when the block's parent in a one-to-one relation is not selected,
 * stretches a guide segment from the owner figure's center to the block's center. Mouse down arms
 * body moving on a hit, mouse move shifts a ghost figure and drags the guide's end with it, and
 * mouse up queues a MoveAction for the selection service to run after release.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
// using ZenbeNex.Controller.SizeController; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Controller;
using System.Drawing;
using ZenbeNex.Command;
using GuiLabs.Undo;
// using ZenbeNex.Editor.Presentor.Event; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
// using Lemonade.Diagrams.QueryCad; (no file declares this namespace)
using ZenbeNex;

namespace ZenbeNex.Controller
{
    public class CircuitBlockController : BaseHarnessController
    {
        #region Field Define

        /// <summary>
        /// Fill brush taken from GraphicsFactory by id; Redraw uses it for both the block and its
        /// ghost.
        /// </summary>
        private readonly Brush m_highlightBrush;
        /// <summary>
        /// Same figure handed to the base constructor, kept here so Redraw can paint the real
        /// block.
        /// </summary>
        private readonly IFigure m_circuitBlockFigure;

        #endregion // Field End

        #region Constructor Define

        public CircuitBlockController(IHarnessDesign design, IFigure figure)
            : base(design, figure)
        {
            m_circuitBlockFigure = figure;
            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            
            SolidBrush brush = m_highlightBrush as SolidBrush;
            // Defaults until SetRelationControllers runs: no guide segment, and movement snapped
            // to the grid.
            CanShowGuideLine = false;

            CanSelfMove = false;
        }

        #endregion // Constructor End

        #region Properties Define

        /// <summary>
        /// if the circuit block is connected to the a figure,display the connected line.
        /// </summary>
        bool CanShowGuideLine { get; set; }

        /// <summary>
        /// if true, the block moves freely; otherwise it moves on the grid.
        /// </summary>
        bool CanSelfMove { get; set; }

        #endregion // Property End

        #region IController Member

        public override void SetRelationControllers()
        {
            // Set for every block once relations are set, whether or not a relation exists, so
            // grid movement applies only before this call.
            CanSelfMove = true;

            Lemonade.Core.IRelationContainer container = m_design.RelationContainer;

            // Relations are keyed by the figure's unique name; ParentRelationId is the name later
            // searched for across layers.
            if (container.OneToOneRelations.ContainsKey(Figure.UniqueName))
            {
                Lemonade.Core.IOneToOneRelation relation = container.OneToOneRelations[Figure.UniqueName];
                string conId = relation.ParentRelationId;

                // The guide line is turned on only when the parent is not part of the current
                // selection.
                if (AppHelper.NotSelected(m_selService, conId))
                {
                    CanShowGuideLine = true;
                    CanSelfMove = true;
                    IFigure  owerFigure =GetOwnerFigure(conId);
 
                    // No layer holds the owner, so the guide flag stays on but this method leaves
                    // the segment's endpoints as they were.
                    if(owerFigure == null)
                       return;

                    Debug.Assert(owerFigure != null);
                    // Start point is the owner's center and end point the block's center;
                    // OnMouseMove later moves only the end point.
                    m_guideSegment.X1 = owerFigure.FitBox.CenterX;
                    m_guideSegment.Y1 = owerFigure.FitBox.CenterY;
                    m_guideSegment.X2 = Figure.FitBox.CenterX;
                    m_guideSegment.Y2 = Figure.FitBox.CenterY;
                }
            }
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {            
            Initialize();
            if (IsNotSizeControlling)
            {
                // Body moving is armed only when no size control is active and the press actually
                // hits the figure.
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            
        }
        /// <summary>
        /// moves the ghost figure and updates the guide line.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered)
                return;

           if (CanBodyMove)
           { 
                IFigureMoveOffset offset = m_selService.FigureMoveOffset;
                // Each tick uses the free offset or the grid offset; once SetRelationControllers
                // has run, the free offset is taken.
                m_ghostFigure.Move(CanSelfMove ? offset.OneTickLogicalMovement : offset.OneTickGridLogicalMovement);
                if (CanShowGuideLine)
                {
                    // Only the end follows the ghost, so the line stays anchored at the owner's
                    // center while dragging.
                    m_guideSegment.X2 = m_ghostFigure.FitBox.CenterX;
                    m_guideSegment.Y2 = m_ghostFigure.FitBox.CenterY;    
                }

            }
        }

        /// <summary>
        /// queues the move action of the figure.
        /// </summary>
        /// <param name="e"></param>
        public override void OnMouseUp(MouseEventArgs e)
        {
            // The action is only queued, not executed; the cached controller for this figure is
            // dropped so a new one is built for the moved figure.
            if (CanAddAction)
            {
                IFigureMoveOffset offset = m_selService.FigureMoveOffset;

                if (CanSelfMove)
                {
                   
                    Vector2D totalMovement =  offset.TotalLogicalMovement;
                    MoveAction action = new MoveAction(this.Figure, new Vector2D(totalMovement));
                    m_design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(Figure.UniqueName);

                    Debug.Assert(m_figureContainer != null);
                    m_selService.AfterMouseUpActions.Add(action);
                }
                else
                {
                   
                    Vector2D totalMovement = offset.TotalGridLogicalMovement;
                    MoveAction action = new MoveAction(this.Figure, new Vector2D(totalMovement));
                    m_design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(Figure.UniqueName);

                    Debug.Assert(m_figureContainer != null);
                    m_selService.AfterMouseUpActions.Add(action);
                }
            }
        }

        public override void Redraw(Graphics graphics)
        {
            // The block is always painted; the ghost and guide appear only while a control is
            // triggered.
            m_circuitBlockFigure.HighlightDraw(graphics, m_view.ViewHandler, m_blockPen, m_highlightBrush);
            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);

                if (CanShowGuideLine)
                {
                    // Drawn with the link pen and no fill brush.
                    m_guideSegment.HighlightDraw(graphics, m_view.ViewHandler, m_linkPen, null);
                }
            }
        }

         private IFigure GetOwnerFigure(string parentConnectionId)
         {
                        
            // Layers are tried in the enum's declaration order; the first layer holding a figure
            // with this name wins, and null comes back when none does.
            Array enumValues =   System.Enum.GetValues(typeof(HarnessLayerType));
            foreach(object type in enumValues)
            {
               
                ILayer layer = AppHelper.GetLayer(m_design,(HarnessLayerType)type );
                if(layer != null)
                {
                    IFigure figure = layer.FindFigure(parentConnectionId);
                    if(figure != null)
                    return figure;
                }
            }
            return null;
        }
        #endregion
    }
}
