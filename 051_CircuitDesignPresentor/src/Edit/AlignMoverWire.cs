/*
 * Moves one wire segment of a schematic during an align move, and pulls the wire's follow texts,
 * symbols and multicore indicators along with it. The segment is either translated whole by the
 * shared offset or stretched by moving only its glued end points. Construction registers the mover
 * in the shared AlignMoverDatas. For a selected segment it also creates or updates movers for the
 * unselected segments glued to it, putting the offset for the glued end into their PointMovers. Do
 * is called later and returns the undoable actions. MoveCompleteSchmIds in the shared data makes
 * the per-wire and per-parent work run only once, however many segments of the same wire move.
 */
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Operation; (no file declares this namespace)
using CircuitDesignPackage.Schematic;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Edit
{
    /// <summary>
    /// Schm이 연결된 선분(Segment)을 정의한다.
    /// 해당 선분은 알아서 이동되며, 배치도 그에 맞게 이동된다.
    /// </summary>
    internal class AlignMoverWire : AlignMover
    {
        public AlignMoverWire(AlignMoverDatas amds)
            : base(amds)
        {
            PointMovers = new Dictionary<PointType, Vector2D>();

            // Register must run after PointMovers exists, because registering can write into other
            // movers' PointMovers. It also adds this mover to the shared data before Do is called.
            Register();
        }

        /// <summary>
        /// Offsets keyed by which end of the segment moves, filled in by selected glued neighbours.
        /// Empty means the segment moves whole. Each end holds one offset, so a later write for the
        /// same end replaces the earlier one.
        /// </summary>
        public Dictionary<PointType, Vector2D> PointMovers { get; set; }

        public override List<IAction> Do()
        {
            // The segment's schm is found from its figure, and its parent is the wire that holds
            // it.
            SchmConn schmSegment = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            SchmConn schmWire = FindQueries.Schm(_amds.Diagram, schmSegment.ParentId);

            List<IAction> actions = new List<IAction>();

            bool isSelected = _amds.Selected(schmSegment.Id);

            // Whole-segment move when no end offset was queued, for example a selected segment, or
            // any segment that no selected neighbour is glued to.
            if (CanOffsetMove(schmWire, schmSegment))
            {
                // offset 이동
                actions.Add(new MoveAction(_amds.Geom, _amds.Offset));

                // regen을 위해서 변화될 geom을 만들어준다 (즉, indicator 클릭했을때, 변화될 시점을 만들어줌)
                IFigure ghost = _amds.Geom.Copy();
                // The ghost is the segment as it will be after the move: (0,0)-(10,0) with offset
                // (2,3) becomes (2,3)-(12,3). It is only stored for indicator regeneration; the
                // MoveAction above does the real move.
                ILineSegment changingLS = ghost as ILineSegment;
                changingLS.X1 += _amds.Offset.X;
                changingLS.X2 += _amds.Offset.X;
                changingLS.Y1 += _amds.Offset.Y;
                changingLS.Y2 += _amds.Offset.Y;

                AddIndicatorRegenInfo(schmWire, schmSegment, ghost);


                // Wire-level texts and symbols follow once per wire. The wire id is then marked,
                // so the other segments of the same wire skip this.
                if (!_amds.MoveCompleteSchmIds.ContainsKey(schmWire.Id))
                {
                    actions.AddRange(GetFollowTxtMoveActions(schmWire));
                    actions.AddRange(GetFollowSymbolMoveActions(schmWire));

                    _amds.MoveCompleteSchmIds.Add(schmWire.Id, 0);
                }

                // Symbols attached to the segment itself follow for every segment.
                actions.AddRange(GetFollowSymbolMoveActions(schmSegment));
            }
            else
            {
                // 형상 변화
                ISelectionService ss = _amds.Diagram.Presentor.SelectionService;

                ILayer layer = AppHelper.GetLayer(_amds.Diagram, CircuitLayerCategory.CircuitWire.ToString());
                IFigureContainer fc = _amds.Diagram.Presentor.FigureContainer;

                IFigure ghost = _amds.Geom.Copy();
                ILineSegment changingLS = ghost as ILineSegment;

                // Start moves X1/Y1 and any other key moves X2/Y2. For example, segment
                // (0,0)-(10,0) with Start=(0,5) gives the ghost (0,5)-(10,0), which stretches the
                // segment while the far end stays put.
                foreach (KeyValuePair<PointType, Vector2D> d in PointMovers)
                {
                    if (d.Key == PointType.Start)
                    {
                        changingLS.X1 += d.Value.X;
                        changingLS.Y1 += d.Value.Y;
                    }
                    else
                    {
                        changingLS.X2 += d.Value.X;
                        changingLS.Y2 += d.Value.Y;
                    }
                }
                // Bounds are recomputed because the end points were changed directly on the copy.
                ghost.SetBoundBoxes();

                if (!_amds.MoveCompleteSchmIds.ContainsKey(schmWire.Id))
                {
                    string conductorSchmId = FindQueries.NearestAnnotationConductorSchmId(_amds.Diagram, schmWire);

                    // Only the segment that is the wire's nearest annotation conductor moves the
                    // wire's texts and symbols, and only then is the wire marked complete. Until
                    // that happens, another segment of the same wire can still do it.
                    if (conductorSchmId.Equals(_amds.Geom.UniqueName))
                    {
                        actions.AddRange(GetSegmentFollowTxtMoveActions(schmWire, changingLS));
                        actions.AddRange(GetFollowSymbolMoveActions(schmWire));

                        _amds.MoveCompleteSchmIds.Add(schmWire.Id, 0);
                    }
                }

                // The stretch is applied by replacing the figure with the ghost on the wire layer,
                // not by moving it.
                IAction changeAction = EditHelper.GetChangeGeomAction(_amds.Diagram, layer, _amds.Geom, ghost);
                actions.Add(changeAction);

                AddIndicatorRegenInfo(schmWire, schmSegment, ghost);
            }

            return actions;
        }

        protected override void Register()
        {
            _amds.AddAlignMover(this);

            SchmConn schmSegment = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            SchmConn schmWire = FindQueries.Schm(_amds.Diagram, schmSegment.ParentId);

            // Only a selected segment pushes its offset to glued neighbours. The unselected
            // neighbours created from here do not, so the chain stops one segment away.
            if (_amds.Selected(schmSegment.Id))
                RegisterUnselectedNeighborSegment(schmSegment);
            RegisterIndicators(schmWire);
        }

        /// <summary>
        /// 선택되지 않은 segment 중, linked 상태인 것들, mover 대기에 넣는다.
        /// </summary>
        /// <param name="segmentSchm"></param>
        private void RegisterUnselectedNeighborSegment(SchmConn segmentSchm)
        {
            foreach (GluePoint gp in segmentSchm.GluePoints)
            {
                foreach (GlueElement go in gp.Glueiers)
                {
                    string schmSegmentId = go.SchemSegmentId;

                    if (_amds.Selected(schmSegmentId))
                        continue;

                    // A neighbour glued to selected segments at both ends gets one entry per end.
                    // An existing mover of another kind for that id is left untouched.
                    if (_amds.AlignMovers.ContainsKey(schmSegmentId))
                    {
                        AlignMoverWire wire = _amds.AlignMovers[schmSegmentId] as AlignMoverWire;

                        if (wire != null)
                            wire.PointMovers[go.GluePointType] = _amds.Offset;
                    }
                    else
                    {
                        IFigure figLinked = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_amds.Diagram, schmSegmentId, CircuitLayerCategory.CircuitWire);
                        // The new mover is not stored here. Its constructor registers it, and
                        // since it is unselected its Register does not recurse. Its end offset is
                        // added after that.
                        AlignMoverWire alignWire = new AlignMoverWire(new AlignMoverDatas(_amds)
                        {
                            Geom = figLinked,
                        });
                        alignWire.PointMovers.Add(go.GluePointType, _amds.Offset);
                    }
                }
            }
        }

        private void RegisterIndicators(SchmConn schmWire)
        {
            // Indicators are handled only for wires that have a parent schm.
            if (!schmWire.ExistParent)
                return;

            // wire 중, all selected re-generate indicator, matching indicator 정보 수집
            SchmConn schmTplSelected = FindQueries.Schm(_amds.Diagram, schmWire.ParentId);

            // The parent is marked once, so sibling wires skip this whole check, even when the
            // selection check below fails.
            if (_amds.MoveCompleteSchmIds.ContainsKey(schmTplSelected.Id))
                return;

            _amds.MoveCompleteSchmIds.Add(schmTplSelected.Id, 0);

            // all selected ?
            foreach (string wireId in schmTplSelected.ChildIds.Keys)
            {
                SchmConn retWire = FindQueries.Schm(_amds.Diagram, wireId);

                // If any child wire is not fully selected, this returns and the parent stays out
                // of IndicatorMovableMulticoreSchmIds, so its indicators get ghost-based
                // regeneration instead of a mover.
                if (!BoolQueries.SelectedAll(retWire, _amds.SelectedFigures))
                    return;
            }

            // re-generate indicator mover 추가
            _amds.IndicatorMovableMulticoreSchmIds.Add(schmTplSelected.Id, 0);

            // matching  indicator movers 추가
            foreach (string cId in schmTplSelected.MatchIds.Keys)
            {
                // Each matching indicator without a mover gets an AlignMoverIndicator; the
                // instance is not kept here.
                if (_amds.ContainsAlignMover(cId))
                    continue;

                IFigure fig = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_amds.Diagram, cId, CircuitLayerCategory.CircuitIndicator);
                AlignMoverIndicator mover = new AlignMoverIndicator(new AlignMoverDatas(_amds)
                {
                    Geom = fig,
                });
            }
        }

        private bool CanOffsetMove(SchmConn schmWire, SchmConn schmSegment)
        {
            // The decision rests only on PointMovers: empty means an offset move, anything queued
            // means a shape change.
            if (PointMovers.Count == 0)
                return true;

            return false;
        }

        /// <summary>
        /// indicator regen을 위해서, 생성되는 geom을 임시저장 해둔다.
        /// 이들은 좌클릭시 실제 change action이 적용되면서 해당 indicator에 적용된다.
        /// </summary>
        /// <param name="schmWire"></param>
        /// <param name="schmSegment"></param>
        /// <param name="ghost"></param>
        private void AddIndicatorRegenInfo(
            SchmConn schmWire,
            SchmConn schmSegment,
            IFigure ghost
            )
        {
            if (!schmWire.ExistParent)
                return;

            string multiSchmId = schmWire.ParentId;

            // 이미 이동을 했거나, matching 상태가 아니라면 스킵
            if (_amds.IndicatorMovableMulticoreSchmIds.ContainsKey(multiSchmId))
                return;

            _amds.BatchActions.AddIndicatorReGenGhostSegment(schmWire.ParentId, schmSegment.Id, ghost);
        }

        private List<IAction> GetSegmentFollowTxtMoveActions(SchmConn schm, ILineSegment changingLS)
        {
            List<IAction> actions = new List<IAction>();

            foreach (string txtId in schm.FollowTexts.Values)
            {
                IFigure txt = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(_amds.Diagram, txtId, CircuitLayerCategory.CircuitConductorName);

                if (txt != null)
                {
                    // Centres the text on the stretched segment: a segment centre of (5,2.5) and a
                    // text centre of (3,1) give an offset of (2,1.5). Texts not found on the
                    // conductor-name layer are skipped.
                    Vector2D off = new Vector2D(changingLS.CenterX - txt.FitBox.CenterX, changingLS.CenterY - txt.FitBox.CenterY);
                    actions.Add(new MoveAction(txt, off));
                }
            }

            return actions;
        }
    }
}
