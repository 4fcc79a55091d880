/*
 * Controls an indicator figure that is matched to a detector in the schematic connectivity. On
 * each initialisation, it follows the detector's child sections to their child wires and collects
 * the wire figures that exist. Redraw draws those wires with the collision pen next to the
 * indicator's highlight. A press on the body enables a move, and the ghost follows the one-tick
 * grid offset. A valid grid move on mouse up asks the batch action pool to regenerate the
 * detector's ghost segments.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;

using GuiLabs.Undo;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using ZenbeNex.Util;

using CommPackage;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Update.SizeChange;

using Connectivity = CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// Control 'Indicator'  
    /// </summary>
    public class IndicatorController : BaseCircuitController
    {
        /// <summary>
        /// Wire figures related to the indicator through detector sections; they are drawn with the
        /// collision pen in Redraw.
        /// </summary>
        private List<IFigure> _relationfigs ;
        public IndicatorController(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            _relationfigs = new List<IFigure>();
        }

        #region For Design
        public override void SetRelationControllers()
        {
        }
        /// <summary>
        /// Runs on every mouse down, so the related wire list is recomputed for each press.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // 인디케이터  <-->  detector
            Connectivity.SchmConn schmConn = FindQueries.Schm(_design, Figure);
            if (!schmConn.ExistMatchs) return;
            // Only the first match key is used as the detector id.
            string detectorId = schmConn.MatchIds.Keys.First() ;
            Connectivity.SchmConn detectorSchmConn = FindQueries.Schm(_design, detectorId) ;
            // Returning here, or on no matches above, leaves the list from the previous Initialize
            // in place, because it is only replaced below.
            if (!detectorSchmConn.ExistChilds) return ;
            _relationfigs = new List<IFigure>() ;
            foreach (string sectionId in detectorSchmConn.ChildIds.Keys)
            {
                Connectivity.SchmConn sectionSchmConn = FindQueries.Schm(_design, sectionId) ;
                // A section id without a schematic connection is skipped.
                if(sectionSchmConn == null)
                {
                }
                else
                {
                    if (!sectionSchmConn.ExistChilds)
                    {
                        continue;
                    }
                    foreach (string wireId in sectionSchmConn.ChildIds.Keys)
                    {
                        // Wires are looked up in the WireSegmentDirection layer. Ids with no
                        // figure there are simply not added.
                        IFigure relatedWire = CircuitFindHelper.FindFigure(_design, wireId,CircuitLayerCategory.WireSegmentDirection) ;
                        if (relatedWire != null) _relationfigs.Add(relatedWire) ;
                    }
                }
            }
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
                if (HitTest(e.X, e.Y))
                {
                    CanBodyMove = true;
                }
            }
        }
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (CanBodyMove)
            {
                if (CircuitControlAgent.FreezeSegmentPointMove) return;
                _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
                _ghostFigure.SetBoundBoxes();
            }
            else _design.Presentor.View.UpdateDynamicView();
        }
        public override void OnMouseUp(MouseEventArgs e)
        {
            if (!TotalGridMovement) return;
            if (!IsValidMove) return;
            // Reached only after a valid move that crossed the grid.
            IndicatorActive();
        }
        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _selectPen);
            if (IsControllingTriggered)
            {
                _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen);
            }
            if(_relationfigs != null)
            {
                foreach(IFigure fig in _relationfigs)
                    fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _collisionPen);
            }
        }
        #endregion

        /// <summary>
        /// 인디케이터의 Grid 위치와 관계된 구간의 배선을 Grid에 맞춘다.        
        /// </summary>
        private void IndicatorActive()
        {
            string key = Figure.UniqueName;
            // The connection is looked up by UniqueName here, while Initialize passes the figure
            // itself.
            Connectivity.SchmConn SchmConnectivity = FindQueries.Schm(_design, key);

            // Takes the first match's key, as Initialize does; with no matches nothing is done.
            if (!SchmConnectivity.ExistMatchs) return;
            string detectorId = SchmConnectivity.MatchIds.Keys.First();

            // Only a regeneration request for the detector is queued here; the wires themselves
            // are not changed.
            _design.BatchActionPool.AddIndicatorReGenGhostSegment(detectorId);
        }

    }
}
