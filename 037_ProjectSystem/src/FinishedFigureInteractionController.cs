/*
 * Runs the batched follow-up work after a figure interaction ends. Do reads the active design's
 * BatchActionPool, regenerates indicators, rebuilds auto-routed wires and runs the linker,
 * appending every resulting action to the selection service's AfterMouseUpActions. It then lets
 * UpdatedConnectivityMerger replace that list, and clears the pool and the per-wire
 * nearest-segment cache. The design and cache project manager are captured once in the
 * constructor, so an instance works on the design that was active when it was built.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;

namespace ProjectSystem
{
    class FinishedFigureInteractionController : ProjectAction, IProjectAction
    {
        private ICircuitDesign _design = null;
        private CacheProjectManager _cpm = null;
        public FinishedFigureInteractionController(AboveApp app) : base(app)
        {
            _design = _app.ActiveDesign;
            _cpm = _design != null ? CacheProjectManager.FromMemory(_design.Project) : null;
        }

        public bool Do()
        {
            // Returns false and does no work when there is no design or the pool has nothing
            // recorded.
            if (_design == null || _design.BatchActionPool.HasNoInfo) return false;

            // These steps only append, so their order sets the order of actions before merging:
            // indicator actions first, then wire routes, then link actions.
            ReGenIndicator();
            AutoRoute();
            ExcuteLink();

            ISelectionService select = _design.Presentor.SelectionService;
            // The merger receives the whole accumulated list. A non-null result replaces it; a
            // null result keeps the list as built.
            UpdatedConnectivityMerger updatedCoMerger = new UpdatedConnectivityMerger(_design, select.AfterMouseUpActions);
            List<AbstractAction> actions = updatedCoMerger.Do();
            if(actions != null) select.AfterMouseUpActions = actions;

            // The pool is cleared only after every step and the merge have read it.
            _design.BatchActionPool.ClearAll();
            
            _design.MinDistSegmentIdPerWireSchm.Clear(); // 와이어를 옮기는 행위에 대한 이전 최단 거리 Segment Clear -> 옮기기 위해 누른 Wire에 대한 최단 거리 Segment임.
            return true;
        }

        private void ReGenIndicator()
        {
            foreach (IndicatorReGenInfo info in _design.BatchActionPool.IndicatorReGenInfoMap.Values)
            {
                IndicatorReGenerator indicatorReGen = new IndicatorReGenerator(_design, info, _cpm);
                List<AbstractAction> sActions = indicatorReGen.Do();
                foreach(AbstractAction ac in sActions)
                {
                    _design.Presentor.SelectionService.AfterMouseUpActions.Add(ac);
                }
            }
        }

        private void AutoRoute()
        {
            foreach (AutoRouteInfo path in _design.BatchActionPool.AutoRouteInfoMap.Values)
            {
                foreach (var iter in path.Paths)
                {
                    string wireSchmId = iter.Key;
                    RouteInfo route = iter.Value;

                    // Routes with an empty ResultPath are skipped, so no wire is regenerated for
                    // them.
                    if (route.ResultPath.Count < 1) continue;
                    
                    WireReGenerator routeReGen = new WireReGenerator(_design, wireSchmId, route);
                    List<AbstractAction> routeActions = routeReGen.Do();
                    foreach (AbstractAction ac in routeActions)
                    {
                        _design.Presentor.SelectionService.AfterMouseUpActions.Add(ac);
                    }
                }
            }
        }

        private void ExcuteLink()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            // The linker gets the whole pool rather than one of its maps, and its returned list
            // replaces the empty list created above.
            Linker linker = new Linker(_design, _cpm, _design.BatchActionPool);
            actions = linker.Do();
            foreach (var op in actions)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(op);
            }
        }
    }
}
