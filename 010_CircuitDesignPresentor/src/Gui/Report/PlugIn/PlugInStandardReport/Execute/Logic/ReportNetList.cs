/*
 * Builds the net list report by scanning the document's net schematic map, turning each usable net
 * into NetData rows, grouping the rows by harness code and sorting them. Do runs the scan on a
 * BackgroundWorker and stores the grouped map, so Do must run before Create. Create then wraps the
 * stored map in a PnlNetList control. Progress starts at 0 and rises in whole steps from a budget
 * of about 80 points during the scan. It is set to 100 only when at least one row was produced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    class ReportNetList : CircuitDesignPackage.Report.AboveReport
    {
        #region 필드 - Dictionary<string, List<CircuitDesignPackage.Report.ErrorWireInfo>> _errorMap

        /// <summary>
        /// 에러 리스트 
        /// </summary>
        private Dictionary<string, List<CircuitDesignPackage.Report.ErrorWireInfo>> _errorMap;

        #endregion ////////////////////////////////////

        #region 필드 - Dictionary<string, List<NetData>> _harnessCodeToNetListMap

        /// <summary>
        /// 하니스코드, 넷정보리스트로 구성된 정보
        /// </summary>
        private Dictionary<string, List<CircuitDesignPackage.Report.NetData>> _harnessCodeToNetListMap;

        #endregion ////////////////////////////////////

        #region 필드 - int _totalProgress

        /// <summary>
        /// 진행도 관련 변수
        /// </summary>
        private int _totalProgress;

        #endregion ////////////////////////////////////

        #region 생성자 - ReportNetList(ReportDocument doc)

        public ReportNetList(CircuitDesignPackage.Report.ReportDocument doc)
            : base(doc)
        {
            _errorMap = new Dictionary<string, List<CircuitDesignPackage.Report.ErrorWireInfo>>();
            _totalProgress = 0;

        }

        #endregion ////////////////////////////////////

        #region 메서드 - override string Do(object sender, DoWorkEventArgs e)

        public override string Do(object sender, DoWorkEventArgs e)
        {
            // The as-cast leaves Worker null when sender is not a BackgroundWorker; CreateNetsMap
            // checks for that before its own progress calls.
            BackgroundWorker worker = sender as BackgroundWorker;

            this.Worker = worker;

            _harnessCodeToNetListMap = CreateNetsMap();

            return string.Empty;
        }

        #endregion ////////////////////////////////////

        #region 메서드 - override void CreateCustom(List<XtraUserControl> ucs)

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
            
        }

        #endregion ////////////////////////////////////

        #region 메서드 - override XtraUserControl Create()

        public override XtraUserControl Create()
        {
            // A null map means either Do has not run or no net rows were found, so the caller
            // receives no control at all.
            if (_harnessCodeToNetListMap == null) return null;

            // The Tag carries the localized caption for the net list menu entry alongside the
            // control.
            return new ReportResult.Gui.PnlNetList(_harnessCodeToNetListMap, _doc.App, false) { Tag = _doc._lcz.GetCaption(LocalizationPackage.MenuStrings.NetList) };
        }

        #endregion ////////////////////////////////////

        #region 메서드 - Dictionary<string, List<CircuitDesignPackage.Report.NetData>> CreateNetsMap()

        private Dictionary<string, List<CircuitDesignPackage.Report.NetData>> CreateNetsMap()
        {
            if (Worker != null) Worker.ReportProgress(0);

            List<CircuitDesignPackage.Report.NetData> ndl = SetNetMap();

            // An empty row list gives null rather than an empty dictionary, so Create produces
            // nothing and 100 is never reported.
            if (ndl.Count != 0)
            {
                Dictionary<string, List<CircuitDesignPackage.Report.NetData>> map = NetMapCluster(ndl);
                if (Worker != null) Worker.ReportProgress(100);
                return map;
            }
            else
                return null;
        }

        #endregion ////////////////////////////////////

        #region 메서드 - List<CircuitDesignPackage.Report.NetData> SetNetMap()

        private List<CircuitDesignPackage.Report.NetData> SetNetMap()
        {
            List<CircuitDesignPackage.Report.NetData> netDataList = new List<CircuitDesignPackage.Report.NetData>();

            // Per-entry share of the 80-point scan budget. With 40 entries this is 1/40 × 80 = 2.0
            // points per entry. With no entries the loop body never runs, so the division result
            // is unused.
            double UNIT = 1d / _doc.NetSchmMap.Count * 80;
            double CurrentProgress = 0;
            double MoreData = 0;

            foreach (KeyValuePair<string, CircuitDesignPackage.Report.ObjectDocument> kv in _doc.NetSchmMap)
            {
                if (kv.Value == null) continue;

                // Entries failing the database check or the schematic model check are skipped
                // without advancing progress.
                if (!CheckDB(kv.Value)) continue;

                if (!CheckModel(kv.Value, CircuitDesignPackage.EntityType.SCHEMATIC)) continue;

                // The design owning this net supplies two manager ids: one for connectivity
                // records and one for model entities, both resolved through ModelMap.
                CircuitDesignPackage.Document.DesignDB design = _doc.DesignMap[kv.Value.designId];
                string schmCvtyConnectId = _doc.DesignMap[design.Id].EntityConnMgrId;
                string schmModelId = _doc.DesignMap[design.Id].EntityMgrId;

                CircuitDesignPackage.Document.EntityManager schmCvtyManager = _doc.ModelMap[schmCvtyConnectId];
                CircuitDesignPackage.Document.EntityManager schmModelManager = _doc.ModelMap[schmModelId];

                if (kv.Value.enty == null) continue;

                // With no match ids the net yields one row without PIN or PARENT. Otherwise it
                // yields one row for each match id whose full connection chain resolves.
                Dictionary<String, string> MatchIDs = kv.Value.cvty.MatchIds;

                if (MatchIDs.Count == 0)
                {
                    CircuitDesignPackage.Report.NetInfo ni = GetNetInfo(kv.Value);

                    if (ni == null) continue;

                    CircuitDesignPackage.Report.NetData nd = new CircuitDesignPackage.Report.NetData(ni);
                    netDataList.Add(nd);
                }
                else
                {
                    foreach (string matchId in MatchIDs.Keys)
                    {
                        // A new NetInfo is built for each match so that each row keeps its own PIN
                        // and PARENT values.
                        CircuitDesignPackage.Report.NetInfo ni = GetNetInfo(kv.Value);

                        if (ni == null) continue;

                        // The match id is a connectivity record. Its EntityId leads to the pin
                        // entity in the model manager, and its ParentId leads to the parent
                        // connection, whose EntityId leads to the parent entity. Any missing link
                        // drops that match.
                        CircuitDesignPackage.Connectivity.EntityConn connPin = schmCvtyManager.Find<CircuitDesignPackage.Connectivity.EntityConn>(matchId);
                        if (connPin == null) continue;
                        string pinModelId = connPin.EntityId;

                        CircuitDesignPackage.Entity.EntityPack pin = schmModelManager.Find<CircuitDesignPackage.Entity.EntityPack>(pinModelId);

                        if (pin == null) continue;

                        CircuitDesignPackage.Connectivity.EntityConn pconn = schmCvtyManager.Find<CircuitDesignPackage.Connectivity.EntityConn>(connPin.ParentId);

                        if (pconn == null) continue;

                        string parentId = pconn.EntityId;
                        CircuitDesignPackage.Entity.EntityPack parent = schmModelManager.Find<CircuitDesignPackage.Entity.EntityPack>(parentId);

                        if (parent == null) continue;

                        ni.PIN = pin.Name;
                        ni.PARENT = parent.Name;

                        CircuitDesignPackage.Report.NetData nd = new CircuitDesignPackage.Report.NetData(ni);
                        netDataList.Add(nd);
                    }
                }

                // The fractional remainder from the last report is held in MoreData and added on
                // each later entry until the next report. With UNIT 2.0, the first entry reaches
                // 2.0, which is above 1, so 2 points are reported and the remainder is 0.
                CurrentProgress += UNIT + MoreData;
                if (CurrentProgress > 1)
                {
                    MoreData = CurrentProgress - (int)CurrentProgress;
                    _totalProgress += (int)CurrentProgress;
                    Worker.ReportProgress(_totalProgress);
                    CurrentProgress = 0;
                }
            }

            return netDataList;
        }

        #endregion ////////////////////////////////////

        #region 메서드 - NetInfo GetNetInfo(CircuitDesignPackage.Report.ObjectDocument cod)

        /// <summary>
        /// Returns null when any of the schematic, connectivity or entity parts is missing, or when
        /// the entity is not a NetEntity. Otherwise it fills the design id, net id, net name,
        /// design name and harness code, and leaves PIN and PARENT for the caller.
        /// </summary>
        private CircuitDesignPackage.Report.NetInfo GetNetInfo(CircuitDesignPackage.Report.ObjectDocument cod)
        {
            if (cod == null) return null;
            if (cod.schm == null) return null;
            if (cod.cvty == null) return null;
            if (cod.enty == null) return null;

            CircuitDesignPackage.Report.NetInfo ni = new CircuitDesignPackage.Report.NetInfo();
            CircuitDesignPackage.Entity.NetEntity net = cod.enty as CircuitDesignPackage.Entity.NetEntity;
            if (net == null) return null;

            CircuitDesignPackage.Document.DesignDB design = _doc.DesignMap[cod.designId];
            ni.DesignId = cod.designId;
            ni.ID = net.Id;
            ni.NET = net.Name;
            ni.DESIGN = design.Name;
            ni.HARN = net.HarnessCode;

            return ni;
        }

        #endregion ////////////////////////////////////

        #region 메서드 - Dictionary<string, List<CircuitDesignPackage.Report.NetData>> NetMapCluster(List<CircuitDesignPackage.Report.NetData> ndList)

        /// <summary>
        /// Groups rows under their harness code, substituting the HncMap value when one exists and
        /// is non-empty. For example, HARN "A1" with HncMap["A1"] = "W-01" is filed under "W-01",
        /// while a mapping to "" keeps "A1". Each group is then sorted by CompareNetName and the
        /// groups are ordered by key.
        /// </summary>
        private Dictionary<string, List<CircuitDesignPackage.Report.NetData>> NetMapCluster(List<CircuitDesignPackage.Report.NetData> ndList)
        {
            Dictionary<string, List<CircuitDesignPackage.Report.NetData>> netMap = new Dictionary<string, List<CircuitDesignPackage.Report.NetData>>();
            foreach (CircuitDesignPackage.Report.NetData nd in ndList)
            {
                if (nd == null) continue;

                string he = nd.HARN;

                if (_doc.HncMap.ContainsKey(he))
                {
                    if (!string.IsNullOrEmpty(_doc.HncMap[he]))
                        he = _doc.HncMap[he];
                }

                if (netMap.ContainsKey(he))
                    netMap[he].Add(nd);
                else
                    netMap.Add(he, new List<CircuitDesignPackage.Report.NetData> { nd });

            }

            foreach (KeyValuePair<string, List<CircuitDesignPackage.Report.NetData>> pair in netMap)
            {
                List<CircuitDesignPackage.Report.NetData> netDataList = pair.Value;
                netDataList.Sort(CompareNetName);
            }

            // The LINQ orderby sorts the groups by key with the default string comparer, and
            // ToDictionary adds them to a new dictionary in that order.
            var sortedNetMap =
                (from net in netMap
                 orderby net.Key
                 select net).ToDictionary(c => c.Key, c => c.Value);

            return sortedNetMap;


        }

        #endregion ////////////////////////////////////

        #region 메서드 - int CompareNetName(CircuitDesignPackage.Report.NetData n1, CircuitDesignPackage.Report.NetData n2)

        /// <summary>
        /// Orders rows by NET, then by PARENT when NET ties, then by PIN when PARENT also ties,
        /// each using LogicalComparer.StringCompare. Rows built without matches have no PIN or
        /// PARENT set here, so among them only NET decides the order.
        /// </summary>
        private int CompareNetName(CircuitDesignPackage.Report.NetData n1, CircuitDesignPackage.Report.NetData n2)
        {
            int result = CircuitDesignPackage.Data.LogicalComparer.StringCompare(n1.NET, n2.NET);

            if (result == 0)
            {
                int result2 = CircuitDesignPackage.Data.LogicalComparer.StringCompare(n1.PARENT, n2.PARENT);
                if (result2 == 0)
                {
                    int result3 = CircuitDesignPackage.Data.LogicalComparer.StringCompare(n1.PIN, n2.PIN);
                    return result3;
                }
                else
                    return result2;
            }
            return result;
        }

        #endregion ////////////////////////////////////
    }
}
