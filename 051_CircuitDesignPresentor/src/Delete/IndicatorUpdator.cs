/*
 * Queues redraws of the field indicators on multicore records that lose some, but not all, of
 * their child wires in a delete. Update visits each multicore id with its set of deleted wire ids
 * and works out which child wires remain. It then gathers the segment figures of those wires once
 * and has IndicatorReGenerator build a replacement figure for each surviving matched indicator.
 * Each replacement is appended as a ChangeFigureAction to the caller's action list, so the drawing
 * changes only when that list is executed.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;
using ZenbeNex.Controller;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Delete
{
    public class IndicatorUpdator
    {
        private readonly ICircuitDesign _design;
        private readonly EntityManager _sem;

        /// <summary>
        /// Ids of every record being deleted; used both to count deleted indicators and to skip
        /// indicators that are themselves going away.
        /// </summary>
        private readonly Dictionary<string, SchmConn> _delSchmMap;
        /// <summary>
        /// Only the inner keys are read; the int values are never used.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _delMulticoreByWires;  // multicore_schm_id, del_wire_schm_id map

        private readonly UpdateInfo _upti;

        /// <summary>
        /// List owned by the caller and shared with it; this class only appends to it.
        /// </summary>
        private readonly List<AbstractAction> _actions;

        public IndicatorUpdator(ICircuitDesign design, EntityManager sem, Dictionary<string, SchmConn> delSchmMap, Dictionary<string, Dictionary<string, int>> delMulticoreByWires, UpdateInfo upti,
                                List<AbstractAction> actions)
        {
            _design = design;
            _sem = sem;

            _delSchmMap = delSchmMap;
            _delMulticoreByWires = delMulticoreByWires;

            _upti = upti;

            _actions = actions;
        }

        /// <summary>
        /// Each multicore is handled independently, so the order of the outer map does not matter.
        /// </summary>
        public void Update()
        {
            foreach (var pair in _delMulticoreByWires)
            {
                UpdateIndicators(pair.Key, pair.Value);
            }
        }

        private void UpdateIndicators(string multicoreSchmId, Dictionary<string, int> delWireSchms)
        {
            // A multicore id that no longer resolves is skipped quietly.
            SchmConn multicoreSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(multicoreSchmId);
            if (multicoreSchm == null)
                return;
                        
            int multicoreMatchCount = multicoreSchm.MatchIds.Count;
            // Counts the matched indicators that are also being deleted; for example 3 matches
            // with 3 deleted returns below, while 3 with 1 deleted goes on, and a multicore with
            // no matches also returns (0 == 0).
            int matchDelCount = 0;
            foreach (string matchIdSchmId in multicoreSchm.MatchIds.Keys)
            {
                if (_delSchmMap.ContainsKey(matchIdSchmId))
                    matchDelCount++;
            }
            // 묶음선 또는 매치건이 하나이상 선택된 경우 필드인디케이터를 재 그린다.
            if (multicoreMatchCount == matchDelCount)
                return;

            // Only counts are compared: 4 children with 4 deleted wire ids means the whole bundle
            // goes and no indicator is rebuilt, while 4 with 1 continues.
            int multicoreChildCount = multicoreSchm.ChildIds.Count;
            int delWireChildCount = delWireSchms.Count;
            // 묶음선 전체가 선택된 경우 필드인디케이터를 재 그리지 않는다.
            if (delWireChildCount == multicoreChildCount)
                return;

            // Values are placeholder zeros; the map serves as a set of surviving child wire ids.
            Dictionary<string, int> remainsWireSchmMap = RemainsWireSchmMap(multicoreSchm, delWireSchms);
            if (remainsWireSchmMap.Count == 0)
                return;

            // The creator gets an empty figure list and the multicore's own entity type, and is
            // only passed through to the regenerator.
            MulticoreCreator mc = new MulticoreCreator(_design, new List<IFigure>(),
                                                        (EntityType)multicoreSchm.Type);            
            // Copies every matched id, deleted ones included; UpdateIndicator filters those out.
            List<string> indiSchmIds = new List<string>(multicoreSchm.MatchIds.Keys);
            UpdateIndicators(remainsWireSchmMap, indiSchmIds, mc);
        }

        private Dictionary<string, int> RemainsWireSchmMap(SchmConn multicoreSchm, Dictionary<string, int> delWireSchms)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            foreach (string childWireSchmId in multicoreSchm.ChildIds.Keys)
            {
                if (!delWireSchms.ContainsKey(childWireSchmId))
                {
                    map.Add(childWireSchmId, 0);
                }
            }
            return map;
        }

        private void UpdateIndicators(Dictionary<string, int> remainsWireSchmMap, List<string> indiSchmIds, MulticoreCreator mc)
        {
            // Built once so that all indicators of this multicore share the same segment lists.
            Dictionary<string, List<IFigure>> segmentsPerWireMap = LineSegmentsPerWire(remainsWireSchmMap);
            
            foreach (var indicatorSchmId in indiSchmIds)
            {
                UpdateIndicator(indicatorSchmId, mc, segmentsPerWireMap);
            }
        }

        private void UpdateIndicator(string indicatorSchmId, MulticoreCreator mc, Dictionary<string, List<IFigure>> segmentsPerWireMap)
        {
            // indicator가 del인 경우 패스한다. 해당 객체는 삭제된다.
            if (_delSchmMap.ContainsKey(indicatorSchmId))
                return;
        
	        // Can be null, in which case UpdateIndicatorFigureAction queues nothing.
	        IFigure orgIndicatorF = CircuitFindHelper.FindFigure(_design, indicatorSchmId, CircuitLayerCategory.FieldIniticatorLayer);
            IndicatorReGenerator ig = new IndicatorReGenerator(_design);
            IFigure uptIndicatorF = ig.SelfChangedIndicator(mc, orgIndicatorF, segmentsPerWireMap);
            
            SchmConn indicatorSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(indicatorSchmId);
            ILayer lyr = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.FieldIniticatorLayer.ToString());
            ig.ChangeShieldIndicatorGeomBySplice(indicatorSchm, orgIndicatorF, uptIndicatorF, _delSchmMap);
            UpdateIndicatorFigureAction(orgIndicatorF, uptIndicatorF, lyr);
        }

        /// <summary>
        /// Maps each remaining wire id to its segment figures in the order of the wire's child ids;
        /// every id must resolve to a record, or reading its ChildIds throws.
        /// </summary>
        private Dictionary<string, List<IFigure>> LineSegmentsPerWire(Dictionary<string, int> remainsWireSchmMap)
        {
            Dictionary<string, List<IFigure>> dic = new Dictionary<string, List<IFigure>>();

            foreach (string wireSchmId in remainsWireSchmMap.Keys)
            {
                SchmConn schm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(wireSchmId);
                dic.Add(wireSchmId, new List<IFigure>());
                foreach (string segmentSchmId in schm.ChildIds.Keys)
                {
                    IFigure segmentF = CircuitFindHelper.FindFigure(_design, segmentSchmId,
                                                                    CircuitLayerCategory.CircuitSegmentLayer);
                    // The assert fires only in debug builds.
                    System.Diagnostics.Debug.Assert(segmentF != null);
                    dic[wireSchmId].Add(segmentF);
                }
            }

            return dic;
        }

        private void UpdateIndicatorFigureAction(IFigure orgIndicatorF, IFigure uptIndicatorF, ILayer lyr)
        {
            if (orgIndicatorF == null || uptIndicatorF == null)
                return;

            ISelectionService selService = _design.Presentor.SelectionService;
            // Drops the controller cached under the old figure's unique name, so a later lookup
            // under that name does not return it.
            _design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(orgIndicatorF.UniqueName);
            _actions.Add(new ChangeFigureAction(orgIndicatorF, uptIndicatorF, lyr, selService));
        }
    }
}
