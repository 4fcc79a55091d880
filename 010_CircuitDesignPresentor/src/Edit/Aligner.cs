/*
 * Aligns the selected figures of a circuit design to the outermost left, right, top or bottom edge
 * among them, and returns the undo actions that perform the moves. Do first picks a base figure
 * and base coordinate from the selection. It then filters every other figure through movability
 * rules based on schematic parents, children, matches and glued wire segments. Devices, connectors
 * and wire segments go to align movers sharing one AlignMoverDatas, whose actions are collected
 * afterwards together with indicator regeneration; annotations and other figures get direct
 * MoveActions.
 */
#region

using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Etc;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

#endregion

namespace CircuitDesignPresentor.Edit
{
    public class Aligner
    {
        #region PrivateField

        /// <summary>
        /// Selects which edge to align to: it decides both the extreme search in GetBases and the
        /// axis used by GetMoveOffset.
        /// </summary>
        private readonly AlignCategory _ac;
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Used as a set: frames, power lines and wire bundles are never the base and are never
        /// moved.
        /// </summary>
        private readonly Dictionary<int, int> _skipFilter;
        /// <summary>
        /// Offsets already computed per parent wire schematic id, so every selected segment of one
        /// continuous path gets the same offset.
        /// </summary>
        private readonly Dictionary<string, Vector2D> _segmentOffsets;
        /// <summary>
        /// _bp is the base coordinate that figures are moved to, and _bf is the figure holding it;
        /// SetBases sets both.
        /// </summary>
        private double _bp;
        private IFigure _bf;

        #endregion

        #region Constructor

        public Aligner(ICircuitDesign design, AlignCategory ac)
        {
            this._design = design;
            this._ac = ac;
            this._segmentOffsets = new Dictionary<string, Vector2D>();
            _skipFilter = new Dictionary<int, int>
                          {
                              {(int) EntityType.Frame, (int) EntityType.Frame},
                              {(int) EntityType.PowerLine, (int) EntityType.PowerLine},
                              {(int) EntityType.WireBundle, (int) EntityType.WireBundle},
                          };
        }

        #endregion

        #region PrivateMethod

        /// <summary>
        /// Builds the alignment actions without applying them. Returns an empty list when no usable
        /// base exists or when the base is a power line or mapping figure.
        /// </summary>
        public List<IAction> Do()
        {
            var ret = new List<IAction>();

            var selMap = _design.Presentor.SelectionService.SelectionFigures;
            // fs is a copy of the selected figures to iterate, while selMap is the live selection
            // handed to the movers.
            var fs = new List<IFigure>(_design.Presentor.SelectionService.SelectionFigures.Values);
            SetBases(fs);

            // _bf stays null when every figure is filtered out of the extreme search, because that
            // search then returns a null figure.
            if (_bf == null) return ret;
            var category = _bf.Category;
            var type = EditHelper.GetSelectionType(fs);
            // A mixed selection whose base has a negative category is left unaligned.
            if ((type == SelectionType.Mixed) && category < 0) return ret;
            if (category == (int) EntityType.PowerLine) return ret;
            if (category == (int) EntityType.Mapping) return ret;

            // One shared data object gathers the movers and batched indicator work. Each mover
            // below gets its own copy with its figure and offset set.
            var amDatas = new AlignMoverDatas
                          {
                              Diagram = _design,
                              SelectedFigures = selMap,
                              BatchActions = new BatchActions(),
                          };

            foreach (var f in fs)
            {
                if (!EnableAdd(f))
                {
                    continue;
                }
                var et = (EntityType) f.Category;
                if ((et == EntityType.Device) || (et == EntityType.CustomDevice))
                {
                    if (!CanMoveDevice(f))
                    {
                        continue;
                    }
                    // The mover instance is not kept here; the loop after this one reads movers
                    // from amDatas.AlignMovers.
                    new AlignMoverDevice(new AlignMoverDatas(amDatas)
                                         {
                                             Offset = GetMoveOffset(f),
                                             Geom = f,
                                         });
                }
                else if (et == EntityType.Connector)
                {
                    if (!CanMoveConnector(f))
                    {
                        continue;
                    }
                    new AlignMoverConnector(new AlignMoverDatas(amDatas)
                                            {
                                                Offset = GetMoveOffset(f),
                                                Geom = f,
                                            });
                }
                else if (et == EntityType.Wire)
                {
                    if (!CanMoveWire(f))
                    {
                        continue;
                    }
                    // Wire segments use GetSegmentMoveOffset so that segments of one continuous
                    // selected path move by one common offset.
                    new AlignMoverWire(new AlignMoverDatas(amDatas)
                                       {
                                           Offset = GetSegmentMoveOffset(f),
                                           Geom = f,
                                       });
                }
                else if (et == EntityType.EntityAnno)
                {
                    if (!CanMoveAnnotation(f))
                    {
                        continue;
                    }
                    ret.Add(new MoveAction((IMovable) f, GetMoveOffset(f)));
                }
                else
                {
                    ret.Add(new MoveAction((IMovable) f, GetMoveOffset(f)));
                }
            }

            // Mover actions come first, followed by indicator regeneration for each entry in
            // BatchActions.IndicatorReGenInfoMap, using the project cache.
            foreach (var am in amDatas.AlignMovers.Values)
            {
                var actions = am.Do();
                if (actions.Count > 0)
                    ret.AddRange(actions);
            }

            var cpm = CacheProjectManager.FromMemory(_design.Project);
            foreach (var info in amDatas.BatchActions.IndicatorReGenInfoMap.Values)
            {
                var irg = new IndicatorReGenerator(_design, info, cpm);
                var actions = irg.Do();
                if (actions.Count > 0)
                    ret.AddRange(actions);
            }
            return ret;
        }

