/*
 * Builds undoable move actions for an align drag of wire segments. Movers read the offset,
 * selection and bookkeeping maps from an AlignMoverDatas, and neighbour and indicator movers get a
 * copy of it with their own Geom. A wire mover registers itself when constructed. If its segment
 * is selected, it then creates or updates movers for unselected glued neighbours and records which
 * end of each neighbour must follow the offset. A multicore parent whose children are all selected
 * gets indicator movers for its matches. Do runs later: segments with no recorded ends shift
 * whole, and the rest are stretched through a geometry change.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Edit
{
    public abstract class AlignMover
    {
        protected readonly AlignMoverDatas _amds;
        public abstract List<IAction> Do();
        protected abstract void Register();

        public AlignMover(AlignMoverDatas amds)
        {
            _amds = amds;
        }

        /// <summary>
        /// Moves every follow text of the given schematic by the drag offset. Ids whose figure is
        /// not found on the filled connector symbol layer are skipped, so the list can be empty.
        /// </summary>
        public List<IAction> GetFollowTxtMoveActions(SchmConn schm)
        {
            List<IAction> actions = new List<IAction>();
            foreach (string fid in schm.FollowTexts.Values)
            {
                IFigure fl = CircuitFindHelper.FindFigure(_amds.Diagram, fid, CircuitLayerCategory.ConnectorSymbolFilled);
                if (fl == null) continue;
                actions.Add(new MoveAction(fl, _amds.Offset));
            }
            return actions;
        }

        /// <summary>
        /// Works like the follow-text version, but for follow symbols found on the wire function
        /// symbol layer.
        /// </summary>
        public List<IAction> GetFollowSymbolMoveActions(SchmConn schm)
        {
            List<IAction> actions = new List<IAction>();
            foreach (string fid in schm.FollowSchms.Values)
            {
                IFigure fl = CircuitFindHelper.FindFigure(_amds.Diagram, fid, CircuitLayerCategory.WireFunctionSymble);
                if (fl == null) continue;
                actions.Add(new MoveAction(fl, _amds.Offset));
            }
            return actions;
        }
    }

    class AlignMoverWire : AlignMover
    {
        public AlignMoverWire(AlignMoverDatas amds)
            :base(amds)
        {
            // The map must exist before Register, because registering makes this mover reachable
            // through AlignMovers, where a selected neighbour may write into its PointMovers.
            PointMovers = new Dictionary<PointType, Vector2D>();
            Register();
        }

        public override List<IAction> Do()
        {

            // The segment's schematic is found from its figure, and the wire is that segment's
            // parent.
            SchmConn movingSegmentSchm = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            SchmConn movingWireSchm = FindQueries.Schm(_amds.Diagram, movingSegmentSchm.ParentId);
            
            List<IAction> actions = new List<IAction>();

            bool isSelectedSegment = _amds.Selected(movingSegmentSchm.Id);

            // With no recorded end offsets, the whole segment travels with the drag.
            if (CanOffsetMove(movingWireSchm, movingSegmentSchm))
            {
                actions.Add(new MoveAction(_amds.Geom,_amds.Offset));
                // The shifted ghost copy is used only for indicator regeneration; the figure
                // itself moves through the MoveAction.
                IFigure ghost = _amds.Geom.Copy();

                ILineSegment ils = ghost as ILineSegment;
                ils.X1 += _amds.Offset.X;
                ils.X2 += _amds.Offset.X;
                ils.Y1 += _amds.Offset.Y;
                ils.Y2 += _amds.Offset.Y;
                AddIndicatorRegenInfo(movingWireSchm, movingSegmentSchm, ghost);

                // The first segment of a wire to get here moves the wire's follow texts and
                // symbols. Marking the wire id stops later segments of the same wire from moving
                // them again, while segment-level follow symbols are moved for every segment.
                if (!_amds.MoveCompleteSchmIds.ContainsKey(movingWireSchm.Id))
                {
                    actions.AddRange(GetFollowTxtMoveActions(movingWireSchm));
                    actions.AddRange(GetFollowSymbolMoveActions(movingWireSchm));
                    _amds.MoveCompleteSchmIds.Add(movingWireSchm.Id, 0);
                }

                actions.AddRange(GetFollowSymbolMoveActions(movingSegmentSchm));
            }
            else
            {
                ISelectionService ss = _amds.Diagram.Presentor.SelectionService;
                ILayer layer = AppHelper.GetLayer(_amds.Diagram, CircuitLayerCategory.Wire.ToString());
                IFigureContainer fc = _amds.Diagram.Presentor.FigureContainer;

                IFigure ghost = _amds.Geom.Copy();

                ILineSegment ils = ghost as ILineSegment;
                // Each recorded end is shifted by its own offset. For segment (0,0)-(10,0) with
                // First mapped to (5,0), the ghost becomes (5,0)-(10,0), so only that end moves.
                foreach (KeyValuePair<PointType, Vector2D> pm in PointMovers)
                {
                    if (pm.Key == PointType.First)
                    {
                        ils.X1 += pm.Value.X;
                        ils.Y1 += pm.Value.Y;
                    }
                    else
                    {
                        ils.X2 += pm.Value.X;
                        ils.Y2 += pm.Value.Y;
                    }
                }

                // Bounds are refreshed after the coordinates change so the ghost's box matches its
                // new ends.
                ghost.SetBoundBoxes();

                {
                    // Only the stretched segment nearest the wire's annotation carries the wire's
                    // follow items. For any other stretched segment they stay put, and the wire is
                    // not marked.
                    if (!_amds.MoveCompleteSchmIds.ContainsKey(movingWireSchm.Id))
                    {
                        string neareastTextSchmid = FindQueries.NearestAnnotationConductorSchmId(_amds.Diagram, movingWireSchm);
                        if (neareastTextSchmid.Equals(_amds.Geom.UniqueName))
                        {
                            actions.AddRange(GetSegmentFollowTxtMoveActions(movingWireSchm, ils));
                            actions.AddRange(GetFollowSymbolMoveActions(movingWireSchm));
                            _amds.MoveCompleteSchmIds.Add(movingWireSchm.Id, 0);
                        }
                    }
                }

                // A stretched segment is not moved; it is replaced by the ghost through a geometry
                // change on the wire layer.
                IAction action = EditHelper.GetChangeGeomAction(_amds.Diagram, layer, _amds.Geom, ghost);
                actions.Add(action);

                AddIndicatorRegenInfo(movingWireSchm, movingSegmentSchm, ghost);
            }

            return actions;
        }
        /// <summary>
        /// Offsets per segment end, filled in by selected neighbours during registration. The First
        /// key goes to X1/Y1, and any other key goes to X2/Y2.
        /// </summary>
        public Dictionary<PointType, Vector2D> PointMovers { get; set; }

        /// <summary>
        /// Runs from the constructor. Neighbours are registered only from selected segments, so an
        /// unselected neighbour mover created here does not go on to create more movers.
        /// </summary>
        protected override void Register()
        {
            _amds.AddAlignMover(this);
            SchmConn movingSegmentSchm = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            SchmConn movingWireSchm = FindQueries.Schm(_amds.Diagram, movingSegmentSchm.ParentId);
            if (_amds.Selected(movingSegmentSchm.Id))
                RegisterUnselectedNeighborSegment(movingSegmentSchm);
            RegisterIndicators(movingWireSchm);
        }

        /// <summary>
        /// Walks every glue point of a selected segment and each element glued to it. Neighbours
        /// that are themselves selected are skipped here.
        /// </summary>
        void RegisterUnselectedNeighborSegment(SchmConn segmentSchm)
        {
            foreach (GluePoint g in segmentSchm.GluePoints)
            {
                foreach (GlueElement ge in g.Glueiers)
                {
                    string neighborSegmentId = ge.SchemSegmentId;
                    if (_amds.Selected(neighborSegmentId)) continue;
                    else if (_amds.AlignMovers.ContainsKey(neighborSegmentId))
                    {
                        AlignMoverWire neighborMover = _amds.AlignMovers[neighborSegmentId] as AlignMoverWire;
                        // A second glue on the same end of the same neighbour sets the same offset
                        // again.
                        if (neighborMover != null)
                            neighborMover.PointMovers[ge.GluePointType] = _amds.Offset;
                    }
                    else
                    {
                        IFigure fc = CircuitFindHelper.FindFigure(_amds.Diagram, neighborSegmentId, CircuitLayerCategory.Wire);
                        // A copy of the data with a new Geom creates the neighbour mover, which
                        // registers itself; being unselected, it registers no neighbours of its own.
                        AlignMoverWire neighborMover = new AlignMoverWire(new AlignMoverDatas(_amds) { Geom = fc });
                        neighborMover.PointMovers.Add(ge.GluePointType, _amds.Offset);
                    }

                }
            }
        }

        /// <summary>
        /// Handles a multicore parent once per drag. Its id is marked before the children are
        /// checked, so a parent with an unselected child is not checked again by later wires. Only
        /// when every child is fully selected is the parent marked movable, and each match figure
        /// without a mover gets an indicator mover.
        /// </summary>
        void RegisterIndicators(SchmConn schmWire)
        {
            if (!schmWire.ExistParent) return;
            SchmConn indicatorSchm = FindQueries.Schm(_amds.Diagram, schmWire.ParentId);
            if (_amds.MoveCompleteSchmIds.ContainsKey(indicatorSchm.Id)) return;
            _amds.MoveCompleteSchmIds.Add(indicatorSchm.Id, 0);
            foreach (string cid in indicatorSchm.ChildIds.Keys)
            {
                SchmConn child = FindQueries.Schm(_amds.Diagram, cid);
                // A single child that is not fully selected ends the method and leaves the parent
                // non-movable.
                if (!BoolQueries.SelectedAll(child, _amds.SelectedFigures)) return;
            }
            _amds.IndicatorMovableMulticoreSchmIds.Add(indicatorSchm.Id, 0);
            foreach (string matchId in indicatorSchm.MatchIds.Keys)
            {
                if (_amds.ContainsAlignMover(matchId)) continue;
                IFigure match = CircuitFindHelper.FindFigure(_amds.Diagram, matchId, CircuitLayerCategory.ControllerToEachSchemHandler);
                new AlignMoverIndicator(new AlignMoverDatas(_amds) { Geom = match });
            }

        }

        

        bool CanOffsetMove(SchmConn schmWire, SchmConn schmSegment)
        {
            if (PointMovers.Count == 0) return true;
            return false;
        }

        /// <summary>
        /// Records the ghost segment for regenerating the parent indicator, except when there is no
        /// parent or the parent already moves as a whole.
        /// </summary>
        void AddIndicatorRegenInfo(SchmConn schmWire, SchmConn schmSegment, IFigure ghost)
        {
            if (!schmWire.ExistParent) return;
            string indiid = schmWire.ParentId;
            if (_amds.IndicatorMovableMulticoreSchmIds.ContainsKey(indiid)) return;
            _amds.BatchActions.AddIndicatorReGenGhostSegment(schmWire.ParentId, schmSegment.Id, ghost);
        }

        /// <summary>
        /// Centres each follow text on the changed segment instead of applying the drag offset: a
        /// segment centre of (20,10) and a text centre of (15,12) give an offset of (5,-2).
        /// </summary>
        List<IAction> GetSegmentFollowTxtMoveActions(SchmConn schm, ILineSegment changingLS)
        {
            List<IAction> actions = new List<IAction>();
            foreach (string fid in schm.FollowTexts.Values)
            {
                IFigure fl = CircuitFindHelper.FindFigure(_amds.Diagram, fid, CircuitLayerCategory.ConnectorSymbolFilled);
                if (fl == null) continue;
                Vector2D offset = new Vector2D(changingLS.CenterX - fl.FitBox.CenterX, changingLS.CenterY - fl.FitBox.CenterY);
                actions.Add(new MoveAction(fl, offset));
            }
            return actions;
        }
    }
}
