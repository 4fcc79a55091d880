/*
 * When one figure in a circuit drawing is moved, this code finds the figures tied to it and gives
 * each of them a controller so they move with it. Each public method takes the dragged figure,
 * looks up its schematic record by the figure's UniqueName with FindQueries.Schm, and follows one
 * kind of link on that record: ChildIds, ParentId, FollowSchms, FollowTexts, MatchIds or the glue
 * points to attached segments. Each linked figure is then looked up, often on a single named
 * layer. Figures that are not yet selected get a whole-body controller through
 * SetFigureControllerByBodyMoving, or an end-point controller through SetFigureControllerBySizing.
 * The selection service's FigureControllers map, keyed by unique name, is the shared state: it
 * decides which figures are skipped and where newly made controllers are read back from.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using System;

using CircuitDesignPackage.Schematic;
using ZenbeNex.Controller;
using ZenbeNex;

using CircuitDesignPackage;
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using LocalizationPackage;

namespace CircuitDesignPresentor.Controller
{
    /// <summary>
    /// All members are static, so callers pass the design and the controller of the figure being
    /// dragged on every call, and no state is kept between calls apart from the two public flags.
    /// </summary>
    public class CircuitControlAgent
    {
        /// <summary>
        /// Public static flags shared by every user of the class in the process.
        /// </summary>
        public static bool FreezeSegmentPointMove = false;
        public static bool FreezeSegmentConstraint = false;

        #region Pin and Device
        public static void SetOwnerToPinCtrl(ICircuitDesign design, BaseFigureController controller, IFigure figure)
        {
        }

        /// <summary>
        /// Registers a controller straight on the selection service, not through a
        /// BaseCircuitController. It does nothing when a controller already exists under the
        /// figure's name, so calling it twice for one figure leaves the first controller untouched.
        /// </summary>
        private static void SetFigureCtrlByBodyMoving(ICircuitDesign design, IFigure figure, bool otherSetRelationController)
        {
            string name = figure.UniqueName;
            ISelectionService selectionService = design.Presentor.SelectionService;
            if (!selectionService.FigureControllers.ContainsKey(name))
            {
                selectionService.AddFigureController(figure);
                // The controller is read back by name right after AddFigureController. A null
                // entry ends the call before any setup is done.
                IFigureController figureCtrl = selectionService.FigureControllers[name];
                if (figureCtrl == null)
                    return;
                // Initialize runs before CanBodyMove is set and before relation controllers are
                // gathered. Only when otherSetRelationController is true does the new controller
                // go on to gather its own related figures.
                figureCtrl.Initialize();
                figureCtrl.CanBodyMove = true;
                if (otherSetRelationController)
                    figureCtrl.SetRelationControllers();
            }
        }

        /// <summary>
        /// Moves the pins that belong to a dragged owner along with it. A null figure or a missing
        /// record writes a localized message to the app output and stops.
        /// </summary>
        public static void SetPinOwnerToPinController(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            if (figure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            SchmConn s = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (s == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eSchematicRecordNotFind);
                return;
            }
            IFigure child_f = null;
            // Only the ChildIds keys are used. Each one is looked up on the SchematicPin layer, so
            // child ids found only on other layers give null and are skipped.
            foreach (string id in s.ChildIds.Keys)
            {
                child_f = CircuitFindHelper.FindFigure(design, id, CircuitLayerCategory.SchematicPin);
                if (child_f != null && AppHelper.NotSelected(design.Presentor.SelectionService, child_f.UniqueName))
                    controller.SetFigureControllerByBodyMoving(child_f, true);
            }
        }


        /// <summary>
        /// Moves a device's internal symbol with the device. The symbol id is taken from the
        /// FollowSchms entry under the key "DevInternalSymbol".
        /// </summary>
        public static void SetInternalSymbolToDeviceController(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {

            if (figure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            SchmConn s = FindQueries.Schm(design, figure.UniqueName);
            if (s == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eSchematicRecordNotFind);
                return;
            }
            // The loop reaches the symbol only when a key is exactly "DevInternalSymbol". A record
            // with no such key moves nothing, and no message is written for it.
            foreach (string key in s.FollowSchms.Keys)
            {
                if (key == "DevInternalSymbol")
                {
                    string interalSymbolId = s.FollowSchms["DevInternalSymbol"];
                    // The symbol is looked up without a layer category, unlike the pin and symbol
                    // lookups above.
                    IFigure interalSymbol = CircuitFindHelper.FindFigure(design, interalSymbolId);
                    if(interalSymbol != null&& AppHelper.NotSelected(design.Presentor.SelectionService, interalSymbol.UniqueName))
                        controller.SetFigureControllerByBodyMoving(interalSymbol, true);
                }
            }
        }

        /// <summary>
        /// Moves a device's children that sit on the SchematicSymbol layer. It walks the same
        /// ChildIds as SetPinOwnerToPinController but filters on a different layer, so the two
        /// methods pick up different children of one record.
        /// </summary>
        public static void SetDeviceToConnectorController(ICircuitDesign design, BaseCircuitController controller, IFigure devFigure)
        {
            if (devFigure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            SchmConn s = CircuitDesignPackage.FindQueries.Schm(design, devFigure.UniqueName);
            if (s == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eSchematicRecordNotFind);
                return;
            }
            IFigure child_f = null;
            foreach (string id in s.ChildIds.Keys)
            {
                child_f = CircuitFindHelper.FindFigure(design, id, CircuitLayerCategory.SchematicSymbol);
                if (child_f != null && AppHelper.NotSelected(design.Presentor.SelectionService, child_f.UniqueName))
                    controller.SetFigureControllerByBodyMoving(child_f, true);
            }
        }

        /// <summary>
        /// The reverse of the method above: it moves the parent device when one of its children is
        /// dragged.
        /// </summary>
        public static void SetConnectorToDeviceController(ICircuitDesign design, BaseCircuitController controller, IFigure connFigure)
        {

            if (connFigure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            SchmConn s = CircuitDesignPackage.FindQueries.Schm(design, connFigure.UniqueName);
            if (s == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eSchematicRecordNotFind);
                return;
            }
            // An empty or null ParentId means there is no owner, and the call ends quietly. A
            // ParentId that names no record writes the not-found message instead.
            if (!string.IsNullOrEmpty(s.ParentId))
            {
                SchmConn device = FindQueries.Schm(design, s.ParentId);
                if (device == null)
                {
                    design.App.AppendOutputTxt(MenuStrings.eSchematicRecordNotFind);
                    return;
                }
                // The figure is looked up by the parent record's Id on the SchematicObject layer,
                // so a parent figure kept on another layer is not moved.
                IFigure figure_dev = CircuitFindHelper.FindFigure(design, device.Id, CircuitLayerCategory.SchematicObject);
                if (figure_dev != null && AppHelper.NotSelected(design.Presentor.SelectionService, figure_dev.UniqueName))
                    controller.SetFigureControllerByBodyMoving(figure_dev, true);
            }
        }

        /// <summary>
        /// Lets segments glued to a dragged pin follow it by moving only their glued ends. Unlike
        /// the methods above, figure is dereferenced with no null check, so callers must pass a
        /// non-null figure.
        /// </summary>
        public static void SetPinToSegmentController(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            SchmConn pin = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (pin == null)
                return;
            // The routing info is looked up by the pin's ParentId. It is fetched only while
            // CircuitAppSettings.EnableAutoRoute is on; otherwise paths stays null and no segment
            // is filtered out.
            AutoRouteInfo paths = null;
            if (CircuitAppSettings.EnableAutoRoute)
            {
                if (design.BatchActionPool.AutoRouteInfoMap.ContainsKey(pin.ParentId))
                {
                    paths = design.BatchActionPool.AutoRouteInfoMap[pin.ParentId];
                }
            }
            // Every glue point of the pin is visited, and every segment glued at it.
            foreach (GluePoint p in pin.GluePoints)//每个端点
            {
                foreach (GlueElement t in p.Glueiers)//每个connWire连接线
                {
                    SchmConn conn = CircuitDesignPackage.FindQueries.Schm(design, t.SchemSegmentId);
                    if (conn == null)
                    {
                        continue;
                    }
                    // A segment whose ParentId is a key of the owner's auto-route paths is skipped
                    // here and gets no controller from this method.
                    if (paths != null)
                    {
                        if (paths.Paths.ContainsKey(conn.ParentId))
                        {
                            continue;
                        }
                    }
                    // The record's Type decides the handler. NetSegment records go to the net
                    // handler, and any other type goes to the wire handler, even types that are
                    // not wires.
                    if (conn.Type == (int)EntityType.NetSegment)
                    {
                        AddOtherNetSegmentController(design, controller, t);
                    }
                    else
                    {
                        AddOtherWireSegmentController(design, controller, t);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the pin's owner with the pin, looked up by ParentId with no layer filter. As in
        /// the method above, figure must be non-null. A missing record or an empty ParentId ends
        /// the call quietly, with no message written.
        /// </summary>
        public static void SetPinToPinOwnerController(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            SchmConn s = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (s == null)
                return;
            if (string.IsNullOrEmpty(s.ParentId))
                return;
            IFigure device_f = CircuitFindHelper.FindFigure(design, s.ParentId);
            if (device_f != null && AppHelper.NotSelected(design.Presentor.SelectionService, device_f.UniqueName))
                controller.SetFigureControllerByBodyMoving(device_f, true);
        }
        #endregion

        #region FindWire

        /// <summary>
        /// Spreads an end-point drag of a net segment to its neighbours and its pins. The record is
        /// read from the document's SchematicConnMgr, and it must have at least two glue points,
        /// because indexes 0 and 1 are read directly.
        /// </summary>
        public static void SetNetSegmentController(ICircuitDesign design, NetController nc, IFigure f)
        {

            SchmConn conn = design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (conn == null)
                return;
            GluePoint p1 = conn.GluePoints[0];
            GluePoint p2 = conn.GluePoints[1];
            // Only the ends the controller is already set to move pass the drag on. With
            // MovePointOne true and MovePointTwo false, just the segments glued at GluePoints[0]
            // are flagged.
            if (nc.MovePointOne)
            {
                foreach (GlueElement e in p1.Glueiers)
                    AddOtherNetSegmentController(design, nc, e);
            }
            if (nc.MovePointTwo)
            {
                foreach (GlueElement e in p2.Glueiers)
                    AddOtherNetSegmentController(design, nc, e);
            }
            // The neighbour and pin flags are refreshed only after the neighbours have been
            // flagged. ConnectedPinSchms is read only after both of these calls have run on nc.
            nc.SetNeighborSegmentFlags();
            nc.SetPinConnectionFlags();
            SchmConn psUpdated = nc.ConnectedPinSchms.FirstItem;
            SchmConn peUpdated = nc.ConnectedPinSchms.SecondItem;
            // A pin at a moving end is dragged along as a whole, unless the controller has marked
            // that end to come off the pin. In that case the pin stays where it is.
            if (nc.MovePointOne && psUpdated != null)
            {
                if (!nc.TobeDisconnectPinOne)
                {
                    IFigure pinF = CircuitFindHelper.FindFigure(design, psUpdated.Id);
                    if (pinF != null && AppHelper.NotSelected(design.Presentor.SelectionService, pinF.UniqueName))
                        nc.SetFigureControllerByBodyMoving(pinF, true);
                }
            }
            if (nc.MovePointTwo && peUpdated != null)
            {
                if (!nc.TobeDisconnectPinTwo)
                {
                    IFigure pinF = CircuitFindHelper.FindFigure(design, peUpdated.Id);
                    if (pinF != null && AppHelper.NotSelected(design.Presentor.SelectionService, pinF.UniqueName))
                        nc.SetFigureControllerByBodyMoving(pinF, true);
                }
            }

        }

        /// <summary>
        /// Makes the segment named by ge follow at one end. An unselected segment gets a sizing
        /// controller on point 1. That controller is then read back by id, so this relies on
        /// SetFigureControllerBySizing registering it under otherId.
        /// </summary>
        public static void AddOtherNetSegmentController(ICircuitDesign design, BaseCircuitController cc, GlueElement ge)
        {
            string otherId = ge.SchemSegmentId;
            IFigure other = CircuitFindHelper.FindFigure(design, otherId, CircuitLayerCategory.SchematicNet);
            NetController otherNc = null;
            if (AppHelper.NotSelected(design.Presentor.SelectionService, otherId))
            {
                cc.SetFigureControllerBySizing(other, 1);
                otherNc = design.Presentor.SelectionService.FigureControllers[otherId] as NetController;
            }
            else
            {
                // A segment that is already selected keeps its controller. If that controller
                // moves the whole body, its ends already follow and nothing more is set. If it is
                // not a NetController, the call ends.
                otherNc = design.Presentor.SelectionService.FigureControllers[otherId] as NetController;
                if (otherNc == null)
                    return;
                if (otherNc.CanBodyMove)
                    return;
            }

            // For a segment that was not selected, a controller that is not a NetController casts
            // to null, and this block is skipped.
            if (otherNc != null)
            {
                otherNc.SetNeighborSegmentFlags();
                otherNc.SetPinConnectionFlags();
                // The glue side picks the end to move. A GluePointType of One sets MovePointOne;
                // any other value sets MovePointTwo. The flags are refreshed before the move flag
                // is set.
                if (ge.GluePointType == PointType.One)
                    otherNc.MovePointOne = true;
                else
                    otherNc.MovePointTwo = true;
            }
        }


        /// <summary>
        /// Does for wires what SetNetSegmentController does for nets: the same two-glue-point rule,
        /// the same per-end spread through AddOtherWireSegmentController, and the same pin handling
        /// after the flags are refreshed.
        /// </summary>
        public static void SetWireSegmentController(ICircuitDesign design, WireController wc, IFigure f)
        {
            SchmConn wire = design.CDocument.SchematicConnMgr.Find<SchmConn>(f.UniqueName);
            if (wire == null)
                return;
            GluePoint p1 = wire.GluePoints[0];
            GluePoint p2 = wire.GluePoints[1];
            if (wc.MovePointOne)
            {
                foreach (GlueElement e in p1.Glueiers)
                    AddOtherWireSegmentController(design, wc, e);
            }
            if (wc.MovePointTwo)
            {
                foreach (GlueElement e in p2.Glueiers)
                    AddOtherWireSegmentController(design, wc, e);
            }
            wc.SetNeighborSegmentFlags();
            wc.SetPinConnectionFlags();
            // These are read only after both flag calls on wc, as in the net version.
            SchmConn psUpdated = wc.ConnectedPinSchms.FirstItem;
            SchmConn peUpdated = wc.ConnectedPinSchms.SecondItem;
            if (wc.MovePointOne && psUpdated != null)
            {
                if (!wc.TobeDisconnectPinOne)
                {
                    IFigure pinF = CircuitFindHelper.FindFigure(design, psUpdated.Id);
                    if (pinF != null && AppHelper.NotSelected(design.Presentor.SelectionService, pinF.UniqueName))
                        wc.SetFigureControllerByBodyMoving(pinF, true);
                }
            }
            if (wc.MovePointTwo && peUpdated != null)
            {
                if (!wc.TobeDisconnectPinTwo)
                {
                    IFigure pinF = CircuitFindHelper.FindFigure(design, peUpdated.Id);
                    if (pinF != null && AppHelper.NotSelected(design.Presentor.SelectionService, pinF.UniqueName))
                        wc.SetFigureControllerByBodyMoving(pinF, true);
                }
            }
        }

        /// <summary>
        /// Mirrors AddOtherNetSegmentController for wires. The figure is looked up by its id
        /// without a layer filter, and a controller that is not a WireController leaves otherWc
        /// null, so nothing is flagged.
        /// </summary>
        public static void AddOtherWireSegmentController(ICircuitDesign design, BaseCircuitController cc, GlueElement ge)
        {
            string otherId = ge.SchemSegmentId;
            IFigure other = CircuitFindHelper.FindFigure(design, otherId);
            WireController otherWc = null;
            if (AppHelper.NotSelected(design.Presentor.SelectionService, otherId))
            {
                cc.SetFigureControllerBySizing(other, 1);
                otherWc = design.Presentor.SelectionService.FigureControllers[otherId] as WireController;
            }
            else
            {
                otherWc = design.Presentor.SelectionService.FigureControllers[otherId] as WireController;
                if (otherWc == null)
                    return;
                if (otherWc.CanBodyMove)
                    return;
            }

            if (otherWc != null)
            {
                otherWc.SetNeighborSegmentFlags();
                otherWc.SetPinConnectionFlags();
                if (ge.GluePointType == PointType.One)
                    otherWc.MovePointOne = true;
                else
                    otherWc.MovePointTwo = true;
            }
        }
        #endregion

        #region Splice
        /// <summary>
        /// Moves each pin listed in a splice's ChildIds with the splice. Child ids that have no
        /// record are skipped. The figure is then found by the record's Id with no layer filter.
        /// </summary>
        public static void SetSpliceToPinController(ICircuitDesign design, BaseCircuitController controller, IFigure spliceFigure)
        {
            SchmConn splice = CircuitDesignPackage.FindQueries.Schm(design, spliceFigure.UniqueName);
            if (splice == null)
                return;
            foreach (KeyValuePair<string, string> kvp in splice.ChildIds)
            {
                SchmConn pin = CircuitDesignPackage.FindQueries.Schm(design, kvp.Key);
                if (pin == null)
                {
                    continue;
                }
                IFigure pinF = CircuitFindHelper.FindFigure(design, pin.Id);
                if (pinF != null && AppHelper.NotSelected(design.Presentor.SelectionService, pinF.UniqueName))
                    controller.SetFigureControllerByBodyMoving(pinF, true);
            }
        }
        #endregion

        #region Inline
        /// <summary>
        /// Moves the matched figures of a connector, but only when its record is marked Inline. A
        /// record that is not Inline, or a missing one, ends the call.
        /// </summary>
        public static void SetInlineToConnectorController(ICircuitDesign design, BaseCircuitController controller, IFigure connector)
        {
            SchmConn conductor = CircuitDesignPackage.FindQueries.Schm(design, connector.UniqueName);
            if (conductor == null)
                return;
            if (!conductor.Inline)
                return;
            // Only MatchIds keys that resolve to a record are used, and each figure is looked up
            // by that record's Id.
            foreach (KeyValuePair<string, string> kvp in conductor.MatchIds)
            {
                SchmConn match = CircuitDesignPackage.FindQueries.Schm(design, kvp.Key);
                if (match == null)
                {
                    continue;
                }
                IFigure f = CircuitFindHelper.FindFigure(design, match.Id);
                if (f != null && AppHelper.NotSelected(design.Presentor.SelectionService, f.UniqueName))
                    controller.SetFigureControllerByBodyMoving(f, true);
            }
        }
        #endregion

        #region Node
        /// <summary>
        /// Walks every segment glued at a node and gives each unselected one a sizing controller on
        /// point 1. The segments are looked up on the CabelBundleMigLayer layer.
        /// </summary>
        public static void SetNodeToSegment(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            string nodeId = figure.UniqueName;
            SchmConn node = CircuitDesignPackage.FindQueries.Schm(design, nodeId);
            if (node == null)
                return;
            ISelectionService selectionService = design.Presentor.SelectionService;
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.CabelBundleMigLayer);
            int point = 1;
            foreach (GluePoint gp in node.GluePoints)
            {
                foreach (GlueElement ge in gp.Glueiers)
                {
                    ISegmentController sc = null;
                    string id = ge.SchemSegmentId;
                    IFigure segmentFigure = layer.FindFigure(id);
                    // The selection check uses the segment id, not the figure's name. A segment
                    // that is already selected gets no new controller.
                    if (AppHelper.NotSelected(selectionService, id))
                    {
                        controller.SetFigureControllerBySizing(segmentFigure, point);
                    }
                    else
                    {
                        sc = selectionService.FigureControllers[id] as ISegmentController;
                        IFigureController fitCtrl = sc as IFigureController;
                        if (fitCtrl.CanBodyMove)
                        {
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves a node's children on the CalbeBundleLayer layer. This happens only when the node
        /// has exactly one glue point; with zero, two or more, nothing moves.
        /// </summary>
        public static void SetNodeToConnector(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            string nodeId = figure.UniqueName;
            SchmConn node = CircuitDesignPackage.FindQueries.Schm(design, nodeId);
            if (node == null)
                return;
            ILayer sco = AppHelper.GetLayer(design, MfgLayerCategory.CalbeBundleLayer);
            if (node.GluePoints.Count != 1)
                return;
            foreach (string key in node.ChildIds.Keys)
            {
                IFigure f = sco.FindFigure(key);
                // false is passed here, unlike the schematic methods, which pass true.
                if (f != null && AppHelper.NotSelected(design.Presentor.SelectionService, key))
                    controller.SetFigureControllerByBodyMoving(f, false);
            }
        }

        #endregion

        #region Segment
        /// <summary>
        /// 线段拖动，联动处理
        /// </summary>
        public static void SetSegmentToNode(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            string connId = figure.UniqueName;
            SchmConn conn = CircuitDesignPackage.FindQueries.Schm(design, connId);
            if (conn == null)
                return;
            if (!conn.ExistMatchs)
                return;
            ILayer scl = AppHelper.GetLayer(design, MfgLayerCategory.MigMigLayer);
            foreach (string key in conn.MatchIds.Keys)
            {
                if (AppHelper.NotSelected(design.Presentor.SelectionService, key))
                {
                    IFigure f = scl.FindFigure(key);
                    if (f != null)
                        controller.SetFigureControllerByBodyMoving(f, true);
                }
            }
        }


        /// <summary>
        /// Moves a segment's child figures found on the CalbeBundleLayer layer, passing false like
        /// SetNodeToConnector.
        /// </summary>
        public static void SetSegmentToAssignments(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            ILayer stoc = AppHelper.GetLayer(design, MfgLayerCategory.CalbeBundleLayer);
            SchmConn conn = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (conn == null)
                return;
            if (!conn.ExistChilds)
                return;
            foreach (string key in conn.ChildIds.Keys)
            {
                IFigure f = stoc.FindFigure(key);
                if (f != null && AppHelper.NotSelected(design.Presentor.SelectionService, key))
                    controller.SetFigureControllerByBodyMoving(f, false);
            }
        }

        /// <summary>
        /// Moves only the segment's length label: the FollowTexts entry under the key "Length",
        /// looked up on the AnnotationMigLayer layer. Any other follow texts are left where they
        /// are.
        /// </summary>
        public static void SetSegmentToAnnotations(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            ILayer stc = AppHelper.GetLayer(design, MfgLayerCategory.AnnotationMigLayer);
            SchmConn conn = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            ISelectionService selectionService = design.Presentor.SelectionService;
            if (conn == null)
                return;
            if (!conn.FollowTexts.ContainsKey("Length"))
                return;
            string followId = conn.FollowTexts["Length"];
            IFigure f = stc.FindFigure(followId);
            if (f != null && AppHelper.NotSelected(design.Presentor.SelectionService, followId))
                controller.SetFigureControllerByBodyMoving(f, false);
        }
        #endregion

        #region Group
        /// <summary>
        /// Moves every manufacturing figure under a group, at any depth. The record is found from
        /// the figure itself rather than from its name, and a missing record ends the call quietly.
        /// </summary>
        public static void SetMfgChilds(ICircuitDesign design, BaseCircuitController controller, IFigure parentF)
        {
            if (parentF == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            SchmConn parent = CircuitDesignPackage.FindQueries.Schm(design, parentF);
            if (parent == null)
                return;
            AddMfgChildsRecursive(design, controller, parent);
        }

        /// <summary>
        /// Visits the records depth-first. Each record's own figures are added before any of its
        /// children are visited. There is no set of visited records, so the walk ends only if the
        /// ChildIds links form no cycle.
        /// </summary>
        private static void AddMfgChildsRecursive(ICircuitDesign design, BaseCircuitController controller, SchmConn s)
        {
            if (s == null)
                return;
            // Each id list is checked against one or two layers. ChildIds are looked for on the
            // bundle and annotation layers, FollowTexts values on the annotation layer, and
            // FollowSchms values on the bundle and cluster layers. An id found on both of its
            // layers is offered twice; the second time the selection check can skip it.
            AddMfgChilds(design, controller, MfgLayerCategory.CalbeBundleLayer, s.ChildIds.Keys);
            AddMfgChilds(design, controller, MfgLayerCategory.AnnotationMigLayer, s.ChildIds.Keys);
            AddMfgChilds(design, controller, MfgLayerCategory.AnnotationMigLayer, s.FollowTexts.Values);
            AddMfgChilds(design, controller, MfgLayerCategory.CalbeBundleLayer, s.FollowSchms.Values);
            AddMfgChilds(design, controller, MfgLayerCategory.ClusterLayer, s.FollowSchms.Values);

            // Null or empty ids, and ids without a record, are not followed further down.
            foreach (string id in s.ChildIds.Keys)
            {
                if (string.IsNullOrEmpty(id))
                    continue;
                SchmConn child = CircuitDesignPackage.FindQueries.Schm(design, id);
                if (child == null)
                {
                    continue;
                }
                AddMfgChildsRecursive(design, controller, child);
            }
        }

        /// <summary>
        /// Gives body-move controllers to the figures with the given ids found on one layer. If the
        /// layer is missing, nothing happens.
        /// </summary>
        private static void AddMfgChilds(ICircuitDesign design, BaseCircuitController controller, MfgLayerCategory mlc, IEnumerable<string> childs)
        {
            ILayer layer = AppHelper.GetLayer(design, mlc);
            if (layer == null)
                return;
            foreach (string id in childs)
            {
                if (id == null)
                    continue;
                IFigure f = layer.FindFigure(id);
                if (f == null)
                {
                    continue;
                }
                // Figures tagged "Leaderline" are skipped.
                if (f.Tag != null)
                {
                    string strTag = f.Tag as string;
                    if (!string.IsNullOrEmpty(strTag) && strTag.Equals("Leaderline"))
                    {
                        continue;
                    }
                }
                if (f != null && AppHelper.NotSelected(design.Presentor.SelectionService, f.UniqueName))
                {
                    // Text figures move only when their tag is "OptionExpression". Other text
                    // figures stay where they are, and all non-text figures move.
                    if (f is TextFigure)
                    {
                        TextFigure txtFigure = (TextFigure)f;
                        if (txtFigure.Tag != null && txtFigure.Tag.ToString().Equals("OptionExpression"))
                            controller.SetFigureControllerByBodyMoving(f, true);
                    }
                    else
                        controller.SetFigureControllerByBodyMoving(f, true);
                }
            }
        }
        #endregion
        #region Object

        /// <summary>
        /// These four entry points check the figure for null, write the localized message if it is
        /// null, and then hand off to a private Move helper.
        /// </summary>
        public static void SetObjectToChild(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            if (figure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            MoveChild(design, controller, figure);
        }

        public static void SetObjectToConnectionTable(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            if (figure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            MoveDataTable(design, controller, figure);
        }

        public static void SetObjectToAnnotation(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            if (figure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            MoveAnnotation(design, controller, figure);
        }

        public static void SetObjectToRelationObjects(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            if (figure == null)
            {
                design.App.AppendOutputTxt(MenuStrings.eFigureIsNull);
                return;
            }
            MoveRelationObjects(design, controller, figure);
        }
        #endregion
        #region Private

        /// <summary>
        /// Moves the record's children that are found on the layer chosen from the parent record's
        /// Type. A child drawn on another layer is not found there and does not move.
        /// </summary>
        private static void MoveChild(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            SchmConn parent = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (parent == null)
                return;
            if (!parent.ExistChilds)
                return;
            ILayer layer = AppHelper.GetLayer(design, parent.Type);
            foreach (string id in parent.ChildIds.Keys)
            {
                IFigure child = layer.FindFigure(id);
                if (child == null)
                {
                    continue;
                }
                if (AppHelper.NotSelected(design.Presentor.SelectionService, child.UniqueName))
                    controller.SetFigureControllerByBodyMoving(child, true);
            }
        }

        /// <summary>
        /// Follows only the FollowSchms entry under the key "DataTable" and looks it up on the
        /// TableMigLayer layer. A missing key or an empty id moves nothing.
        /// </summary>
        private static void MoveDataTable(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            SchmConn conductor = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (conductor == null)
                return;
            if (!conductor.FollowSchms.ContainsKey("DataTable"))
                return;
            string id = conductor.FollowSchms["DataTable"];
            if (string.IsNullOrEmpty(id))
                return;
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.TableMigLayer);
            IFigure follow = layer.FindFigure(id);
            if (follow != null && AppHelper.NotSelected(design.Presentor.SelectionService, id))
                controller.SetFigureControllerByBodyMoving(follow, true);
        }

        /// <summary>
        /// Moves the figures named by the FollowTexts values, looked up on the AnnotationMigLayer
        /// layer.
        /// </summary>
        private static void MoveAnnotation(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            SchmConn conductor = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (conductor == null)
                return;
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.AnnotationMigLayer);
            foreach (string key in conductor.FollowTexts.Keys)
            {
                string id = conductor.FollowTexts[key];
                if (string.IsNullOrEmpty(id))
                    return;
                IFigure follow = layer.FindFigure(id);
                if (follow != null && AppHelper.NotSelected(design.Presentor.SelectionService, id))
                    controller.SetFigureControllerByBodyMoving(follow, true);
            }

        }

        /// <summary>
        /// Moves the matched figures found on the CalbeBundleLayer layer. A record with no matches
        /// ends the call.
        /// </summary>
        private static void MoveRelationObjects(ICircuitDesign design, BaseCircuitController controller, IFigure figure)
        {
            SchmConn conductor = CircuitDesignPackage.FindQueries.Schm(design, figure.UniqueName);
            if (conductor == null)
                return;
            if (!conductor.ExistMatchs)
                return;
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.CalbeBundleLayer);
            foreach (string key in conductor.MatchIds.Keys)
            {
                IFigure follow = layer.FindFigure(key);
                if (follow != null && AppHelper.NotSelected(design.Presentor.SelectionService, key))
                    controller.SetFigureControllerByBodyMoving(follow, true);
            }
        }
        #endregion
    }
}
