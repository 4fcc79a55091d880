/*
 * Drives moving a splice figure with the mouse. The constructor caches the splice entity's real
 * type. SetRelationControllers attaches the related pin and wire controllers and then saves the
 * ghost control figure. Mouse down re-initializes and arms a body move only on a hit outside size
 * control. Mouse move shifts the ghost by grid ticks. Mouse up commits the grid move, requests an
 * indicator regeneration for a matched splice and queues follow-text moves.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CircuitDesignPresentor.Etc;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ZenbeNex;
using ZenbeNex.View;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Controller
{
  public class SpliceTypeController : BaseCircuitController
  {
    EntityType realType;

    public SpliceTypeController(ICircuitDesign design, IFigure figure)
      : base(design, figure)
    {
      var spliceEnt = FindQueries.EntityBySchmId<SpliceEntity>(_design, Figure.UniqueName);
      realType = spliceEnt.GetRealType();
    }

    public override void SetRelationControllers()
    {
      // Splice 택대에 대한 Pin, Wire 의 연계 관계를 설정해준다.
      CircuitControlAgent.SetSpliceToPinController(_design, this, _figure);

      SaveGhostControlFigure();
    }

    public override void OnKeyDown(KeyEventArgs e)
    {
    }

    public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
    {
      Initialize();

      if (IsNotSizeControlling)
      {
        // 몸체가 히트된 경우..
        if (HitTest(e.X, e.Y)) CanBodyMove = true;
      }
    }

    public override void OnMouseMove(MouseEventArgs e)
    {
      if (CanBodyMove)
      {
        // While segment point moves are frozen, the ghost is not moved and no automatic ray is
        // drawn.
        if (CircuitControlAgent.FreezeSegmentPointMove)
          return;

        _ghostFigure.Move(_selService.FigureMoveOffset.OneTickGridLogicalMovement);
        _ghostFigure.SetBoundBoxes();

        if (TickGridMovement)
          AutoRayActor.Do(_ghostFigure, CanBodyMove);
      }
    }

    public override void OnMouseUp(MouseEventArgs e)
    {
      // Both checks must pass. If the move covers no whole grid step or is invalid, no actions are
      // queued.
      if (!TotalGridMovement) return;
      if (!IsValidMove) return;

      AddGridAction();

      IndicatorActive();

      AddFollowTxtMoveActionsByMove(CircuitLayerCategory.ModelNumber02Layer);
    }

    public override void Redraw(Graphics graphics)
    {
      _figure.HighlightDraw(graphics, _view.ViewHandler, _selectPen, null);
      if (IsControllingTriggered)
        _ghostFigure.HighlightDraw(graphics, _view.ViewHandler, _ghostPen, null);
    }

    /// <summary>
    /// Only the first inner match is followed. Nothing is queued when the figure has no inner
    /// match, when the partner schematic is missing, or when the partner already has a controller
    /// in the current selection.
    /// </summary>
    private void IndicatorActive()
    {
      var schm = FindQueries.Schm(_design, _figure.UniqueName);

      if (schm.InnerMatchIds.Count == 0)
        return;

      var otherId = schm.InnerMatchIds.First().Value;

      var otherSchm = FindQueries.Schm(_design, otherId);
      if (otherSchm == null)
        return;

      if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(otherId))
        return;

      // The ghost segment regeneration is keyed by the partner's first MatchIds value, not by the
      // partner's own id.
      _design.BatchActionPool.AddIndicatorReGenGhostSegment(otherSchm.MatchIds.First().Value, null, null);
    }
  }
}
