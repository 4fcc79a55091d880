using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using Lemonade.Mathmatics;

using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;

using GuiLabs.Undo;
// using Lemonade.Utility; (no file declares this namespace)

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;

using CircuitDesignPresentor.Etc;

using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Edit
{
    #region Aligner

    /// <summary>
    /// Lines the selected figures up on one edge of a base figure. The base is the selected figure
    /// that sits furthest out on the chosen side. Attached pins, connectors, wires and follow texts
    /// are gathered into movers so that they move by the same offset.
    /// </summary>
    public class Aligner
    {
        private readonly ICircuitDesign _design;
        private readonly AlignCategory _ac;
        /// <summary>
        /// Used as a set: the key and value are the same. Frames, frame info and multicores are
        /// never used as the base and are never moved.
        /// </summary>
        private readonly Dictionary<int,int> _skipFilter;
        private readonly Dictionary<string,Vector2D> _segmentOffsets;

        /// <summary>
        /// Edge coordinate of the base figure that every other figure is aligned to. It is only
        /// meaningful after SetBases has set _bf.
        /// </summary>
        private double _bp;
        private IFigure _bf;

        /// <summary>
        /// The sign of each move offset depends on the AlignCategory passed in here.
        /// </summary>
        public Aligner(ICircuitDesign design,AlignCategory ac)
        {
            _design = design;
            _ac = ac;
            // Holds one offset per wire path, so every selected segment of a continuous path gets
            // the same offset and the wire keeps its shape.
            _segmentOffsets = new Dictionary<string, Vector2D>();

            _skipFilter = new Dictionary<int, int>();
            _skipFilter.Add((int)EntityType.Frame, (int)EntityType.Frame); 
            _skipFilter.Add((int)EntityType.FrameInfo, (int)EntityType.FrameInfo);
            _skipFilter.Add((int) EntityType.Multicore, (int) EntityType.Multicore);
        }

        public List<IAction> Do()
        {
            List<IAction> actions = new List<IAction>();

            var selects = _design.Presentor.SelectionService.SelectionFigures;

            //BasePoint Figure를 먼저 set함
            List<IFigure> fs = new List<IFigure>(_design.Presentor.SelectionService.SelectionFigures.Values);
            // The base must be known before anything else, because EnableAdd and every offset are
            // measured against it.
            SetBases(fs);

            // _bf stays null when every selected figure was filtered out by PassAlignCheck, or
            // when the category is not one of the four sides. In that case nothing moves.
            if(_bf==null)
                return actions;

            //관련된 Indicator들은 Regenerate하도록한다.
            int bfCategory = _bf.Category;
            
            SelectionType selType = EditHelper.GetSelectionType(fs);

            // A mixed selection whose base has a negative category is left alone, and so is a base
            // that is frame info or a group.
            if (selType == SelectionType.Mixed && bfCategory < 0)
                return actions;
            if (bfCategory == (int)EntityType.FrameInfo)
                return actions;
            if (bfCategory == (int)EntityType.Group)
                return actions;

            // Every mover copies this object. The copies share its AlignMovers dictionary and
            // BatchActions, so all movers register in one place.
            AlignMoverDatas amds = new AlignMoverDatas
            {
                Diagram = _design,
                SelectedFigures = selects,
                BatchActions = new BatchActions()
            };

            // The base figure itself is skipped by EnableAdd, since its offset would be zero.
            foreach (var f in fs)
            {
                if (!EnableAdd(f))
                    continue;

                EntityType et = (EntityType)f.Category;
                if (et == EntityType.Device || et == EntityType.FunctionDevice)
                {
                    if (!CanMoveDevice(f))
                        continue;

                    // The result is not kept: the mover constructor registers itself, and any
                    // attached pins and connectors, in amds.AlignMovers.
                    new AlignMoverDevice(new AlignMoverDatas(amds) { Offset = GetMoveOffset(f), Geom = f });
                    continue;
                }
                if (et == EntityType.Connector)
                {
                    if (!CanMoveConnector(f))
                        continue;

                    new AlignMoverConnector(new AlignMoverDatas(amds) { Offset = GetMoveOffset(f), Geom = f });
                    continue;
                }
                if (et == EntityType.Route)
                {
                    if (!CanMoveWire(f))
                        continue;

                    // Wire segments use the offset of their whole path rather than their own edge.
                    new AlignMoverWire(new AlignMoverDatas(amds) { Offset = GetSegmentMoveOffset(f), Geom = f });
                    continue;
                }
                if (et == EntityType.Annotation)
                {
                    if (!CanMoveAnnotation(f))
                        continue;
                    // An annotation that can move on its own gets a direct MoveAction. An
                    // annotation that is attached to a selected parent is left for that parent to
                    // carry.
                    actions.Add(new MoveAction(f, GetMoveOffset(f)));
                    continue;
                }

                actions.Add(new MoveAction(f, GetMoveOffset(f)));
            }
            // Movers run only after every figure has been registered. By then, each pin has added
            // its glue offsets to the wire movers before those wires build their actions.
            foreach (var am in amds.AlignMovers.Values)
            {
                List<IAction> ias = am.Do();
                if (ias.Count > 0)
                    actions.AddRange(ias);
            }
            
            //indicator regenerate.
            CacheProjectManager cpm = CacheProjectManager.FromMemory(_design.Project); 
            // Indicator refresh actions go after all move actions, so the refresh sees the moved
            // geometry.
            foreach (IndicatorReGenInfo rg in amds.BatchActions.IndicatorReGenInfoMap.Values)
            {
                IndicatorReGenerator regen = new IndicatorReGenerator(_design,rg, cpm);
                List<AbstractAction> aas = regen.Do();
                if (aas.Count > 0)
                    actions.AddRange(aas);
            }

            return actions;
        }

        private bool CanMoveDevice(IFigure f)
        {
            SchmConn schm = FindQueries.Schm(_design,f);
            return CanMoveDevice(schm, "");
        }
        /// <summary>
        /// A device cannot be aligned if a wire glued to one of its pins is selected, or if one of
        /// its connector pins is selected, because that pin would get its own offset. exceptId
        /// leaves out the connector that is being checked.
        /// </summary>
        private bool CanMoveDevice(SchmConn schmDevice,string exceptId)
        {
            IDictionary<string, IFigure> selects = _design.Presentor.SelectionService.SelectionFigures;
            if (ExistConnectedSelSegment(schmDevice))
                return false;

            foreach (string pinId in schmDevice.ChildIds.Keys)
            {
                if (pinId.Equals(exceptId))
                    continue;

                SchmConn schmPin = FindQueries.Schm(_design,pinId);
                if (schmPin != null && EntityPack.IsConnectorType(schmPin))
                {
                    if (selects.ContainsKey(pinId))
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// A connector stays put when its parent device or its first matched connector is also
        /// selected. Those figures take the move instead. Only the first entry of MatchIds is
        /// checked.
        /// </summary>
        private bool CanMoveConnector(IFigure f)
        {
            SchmConn schmPin = FindQueries.Schm(_design,f);
            IDictionary<string, IFigure> selects = _design.Presentor.SelectionService.SelectionFigures;

            if (schmPin.ExistParent)
                if (selects.ContainsKey(schmPin.ParentId))
                    return false;

            if (schmPin.ExistMatchs)
                if (selects.ContainsKey(schmPin.MatchIds.First().Key))
                    return false;

            if (ExistConnectedSelSegment(schmPin))
                return false;

            // A connector with a parent moves the whole device, so the device must pass its own
            // checks, apart from this connector.
            if (schmPin.ExistParent)
            {
                SchmConn schmDevice = FindQueries.Schm(_design,schmPin.ParentId);
                return CanMoveDevice(schmDevice, f.UniqueName);
            }

            return true;
        }
        /// <summary>
        /// A wire segment moves on its own only when its path has no matches.
        /// </summary>
        private bool CanMoveWire(IFigure f)
        {
            SchmConn schm = FindQueries.Schm(_design,f);
            SchmConn schmPath = FindQueries.Schm(_design,schm.ParentId);

            if (!schmPath.ExistMatchs)
                return true;

            return false;
        }
        /// <summary>
        /// Annotations with no schematic record or no parent are free to move. An annotation whose
        /// parent is selected, or whose Route parent has a selected child, is left out because it
        /// follows that figure.
        /// </summary>
        private bool CanMoveAnnotation(IFigure f)
        {
            SchmConn schm = FindQueries.Schm(_design,f);

            if (schm == null)
                return true;
            if (!schm.ExistParent)
                return true;

            IDictionary<string, IFigure> selects = _design.Presentor.SelectionService.SelectionFigures;
            if (selects.ContainsKey(schm.ParentId))
                return false;

            SchmConn schmParent = FindQueries.Schm(_design,schm.ParentId);
            if (schmParent.Type == (int)EntityType.Route)
            {
                foreach (var vk in schmParent.ChildIds)
                {
                    if (selects.ContainsKey(vk.Key))
                        return false;
                }
            }

            return true;
        }

        /// <summary>
        /// True when any segment glued to any child pin of schm is in the selection.
        /// </summary>
        private bool ExistConnectedSelSegment(SchmConn schm)
        {
            IDictionary<string, IFigure> selects = _design.Presentor.SelectionService.SelectionFigures;
            foreach (string pinId in schm.ChildIds.Keys)
            {
                SchmConn schmPin = FindQueries.Schm(_design,pinId);
                if (schmPin == null)
                    continue;
                foreach (GluePoint gp in schmPin.GluePoints)
                {
                    foreach (GlueElement ge in gp.Glueiers)
                    {
                        string segId = ge.SchemSegmentId;
                        
                        if (selects.ContainsKey(segId))
                            return true;
                    }
                }
            }
            return false;
        }

        private void SetBases(List<IFigure> fs)
        {
            // The Get*Info methods always return a Pair, though its figure may be null. A null
            // result comes only from an AlignCategory outside the four sides.
            Pair<IFigure, double> result = GetBases(fs);
            if (result != null)
            {
                _bf = result.FirstItem;
                _bp = result.SecondItem;
            }
        }

        private Pair<IFigure, double> GetBases(List<IFigure> fs)
        {
            Pair<IFigure, double> result = null;
            switch (_ac)
            {
                case AlignCategory.Left: 
                    result = GetMostLeftInfo(fs);
                    break;
                case AlignCategory.Right:
                    result = GetMostRightInfo(fs);
                    break;
                case AlignCategory.Top: 
                    result = GetMostTopInfo(fs);
                    break;
                case AlignCategory.Bottom:
                    result = GetMostBottomInfo(fs);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Moves the figure only along the aligned axis. Example for Left: with _bp = 10 and the
        /// figure's Left = 25, the offset is (-15, 0).
        /// </summary>
        private Vector2D GetMoveOffset(IFigure f)
        {
            switch (_ac)
            {
                case AlignCategory.Left: 
                    return new Vector2D(_bp-f.FitBox.Left,0.0);
                case AlignCategory.Right: 
                    return new Vector2D(_bp - f.FitBox.Right, 0.0);
                case AlignCategory.Top: 
                    return new Vector2D(0.0,_bp - f.FitBox.Top);
                case AlignCategory.Bottom: 
                    return new Vector2D(0.0,_bp - f.FitBox.Bottom);
            }
            return new Vector2D(0, 0);
        }

        /// <summary>
        /// For a continuous selected path, the offset is taken from the path's extreme segment and
        /// cached by path id. Any later segment of that path reuses it. Otherwise the segment is
        /// aligned by its own edge.
        /// </summary>
        private Vector2D GetSegmentMoveOffset(IFigure f)
        {
            string pathId = FindQueries.ParentSchmId(_design,f.UniqueName);
            if (_segmentOffsets.ContainsKey(pathId))
                return _segmentOffsets[pathId];

            SchmConn schm = FindQueries.Schm(_design,pathId);
            IDictionary<string, IFigure> selects = _design.Presentor.SelectionService.SelectionFigures;
            
            List<SchmConn> schms = FindQueries.GetSelectSchms(_design,schm, selects);

            if (BoolQueries.ContinousPath(schms))
            {
                IEnumerable<string> ids = schms.Select(s=>s.Id);
                List<IFigure> ch = FindQueries.GetSelects(selects,ids);
                Pair<IFigure,double> result = GetBases(ch);
                Vector2D offset = GetMoveOffset(result.FirstItem);
                _segmentOffsets.Add(pathId, offset);
                return offset;
            }
            else
            {
                return GetMoveOffset(f);
            }
        }

        #region GetMostInfo

        /// <summary>
        /// Starting at double.MaxValue, the smallest Left wins. On equal values, the figure found
        /// first is kept, because the comparison is strict.
        /// </summary>
        private Pair<IFigure,double> GetMostLeftInfo(List<IFigure> fs)
        {
            IFigure result = null;
            double maxValue = double.MaxValue;
            int nFigures = fs.Count;
            for (int i = 0; i < nFigures; i++)
            {
                if (PassAlignCheck(fs[i]))
                    continue;
                double cVal = fs[i].FitBox.Left;
                if (cVal < maxValue)
                {
                    maxValue = cVal;
                    result = fs[i];
                }
            }
            return new Pair<IFigure,double>(result,maxValue);
        }
        private Pair<IFigure,double> GetMostRightInfo(List<IFigure> fs)
        {
            IFigure result = null;
            double maxValue = double.MinValue;
            int nFigures = fs.Count;
            for (int i = 0; i < nFigures; i++)
            {
                if (PassAlignCheck(fs[i]))
                    continue;
                double cVal = fs[i].FitBox.Right;
                if (cVal > maxValue)
                {
                    maxValue = cVal;
                    result = fs[i];
                }
            }
            return new Pair<IFigure,double>(result,maxValue);
        }
        /// <summary>
        /// Top keeps the largest value and Bottom keeps the smallest. If every figure is skipped,
        /// the Pair holds a null figure and the starting value.
        /// </summary>
        private Pair<IFigure,double> GetMostTopInfo(List<IFigure> fs)
        {
            IFigure result = null;
            double maxValue = double.MinValue;
            int nFigures = fs.Count;
            for (int i = 0; i < nFigures; i++)
            {
                if (PassAlignCheck(fs[i]))
                    continue;
                double cVal = fs[i].FitBox.Top;
                if (cVal > maxValue)
                {
                    maxValue = cVal;
                    result = fs[i];
                }
            }
            return new Pair<IFigure, double>(result,maxValue);
        }
        private Pair<IFigure,double> GetMostBottomInfo(List<IFigure> fs)
        {
            IFigure result = null;
            double maxValue = double.MaxValue;
            int nFigures = fs.Count;
            for (int i = 0; i < nFigures; i++)
            {
                if (PassAlignCheck(fs[i]))
                    continue;
                double cVal = fs[i].FitBox.Bottom;
                if (cVal < maxValue)
                {
                    maxValue = cVal;
                    result = fs[i];
                }
            }
            return new Pair<IFigure, double>(result, maxValue);
        }

        #endregion

        /// <summary>
        /// True means the figure cannot be the base. Frame-type figures and annotations bound to a
        /// selected parent are left out.
        /// </summary>
        private bool PassAlignCheck(IFigure f)
        {
            if (_skipFilter.ContainsKey(f.Category))
                return true;

            EntityType et = (EntityType)f.Category;
            if (et == EntityType.Annotation && !CanMoveAnnotation(f))
                return true;

            return false;
        }
        /// <summary>
        /// Wires whose whole path is selected and contains the base are not moved, because the base
        /// already defines where that path lies.
        /// </summary>
        private bool EnableAdd(IFigure f)
        {
            if (f.UniqueName.Equals(_bf.UniqueName)||_skipFilter.ContainsKey(f.Category))
                return false;

            if (f.Category == (int)EntityType.Route)
            {
                SchmConn wire = FindQueries.Schm(_design,f);
                SchmConn path = FindQueries.Schm(_design,wire.ParentId);

                var selects = _design.Presentor.SelectionService.SelectionFigures;
                if (BoolQueries.SelectedAll(path, selects))
                    if (path.ChildIds.ContainsKey(_bf.UniqueName))
                        return false;
            }
            
            return true;
        }
    }
    #endregion

    #region AlignMover

    /// <summary>
    /// A mover moves one figure and its follow texts and symbols. Each mover registers under its
    /// figure's UniqueName, so a figure is moved at most once.
    /// </summary>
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
        /// Missing follow figures are skipped. Found ones move by the same offset as their owner.
        /// </summary>
        public List<IAction> GetFollowTxtMoveActions(SchmConn schm)
        {
            List<IAction> actions = new List<IAction>();
            foreach (string followTextId in schm.FollowTexts.Values)
            {
                IFigure ft = CircuitFindHelper.FindFigure(_amds.Diagram, followTextId, CircuitLayerCategory.ReferenceText);
                if (ft != null)
                    actions.Add(new MoveAction(ft, _amds.Offset));
            }
            return actions;
        }
        public List<IAction> GetFollowSymbolMoveActions(SchmConn schm)
        {
            List<IAction> actions = new List<IAction>();
            foreach (string followSchemaId in schm.FollowSchms.Values)
            {
                IFigure ft = CircuitFindHelper.FindFigure(_amds.Diagram, followSchemaId, CircuitLayerCategory.Indicator);
                if (ft != null)
                    actions.Add(new MoveAction(ft, _amds.Offset));
            }
            return actions;
        }
    }
    
    class AlignMoverConnector : AlignMover
    {
        public AlignMoverConnector(AlignMoverDatas amds) : base(amds)
        {
            Register();
        }
        public override List<IAction> Do()
        {
            SchmConn schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            List<IAction> actions = new List<IAction>();
            actions.Add(new MoveAction(_amds.Geom, _amds.Offset));
            actions.AddRange(GetFollowTxtMoveActions(schm));
            actions.AddRange(GetFollowSymbolMoveActions(schm));
            return actions;
        }
        protected override void Register()
        {
            // A false result means this connector was already registered, and its related figures
            // were queued then. Stopping here keeps matched connectors from looping back into each
            // other.
            if (!_amds.AddAlignMover(this))
                return;

            SchmConn schmPin = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            if (schmPin.ExistParent)
            {
                SchmConn schmDevice = FindQueries.Schm(_amds.Diagram, schmPin.ParentId);
                if (!_amds.ContainsAlignMover(schmPin.ParentId))
                {
                    IFigure f = CircuitFindHelper.FindFigure(_amds.Diagram, schmPin.ParentId, CircuitLayerCategory.Device);
                    // The device mover is built with the connector's offset, so the whole device
                    // moves with the pin.
                    if (f != null)
                        new AlignMoverDevice(new AlignMoverDatas(_amds) {Geom = f});
                }
            }
            foreach (string childId in schmPin.ChildIds.Keys)
            {
                if (_amds.ContainsAlignMover(childId))
                    continue;
                
                IFigure f = CircuitFindHelper.FindFigure(_amds.Diagram, childId, CircuitLayerCategory.Legend);
                if (f != null)
                    new AlignMoverPin(new AlignMoverDatas(_amds) {Geom = f});
            }
            // Matched connectors are moved along with this one so that they stay paired.
            foreach (string matchId in schmPin.MatchIds.Keys)
            {
                if (_amds.ContainsAlignMover(matchId))
                    continue;
                
                IFigure f = CircuitFindHelper.FindFigure(_amds.Diagram, matchId, CircuitLayerCategory.Connector);
                if (f != null)
                    new AlignMoverConnector(new AlignMoverDatas(_amds) {Geom = f});
            }
        }
    }
#if DUPLICATE_COPY // AlignMoverDevice builds from 010_CircuitDesignPresentor/src/Edit/AlignMoverDevice.cs
    class AlignMoverDevice : AlignMover
    {
        public AlignMoverDevice(AlignMoverDatas amds) : base(amds)
        {
            Register();
        }
        public override List<IAction> Do()
        {
            SchmConn schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            List<IAction> actions = new List<IAction>();
            actions.Add(new MoveAction(_amds.Geom, _amds.Offset));
            actions.AddRange(GetFollowTxtMoveActions(schm));
            actions.AddRange(GetFollowSymbolMoveActions(schm));
            return actions;
        }
        protected override void Register()
        {
            // Registration happens before the children are walked. A child that refers back to
            // this device then finds it in AlignMovers and does not register it twice.
            _amds.AddAlignMover(this);

            SchmConn schmDevice = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            foreach (string childId in schmDevice.ChildIds.Keys)
            {
                if (_amds.ContainsAlignMover(childId))
                    continue;

                // A child id may have a figure on the Legend layer, the Connector layer, or both.
                // Both share one id, so the connector registers first and its matches move with it.
                IFigure fPin = CircuitFindHelper.FindFigure(_amds.Diagram, childId, CircuitLayerCategory.Connector);
                if (fPin != null)
                    new AlignMoverConnector(new AlignMoverDatas(_amds) { Geom = fPin });

                IFigure fLegend = CircuitFindHelper.FindFigure(_amds.Diagram, childId, CircuitLayerCategory.Legend);
                if (fLegend != null && !_amds.ContainsAlignMover(childId))
                    new AlignMoverPin(new AlignMoverDatas(_amds) { Geom = fLegend });
            }
        }
    }
#endif
#if DUPLICATE_COPY // AlignMoverIndicator builds from 010_CircuitDesignPresentor/src/Edit/AlignMoverIndicator.cs
    class AlignMoverIndicator : AlignMover
    {
        public AlignMoverIndicator(AlignMoverDatas amds) : base(amds)
        {
            Register();
        }
        public override List<IAction> Do()
        {
            SchmConn schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            List<IAction> actions = new List<IAction>();
            actions.Add(new MoveAction(_amds.Geom, _amds.Offset));
            actions.AddRange(GetFollowTxtMoveActions(schm));
            actions.AddRange(GetFollowSymbolMoveActions(schm));
            return actions;
        }
        protected override void Register()
        {
            _amds.AddAlignMover(this);
        }
    }
#endif
#if DUPLICATE_COPY // AlignMoverPin builds from 010_CircuitDesignPresentor/src/Edit/AlignMoverPin.cs
    class AlignMoverPin : AlignMover
    {
        public AlignMoverPin(AlignMoverDatas amds) : base(amds)
        {
            Register();
        }
        public override List<IAction> Do()
        {
            SchmConn schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);

            List<IAction> actions = new List<IAction>();
            actions.Add(new MoveAction(_amds.Geom, _amds.Offset));
            actions.AddRange(GetFollowTxtMoveActions(schm));
            actions.AddRange(GetFollowSymbolMoveActions(schm));
            return actions;
        }
        protected override void Register()
        {
            // This adds with no duplicate check, so callers check ContainsAlignMover first.
            // Dictionary.Add throws on a duplicate key.
            _amds.AlignMovers.Add(_amds.Geom.UniqueName, this);

            SchmConn schm = FindQueries.Schm(_amds.Diagram, _amds.Geom);
            foreach (GluePoint gp in schm.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    string segId = ge.SchemSegmentId;
                    // A wire that is already registered gets this pin's offset for its glued end.
                    // An unregistered wire gets a new mover first.
                    if (_amds.AlignMovers.ContainsKey(segId))
                    {
                        AlignMoverWire amSeg = _amds.AlignMovers[segId] as AlignMoverWire;
                        // The entry under segId may be a mover of another kind. In that case, no
                        // point offset is recorded.
                        if (amSeg!=null)
                            amSeg.PointMovers.Add(ge.GluePointType, _amds.Offset);
                    }
                    else
                    {
                        IFigure f = CircuitFindHelper.FindFigure(_amds.Diagram, segId, CircuitLayerCategory.Wire);
                        AlignMoverWire am = new AlignMoverWire(new AlignMoverDatas(_amds){Geom = f});
                        am.PointMovers.Add(ge.GluePointType, _amds.Offset);
                    }
                }
            }
        }
    }
#endif

    #endregion

    #region AlignMoverDatas

#if DUPLICATE_COPY // AlignMoverDatas builds from 010_CircuitDesignPresentor/src/Edit/AlignMoverDatas.cs
    public class AlignMoverDatas
    {
        /// <summary>
        /// This copy shares the same dictionaries and BatchActions as its source. Only the settable
        /// values, such as Geom and Offset, are changed per mover.
        /// </summary>
        public AlignMoverDatas(AlignMoverDatas amds)
        {
            Diagram = amds.Diagram;
            Offset = amds.Offset;
            SelectedFigures = amds.SelectedFigures;
            MoveCompleteSchmIds = amds.MoveCompleteSchmIds;
            IndicatorMovableMulticoreSchmIds = amds.IndicatorMovableMulticoreSchmIds;
            Geom = amds.Geom;
            AlignMovers = amds.AlignMovers;
            BatchActions = amds.BatchActions;
        }
        /// <summary>
        /// Only the root instance creates new collections. Every copy made from it points at these.
        /// </summary>
        public AlignMoverDatas()
        {
            AlignMovers = new Dictionary<string, AlignMover>();
            MoveCompleteSchmIds = new Dictionary<string, int>();
            IndicatorMovableMulticoreSchmIds = new Dictionary<string, int>();
        }

        public ICircuitDesign Diagram { get; set; }
        public Vector2D Offset { get; set; }
        public IDictionary<string, IFigure> SelectedFigures { get; set; }
        public IFigure Geom { get; set; }
        public Dictionary<string, AlignMover> AlignMovers { get; set; }
        public Dictionary<string, int> MoveCompleteSchmIds { get; set; }
        public Dictionary<string, int> IndicatorMovableMulticoreSchmIds { get; set; }
        public BatchActions BatchActions { get; set; }

        public bool Selected(string id)
        {
            return SelectedFigures.ContainsKey(id);
        }
        /// <summary>
        /// Keyed by the Geom of this data object, not by the mover's own figure, so Geom must be
        /// set before a mover registers itself.
        /// </summary>
        public bool AddAlignMover(AlignMover am)
        {
            if (AlignMovers.ContainsKey(Geom.UniqueName))
                return false;
            AlignMovers.Add(Geom.UniqueName, am);
            return true;
        }
        public bool ContainsAlignMover(string id)
        {
            return AlignMovers.ContainsKey(id);
        }
    }
#endif
    #endregion
}