        private bool CanMoveDevice(IFigure f)
        {
            var schmDevice = FindQueries.Schm(_design, f);
            return CanMoveDevice(schmDevice, "");
        }

        /// <summary>
        /// A device stays in place when a selected wire segment is glued to one of its children, or
        /// when one of its connector children other than exceptId is itself selected.
        /// </summary>
        private bool CanMoveDevice(SchmConn schmDevice, string exceptId)
        {
            var selMap = _design.Presentor.SelectionService.SelectionFigures;

            if (ExistConnectedSelSegment(schmDevice))
                return false;

            foreach (var schmId in schmDevice.ChildIds.Keys)
            {
                if (schmId.Equals(exceptId))
                    continue;

                var schm = FindQueries.Schm(_design, schmId);
                if (schm == null) 
                    continue;
                
                if (EntityPack.IsConnectorType(schm) && selMap.ContainsKey(schmId))
                    return false;
            }
            return true;
        }

        private bool CanMoveConnector(IFigure f)
        {
            var schm = FindQueries.Schm(_design, f);
            var selMap = _design.Presentor.SelectionService.SelectionFigures;

            // A connector is not moved on its own when its parent or its first matched connector
            // is selected, or when a selected segment is glued to it.
            if ((schm.ExistParent) && selMap.ContainsKey(schm.ParentId))
                return false;

            if (schm.ExistMatchs && selMap.ContainsKey(schm.MatchIds.First().Key))
                return false;

            if (ExistConnectedSelSegment(schm))
                return false;

            // With a parent, the connector also needs the parent device to be movable, with this
            // connector excluded through exceptId.
            if (schm.ExistParent)
            {
                var schmParent = FindQueries.Schm(_design, schm.ParentId);
                return CanMoveDevice(schmParent, f.UniqueName);
            }
            return true;
        }

        /// <summary>
        /// A wire segment moves only when its parent wire schematic has no matches.
        /// </summary>
        private bool CanMoveWire(IFigure f)
        {
            var schm = FindQueries.Schm(_design, f);
            var schmParent = FindQueries.Schm(_design, schm.ParentId);
            if (!schmParent.ExistMatchs) return true;
            return false;
        }

