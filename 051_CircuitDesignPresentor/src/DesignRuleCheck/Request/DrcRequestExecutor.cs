/*
 * Checks every unit request in the open design's request manager against the matching design
 * entity and lists the findings in a docked grid. The constructor creates empty result maps, keyed
 * by result type and by localized issue caption, and puts an output form into the dock. Work runs
 * through a BackgroundWorker and calls UnitRequestCheck for each request, which in turn may call
 * PinRequestCheck; these fill _resultMap and _resultDetailMap while progress is reported.
 * SetDrcGrid only shows what Work has put in the maps by then. Totals and WorkingNumber read back
 * the counters that Work keeps.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.DesignRuleCheck.Grid;
using CircuitDesignPresentor.Network;
using DevExpress.XtraBars.Docking;
using Localization;
using LocalizationPackage;
using Lemonade;
using Lemonade.Mathmatics;
using MongoDB.Driver;
using NetDataAccess;
using NetDataPkg;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DbObjCollection = System.Collections.Generic.Dictionary<string, CircuitDesignPackage.Entity.EntityPack>;
using TargetPointDic = System.Collections.Concurrent.ConcurrentDictionary<System.Tuple<double, double>, System.Collections.Generic.List<string>>;
using TargetXMap = System.Collections.Concurrent.ConcurrentDictionary<double, System.Collections.Concurrent.ConcurrentDictionary<double, System.Collections.Generic.List<string>>>;

namespace CircuitDesignPresentor.DesignRuleCheck.Request
{
    /// <summary>
    /// The IDataIO members at the end report the two counters and a fixed status. Rollback does
    /// nothing and returns true.
    /// </summary>
    public class DrcRequestExecutor : IDataIO
    {
        private ICircuitDesign _design;
        private MenuLocalizer _lcz;
        private DockPanel _drcDock;
        private FrmDrcOutput _frmDrcOutput;

        /// <summary>
        /// Incremented once per checked unit request in Work. Read back through WorkingNumber.
        /// </summary>
        private int _completedDrcCount;
        /// <summary>
        /// Set in Work to the number of UnitRequest entities found. Exposed as Totals.
        /// </summary>
        private int _totalDrcCount;

        /// <summary>
        /// Summary rows per result type. Only the UnitRequest entry is created, so Work always
        /// writes to that key.
        /// </summary>
        private Dictionary<DrcResultType, List<DrcResultInfo>> _resultMap;
        /// <summary>
        /// Detail rows keyed by the localized caption of their issue. PinRequestCheck indexes this
        /// map with the same three captions, so a caption added there needs a matching entry here,
        /// or the lookup throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, List<DrcDetailInfo>> _resultDetailMap;

        public DrcRequestExecutor(ICircuitDesign design, DockPanel drcPanel)
        {
            // With a null design every field stays unset, including the maps and the form.
            if (design == null) { return; }

            _design = design;
            _lcz = design.App.Localizer;
            _drcDock = drcPanel;

            _completedDrcCount = 0;

            _resultMap = new Dictionary<DrcResultType, List<DrcResultInfo>>();
            _resultMap.Add(DrcResultType.UnitRequest, new List<DrcResultInfo>());

            _resultDetailMap = new Dictionary<string, List<DrcDetailInfo>>();
            _resultDetailMap.Add(_lcz.GetCaption(MenuStrings.LACKED_REAL_PIN), new List<DrcDetailInfo>());
            _resultDetailMap.Add(_lcz.GetCaption(MenuStrings.UNKNOWN), new List<DrcDetailInfo>());
            _resultDetailMap.Add(_lcz.GetCaption(MenuStrings.NAME_MISMATCH), new List<DrcDetailInfo>());

            // Looks up the design document by its id in the circuit design database of the
            // configured domain. The keys of the result become the id list passed to the output
            // form.
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CircuitDesign.ToString());
            var pair = NetObjGetter.FindDocuments<DesignDB>(dbName, NetDataPkg.CollectionNames.CircuitDesign_Designs, new List<string>() { _design.Id });
            // When nothing is found the form is never created and its events are never wired.
            if (pair == null)
            { return; }

            var idList = pair.Keys.ToList();

            _frmDrcOutput = new FrmDrcOutput(idList) { Dock = DockStyle.Fill };
            var myContainer = _drcDock.Controls.OfType<ControlContainer>().FirstOrDefault();
            // Replaces whatever the dock's container showed before with the new output form.
            myContainer.Controls.Clear();
            myContainer.Controls.Add(_frmDrcOutput);

            // Both events go to the same handler, which opens the clicked object in the
            // application.
            _frmDrcOutput.ShowLinkData += new FrmDrcOutput.ShowObjHandler(fdo_ShowLinkData);
            _frmDrcOutput.ShowDetailLinkData += new FrmDrcOutput.ShowSchmHandler(fdo_ShowLinkData);
        }
        public void Work(object sender, DoWorkEventArgs e)
        {
            EntityManager requestMgr = GetRequestManager(_design);
            // A missing dock, design document or request manager cancels the run before any
            // counter is set.
            if (_drcDock == null || requestMgr == null)
            {
                e.Cancel = true;
                return;
            }

            Dictionary<string, ICircuitEntity> entMap = requestMgr.Entities;
            List<UnitRequest> unitRequestList = new List<UnitRequest>();
            // Only UnitRequest entities are checked; other entities in the manager are skipped.
            foreach (var entPair in entMap)
            {
                var ur = entPair.Value as UnitRequest;
                if (ur == null)
                { continue; }

                unitRequestList.Add(ur);
            }

            var worker = sender as BackgroundWorker;
            _totalDrcCount = unitRequestList.Count;
            double progress = 0, gap;

            // Each finished request adds this share of 100. For example, four requests give a gap
            // of 25 and reports of 25, 50, 75 and 100. With zero requests the double division
            // gives infinity, but the loop never runs.
            gap = 100d / _totalDrcCount;

            foreach (var unitRqeust in unitRequestList)
            {
                _resultMap[DrcResultType.UnitRequest].AddRange(UnitRequestCheck(unitRqeust));
                _completedDrcCount++;
                progress += gap;

                if (worker != null)
                {
                    // The last request reports exactly 100. Summed doubles can fall short: with
                    // three requests the sum may come to 99.99… and the cast would turn it into
                    // 99.
                    if (_completedDrcCount == _totalDrcCount)
                        worker.ReportProgress(100);
                    else
                        worker.ReportProgress((int)progress);

                    // Cancellation is checked only between requests. Results added so far stay in
                    // _resultMap.
                    if (Cancel(worker, e))
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            // Covers a run with no requests, where progress stays 0 and nothing else would report
            // completion.
            if (progress < 100 && worker != null)
                worker.ReportProgress(100);
        }

        public void SetDrcGrid()
        {
            _frmDrcOutput.SetGrid(_resultMap, _resultDetailMap);

            if (_drcDock.Visibility == DockVisibility.Hidden)
            {
                _drcDock.Show();
            }

            // The dock title names the checked design.
            _drcDock.Text = "Unit Request Check[" + _design.Name + "]";
            _drcDock.Refresh();
        }

        /// <summary>
        /// Checks run in a fixed order. A name mismatch is recorded but does not stop the other
        /// checks. A unit that is not a generic unit stops after the name check. A missing or
        /// different library id adds one row and stops. Only when all of these pass does the pin
        /// check run.
        /// </summary>
        private List<DrcResultInfo> UnitRequestCheck(UnitRequest request)
        {
            List<DrcResultInfo> unitRequestCheckResultList = new List<DrcResultInfo>();
            
            if (request == null)
                return unitRequestCheckResultList;

            // A request with no matching entity in the design produces no rows.
            var unit = FindQueries.EntityById<EntityPack>(_design, request.Id);
            if (unit == null)
                return unitRequestCheckResultList;

            var ownerDesignId = GetActiveDesignId(unit.Id);

            #region Name Check
            if (!request.Name.Equals(unit.Name))
            {
                // The key joins the owning design id and the unit id, so the same unit seen from
                // different designs gets different keys.
                var keyID = ownerDesignId + unit.Id;
                DrcResultInfo nameMismatchResult = new DrcResultInfo
                {
                    KeyID = keyID,
                    DgnId = ownerDesignId,
                    Enty = unit,
                    Msg = _lcz.GetCaption(MenuStrings.WARN_MISSING_GENERICUNIT),
                };

                unitRequestCheckResultList.Add(nameMismatchResult);
            }
            #endregion

            #region Type Check
            if (unit.Type != (int)EntityType._GENERIC_UNIT)
            {
                return unitRequestCheckResultList;
            }

            if (string.IsNullOrEmpty(request.LibraryId))
            {
                var keyID = ownerDesignId + unit.Id;
                DrcResultInfo typeMismatchResult = new DrcResultInfo
                {
                    KeyID = keyID,
                    DgnId = ownerDesignId,
                    Enty = unit,
                    Msg = _lcz.GetCaption(MenuStrings.LIBRARY_UNKNOWN),
                };

                unitRequestCheckResultList.Add(typeMismatchResult);
                return unitRequestCheckResultList;
            }
            if (!request.LibraryId.Equals(unit.LibraryId))
            {
                var keyID = ownerDesignId + unit.Id;
                DrcResultInfo typeMismatchResult = new DrcResultInfo
                {
                    KeyID = keyID,
                    DgnId = ownerDesignId,
                    Enty = unit,
                    Msg = _lcz.GetCaption(MenuStrings.TYPE_MISMATCH),
                };

                unitRequestCheckResultList.Add(typeMismatchResult);
                return unitRequestCheckResultList;
            }
            #endregion

            unitRequestCheckResultList.AddRange(PinRequestCheck(request, unit));
            return unitRequestCheckResultList;
        }

        /// <summary>
        /// Builds at most one summary row per issue kind for the entity, and one detail row per
        /// offending pin, linked through IDCategory. For example, suppose the mapped request pin
        /// numbers are 1, 2 and 3, and the child pin requests carry numbers 1, 2 and 4, with the
        /// name of pin 2 differing. Then 4 is a lacked real pin, 2 is a name mismatch, and 3 is
        /// unknown, giving three summary rows.
        /// </summary>
        private List<DrcResultInfo> PinRequestCheck(UnitRequest request, EntityPack entity)
        {
            var drcInfoDic = new Dictionary<string, DrcResultInfo>();
            EntityManager requestMgr = GetRequestManager(_design);
            if (request == null || requestMgr == null)
                return drcInfoDic.Values.ToList();

            // Each pair holds a request pin first and its design pin second.
            var pinPairs = FindQueries.AllDesignChildPinPairEntities<PinEntity>(_design, null, request.Id);
            Dictionary<string, Pair<PinEntity, PinEntity>> mappedNumberPairDic = new Dictionary<string, Pair<PinEntity, PinEntity>>();
            List<Pair<PinEntity, PinEntity>> notExistsMappedNumberPairs = new List<Pair<PinEntity, PinEntity>>();
            foreach (var pinPair in pinPairs)
            {
                var rqstPin = pinPair.FirstItem;
                var pin = pinPair.SecondItem;

                if (rqstPin == null)
                { continue; }

                // Request pins without a mapped number cannot be matched by number, so they are
                // reported as unknown later.
                if (!rqstPin.MappedNumber)
                {
                    notExistsMappedNumberPairs.Add(pinPair);
                    continue;
                }

                var pinNo = rqstPin.Number.ToString();
                // When two pins share a number, the first pair seen wins; later duplicates are
                // dropped silently.
                if (!mappedNumberPairDic.ContainsKey(pinNo))
                { mappedNumberPairDic.Add(pinNo, pinPair); }
            }

            // Collects the mapped numbers that some child pin request claimed. Whatever is left
            // over after the loop counts as unknown.
            Dictionary<string, Pair<PinEntity, PinEntity>> mappedNoPairDic = new Dictionary<string, Pair<PinEntity, PinEntity>>();

            foreach (var pair in request.ChildIds)
            {
                var childRequest = requestMgr.Find<PinRequest>(pair.Key);
                if (childRequest == null)
                { continue; }
                // No pin pair carries this requested number, so the request names a pin that the
                // design lacks.
                if (!mappedNumberPairDic.ContainsKey(childRequest.Number))
                {
                    var titleMsg = _lcz.GetCaption(MenuStrings.LACKED_REAL_PIN);
                    var issueKey = entity.Id + titleMsg;

                    var ownerDesignId = GetActiveDesignId(request.Id);
                    // One summary row per entity and issue kind, while every offending pin still
                    // adds its own detail row.
                    if (!drcInfoDic.ContainsKey(issueKey))
                    {
                        DrcResultInfo lackedPinResultInfo = new DrcResultInfo
                        {
                            KeyID = issueKey,
                            DgnId = ownerDesignId,
                            Enty = entity,
                            Msg = titleMsg, 
                        };

                        drcInfoDic.Add(issueKey, lackedPinResultInfo);
                    }

                    DrcDetailInfo lackedDetail = new DrcDetailInfo
                    {
                        DesignId = ownerDesignId,
                        EntityId = childRequest.Id,
                        SchmId = childRequest.Id,
                        ObjectName = childRequest.Name,
                        Msg = _lcz.GetCaption(MenuStrings.PIN) + " " + _lcz.GetCaption(MenuStrings.NUMBER) + " " + _lcz.GetCaption(MenuStrings.LACKED) + ": " + childRequest.Number,
                        Type = childRequest.Type.ToString(),
                        IDCategory = issueKey,
                    };

                    _resultDetailMap[titleMsg].Add(lackedDetail);
                }
                else
                {
                    var matchedPair = mappedNumberPairDic[childRequest.Number];
                    var request_number = matchedPair.FirstItem.Number.ToString();

                    if (!mappedNoPairDic.ContainsKey(request_number))
                    {
                        mappedNoPairDic.Add(request_number, matchedPair);
                    }
                    var pin = matchedPair.SecondItem;
                    // The comparison is only made when the pair has a design pin.
                    if (pin != null && !pin.Name.Equals(childRequest.Name))
                    {
                        var titleMsg = _lcz.GetCaption(MenuStrings.NAME_MISMATCH);
                        var issueKey = entity.Id + titleMsg;

                        var ownerDesignId = GetActiveDesignId(pin.Id);
                        if (!drcInfoDic.ContainsKey(issueKey))
                        {
                            DrcResultInfo nameMismatchResult = new DrcResultInfo
                            {
                                KeyID = issueKey,
                                DgnId = ownerDesignId,
                                Enty = entity,
                                Msg = titleMsg,
                            };

                            drcInfoDic.Add(issueKey, nameMismatchResult);
                        }

                        DrcDetailInfo mismatchDetail = new DrcDetailInfo
                        {
                            DesignId = ownerDesignId,
                            EntityId = pin.Id,
                            SchmId = pin.Id,
                            ObjectName = pin.Name,
                            Msg = _lcz.GetCaption(MenuStrings.PIN) + " " + _lcz.GetCaption(MenuStrings.NUMBER) + " " + _lcz.GetCaption(MenuStrings.DIFFERENT_TO_PL) + ": " + childRequest.Name,
                            Type = pin.Type.ToString(),
                            IDCategory = issueKey,
                        };

                        _resultDetailMap[titleMsg].Add(mismatchDetail);
                    }
                    else
                    {
                        continue;
                    }
                }
            }

            // Mapped pins that no child request referred to are added to the unknown list.
            foreach (var pair in mappedNumberPairDic)
            {
                if(mappedNoPairDic.ContainsKey(pair.Key))
                {
                   continue;
                }
                notExistsMappedNumberPairs.Add(pair.Value);
            }

            foreach (var pinPair in notExistsMappedNumberPairs)
            {
                var titleMsg = _lcz.GetCaption(MenuStrings.UNKNOWN);
                var issueKey = entity.Id + titleMsg;

                var ownerDesignId = GetActiveDesignId(entity.Id);
                if (!drcInfoDic.ContainsKey(issueKey))
                {
                    DrcResultInfo alertInfo = new DrcResultInfo
                    {
                        KeyID = issueKey,
                        DgnId = ownerDesignId,
                        Enty = entity,
                        Msg = titleMsg,
                    };

                    drcInfoDic.Add(issueKey, alertInfo);
                }

                // Unknown detail rows have no Msg, unlike the other two kinds.
                DrcDetailInfo detail = new DrcDetailInfo
                {
                    DesignId = ownerDesignId,
                    EntityId = pinPair.FirstItem.Id,
                    SchmId = pinPair.FirstItem.Id,
                    ObjectName = pinPair.FirstItem.Name.ToString(),
                    Type = pinPair.FirstItem.Type.ToString(),
                    IDCategory = issueKey,
                };

                _resultDetailMap[titleMsg].Add(detail);
            }

            return drcInfoDic.Values.ToList();
        }

        #region etc
        /// <summary>
        /// Picks which design a linked entity should be shown in. If a shared connection exists for
        /// the entity but does not list the current design, the first listed design that is live in
        /// the application is chosen, and otherwise the first listed design. In every other case,
        /// including when no connection is found, the current design id is returned.
        /// </summary>
        private string GetActiveDesignId(string entityId)
        {
            var shareMgr = _design.Project.ShareConnMgrFromMemory;
            ShareConn conn = shareMgr.Find<ShareConn>(entityId);
            string id = string.Empty;
            if (conn != null)
            {
                if (!conn.UsedSchemCountPerDesignMap.ContainsKey(_design.Id))
                {
                    foreach (var pair in conn.UsedSchemCountPerDesignMap)
                    {
                        if (_design.App.LiveDesigns.ContainsKey(pair.Key))
                        {
                            id = pair.Key;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(id) && conn.UsedSchemCountPerDesignMap.Count > 0)
                        id = conn.UsedSchemCountPerDesignMap.Keys.First();
                }
            }

            if (string.IsNullOrEmpty(id))
                id = _design.Id;

            return id;
        }

        /// <summary>
        /// Returns null when the design or its document is missing. Work and PinRequestCheck treat
        /// null as nothing to check.
        /// </summary>
        private EntityManager GetRequestManager(ICircuitDesign design)
        {
            if (design == null || design.CDocument == null)
                return null;

            return design.CDocument.UnitRequestMgr;
        }

        /// <summary>
        /// Wraps the object id in a one-item list and passes the entity type to the application as
        /// an int.
        /// </summary>
        private void fdo_ShowLinkData(string designId, string objId, EntityType cet)
        {
            _design.App.ShowLinkData(designId, new List<string>() { objId }, (int)cet, false, true, false);
        }

        /// <summary>
        /// On a pending cancel it blocks the worker thread for 1200 ms, then marks the run
        /// cancelled. Work also sets e.Cancel after a true result.
        /// </summary>
        private bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region interface
        public bool Rollback()
        {
            return true;
        }
        public object RollbackFault
        {
            get { return null; }
        }

        public void AfterCompleteWork()
        { }

        /// <summary>
        /// Always reports Exporting, whatever stage the run is in.
        /// </summary>
        public IOStatus Status
        {
            get
            {
                return IOStatus.Exporting;
            }
        }
        public int Totals
        {
            get
            {
                return _totalDrcCount;
            }
        }

        public int WorkingNumber
        {
            get
            {
                return _completedDrcCount;
            }
        }
        #endregion //interface
    }
}
