/*
 * Controller for a selected splice figure that the user drags on the grid. A mouse down on the
 * figure arms body movement, and mouse moves shift a ghost copy by one grid tick at a time. Mouse
 * up commits the move as a grid action, queues moves for the follow-up text on the ModelNumber02
 * layer, and asks for the linked outer connectivity's ghost segment to be regenerated.
 * SetRelationControllers registers the related pin controllers and saves the ghost controller
 * figure.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.View.Draw; (no file declares this namespace)
// using Lemonade.Geometry.Intersection; (no file declares this namespace)
using CircuitDesignPackage;
// using CircuitDesignPresentor.Controller.Links; (no file declares this namespace)
// using CircuitDesignPresentor.Symbol; (no file declares this namespace)
// using CircuitDesignPresentor.Symbol.Entity; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Action;
// using CircuitDesignPackage.Action; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPresentor.UndoAction; (no file declares this namespace)
// using CircuitDesignPresentor.Device; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPresentor.Operator; (no file declares this namespace)

namespace CircuitDesignPresentor.Controller
{
    public class SpliceTypeController : BaseCircuitController
    {
        /// <summary>
        /// Real entity type of the splice, found through the entity whose schematic id is the
        /// figure's unique name.
        /// </summary>
        EntityType realType;
        public SpliceTypeController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            SpliceEntity entity = FindQueries.EntityBySchmId<SpliceEntity>(_design, Figure.UniqueName);
            realType = EntityPack.GetRealType(entity);
        }

        public override void SetRelationControllers()
        {
            //先把各個 PinGhostController 存下來。
            CircuitControlAgent.SetSpliceToPinController(_design, this, Figure);
            SaveGhostControlFigure();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            #region * PRE-CHECK *
            Initialize();
            // Body movement is armed only when size control is not active, so a press cannot start
            // both.
            if (!IsNotSizeControlling) return; 
            #endregion

            if (HitTest(e.X, e.Y))
                CanBodyMove = true;
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                // While segment point movement is frozen, the ghost stays where it is.
                if (CircuitControlAgent.FreezeSegmentPointMove)
                    return;
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                _ghostFigure.SetBoundBoxes();
                if (TickGridMovement)
                    Etc.AutoRayActor.Do(_ghostFigure, CanBodyMove);
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Nothing is committed unless grid movement was reported and the new position passes
            // IsValidMove.
            if (!TotalGridMovement) 
                return;

            if (!IsValidMove)
                return;

            AddGridAction();
            IndicatorActive();
            AddFollowTxtMoveActionsByMove(CircuitLayerCategory.ModelNumber02Layer);
        }

        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, _view.ViewHandler, _selectPen);

            if (IsControllingTriggered)
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);
        }

        /// <summary>
        /// Follows the first inner match of this splice's schematic connectivity to an outer
        /// connectivity, then queues regeneration of the ghost segment for that outer's first match
        /// id. It is skipped when there is no inner match, the outer is not found, or the outer is
        /// selected and has its own controller.
        /// </summary>
        private void IndicatorActive()
        {
            SchmConn cvty = FindQueries.Schm(_design, _figure.UniqueName);
            if (cvty.InnerMatchIds.Count == 0)
                return;
            string outerCvtyId = cvty.InnerMatchIds.First().Value;
            SchmConn outerCvty = FindQueries.Schm(_design, outerCvtyId);
            if (outerCvty == null)
                return;
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(outerCvtyId))
                return;
            _design.BatchActionPool.AddIndicatorReGenGhostSegment(outerCvty.MatchIds.First().Value, null, null);
        }
    }
}
