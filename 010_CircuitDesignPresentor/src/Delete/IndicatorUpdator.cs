/*
 * Redraws the indicator figures of multicores that lose only some of their wires in a deletion.
 * Update walks each affected multicore and skips it when all of its indicators or all of its wires
 * are being deleted. Otherwise it collects the surviving wires and their segment figures from the
 * wire layer, and asks IndicatorReGenerator to rebuild each surviving indicator against those
 * segments. Each rebuilt figure is turned into a ChangeFigureAction that is appended to the action
 * list the caller passed in. The caller keeps that list and runs it with the rest of the deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

// using Lemonade.Func; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Geometry;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Presentor;
using ZenbeNex.Command;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Edit;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// It updates the indicators of a multicore when some of its wires are deleted.
    /// </summary>
    public class IndicatorUpdator
    {
        // 0.1. Constructor Variables
        private readonly ICircuitDesign _design;
        private readonly EntityManager _sem;
        /// <summary>
        /// Ids of every record removed by this deletion, selected or not; indicators found here are
        /// left alone because they are going away anyway.
        /// </summary>
        private readonly Dictionary<string, SchmConn> _delSchmMap;  //지워지는 놈들(선택되지 않았어도 지워지는 것들)
        /// <summary>
        /// Keyed by multicore record id; the inner dictionary holds the ids of that multicore's
        /// deleted wires and is used only as a set.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _delMulticoreByWires;
        private readonly UpdateInfo _upti;
        /// <summary>
        /// Owned by the caller; this class only appends to it.
        /// </summary>
        private readonly List<AbstractAction> _actions;
        

        public IndicatorUpdator(ICircuitDesign design, EntityManager sem, Dictionary<string, SchmConn> delSchmMap,
            Dictionary<string, Dictionary<string, int>> delMulticoreByWires, UpdateInfo upti, List<AbstractAction> actions )
        {
            _design = design;
            _sem = sem;
            _delSchmMap = delSchmMap;
            _delMulticoreByWires = delMulticoreByWires;
            _upti = upti;
            _actions = actions;    
        }
        /// <summary>
        /// Handles each multicore independently; multicores with no deleted wires are never in the
        /// map and are never touched.
        /// </summary>
        public void Update()
        {
            foreach (KeyValuePair<string, Dictionary<string, int>> pair in _delMulticoreByWires)
            {
                UpdateIndicators(pair.Key, pair.Value);
            }
        }

        private void UpdateIndicators(string multicoreSchmId, Dictionary<string, int> delWireSchms)
        {
            //지워지지 못한 놈들 체크
            SchmConn sc = _design.CDocument.SchematicConnMgr.Find<SchmConn>(multicoreSchmId);
            // The multicore record may already be gone, for example when another step has removed
            // it.
            if (sc == null) return;
            // MatchIds of the multicore are its indicators. For example, with 2 indicators that
            // are both in _delSchmMap, the counts match and nothing is redrawn.
            int remainIndicatorCnt = sc.MatchIds.Count;
            int delInCnt = 0;
            foreach (string indiScId in sc.MatchIds.Keys)
                if (_delSchmMap.ContainsKey(indiScId))
                    delInCnt++;
            if (remainIndicatorCnt == delInCnt) return;


            //전체 지워지는 놈이 나머지 놈 같으면 skip
            int delCnt = delWireSchms.Count;
            // Only counts are compared: 4 deleted ids against 4 children means the whole multicore
            // is treated as deleted and its indicators need no redraw.
            if (delCnt == sc.ChildIds.Count) return;



            //remainsWireSchmMap 지워지지 아니한 Wire들에 대한 List 
            Dictionary<string, int> remainsWireSchmMap = RemainsWireSchmMap(sc, delWireSchms);
            // Also returns when every child id is in the deleted set, a case the count test can
            // miss if the deleted map holds ids that are not children.
            if (remainsWireSchmMap.Count == 0) return;



            //(ii) mc_ 임시 MC Figure을 만든다 MC Wire Segment List, Type, unvisibled Figure 
            MulticoreCreator mc = new MulticoreCreator(_design, new List<IFigure>(), (EntityType)sc.Type);
            //(iii) updateSchmIds 연관된 Indicator를 구한다 (UpdateConnectivity 함수 업데이트 안됨)
            List<string> indiSchmIds = new List<string>(sc.MatchIds.Keys);


            UpdateIndicators(remainsWireSchmMap, indiSchmIds, mc);

        }

        /// <summary>
        /// Keeps the children of the multicore that are not in delWireSchms, in ChildIds order; the
        /// int values are unused.
        /// </summary>
        private Dictionary<string, int> RemainsWireSchmMap(SchmConn multicoreSchm, Dictionary<string, int> delWireSchms)
        {
            Dictionary<string, int> map = new Dictionary<string, int>();
            foreach (string childId in multicoreSchm.ChildIds.Keys)
            {
                if (!delWireSchms.ContainsKey(childId))
                {
                    map.Add(childId, 0);
                }
            }
            return map;
        }
        
        /// <summary>
        /// Segments are collected once and shared by every indicator of the same multicore.
        /// </summary>
        private void UpdateIndicators(Dictionary<string, int> remainsWireSchmMap, List<string> indiSchmIds, MulticoreCreator mc)
        {
            //indicatorToWires
            Dictionary<string, List<IFigure>> segmentsPerWireMap 
                = LineSegmentsPerWire(remainsWireSchmMap);
            foreach (string indi in indiSchmIds)
            {
               UpdateIndicator(indi, mc, segmentsPerWireMap);
            }
        }
        private void UpdateIndicator(string indicatorSchmId, MulticoreCreator mc, Dictionary<string, List<IFigure>> segmentsPerWireMap)
        {
            // An indicator that is itself being deleted gets no change action.
            if( _delSchmMap.ContainsKey(indicatorSchmId)) return;
            IFigure orgIndicatorF = CircuitFindHelper.FindFigure(_design, indicatorSchmId, CircuitLayerCategory.SymbolLayer);
            IndicatorReGenerator reg = new IndicatorReGenerator(_design);
            // The rebuilt figure comes from the original indicator figure and the segments of the
            // remaining wires only, so deleted wires drop out of the indicator.
            IFigure uptIndicatorF = reg.SelfChangedIndicator(mc, orgIndicatorF, segmentsPerWireMap);

            SchmConn ins = _design.CDocument.SchematicConnMgr.Find<SchmConn>(indicatorSchmId);
            ILayer lyr = _design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.SymbolLayer.ToString());

            // Receives the full deletion map so that splices which are being removed can be taken
            // into account for shield indicators.
            reg.ChangeShieldIndicatorGeomBySplice(ins, orgIndicatorF, uptIndicatorF, _delSchmMap);
            //action
            UpdateIndicatorFigureAction(orgIndicatorF, uptIndicatorF, lyr);


        }

        /// <summary>
        /// Maps each remaining wire id to the figures of its child segments found on the wire
        /// layer, in ChildIds order.
        /// </summary>
        private Dictionary<string, List<IFigure>> LineSegmentsPerWire(Dictionary<string, int> remainsWireSchmMap)
        {
            Dictionary<string, List<IFigure>> map = new Dictionary<string, List<IFigure>>();

            foreach (string wireId in remainsWireSchmMap.Keys)
            {
                SchmConn orgWire = _design.CDocument.SchematicConnMgr.Find<SchmConn>(wireId);
                map.Add(wireId, new List<IFigure>());

                foreach (string id in orgWire.ChildIds.Keys)
                {
                    IFigure l = CircuitFindHelper.FindFigure(_design, id, CircuitLayerCategory.WireLayer);
                    // This is checked only in debug builds.
                    System.Diagnostics.Debug.Assert(l != null);
                    map[wireId].Add(l);
                }
            }

            return map;
        }


        /// <summary>
        /// No action is added when either the original or the rebuilt figure is missing.
        /// </summary>
        private void UpdateIndicatorFigureAction(IFigure orgIndicatorF, IFigure uptIndicatorF, ILayer lyr)
        {
            if (orgIndicatorF == null || uptIndicatorF == null)
                return;
            ISelectionService selService = _design.Presentor.SelectionService;
            // The cached controller of the old figure is dropped before the swap is queued, so a
            // controller for the replaced figure is not reused.
            _design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(orgIndicatorF.UniqueName);
            _actions.Add(new CircuitDesignPresentor.Action.ChangeFigureAction(orgIndicatorF, uptIndicatorF, lyr, selService));
        }
    }

}
