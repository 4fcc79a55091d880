/*
 * Controls a symbol figure that follows other items. A press on its body enables a move, each
 * mouse move shifts the ghost by the one-tick grid offset, and Redraw highlights the figure with
 * the selection pen. For relation setup, it walks the symbol's schematic connection and hands each
 * glue element of each glue point to CircuitControlAgent, which attaches the matching wire segment
 * controllers.
 */
using System.Windows.Forms;

using System.Drawing;

using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)

using CommPackage;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Update.SizeChange;

using Connectivity = CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// 심볼에 대한 컨트롤러
    /// </summary>
    public class FollowSymbolController : BaseCircuitController
    {
        public FollowSymbolController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
        }

        #region For Design
        /// <summary>
        /// 다음의 객체에 대한 컨트롤러를 찾아내어 서로 연관시킴
        /// Symbol --> WireSegment
        /// </summary>
        public override void SetRelationControllers()
        {
            SetWireSegmentController();
        }
        #endregion
        #region For Event
        public override void OnKeyDown(KeyEventArgs e)
        {
        }
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            this.Initialize();
            if (IsNotSizeControlling)
            {
                // Body movement is only enabled when the press hits the figure and no size control
                // is active.
                if (HitTest(e.X, e.Y)) CanBodyMove = true;
            }
        }
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                // The ghost is moved on every mouse move event; there is no grid-tick or freeze
                // check here.
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
            }
        }
        public override void OnMouseUp(MouseEventArgs e)
        {
            if (!TotalGridMovement) return;
            if (!IsValidMove) { }
        }
        public override void Redraw(Graphics graphics)
        {
            this.Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);
        }
        #endregion

        /// <summary>
        /// Connected된 WireSegment들의 컨트롤러들을 set한다.
        /// 해당 Controller 구하기
        /// 1) 1차적으로 Schm을 검색해서 구한다.
        /// 2) Schm이 없는 Segment는 NullFigureController를 준다.
        /// </summary>
        private bool SetWireSegmentController()
        {
            // Stops with false when the figure is not a CompoundFigure, has no schematic
            // connection, or has no glue points. SetRelationControllers ignores this result.
            CompoundFigure box = Figure as CompoundFigure;
            if (box == null) return false;
            // The connection is looked up by the compound figure's UniqueName.
            Connectivity.SchmConn schmConn = FindQueries.Schm(_design, box.UniqueName);
            if (schmConn == null) return false;
            if (schmConn.GluePoints.Count == 0) return false;
            foreach (GluePoint gluepoint in schmConn.GluePoints)
            {
                foreach (GlueElement glueElement in gluepoint.Glueiers)
                {
                    CircuitControlAgent.AddOtherWireSegmentController(_design, this, glueElement);
                }
            }
            return true;
        }
    }
}
