/*
 * Applies the pending batch work of the active design once editing finishes. Do returns false when
 * there is no design or the batch pool has no info. Otherwise it regenerates indicators, rebuilds
 * routed wires and runs the linker, in that order, and each step appends its actions to the
 * selection service's AfterMouseUpActions list. That list then goes through
 * UpdatedConnectivityMerger, and the batch pool and the per-wire segment map are cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using CircuitDesignCommands;
using CircuitDesignPackage;
using CircuitDesignPackage.Action;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Diagram;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Util;
using ZenbeNex.Controller;
using GuiLabs.Undo;

namespace ProjectSystem
{
    class FinishedFigureInteractionController:ProjectAction ,IProjectAction 
    {
        ICircuitDesign _design;
        CacheProjectManager _cpm;
       public FinishedFigureInteractionController(AboveApp app):base(app)
        {
            _design = _app.ActiveDesign;
            // _cpm stays null without an active design, but Do returns false before any step uses
            // it.
            if (_design != null) _cpm = CacheProjectManager.FromMemory(_design.Project);
        }

       public  bool Do()
        {
            if (_design == null || _design.BatchActionPool.HasNoInfo) return false;

            ReGenIndicator();
            AutoRoute();
            ExcuteLink();

            ISelectionService selection = _design.Presentor.SelectionService;
            // The merger runs only after all three steps have appended their actions, and a null
            // result keeps the existing list.
            UpdatedConnectivityMerger eMerger = new UpdatedConnectivityMerger(_design,selection.AfterMouseUpActions);
            List<AbstractAction> actions = eMerger.Do();
            if (actions != null) selection.AfterMouseUpActions = actions; 
            // The pool and map are cleared only after the steps above have read them.
            _design.BatchActionPool.ClearAll();
            _design.MinDistSegmentIdPerWireSchm.Clear();
            return true;
        }

       void ReGenIndicator()
        {
            List<AbstractAction> actions;
            IndicatorReGenerator placer;
            foreach (var regenInfo in _design.BatchActionPool.IndicatorReGenInfoMap.Values)
            {
                placer = new IndicatorReGenerator(_design, regenInfo, _cpm);
                actions = placer.Do();

                foreach (var action in actions)
                {
                    _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
                }
            }
        }

       void AutoRoute()
        {
            string eKey; RouteInfo routeInfo; WireReGenerator placer; List<AbstractAction> actions;
            foreach (AutoRouteInfo autoRouteInfo in _design.BatchActionPool.AutoRouteInfoMap.Values)
            {
                foreach (KeyValuePair<string, RouteInfo> nPair in autoRouteInfo.Paths)
                {
                    eKey = nPair.Key;
                    routeInfo = nPair.Value;
                    // Paths with an empty result are skipped, so no wire regenerator is built for
                    // them.
                    if (routeInfo.ResultPath.Count < 1)
                    { continue; }
                    placer = new WireReGenerator(_design, eKey, routeInfo);
                    actions = placer.Do();
                    foreach (var action in actions)
                    {
                        _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
                    }
                }
            }
        }

       void ExcuteLink()
        {
            List<AbstractAction> acts = new List<AbstractAction>();
            // The linker takes the whole batch pool at once rather than one entry per loop pass.
            Linker linker = new Linker(_design, _cpm, _design.BatchActionPool);
            acts = linker.Do();
            foreach (var action in acts)
            {
                _design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
        }
    }
}
