/*
 * Interactive tool that drags one end of a manufacturing segment, fitting its length to steps of
 * OneStepLength, and commits the result as undoable actions. The constructor finds the node glued
 * at the chosen end and the branch reached from it. Init then fills _lcis with original/copy pairs
 * for those nodes, segments and their attached figures. Each mouse move runs UpdateBranch, which
 * reshapes the ghost segment _lengthenSegment, rebuilds the length label _lenBFF and shifts every
 * copy by the offset of the moved end; Redraw paints them. A left click records the segment
 * entity, its texts and all copies in one transaction, and refreshes the manufacturing map only
 * when the length changed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex.Controller;
using ZenbeNex;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using ZenbeNex.Command;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Drawing;

namespace CircuitDesignPresentor.Edit.MFG
{
  public class ChangeSegmentLengthTool : CreateHarnessTool, IController
  {
    /// <summary>
    /// Step used for the length checks, for fitting the moved end and for snapping the displayed
    /// length.
    /// </summary>
    private const double OneStepLength = 5.0;
    private SegmentFigure _lengthenSegment = new SegmentFigure(0, 0, 0, 0);
    private readonly string _segmentId;
    private SimpleMoveOffset _smo = new SimpleMoveOffset();
    private SchmConn _segmentSchm;
    private SchmConn _nodeSchm;

    /// <summary>
    /// Mouse point in CAD coordinates. After each accepted move it is replaced by the moved segment
    /// end, so the copies follow the snapped end and not the raw cursor.
    /// </summary>
    private PointD _mp = new PointD(0, 0);
    private PointD _np = new PointD(0, 0);
    private List<string> _branchNodes;
    private List<string> _branchSegments;
    /// <summary>
    /// _orgLs is the reference for Control-parallel dragging. _cmpLs is a scratch segment where the
    /// moving end is placed and constrained before it is accepted.
    /// </summary>
    private LineSegment _orgLs;
    private LineSegment _cmpLs;
    private double _length = 0;
    private Dictionary<int, LayerCopyInfo> _lcis;
    private BackFillTextFigure _lenBFF;
    private PointType _lengthenDirection;
    public ChangeSegmentLengthTool(
      CircuitDesignPackage.Document.ICircuitDesign design,
      string segmentId, PointType lengthenDirection)
      : base(design)
    {
      _segmentId = segmentId;
      _segmentSchm = FindQueries.Schm(_design, segmentId);
      // Can be null when no matched item glues to the segment at the chosen end; the branch is
      // then empty.
      _nodeSchm = FindNodeSchm(_segmentSchm, lengthenDirection);
      _lengthenDirection = lengthenDirection;
      var branch = _nodeSchm == null ? new Lemonade.Pair<List<string>, List<string>>(new List<string>(), new List<string>())
        : FindQueries.Branch(design, _nodeSchm, segmentId);
      _branchNodes = branch.FirstItem;
      _branchSegments = branch.SecondItem;

      // Init and Redraw index this by the MFGNode and MFGWhtBundle categories, and ExecuteActions
      // also by Text; a missing category throws KeyNotFoundException.
      _lcis = EditHelper.GenerateMfgLayerCopyInfos(design);

      Init();
    }

    #region << MouseKeyEvents >>
    public void OnKeyDown(KeyEventArgs e)
    { }
    public void OnMouseDoubleDown(MouseEventArgs e)
    { }
    /// <summary>
    /// Only the left button commits. Selection clearing, full render and mode restore run whether
    /// or not the length changed, so the tool always ends after a left click.
    /// </summary>
    public void OnMouseDown(MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        UpdateBranch(e.Location);

        // Only a true result, meaning the length changed, clears the design's node length map and
        // rebuilds the manufacturing map and grid.
        bool result = ExecuteActions();
        if (result)
        {
          Cursor.Current = Cursors.WaitCursor;
          if (CircuitDesignPresentor.Helper.MFG.MFGHelper.NodeLengthMap.ContainsKey(_design.Id))
            CircuitDesignPresentor.Helper.MFG.MFGHelper.NodeLengthMap[_design.Id].Clear();
          CircuitDesignPresentor.Helper.MFG.MFGHelper.UpdateMfgMapAndGrid(_design, 3, true, false);
          Cursor.Current = Cursors.Default;
        }

        _design.Presentor.SelectionService.ClearAllSelections();
        _design.Presentor.View.RenderAll(true);
        _design.Presentor.View.RestoreSelectionMode();
      }
    }

    /// <summary>
    /// Reshapes the preview, refreshes the dynamic view, then runs the auto-ray helper at the raw
    /// cursor position.
    /// </summary>
    public void OnMouseMove(MouseEventArgs e)
    {
      UpdateBranch(e.Location);
      _design.Presentor.View.UpdateDynamicView();

      PointD p = new PointD();
      ViewUtil.ConvertToCadCoord(_design.Presentor.View,
        e.Location, ref p);
      CircuitDesignPresentor.Etc.AutoRayActor_MFG.Do(
        new PointFigure(p.X, p.Y), false);
    }
    public void OnMouseUp(MouseEventArgs e)
    { }
    public void Redraw(Graphics graphics)
    {
      // Only the node and segment copies are painted here; copies in other layers move with the
      // drag but are not drawn by this tool.
      _lengthenSegment.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);

      if (_lenBFF != null)
        _lenBFF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, Brushes.Magenta);

      LayerCopyInfo nodeInfo = _lcis[(int)CircuitDesignPackage.CircuitLayerCategory.MFGNode];
      LayerCopyInfo segmentInfo = _lcis[(int)CircuitDesignPackage.CircuitLayerCategory.MFGWhtBundle];
      foreach (IFigure figure in nodeInfo.Cpys)
      {
        figure.HighlightDraw(graphics,
          _design.Presentor.View.ViewHandler, _ghostPen, null);
      }
      foreach (IFigure figure in segmentInfo.Cpys)
      {
        figure.HighlightDraw(graphics,
          _design.Presentor.View.ViewHandler, _ghostPen, null);
      }

      CircuitDesignPresentor.Etc.AutoRayActor_MFG.Draw(graphics,
        _design.Presentor.View.ViewHandler, _lengthenSegment);
    }
    public void Update()
    { }
    #endregion

    #region << Private Method >>
    private void Init()
    {
      LayerCopyInfo nodeInfo = _lcis[(int)CircuitDesignPackage.CircuitLayerCategory.MFGNode];
      LayerCopyInfo segmentInfo = _lcis[(int)CircuitDesignPackage.CircuitLayerCategory.MFGWhtBundle];

      foreach (string nodeId in _branchNodes)
      {
        // Each node and segment on the branch gets an original/copy pair, and so do the figures
        // attached to it. The drag moves only the copies.
        EditHelper.AddOrgNCpy(nodeId, nodeInfo);
        var schm = FindQueries.Schm(_design, nodeId);
        EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
      }
      foreach (string segmentId in _branchSegments)
      {
        EditHelper.AddOrgNCpy(segmentId, segmentInfo);
        var schm = FindQueries.Schm(_design, segmentId);
        EditHelper.AddAttachOrgNCpys(_design, _lcis, schm);
      }

      // The node centre becomes the first old location, so the first move offset runs from the
      // node to the moved segment end.
      ICircle nodeCi = _nodeSchm == null ? null : nodeInfo.Layer.FindFigure(_nodeSchm.Id) as ICircle;
      if (nodeCi != null)
      {
        _smo.SaveOldLocation(nodeCi.CenterX, nodeCi.CenterY);
        _np.X = nodeCi.CenterX;
        _np.Y = nodeCi.CenterY;
      }

      ILineSegment lengthenLs = segmentInfo.Layer.FindFigure(_segmentId) as ILineSegment;
      if (lengthenLs != null)
      {
        _length = lengthenLs.Length;
        _lengthenSegment = new SegmentFigure(lengthenLs);
        _orgLs = new LineSegment(lengthenLs);
        // For Next the reference segment is reversed relative to the drawn segment, so parallel
        // fitting measures from the moving end at X1/Y1.
        if (_lengthenDirection == PointType.Next)
          EditHelper.RevSetLine(lengthenLs, _orgLs);
        _cmpLs = new LineSegment(lengthenLs);
      }
    }
    private SchmConn FindNodeSchm(SchmConn segmentSchm, PointType lengthenDirection)
    {
      // Returns the first match whose glue point on this segment has the same type as the lengthen
      // direction; with no such match the result is null.
      foreach (string matchId in segmentSchm.MatchIds.Keys)
      {
        SchmConn matchSchm = FindQueries.Schm(_design, matchId);
        PointType gpt = matchSchm.GetGluePointType(segmentSchm.Id);
        if (gpt == PointType.Next && lengthenDirection == PointType.Next)
          return matchSchm;
        else if (gpt == PointType.Previous && lengthenDirection == PointType.Previous)
          return matchSchm;
      }
      return null;
    }
    private void UpdateBranch(System.Drawing.Point p)
    {
      ViewUtil.ConvertToCadCoord(_design.Presentor.View, p, ref _mp);
      // The cursor's distance to the fixed end must pass ProperMfgSegment; otherwise the preview
      // stays as it was.
      if (!ProperMove(_lengthenSegment, _mp.X, _mp.Y)) return;
      bool result = UpdateLengthenSegment(_mp);
      if (!result) return;
      // The offset is measured between the snapped segment ends of successive moves.
      UpdateMovePoint();
      _smo.SaveCurrentLocation(_mp.X, _mp.Y);
      Lemonade.Mathmatics.Vector2D v = _smo.GetMoveOffsetVector;
      foreach (LayerCopyInfo info in _lcis.Values)
      {
        foreach (IFigure f in info.Cpys)
        {
          f.Move(v);
        }
      }
      // Setting old and current to the same point makes the next offset relative to this move.
      _smo.SaveCurrentLocation(_mp.X, _mp.Y);
      _smo.SaveOldLocation(_mp.X, _mp.Y);
    }
    private bool UpdateLengthenSegment(PointD p)
    {
      SetSegment(_cmpLs, p);
      bool directionNext = _lengthenDirection == PointType.Next;
      // The modifier checks use ==, so Shift or Control applies only when pressed alone;
      // Shift+Control applies neither constraint.
      if (Control.ModifierKeys == Keys.Shift)
      {
        PointD fixedp = EditHelper.OrthogonalPoint(_cmpLs, directionNext);
        SetSegment(_cmpLs, fixedp);
      }
      if (Control.ModifierKeys == Keys.Control)
      {
        PointD parp = EditHelper.ParallelPoint(_orgLs, _cmpLs, directionNext);
        SetSegment(_cmpLs, parp);
      }
      // The length is checked after the constraints but before fitting; a rejected length leaves
      // _lengthenSegment and _lenBFF unchanged.
      if (!EditHelper.ProperMfgSegment(_cmpLs.Length, OneStepLength))
        return false;

      EditHelper.SetLine(_cmpLs, _lengthenSegment);
      // Moves the dragged end so that the segment length fits OneStepLength; SetSegment then
      // writes that end back.
      PointD np = EditHelper.FitToUnitLengthPoint(_lengthenSegment, OneStepLength, directionNext);

      SetSegment(_lengthenSegment, np);

      _length = _lengthenSegment.Length;

      // The label shows the length snapped with OneStepLength as the grid step, and ExecuteActions
      // stores this same value in the entity.
      _length = ZenbeNex.Util.GeometryUtil.SnapToGrid(_length, OneStepLength);
      // The label is built at the origin and measured first, then centred on the segment by the
      // offset computed from its fit box.
      _lenBFF = new BackFillTextFigure(_length.ToString(), new PointD(0, 0), 2,
        _design.Presentor.View.SurfaceColor);
      ZenbeNex.Kernel.Rectangle2D fitBox = FigureItemUtil.GetTextBoundBox(_lenBFF, _design.Presentor.View.ViewHandler);
      _lenBFF.SetBoundBoxes(fitBox);
      _lenBFF.Tag = "SegmentLength";
      LengthTextFitToCenterOfSegment(_lengthenSegment, _lenBFF, _length);
      return true;
    }
    private void UpdateMovePoint()
    {
      // For Next the dragged end is X1/Y1, otherwise X2/Y2, matching SetSegment.
      if (_lengthenDirection == PointType.Next)
      {
        _mp.X = _lengthenSegment.X1;
        _mp.Y = _lengthenSegment.Y1;
      }
      else
      {
        _mp.X = _lengthenSegment.X2;
        _mp.Y = _lengthenSegment.Y2;
      }
    }
    private void LengthTextFitToCenterOfSegment(ILineSegment l, TextFigure tf, double length)
    {
      Vector2D lsCenterOffset = EditHelper.ToLineCenterMv(l, tf.FitBox, length);
      tf.Move(lsCenterOffset);
    }
    private bool ProperMove(ILineSegment l, double x, double y)
    {
      // The distance is measured to the fixed end: X2/Y2 when X1/Y1 is dragged (Next), and X1/Y1
      // otherwise. This gives the length the segment would have.
      double dis = ZenbeNex.Util.GeometryUtil.GetDistance(x, y, l.X1, l.Y1);
      if (_lengthenDirection == PointType.Next)
      {
        dis = ZenbeNex.Util.GeometryUtil.GetDistance(x, y, l.X2, l.Y2);
      }
      return EditHelper.ProperMfgSegment(dis, OneStepLength);
    }
    private void SetSegment(ILineSegment l, PointD p)
    {
      if (_lengthenDirection == PointType.Next)
      {
        l.X1 = p.X;
        l.Y1 = p.Y;
      }
      else
      {
        l.X2 = p.X;
        l.Y2 = p.Y;
      }
    }

    private bool ExecuteActions()
    {
      // A click before any accepted move has no dragged length to commit.
      if (_lenBFF == null)
        return false;

      List<AbstractAction> actions = new List<AbstractAction>();

      WhtBundle orgSEntity = _design.CDocument.EntityMgr.Find<WhtBundle>(_segmentId);
      // The clone keeps the original id, so the update action replaces the entity in place.
      EntityPack clonedEnt = orgSEntity.Copy();
      clonedEnt.Id = orgSEntity.Id;
      WhtBundle segmentEntity = clonedEnt as WhtBundle;
      bool isDirty = false;
      // The update action is recorded even when the length is unchanged; isDirty only decides
      // whether the caller refreshes the manufacturing map.
      if (segmentEntity.Length != _length)
        isDirty = true;

      segmentEntity.Length = _length;
      UpdateEntityAction updateSEA = new UpdateEntityAction(
        _design.CDocument.EntityMgr, orgSEntity, segmentEntity);

      actions.Add(updateSEA);

      string lenId = _segmentSchm.FollowTexts["Length"];
      LayerCopyInfo lenInfo = _lcis[(int)CircuitDesignPackage.CircuitLayerCategory.Text];

      IFigure orgLenF = lenInfo.Layer.FindFigure(lenId);
      IFigure cpLenF = orgLenF.Copy();
      IText cpLenT = cpLenF as IText;
      cpLenF.UniqueName = orgLenF.UniqueName;
      cpLenF.Category = (int)orgLenF.Category;
      // The length text copy takes the new value, is placed at the label's position, is measured,
      // and is then re-centred on the final segment.
      cpLenT.Text = _length.ToString();
      cpLenT.X = _lenBFF.X;
      cpLenT.Y = _lenBFF.Y;
      ZenbeNex.Kernel.Rectangle2D fitBox =
        ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(cpLenT, _design.Presentor.View.ViewHandler);
      cpLenF.SetBoundBoxes(fitBox);
      LengthTextFitToCenterOfSegment(_lengthenSegment, cpLenF as TextFigure, _length);
      actions.Add(new ChangeGeometryAction(orgLenF, cpLenF));

      string lengthTapeId;
      if (_segmentSchm.FollowTexts.ContainsKey("TapeMatMet"))
      {
        lengthTapeId = _segmentSchm.FollowTexts["TapeMatMet"];
        IFigure orgLengthTapeF = lenInfo.Layer.FindFigure(lengthTapeId);
        if (orgLengthTapeF != null)
        {
          IFigure cpLengthTapeF = orgLengthTapeF.Copy();
          cpLengthTapeF.UniqueName = orgLengthTapeF.UniqueName;
          // This copy gets category -1000, which DefaultSkipFilter counts among its skipped
          // categories.
          cpLengthTapeF.Category = -1000;
          cpLengthTapeF.Tag = orgLengthTapeF.Tag;
          // Moves the tape text so that its horizontal centre matches the length text and its
          // bottom meets the length text's top edge.
          cpLengthTapeF.Move(new Lemonade.Mathmatics.Vector2D(cpLenF.FitBox.CenterX - cpLengthTapeF.FitBox.CenterX,
            cpLenF.FitBox.Top - cpLengthTapeF.FitBox.Bottom));
          cpLengthTapeF.SetBoundBoxes(
            ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(cpLengthTapeF as IText, _design.Presentor.View.ViewHandler));
          actions.Add(new ChangeGeometryAction(orgLengthTapeF, cpLengthTapeF));
        }
      }

      SchmConn segmentLenSchm = FindQueries.Schm(_design, lenId);
      if (segmentLenSchm != null)
      {
        foreach (KeyValuePair<string, string> child in segmentLenSchm.ChildIds)
        {
          IFigure orgLenFuncF = lenInfo.Layer.FindFigure(child.Key);
          if (orgLenFuncF == null)
            continue;
          if (orgLenFuncF.Tag == null)
            continue;
          // Only children tagged OptionExpression are repositioned; untagged or missing figures
          // are left alone.
          if (orgLenFuncF.Tag.ToString() != "OptionExpression")
            continue;
          IFigure cpLenFuncF = orgLenFuncF.Copy();
          cpLenFuncF.UniqueName = orgLenFuncF.UniqueName;
          cpLenFuncF.Category = -1000;
          cpLenFuncF.Tag = orgLenFuncF.Tag;
          // Puts the expression's left edge at the length text's right edge and its bottom at the
          // length text's top.
          cpLenFuncF.Move(new Lemonade.Mathmatics.Vector2D(cpLenF.FitBox.Right - cpLenFuncF.FitBox.Left,
            cpLenF.FitBox.Top - cpLenFuncF.FitBox.Bottom));
          cpLenFuncF.SetBoundBoxes(
            ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(cpLenFuncF as IText, _design.Presentor.View.ViewHandler));
          actions.Add(new ChangeGeometryAction(orgLenFuncF, cpLenFuncF));
        }
      }
      LayerCopyInfo orgSegmentLayer = _lcis[(int)CircuitDesignPackage.CircuitLayerCategory.MFGWhtBundle];
      IFigure orgSegmentF = orgSegmentLayer.Layer.FindFigure(_segmentId);
      SegmentFigure copySegmentF = new SegmentFigure(_lengthenSegment);
      actions.Add(new ChangeGeometryAction(orgSegmentF, copySegmentF));

      foreach (LayerCopyInfo lci in _lcis.Values)
      {
        int count = lci.Orgs.Count;
        // Orgs and Cpys are parallel lists: each original is paired by index with the copy that
        // was dragged with it.
        for (int i = 0; i < count; i++)
        {
          actions.Add(new ChangeGeometryAction(lci.Orgs[i], lci.Cpys[i]));
        }
      }

      // All actions are recorded inside one transaction of the design's action manager.
      using (GuiLabs.Undo.Transaction transaction =
        GuiLabs.Undo.Transaction.Create(_design.ActionManager))
      {
        foreach (var action in actions)
        {
          _design.ActionManager.RecordAction(action);
        }
      }
      return isDirty;
    }
    #endregion
  }
}
