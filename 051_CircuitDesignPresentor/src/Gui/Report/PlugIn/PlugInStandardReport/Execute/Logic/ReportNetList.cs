/*
 * Builds a net-list report grouped by harness code. Do runs on a background worker and stores the
 * result of CreateNetsMap, which collects net rows with SetNetMap and then groups and sorts them
 * with NetMapCluster. Create later wraps that stored map in a PnlNetList panel, so Do has to run
 * first. If no rows were collected the map stays null, and Create returns no panel.
 */
namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using ReportResult.Gui;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Report;
    using CircuitDesignPackage.Data;
    using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport; // the presentor's report base, as its sibling reports use

    /// <summary>  N E T  &amp;  I S O L A T E D  &amp;  W I R I N G -  <see cref="AboveReport"/></summary>
    internal class ReportNetList : AboveReport
    {
        private Dictionary<string, List<ErrorWireInfo>> _errorMap;
        /// <summary>
        /// Filled by Do and read by Create. It is keyed by harness code after HncMap substitution
        /// and is null when no net row was produced.
        /// </summary>
        private Dictionary<string, List<NetData>> _harnessCodeToNetListMap;
        //single report
        private int _totalProgress;
        /// <summary>  _ F U N C T I O N  </summary>
        public ReportNetList(ReportDocument doc) : base(doc)
        {
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalProgress = 0;
        }
        /// <summary>  I N T E R F A C E S  &amp;  A B S T R A C T S  </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            // Stored so that CreateNetsMap and SetNetMap can report progress on the same worker.
            // It is null when the sender is not a BackgroundWorker.
            Worker = bw;
            _harnessCodeToNetListMap = CreateNetsMap();
            return string.Empty;
        }
        public override void CreateCustom(List<DevExpress.XtraEditors.XtraUserControl> ucs)
        {

        }

        public override DevExpress.XtraEditors.XtraUserControl Create()
        {
            // Null either because Do has not run or because SetNetMap found no nets.
            if (_harnessCodeToNetListMap == null)
                return null;

            PnlNetList pnl = new PnlNetList(_harnessCodeToNetListMap, _reportDocument.App, false);
            // The panel's Tag carries the localized report caption.
            pnl.Tag = _reportDocument._lcz.GetCaption(LocalizationPackage.MenuStrings.RptNetList);
            return pnl;
        }

        private Dictionary<string, List<NetData>> CreateNetsMap()
        {
            //create nets map
            if (Worker != null)
                Worker.ReportProgress(0);

            List<NetData> ndList = SetNetMap();
            // With no rows, null is returned and 100 is never reported.
            if (ndList.Count != 0)
            {
                Dictionary<string, List<NetData>> map = NetMapCluster(ndList);
                if (Worker != null)
                    Worker.ReportProgress(100);
                return map;
            }
            return null;
        }

        private List<NetData> SetNetMap()
        {
            List<NetData> ndList = new List<NetData>();
            char[] delimiters = new char[] { ' ', ',', '/' };
            // The progress share per map entry is 80 divided by the entry count, so 40 entries
            // give 2.0 each and 160 give 0.5. An empty map gives an infinite value, but the loop
            // body then never runs.
            double unit = 1.0 / _reportDocument.NetSchmMap.Count * 80;
            double progress = 0;
            double mod = 0;
            foreach (KeyValuePair<string, ObjectDocument> pair in _reportDocument.NetSchmMap)
            {
                if (pair.Value == null) continue;

                if (!CheckDB(pair.Value))
                {
                    continue;
                }
                if (!CheckModel(pair.Value, EntityType.NET_ENTITY))
                {
                    continue;
                }

                DesignDB design = _reportDocument.DesignMap[pair.Value.designId];

                string connId = _reportDocument.DesignMap[design.Id].EntityConnMgrId;
                string entityId = _reportDocument.DesignMap[design.Id].EntityMgrId;
                EntityManager connMgr = _reportDocument.ModelMap[connId];
                EntityManager entityMgr = _reportDocument.ModelMap[entityId];


                if(pair.Value.enty == null)
                {
                    continue;
                }

                Dictionary<string, string> matchIDs = pair.Value.cvty.MatchIds;
                // With no connectivity matches, the net still gets exactly one row, with no pin or
                // part filled in.
                if (matchIDs.Count == 0)
                {
                    //schm only

                    NetInfo info = GetNetInfo(pair.Value);
                    if (info == null)
                    {
                        continue;
                    }

                    NetData nd = new NetData(info); //pin ,parent = "" ,""
                    ndList.Add(nd);
                }
                else
                {
                    // Each match id gets its own row. GetNetInfo is called every time so each row
                    // has its own NetInfo; sharing one object would let later PIN and PARENT
                    // writes overwrite earlier rows.
                    foreach (string cvtyId in matchIDs.Keys)
                    {
                        NetInfo info = GetNetInfo(pair.Value);
                        if (info == null)
                        {
                            continue;
                        }

                        //cvty
                        EntityConn cObj = connMgr.Find<EntityConn>(cvtyId);
                        // The chain runs from match id to connection, to its entity pack (the
                        // pin), to the parent connection, to that entity pack (the part). A
                        // missing link drops only this row, not the whole net.
                        if (cObj == null)
                        {
                            continue;
                        }

                        string entityID = cObj.EntityId;
                        EntityPack ePack = entityMgr.Find<EntityPack>(entityID);
                        if (ePack == null)
                        {
                            continue;
                        }

                        //parent
                        EntityConn parentCObj = connMgr.Find<EntityConn>(cObj.ParentId);
                        if (parentCObj == null)
                        {
                            continue;
                        }

                        string partId = parentCObj.EntityId;
                        EntityPack partPack = entityMgr.Find<EntityPack>(partId);
                        if (partPack == null)
                        {
                            continue;
                        }

                        info.PIN = ePack.Name;
                        info.PARENT = partPack.Name;

                        EntityPack netEntity = pair.Value.enty;
                        NetData nlvo = new NetData(info);
                        ndList.Add(nlvo);
                    }
                }

                // Fractions are carried because ReportProgress takes whole numbers. With a unit of
                // 0.3, the fourth entry brings progress to 1.2, so 1 is added to _totalProgress
                // and 0.2 is kept in mod.
                progress += unit + mod;//ReportProgress takes an int, so accumulate until the step exceeds 1
                if (progress > 1)
                {
                    mod = progress - (int)progress;
                    _totalProgress += (int)progress;
                    Worker.ReportProgress(_totalProgress);
                    progress = 0;
                }
            }
            return ndList;
        }

        /// <summary>
        /// Returns null unless the document has schematic, connectivity and entity parts and the
        /// entity is a NetEntity. Only id, net name, design name and harness code are set here; the
        /// caller fills PIN and PARENT.
        /// </summary>
        private NetInfo GetNetInfo(ObjectDocument cod)
        {
            if (cod == null)
                return null;
            if (cod.schm == null)
                return null;
            if (cod.cvty == null)
                return null;
            if (cod.enty == null)
                return null;

            NetInfo info = new NetInfo() ;

            SchmConn sConn = cod.schm;
            EntityConn cConn = cod.cvty;
            NetEntity entity = cod.enty as NetEntity;
            if (entity == null)
                return null;

            DesignDB design = _reportDocument.DesignMap[cod.designId];

            info.DesignId = cod.designId;
            info.ID = entity.Id;
            info.NET = entity.Name;
            info.DESIGN = design.Name;
            info.HARN = entity.HarnessCode;

            return info;
        }
        /// <summary>
        /// Groups rows by harness code, replacing a code with its HncMap value when that value is
        /// not empty. For example, with HncMap mapping "H1" to "MAIN", rows coded H1 join any rows
        /// already coded MAIN.
        /// </summary>
        private Dictionary<string, List<NetData>> NetMapCluster(List<NetData> ndList)
        {
            Dictionary<string, List<NetData>> map = new Dictionary<string, List<NetData>>();

            //cluster by HarnessCode
            foreach (NetData nd in ndList)
            {
                if (nd == null) continue;

                string hncode = nd.HARN;

                if (_reportDocument.HncMap.ContainsKey(hncode))
                {
                    if (!string.IsNullOrEmpty(_reportDocument.HncMap[hncode]))
                        hncode = _reportDocument.HncMap[hncode];
                }

                if (map.ContainsKey(hncode))
                    map[hncode].Add(nd);
                else
                    map.Add(hncode, new List<NetData>() { nd });
            }

            //sort same hcode
            foreach (KeyValuePair<string, List<NetData>> harn in map)
            {
                List<NetData> hcodeNetList = harn.Value;
                // Sorting happens inside each group, ordered by net name, then part, then pin.
                hcodeNetList.Sort(CompareNetName);
            }

            //sort by hcode
            var sort = from net in map
                       orderby net.Key
                       select net;
            // The map is rebuilt by inserting groups in order of the sorted keys, and this rebuilt
            // map, not the unsorted one, is what gets returned.
            Dictionary<string, List<NetData>> result = sort.ToDictionary(c => c.Key, c => c.Value);

            return result;
        }

        /// <summary>
        /// Tie-breaks in order: net name first, then part name, then pin name. Two rows with the
        /// same net and part are ordered by pin alone.
        /// </summary>
        private int CompareNetName(NetData n1, NetData n2)
        {
            // All three keys use LogicalComparer.StringCompare instead of ordinal comparison, so
            // net, part and pin ordering all follow that comparer's rules.
            int net = LogicalComparer.StringCompare(n1.NET, n2.NET);

            if (net == 0)
            {
                int parent = LogicalComparer.StringCompare(n1.PARENT, n2.PARENT);

                if (parent == 0)
                {
                    int pin = LogicalComparer.StringCompare(n1.PIN, n2.PIN);
                    return pin;
                }
                else
                    return parent;
            }
            else
                return net;
        }
    }
}
