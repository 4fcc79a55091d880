/*
 * Runs a design rule check that compares each unit request of a circuit design with the entity of
 * the same id, and shows the findings in a docked output grid. The constructor prepares empty
 * result maps and places a new FrmDrcOutput in the dock panel. Work is meant to run as a
 * BackgroundWorker DoWork handler and fills the maps through UnitRequestCheck and PinRequestCheck.
 * SetDrcGrid then hands both maps to the grid and reveals the dock. Summary rows go to _resultMap,
 * while per-pin rows go to _resultDetailMap under a localized category caption and point back to
 * their summary row through a shared key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars.Docking;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using CommPackage;
using NetDataPkg;
using Lemonade;
using Localization;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.IO;
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Utility; (no file declares this namespace)
using CircuitDesignPresentor.Network;

namespace CircuitDesignPresentor.DesignRuleCheck.Request
{
    public class DrcRequestExecutor : IDataIO
    {
        ICircuitDesign _design;
        MenuLocalizer _lcz;
        DockPanel _drcDock;
        FrmDrcOutput _frmDrcOutput;
        /// <summary>
        /// Work writes _completedDrcCount and _totalDrcCount on the worker thread, and
        /// WorkingNumber and Totals read them back.
        /// </summary>
        int _completedDrcCount;
        int _totalDrcCount;
        /// <summary>
        /// Holds the summary rows. Only the UnitRequestDrc key is created, and Work appends every
        /// request's findings to that one list.
        /// </summary>
        Dictionary<DrcResultType, List<DrcResultInfo>> _resultMap;
        /// <summary>
        /// Holds the per-pin rows, keyed by the localized captions of the reorganized, additional
        /// and missed categories. PinRequestCheck looks lists up with the same captions, so these
        /// keys must match what it asks for.
        /// </summary>
        Dictionary<string, List<DrcDetailInfo>> _resultDetailMap;

        public DrcRequestExecutor(ICircuitDesign design, DockPanel drcPanel)
        {
            // With a null design the constructor returns before setting any field.
            if (design == null) return;
            _design = design;
            _lcz = design.App.Localizer;
            _drcDock = drcPanel;
            _completedDrcCount = 0;
            _resultMap = new Dictionary<DrcResultType, List<DrcResultInfo>>();
            _resultMap.Add(DrcResultType.UnitRequestDrc, new List<DrcResultInfo>());
            _resultDetailMap = new Dictionary<string, List<DrcDetailInfo>>();
            // Dictionary.Add throws if two of these captions localize to the same text.
            _resultDetailMap.Add(_lcz.GetCaption(MenuStrings.MsgReorganized), new List<DrcDetailInfo>());
            _resultDetailMap.Add(_lcz.GetCaption(MenuStrings.MsgAdditional), new List<DrcDetailInfo>());
            _resultDetailMap.Add(_lcz.GetCaption(MenuStrings.MsgMissed), new List<DrcDetailInfo>());

            // The design ids of the documents found for this design are handed to the output form.
            // When no documents are found, no form is created and the dock keeps its current
            // contents.
            var docs = NetObjGetter.FindDocuments<DesignDB>(Tables.Design, new List<string> { _design.Id }, Apps.CircuitDesign.ToString());
            if (docs == null) return;

            var designIds = docs.Keys.ToList();
            _frmDrcOutput = new FrmDrcOutput(designIds) { Dock = DockStyle.Fill };
            // Any earlier output control is removed from the dock's container, so only the latest
            // run is shown.
            var container = _drcDock.Controls.OfType<ControlContainer>().FirstOrDefault();
            container.Controls.Clear();
            container.Controls.Add(_frmDrcOutput);
            // The summary link event and the detail link event are both routed to
            // fdo_ShowLinkData.
            _frmDrcOutput.ShowLinkData += new FrmDrcOutput.ShowObjHandler(fdo_ShowLinkData);
            _frmDrcOutput.ShowDetailLinkData += new FrmDrcOutput.ShowSchmHandler(fdo_ShowLinkData);
        }

        /// <summary>
        /// Cancels at once when there is no dock or no request manager. Otherwise it first collects
        /// the UnitRequest entities, so that _totalDrcCount is known before any check runs, and
        /// then checks them one at a time.
        /// </summary>
        public void Work(object sender, DoWorkEventArgs e)
        {
            var manager = GetRequestManager(_design);

            if (_drcDock == null || manager == null)
            {
                e.Cancel = true;
                return;
            }

            var dic = manager.Entities;
            var requests = new List<UnitRequest>();

            foreach (var kvp in dic)
            {
                var request = kvp.Value as UnitRequest;
                if (request == null) continue;
                requests.Add(request);
            }

            var bw = sender as BackgroundWorker;
            _totalDrcCount = requests.Count;
            double progress = 0;
            // Each request adds an equal share of 100. With 3 requests the share is 33.33, so the
            // reports are 33, 66 and then 100. The last report is forced to 100 by the count
            // comparison rather than by truncating a sum that floating point can leave just below
            // 100.
            double increaseProgress = 100d / _totalDrcCount;

            foreach (var currentRequest in requests)
            {
                _resultMap[DrcResultType.UnitRequestDrc].AddRange(UnitRequestCheck(currentRequest));
                _completedDrcCount++;
                progress += increaseProgress;

                if (bw != null)
                {
                    if (_completedDrcCount == _totalDrcCount)
                        bw.ReportProgress(100);
                    else
                        bw.ReportProgress((int)progress);

                    // Cancellation is checked only after a request has been fully checked and
                    // reported, so its results are already in _resultMap when the work stops.
                    if (Cancel(bw, e)) { e.Cancel = true; return; }
                }
            }

            // Sends a final 100 when the running total never reached it, for example when there
            // were no requests.
            if (progress < 100)
            bw.ReportProgress(100);
        }

        /// <summary>
        /// Reads the maps that Work filled, so it belongs after the work has finished. It also
        /// makes a hidden dock visible and puts the design name in the dock title.
        /// </summary>
        public void SetDrcGrid()
        {
            _frmDrcOutput.SetGrid(_resultMap, _resultDetailMap);
            if (_drcDock.Visibility == DockVisibility.Hidden)
            // auto show output dock
            {
                _drcDock.Show();
            }
            _drcDock.Text = @"Unit Request Check[" + _design.Name + @"]";
            _drcDock.Refresh();
        }

        /// <summary>
        /// Checks one request against the entity with the same id; a request with no such entity
        /// yields an empty list. A name mismatch is recorded but checking goes on, and only
        /// entities of the Unit type are checked further. An empty or differing library id is
        /// recorded and ends the check, so pins are compared only when the library ids agree.
        /// </summary>
        List<DrcResultInfo> UnitRequestCheck(UnitRequest request)
        {
            var ret = new List<DrcResultInfo>();
            if (request == null) return ret;
            var entity = FindQueries.EntityById<EntityPack>(_design, request.Id);
            if (entity == null) return ret;
            // designId is the design that a row opens when it is followed; see GetActiveDesignId.
            var designId = GetActiveDesignId(entity.Id);
            string keyId, msg;
            DrcResultInfo resultInfo;
            DrcDetailInfo drcDetail;

            if (!request.Name.Equals(entity.Name))
            {
                msg = _lcz.GetCaption(MenuStrings.MsgNameTypeNotEqual);
                // The summary key is the design id followed by the entity id.
                keyId = designId + entity.Id;
                resultInfo = new DrcResultInfo();
                resultInfo.KeyID = keyId;
                resultInfo.DgnId = designId;
                resultInfo.Enty = entity;
                resultInfo.Msg = msg;
                ret.Add(resultInfo);
            }

            if (entity.Type != (int)EntityType.Unit) return ret;

            if (string.IsNullOrEmpty(request.LibraryId))
            {
                msg = _lcz.GetCaption(MenuStrings.MsgLibIdEmpty);

                keyId = designId + entity.Id;
                resultInfo = new DrcResultInfo();
                resultInfo.KeyID = keyId;
                resultInfo.DgnId = designId;
                resultInfo.Enty = entity;
                resultInfo.Msg = msg;
                ret.Add(resultInfo);

                return ret;
            }

            if (!request.LibraryId.Equals(entity.LibraryId))
            {
                msg = _lcz.GetCaption(MenuStrings.MsgLibIdTypeNotEqual);

                keyId = designId + entity.Id;
                resultInfo = new DrcResultInfo();
                resultInfo.KeyID = keyId;
                resultInfo.DgnId = designId;
                resultInfo.Enty = entity;
                resultInfo.Msg = msg;
                ret.Add(resultInfo);

                return ret;
            }

            ret.AddRange(PinRequestCheck(request, entity));
            return ret;
        }

        /// <summary>
        /// Compares the pin requests under a unit request with the pin pairs found under the
        /// request's id, matching the first pin of a pair by number and the second by name.
        /// Findings fall into three categories: reorganized (a pin request whose number matches no
        /// mapped pair), missed (a matched pair whose second pin has a different name) and
        /// additional (pairs that are not number-mapped or that no pin request matched). Example:
        /// mapped numbers 1, 2, 3 and pin requests numbered 1, 2, 4 give 4 as reorganized and 3 as
        /// additional, and pins 1 and 2 get name checks.
        /// </summary>
        List<DrcResultInfo> PinRequestCheck(UnitRequest request, EntityPack entity)
        {
            // Keyed by entity id plus category caption, so each category yields at most one
            // summary row per entity no matter how many pins fall into it. The detail rows carry
            // the same key in IDCategory.
            var dic = new Dictionary<string, DrcResultInfo>();

            var manager = GetRequestManager(_design);
            if (request == null || manager == null) return dic.Values.ToList();

            var allPinPair = FindQueries.AllDesignChildPinPairEntities<PinEntity>(_design, null, request.Id);
            var pinPairMap = new Dictionary<string, Pair<PinEntity, PinEntity>>();
            var notMappedPinPairs = new List<Pair<PinEntity, PinEntity>>();

            foreach (var pair in allPinPair)
            {
                var rPack = pair.FirstItem;
                var dPack = pair.SecondItem;
                // A pair with no first pin is skipped entirely and never reported.
                if (rPack == null) continue;

                if (!rPack.MappedNumber)
                {
                    notMappedPinPairs.Add(pair);
                    continue;
                }

                var number = rPack.Number.ToString();
                // When two mapped pairs share a number only the first is kept, and the later one
                // is neither compared nor reported.
                if (!pinPairMap.ContainsKey(number)) pinPairMap.Add(number, pair);
            }

            // Collects the numbers of mapped pairs that some pin request matched. Mapped pairs
            // left out of it are reported as additional further down.
            var errPinPairMap = new Dictionary<string, Pair<PinEntity, PinEntity>>();

            foreach (var kvp in request.ChildIds)
            {
                var pinRequest = manager.Find<PinRequest>(kvp.Key);
                if (pinRequest == null) continue;


                if (!pinPairMap.ContainsKey(pinRequest.Number))
                {
                    var msg = _lcz.GetCaption(MenuStrings.MsgReorganized);
                    var errorId = entity.Id + msg;
                    // For a reorganized pin the design id is resolved from the request id. The
                    // missed case uses the pin id, and the additional case uses the entity id.
                    var designId = GetActiveDesignId(request.Id);

                    if (!dic.ContainsKey(errorId))
                    {
                        var rinfo = new DrcResultInfo();
                        rinfo.KeyID = errorId;
                        rinfo.DgnId = designId;
                        rinfo.Enty = entity;
                        rinfo.Msg = msg;
                        dic.Add(errorId, rinfo);
                    }

                    var dinfo = new DrcDetailInfo();
                    dinfo.DesignId = designId;
                    dinfo.EntityId = pinRequest.Id;
                    dinfo.SchmId = pinRequest.Id;
                    dinfo.ObjectName = pinRequest.Name;
                    dinfo.Msg = _lcz.GetCaption(MenuStrings.MsgDrcUnitRequest) + " "
                        + _lcz.GetCaption(MenuStrings.UnitPinNumber) + " "
                        + _lcz.GetCaption(MenuStrings.MsgNotFindPin) + ": " + pinRequest.Number;
                    dinfo.Type = pinRequest.Type.ToString();
                    dinfo.IDCategory = errorId;
                    _resultDetailMap[msg].Add(dinfo);
                    continue;
                }

                var pair = pinPairMap[pinRequest.Number];
                var number = pair.FirstItem.Number.ToString();
                if (!errPinPairMap.ContainsKey(number)) errPinPairMap.Add(number, pair);

                var dPin = pair.SecondItem;
                // With no second pin there is nothing to compare the name with, but the pair still
                // counts as matched.
                if (dPin == null) continue;

                if (!dPin.Name.Equals(pinRequest.Name))
                {
                    var msg = _lcz.GetCaption(MenuStrings.MsgMissed);
                    var errorId = entity.Id + msg;
                    var designId = GetActiveDesignId(dPin.Id);

                    if (!dic.ContainsKey(errorId))
                    {
                        var rinfo = new DrcResultInfo();
                        rinfo.KeyID = errorId;
                        rinfo.DgnId = designId;
                        rinfo.Enty = entity;
                        rinfo.Msg = msg;
                        dic.Add(errorId, rinfo);
                    }

                    var dinfo = new DrcDetailInfo();
                    dinfo.DesignId = designId;
                    dinfo.EntityId = dPin.Id;
                    dinfo.SchmId = dPin.Id;
                    dinfo.ObjectName = dPin.Name;
                    dinfo.Msg = _lcz.GetCaption(MenuStrings.MsgDrcUnitRequest) + " "
                        + _lcz.GetCaption(MenuStrings.UnitPinNumber) + " "
                        + _lcz.GetCaption(MenuStrings.UnitPinName) + ": " + pinRequest.Name;
                    dinfo.Type = dPin.Type.ToString();
                    dinfo.IDCategory = errorId;
                    _resultDetailMap[msg].Add(dinfo);
                }
            }

            // Mapped pairs that no pin request matched are added to the unmapped pairs, and all of
            // them become additional rows.
            foreach (var kvp in pinPairMap)
            {
                if (errPinPairMap.ContainsKey(kvp.Key)) continue;

                notMappedPinPairs.Add(kvp.Value);
            }

            foreach (var pair in notMappedPinPairs)
            {
                var rPack = pair.FirstItem;
                var msg = _lcz.GetCaption(MenuStrings.MsgAdditional);
                var errorId = entity.Id + msg;
                var designId = GetActiveDesignId(entity.Id);

                if (!dic.ContainsKey(errorId))
                {
                    var rinfo = new DrcResultInfo();
                    rinfo.KeyID = errorId;
                    rinfo.DgnId = designId;
                    rinfo.Enty = entity;
                    rinfo.Msg = msg;
                    dic.Add(errorId, rinfo);
                }

                var dinfo = new DrcDetailInfo();
                dinfo.DesignId = designId;
                dinfo.EntityId = rPack.Id;
                dinfo.SchmId = rPack.Id;
                dinfo.ObjectName = rPack.Name.ToString();
                dinfo.Type = rPack.Type.ToString();
                dinfo.IDCategory = errorId;
                _resultDetailMap[msg].Add(dinfo);
            }

            return dic.Values.ToList();
        }

        /// <summary>
        /// Picks the design a row should open for an entity by looking up the entity's ShareConn in
        /// the project's shared connection manager. If there is no ShareConn, or it is already used
        /// in this design, the result is this design's id. Otherwise the first design in its usage
        /// map that is open in App.LiveDesigns is chosen, then the first design in the map, and
        /// this design's id is the fallback when the map is empty. "First" follows the dictionary's
        /// enumeration order.
        /// </summary>
        string GetActiveDesignId(string entityId)
        {
            var mgr = _design.Project.ShareConnMgrFromMemory;
            var eSlot = mgr.Find<ShareConn>(entityId);
            var ret = string.Empty;

            if (eSlot != null)
            {
                if (!eSlot.UsedSchemCountPerDesignMap.ContainsKey(_design.Id))
                {
                    foreach (var dId2 in eSlot.UsedSchemCountPerDesignMap.Keys)
                    {
                        if (_design.App.LiveDesigns.ContainsKey(dId2))
                        {
                            ret = dId2;
                            break;
                        }
                    }

                    if (string.IsNullOrEmpty(ret) && eSlot.UsedSchemCountPerDesignMap.Count > 0)
                        ret = eSlot.UsedSchemCountPerDesignMap.Keys.First();
                }
            }

            if (string.IsNullOrEmpty(ret))
                ret = _design.Id;

            return ret;
        }

        /// <summary>
        /// Returns null instead of throwing when the design or its document is missing. Work and
        /// PinRequestCheck both treat null as nothing to check.
        /// </summary>
        EntityManager GetRequestManager(ICircuitDesign design)
        {
            if (design == null || design.CDocument == null) return null;

            return design.CDocument.UnitRequestMgr;
        }

        /// <summary>
        /// Handles both output form events by opening the one clicked object in the given design,
        /// with the entity type passed as its integer value.
        /// </summary>
        void fdo_ShowLinkData(string designId, string objId, EntityType cet)
        {
            _design.App.ShowLinkData(designId, new List<string> { objId }, (int)cet, false, true);
        }

        /// <summary>
        /// When cancellation is pending it waits 1.2 seconds, marks the work cancelled and returns
        /// true. Otherwise it returns false and changes nothing.
        /// </summary>
        bool Cancel(BackgroundWorker bw, DoWorkEventArgs e)
        {
            if (bw != null && bw.CancellationPending)
            {
                Thread.Sleep(1200);
                e.Cancel = true;
                return true;
            }

            return false;
        }

        #region IDataIO Members

        /// <summary>
        /// Always reports success, and no rollback work is performed.
        /// </summary>
        public bool Rollback()
        {
            return true;
        }

        public object RollbackFault
        {
            get { return null; }
        }

        public void AfterCompleteWork()
        { 
        }

        public IOStatus Status
        {
            get
            {
                return IOStatus.UnitRequestDRC;
            }
        }

        /// <summary>
        /// Totals and WorkingNumber let the caller follow progress. Both stay zero until Work
        /// starts.
        /// </summary>
        public int Totals
        {
            get { return _totalDrcCount; }
        }

        public int WorkingNumber
        {
            get { return _completedDrcCount; }
        }

        #endregion
    }
}
