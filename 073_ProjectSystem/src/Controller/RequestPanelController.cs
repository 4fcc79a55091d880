/*
 * Connects a unit/pin request panel to the open circuit design. The constructor subscribes
 * handlers to the panel's events. Most handlers look up requests in the design document's request
 * manager, then select and zoom to matching design figures or run a find; the others run a rule
 * check or move requests to and from Excel. In the other direction, the two public
 * SelectRequestRow methods turn request ids or figure ids into a set of unit ids and a map from
 * unit id to pin numbers. They then clear the panel's grid selections and select the matching unit
 * and pin rows.
 */
using CircuitDesignCommands;
using CircuitDesignCommands.SharedCommand;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.Update; (no file declares this namespace)
using CircuitDesignPresentor.DesignRuleCheck.Request;
using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Update;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)
using PanelUI.ProjectMgr;
using ProjectSystem.Util;
using ProjectSystem.Util.Excel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ProjectSystem.Controller
{
    public class RequestPanelController
    {
        #region Initialize

        private readonly IApp           _app;
        /// <summary>
        /// Set only when the constructor receives a non-null panel. ClearSelections and the
        /// row-selection methods use it without a check, so they need a controller built with a
        /// non-null panel.
        /// </summary>
        private PnlUnitRequest _requestPanel;

        public RequestPanelController(IApp app, PnlUnitRequest req)
        {
            this._app = app;
            
            // With a null panel, no handler is subscribed and _requestPanel stays null.
            if (req != null)
            {
                _requestPanel = req;

                _requestPanel.DesignRuleCheckCtrlEvent += this.DesignRuleCheckCtrlEvent;
                _requestPanel.UnitSelectionCtrlEvent   += this.UnitSelectionCtrlEvent;
                _requestPanel.PinSelectionCtrlEvent    += this.PinSelectionCtrlEvent;
                _requestPanel.RequestFindCtrlEvent     += new PnlUnitRequest.RequestFindHandler(RequestFindCtrlEvent);
                _requestPanel.RequestExportCtrlEvent   += new PnlUnitRequest.RequestExportHandler(RequestExportCtrlEvent);
                _requestPanel.RequestImportCtrlEvent   += new PnlUnitRequest.RequestImportHandler(RequestImportCtrlEvent);
            }
        }
        #endregion //Initialize

        #region Event

        /// <summary>
        /// Returns null when the design or its document is missing, and every caller treats null as
        /// nothing to do.
        /// </summary>
        EntityManager GetRequestManager(ICircuitDesign design)
        {
            if (design == null || design.CDocument == null)
                return null;

            return design.CDocument.UnitRequestMgr;
        }

        private void DesignRuleCheckCtrlEvent(ICircuitDesign design)
        {
            // The rule check needs the DRC dock panel that only AboveApp exposes, so any other app
            // type returns without doing anything.
            var app = this._app as AboveApp;
            if (app == null || design == null)
                return;

            DevExpress.XtraBars.Docking.DockPanel dockPanel = app.Guis.DrcDockPanel;
            if (dockPanel == null)
                return;

            var exe = new DrcRequestExecutor(design, dockPanel);
            var frmProgress = new FrmProgressBarOneLine(this._app, exe, "Compare") { Text = "Unit Request" };
            // ShowDialog blocks until the progress form closes, so SetDrcGrid runs on the same
            // executor only after the compare step is done.
            frmProgress.ShowDialog();

            exe.SetDrcGrid();
        }

        private void UnitSelectionCtrlEvent(ICircuitDesign design, IEnumerable<string> entityIds)
        {
            EntityManager requestManager = GetRequestManager(design);
            if (requestManager == null)
                return;

            var cmd = new DesignTreeController(design);

            var figPairs = new List<Pair<IFigure, IFigure>>();
            // Ids with no UnitRequest in the manager are skipped. Each found request adds the
            // figure pairs that Select returns for its id and type.
            foreach (string id in entityIds)
            {
                var request = requestManager.Find<UnitRequest>(id);
                if (request == null)
                    continue;

                figPairs.AddRange(cmd.Select(request.Id, (EntityType)request.Type));
            }

            // When nothing matched, the selection is cleared and the view redrawn instead of
            // zooming to an empty set. In both branches the property panel is activated
            // afterwards.
            if (figPairs.Count == 0)
            {
                cmd.SelectionClear();
                design.Presentor.View.UpdateDynamicView();
            }
            else
            {
                cmd.SelectsThenZoom(figPairs);
            }

            design.App.ActivateProperty(true);
        }

        private void PinSelectionCtrlEvent(ICircuitDesign design, IEnumerable<string> entityIds)
        {
            EntityManager requestManager = GetRequestManager(design);
            if (requestManager == null)
                return;
 
            // Used as a set of requested pin numbers kept as strings; only the keys are read.
            var pinNumberToDummy = new Dictionary<string, int>();
            string groupRequestId = string.Empty;
            foreach (var id in entityIds)
            {
                var request = requestManager.Find<PinRequest>(id);
                if (request == null)
                    continue;
                
                if(!pinNumberToDummy.ContainsKey(request.Number))
                    pinNumberToDummy.Add(request.Number, 0);

                // Only the first found pin request sets the group id. For example, ids for pins
                // "1" and "3" of unit A give the set {"1","3"} and group A, and design pins are
                // then looked up under A's usage alone.
                if (string.IsNullOrEmpty(groupRequestId))
                    groupRequestId = request.ParentId;
            }

            Usage usage     = CircuitDesignPackage.FindQueries.Usage(design, groupRequestId);
            EntityConn  cvty      = CircuitDesignPackage.FindQueries.Cvty(design, usage);
            var designPins = CircuitDesignPackage.FindQueries.InDesignChildPinEntities<PinEntity>(design, null, cvty);

            var cmd = new DesignTreeController(design);

            var figPairs = new List<Pair<IFigure, IFigure>>();
            foreach (PinEntity pin in designPins)
            {
                // A pin is selected only if it has a mapped number whose text is in the requested
                // set. For example, Number 3 becomes "3" and matches a request number "3", but it
                // would not match "03".
                if (!pin.MappedNumber)
                    continue;

                if (!pinNumberToDummy.ContainsKey(pin.Number.ToString()))
                {
                    continue;
                }

                figPairs.AddRange(cmd.Select(pin.Id, (EntityType)pin.Type));
            }

            if (figPairs.Count == 0)
            {
                cmd.SelectionClear();
                design.Presentor.View.UpdateDynamicView();
            }
            else
            {
                cmd.SelectsThenZoom(figPairs);
            }

            design.App.ActivateProperty(true);
        }

        private void RequestFindCtrlEvent(ICircuitDesign design, string entityId)
        {
            EntityManager requestManager = GetRequestManager(design);
            
            if (requestManager == null)
                return;

            // Finding needs AboveApp because the find dock panel lives on it.
            var app = design.App as AboveApp;
            if (app == null)
                return;

            // The id is tried first as a unit request, then as a pin request. A unit match runs
            // the find on the request id itself. A pin match runs it on the first design pin under
            // the parent unit whose mapped number text equals the request number.
            UnitRequest unitRequest = requestManager.Find<UnitRequest>(entityId);
            FindSharedCmd cmd       = null;
            if (unitRequest != null)
            {
                cmd = new FindSharedCmd(design, app.Guis.FindDockPanel, unitRequest.Id);
                cmd.Run();
            }
            else
            {
                PinRequest pinRequest = requestManager.Find<PinRequest>(entityId);
                if (pinRequest != null)
                {
                    var unit = requestManager.Find<UnitRequest>(pinRequest.ParentId);
                    // A pin request whose parent unit is not in the manager finds nothing.
                    if (unit == null)
                        return;

                    List<PinEntity> designPins = CircuitDesignPackage.FindQueries.AllDesignChildPinEntitiesByOwnerId<PinEntity>(design, null, unit.Id);

                    string number;
                    foreach (var pin in designPins)
                    {
                        if (!pin.MappedNumber)
                            continue;

                        number = pin.Number.ToString();
                        if (pinRequest.Number.Equals(number))
                        {
                            cmd = new FindSharedCmd(design, app.Guis.FindDockPanel, pin.Id);
                            cmd.Run();
                            return;
                        }
                    }
                }
            }
        }

        private void RequestExportCtrlEvent(ICircuitDesign design, RequestExcelType type)
        {
            // The requested Excel type is not passed to the exporter. A message box reports only
            // the boolean result.
            var exporter = new RequestExcelExporter(design);
            bool isOk    = exporter.ExportExcelRequest();

            if (isOk)
                XtraMessageBox.Show("Export completed.");
            else
                XtraMessageBox.Show("Export failed.");
        }

        private void RequestImportCtrlEvent(ICircuitDesign design, RequestExcelType type)
        {
            var importer = new ExcelImportUtil(design);
            List<ICircuitEntity> entities = new List<ICircuitEntity>();
            // Any type other than Default is read with the Zalvirio importer.
            if (type == RequestExcelType.Default)
                entities = importer.ImportDefaultRequest();
            else
                entities = importer.ImportZalvirioRequest();

            // A null or empty import adds nothing; otherwise every imported entity is handed to
            // RequestEntityUpdator.AddRequests together.
            if (entities == null || entities.Count == 0)
                return;

            RequestEntityUpdator.AddRequests(design, entities);
        }
        #endregion //Event

        #region Method

        /// <summary>
        /// 모든 리퀘스트 리스트 선택 해제
        /// </summary>
        public bool ClearSelections()
        {
            // Clears both grids and always returns true.
            _requestPanel.GridView_unitList.ClearSelection();
            _requestPanel.GridView_pinList.ClearSelection();

            return true;
        }

        public void SelectRequestRowByRequestIds(ICircuitDesign design, List<string> requestIds)
        {
            EntityManager requestManager = GetRequestManager(design);

            if (requestManager == null)
                return;

            // Both maps are filled in one pass. pinParentIds acts as a set of unit ids whose unit
            // rows get selected, with values unused. pinParentIdAndPins maps a unit id to the
            // parsed pin numbers whose pin rows get selected.
            var pinParentIds        = new Dictionary<string, int>();
            var pinParentIdAndPins  = new Dictionary<string, List<int>>();

            foreach (var rId in requestIds)
            {
                var parentId  = string.Empty;

                // A unit request contributes its own id. A pin request whose parent unit exists
                // contributes that parent's id and adds its pin number under it.
                UnitRequest unit = requestManager.Find<UnitRequest>(rId);
                if (unit != null)
                    parentId = unit.Id;
                
                PinRequest  pin = requestManager.Find<PinRequest>(rId);
                if (pin != null)
                {
                    var pinParent = requestManager.Find<UnitRequest>(pin.ParentId);

                    if (pinParent != null)
                    {
                        int pinNumber = 0;
                        // A pin number that is not an integer skips the whole id, so neither the
                        // pin row nor its unit row is selected. For example, "12" becomes 12,
                        // while "A1" is dropped.
                        if(!int.TryParse(pin.Number, out pinNumber))
                            continue;

                        parentId = pinParent.Id;
                        if (!pinParentIdAndPins.ContainsKey(parentId))
                            pinParentIdAndPins.Add(parentId, new List<int> { pinNumber });
                        else
                            pinParentIdAndPins[parentId].Add(pinNumber);
                    }
                }

                if (!pinParentIds.ContainsKey(parentId))
                    pinParentIds.Add(parentId, 0);
            }

            // The selection is cleared first so that the grids show only the rows for the current
            // ids.
            ClearSelections();
            SelectUnitGridViewRows(pinParentIds);
            SelectPinGridViewRows(pinParentIdAndPins);
        }

        public void SelectRequestRowByFigureIds(ICircuitDesign design, List<string> figureIds)
        {
            EntityManager requestManager = GetRequestManager(design);

            if (requestManager == null)
                return;

            var pinParentIds       = new Dictionary<string, int>();
            var pinParentIdAndPins = new Dictionary<string, List<int>>();

            foreach (string figId in figureIds)
            {
                // Each figure id is resolved to its schematic connection, then to its
                // connectivity, then to the design entity. Figures with no entity are skipped.
                SchmConn schm = CircuitDesignPackage.FindQueries.Schm(design, figId);

                EntityConn cvty = CircuitDesignPackage.FindQueries.Cvty(design, schm);
                EntityPack pack = CircuitDesignPackage.FindQueries.EntityByCvty<EntityPack>(design, cvty);
                if (pack == null)
                    continue;

                var designEntityId = pack.Id;
                var pin            = pack as PinEntity;
                // For a pin, the entity of its parent connectivity must be a request in the
                // manager. The pin number is then recorded under that parent id, and the parent id
                // replaces the pin's id for the unit-row set.
                if (pin!= null)
                {
                    var parentCvty = CircuitDesignPackage.FindQueries.Cvty(design, cvty.ParentId);
                    if (parentCvty == null || !requestManager.Contains(parentCvty.EntityId))
                    {
                        continue;
                    }

                    designEntityId = parentCvty.EntityId;
                    if (!pinParentIdAndPins.ContainsKey(designEntityId))
                        pinParentIdAndPins.Add(designEntityId,  new List<int>{pin.Number});
                    else
                        pinParentIdAndPins[designEntityId].Add(pin.Number);
                }

                // A non-pin entity is kept only when its own id is a request.
                if (!requestManager.Contains(designEntityId))
                {
                    continue;
                }

                if (!pinParentIds.ContainsKey(designEntityId))
                    pinParentIds.Add(designEntityId, 0);
            }
            
            ClearSelections();
            SelectUnitGridViewRows(pinParentIds);
            SelectPinGridViewRows(pinParentIdAndPins);
        }

        private void SelectUnitGridViewRows(Dictionary<string, int> selectedParentIdMap)
        {
            if (selectedParentIdMap.Count == 0 || _requestPanel.GridView_unitList.DataSource == null)
                return;

            // Only a BindingList<GroupRequest> source is matched by row index. Focus moves to the
            // largest row handle among the selected rows; for example, matches at list indexes 2
            // and 5 focus the greater of their two handles.
            var unitRequests = _requestPanel.GridView_unitList.DataSource as BindingList<GroupRequest>;
            if (unitRequests == null || unitRequests.Count == 0)
                return;
            
            int hdFocusedRow = -1;
            for (int i = 0; i < unitRequests.Count; i++)
            {
                if (!selectedParentIdMap.ContainsKey(unitRequests[i].Id))
                    continue;

                var rHandle = _requestPanel.GridView_unitList.GetRowHandle(i);
                _requestPanel.GridView_unitList.SelectRow(rHandle);
                
                if(hdFocusedRow < rHandle)
                    hdFocusedRow = rHandle;
            }

            if (hdFocusedRow > -1)
                _requestPanel.GridView_unitList.FocusedRowHandle = hdFocusedRow;
        }

        private void SelectPinGridViewRows(Dictionary<string, List<int>> parentIdToPinNumberMap)
        {
            if (parentIdToPinNumberMap.Count == 0 || _requestPanel.GridView_pinList.DataSource == null)
                return;

            var pinRequests = _requestPanel.GridView_pinList.DataSource as BindingList<PinRequest>;
            if (pinRequests == null || pinRequests.Count == 0)
                return;

            // The parent is read from the first row, so the pin grid is taken to list one unit's
            // pins. Numbers recorded for any other unit are ignored.
            var parentId = pinRequests[0].ParentId;
            if (!parentIdToPinNumberMap.ContainsKey(parentId))
                return;

            var pinNumbers = parentIdToPinNumberMap[parentId];

            // Pin numbers are turned back into strings so they can be compared with the
            // PinRequest.Number text, and duplicates collapse. For example, [3,3,7] gives the keys
            // "3" and "7", which select rows numbered "3" or "7" but not "03".
            var pinNumberMap = new Dictionary<string, int>();
            foreach (var num in pinNumbers)
            {
                if (!pinNumberMap.ContainsKey(num.ToString()))
                    pinNumberMap.Add(num.ToString(), num);
            }

            int hdFocusedRow = -1;
            for (int i = 0; i < pinRequests.Count; i++)
            {
                if (!pinNumberMap.ContainsKey(pinRequests[i].Number))
                    continue;

                var rHandle = _requestPanel.GridView_pinList.GetRowHandle(i);
                _requestPanel.GridView_pinList.SelectRow(rHandle);
                
                if(hdFocusedRow < rHandle)
                    hdFocusedRow = rHandle;
            }

            if (hdFocusedRow > -1)
                _requestPanel.GridView_pinList.FocusedRowHandle = hdFocusedRow;
        }
        #endregion //Method
    }
}