        /// <summary>
        /// An annotation with no schematic or no parent moves freely. It is held back when its
        /// parent is selected, or, for a wire parent, when any of that wire's segments is selected.
        /// </summary>
        private bool CanMoveAnnotation(IFigure f)
        {
            var schm = FindQueries.Schm(_design, f);
            if (schm == null) return true;
            if (!schm.ExistParent) return true;
            var selMap = _design.Presentor.SelectionService.SelectionFigures;
            if (selMap.ContainsKey(schm.ParentId)) return false;
            var schmParent = FindQueries.Schm(_design, schm.ParentId);
            if (schmParent.Type == (int) EntityType.Wire)
                foreach (var id in schmParent.ChildIds.Keys)
                {
                    if (selMap.ContainsKey(id)) return false;
                }
            return true;
        }

        /// <summary>
        /// Looks at every glue point of every child schematic for a gluer whose segment id is in
        /// the selection.
        /// </summary>
        private bool ExistConnectedSelSegment(SchmConn schm)
        {
            var selMap = _design.Presentor.SelectionService.SelectionFigures;

            foreach (var id in schm.ChildIds.Keys)
            {

                var schmChild = FindQueries.Schm(_design, id);
                if (schmChild == null)
                    continue;

                foreach (var gp in schmChild.GluePoints)
                {
                    foreach (var ge in gp.Glueiers)
                    {
                        string segId = ge.SchemSegmentId;
                        if (selMap.ContainsKey(segId))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A null result only comes from an AlignCategory that GetBases does not handle, and then
        /// _bf and _bp keep their previous values.
        /// </summary>
        private void SetBases(List<IFigure> fs)
        {
            var res = GetBases(fs);
            if (res != null)
            {
                _bf = res.FirstItem;
                _bp = res.SecondItem;
            }
        }

        private Pair<IFigure, double> GetBases(List<IFigure> fs)
        {
            Pair<IFigure, double> ret = null;
            switch (_ac)
            {
                case AlignCategory.Left:
                    ret = GetMostLeftInfo(fs);
                    break;
                case AlignCategory.Right:
                    ret = GetMostRightInfo(fs);
                    break;
                case AlignCategory.Top:
                    ret = GetMostTopInfo(fs);
                    break;
                case AlignCategory.Bottom:
                    ret = GetMostBottomInfo(fs);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// The offset moves the figure's matching FitBox edge onto _bp along one axis. For example,
        /// Left with _bp 10 and FitBox.Left 25 gives (-15, 0). Unhandled categories give a zero
        /// offset.
        /// </summary>
        private Vector2D GetMoveOffset(IFigure f)
        {
            switch (this._ac)
            {
                case AlignCategory.Left:
                    return new Vector2D(this._bp - f.FitBox.Left, 0);
                case AlignCategory.Right:
                    return new Vector2D(this._bp - f.FitBox.Right, 0);
                case AlignCategory.Top:
                    return new Vector2D(0, this._bp - f.FitBox.Top);
                case AlignCategory.Bottom:
                    return new Vector2D(0, this._bp - f.FitBox.Bottom);
                default:
                    return new Vector2D(0, 0);
            }
        }

        /// <summary>
        /// All segments under one parent wire schematic share one offset. When the selected
        /// schematics form a continuous path, the base is searched only among those selected
        /// figures and the offset is cached. For example, with Left, _bp 0 and the path's leftmost
        /// segment at 5, every segment gets (-5, 0). Otherwise the segment is offset on its own and
        /// nothing is cached.
        /// </summary>
        private Vector2D GetSegmentMoveOffset(IFigure f)
        {
            var schmId = FindQueries.ParentSchmId(_design, f.UniqueName);
            if (_segmentOffsets.ContainsKey(schmId))
                return _segmentOffsets[schmId];
            var segSchm = FindQueries.Schm(_design, schmId);
            var selMap = _design.Presentor.SelectionService.SelectionFigures;
            var fromToSchms = FindQueries.GetSelectSchms(_design, segSchm, selMap);
            if (BoolQueries.ContinousPath(fromToSchms))
            {
                var selIds = fromToSchms.Select(s => s.Id);
                var selFs = FindQueries.GetSelects(selMap, selIds);
                var ret = GetBases(selFs);
                var offset = GetMoveOffset(ret.FirstItem);
                _segmentOffsets.Add(schmId, offset);
                return offset;
            }
            return GetMoveOffset(f);
        }

        /// <summary>
        /// Returns the figure with the smallest FitBox.Left among those not skipped by
        /// PassAlignCheck, and on ties keeps the first one. If no figure is left, it returns a null
        /// figure with double.MaxValue.
        /// </summary>
        private Pair<IFigure, double> GetMostLeftInfo(List<IFigure> fs)
        {
            IFigure rf = null;
            double rv = double.MaxValue;
            int fsCount = fs.Count;
            for (int i = 0; i < fsCount; i++)
                    {
                        if (PassAlignCheck(fs[i])) continue;
                        double m = fs[i].FitBox.Left;
                        if (m < rv)
                        {
                            rv = m;
                            rf = fs[i];
                        }
                    }
            return new Pair<IFigure, double>(rf, rv);
        }

        /// <summary>
        /// Mirror of GetMostLeftInfo: picks the largest FitBox.Right, starting from
        /// double.MinValue.
        /// </summary>
        private Pair<IFigure, double> GetMostRightInfo(List<IFigure> fs)
        {
            IFigure rf = null;
            double rv = double.MinValue;
            int fsCount = fs.Count;
            for (int i = 0; i < fsCount; i++)
                    {
                        if (PassAlignCheck(fs[i])) continue;
                        double m = fs[i].FitBox.Right;
                        if (m > rv)
                        {
                            rv = m;
                            rf = fs[i];
                        }
                    }
            return new Pair<IFigure, double>(rf, rv);
        }

        /// <summary>
        /// Top picks the largest FitBox.Top, so larger Y values count as higher.
        /// </summary>
        private Pair<IFigure, double> GetMostTopInfo(List<IFigure> fs)
        {
            IFigure rf = null;
            double rv = double.MinValue;
            int fsCount = fs.Count;
            for (int i = 0; i < fsCount; i++)
                    {
                        if (PassAlignCheck(fs[i])) continue;
                        double m = fs[i].FitBox.Top;
                        if (m > rv)
                        {
                            rv = m;
                            rf = fs[i];
                        }
                    }
            return new Pair<IFigure, double>(rf, rv);
        }

        /// <summary>
        /// Bottom picks the smallest FitBox.Bottom, the opposite direction to Top.
        /// </summary>
        private Pair<IFigure, double> GetMostBottomInfo(List<IFigure> fs)
        {
            IFigure rf = null;
            double rv = double.MaxValue;
            int fsCount = fs.Count;
            for (int i = 0; i < fsCount; i++)
                    {
                        if (PassAlignCheck(fs[i])) continue;
                        double m = fs[i].FitBox.Bottom;
                        if (m < rv)
                        {
                            rv = m;
                            rf = fs[i];
                        }
                    }
            return new Pair<IFigure, double>(rf, rv);
        }

        /// <summary>
        /// Returns true for figures kept out of the base search: skip-filter categories, and
        /// annotations that CanMoveAnnotation holds back, so a held-back annotation cannot set the
        /// base.
        /// </summary>
        private bool PassAlignCheck(IFigure f)
        {
            if (_skipFilter.ContainsKey(f.Category)) return true;
            var type = (EntityType) f.Category;
            if (type == EntityType.EntityAnno)
            {
                if (!CanMoveAnnotation(f))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The base figure already sits at _bp and is not moved. A wire segment is also left out
        /// when its parent schematic is fully selected and the base figure is one of that parent's
        /// children.
        /// </summary>
        private bool EnableAdd(IFigure f)
        {
            if (f.UniqueName.Equals(_bf.UniqueName) || _skipFilter.ContainsKey(f.Category)) return false;
            if (f.Category == (int) EntityType.Wire)
            {
                var schmWire = FindQueries.Schm(_design, f);
                var schmDevice = FindQueries.Schm(_design, schmWire.ParentId);
                var selMap = _design.Presentor.SelectionService.SelectionFigures;
                if (BoolQueries.SelectedAll(schmDevice,selMap) && schmDevice.ChildIds.ContainsKey(_bf.UniqueName))
                    return false;
            }
            
            return true;
        }

        #endregion
    }
}
