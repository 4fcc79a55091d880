/*
 * Builds the net list report. Do runs on a background worker and walks the document's net
 * schematic map. It keeps the net documents that pass the checks, turns each one into one or more
 * NetData rows, groups the rows by harness code and sorts them. Create then wraps the grouped map
 * in a PnlNetList. Do must run before Create, because _netsMap stays null until then and Create
 * returns null in that case. Progress goes from 0 to 100, and the per-document loop shares 80 of
 * those points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Geometry.Kernel; (no file declares this namespace)

using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;

using DevExpress.XtraEditors;

using ReportResult.Gui;

namespace PlugInStandardReport.Execute
{
    /// <summary>
    /// 네트 리스트를 보여주기 위한 클래스 입니다.
    /// </summary>
    class ReportNetList 
        : AboveReport
    {       
        private Dictionary<string, List<ErrorWireInfo>> _errorMap;
        /// <summary>
        /// Maps each harness code, after HncMap remapping, to its sorted rows. It is null before Do
        /// runs, and also when no net produced a row.
        /// </summary>
        private Dictionary<string, List<NetData>> _netsMap;//list<NetData>
        /// <summary>
        /// Holds the whole-percent total reported during the loop. Only the constructor sets it to
        /// zero, so it is not reset between Do calls.
        /// </summary>
        private int _totalProgress;

        public ReportNetList(ReportDocument doc) : base(doc)
        {
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalProgress = 0;
        }

        /// <summary>
        /// 일을 합니다.
        /// </summary>
        /// <param name="sender">작업을 하는 작업자 입니다.</param>
        /// <param name="e">작업중 넘겨먹는 인자 입니다.</param>
        /// <returns>작업이 제대로 끝났다면 결과로 나오는 결과 메세지 입니다.</returns>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;
            // The worker is stored in _bw so that the map-building steps can report progress
            // through it.
            _bw = bgWorker;

            _netsMap = CreateNetsMap();

            return string.Empty;
        }

        /// <summary>
        /// 별도 제작 UC를 만듭니다.
        /// </summary>
        /// <param name="ucs">별도 제작 UC들이 들어있는 리스트여야 합니다.</param>
        public void CreateCustom(List<XtraUserControl> ucs)
        {
            
        }

        /// <summary>
        /// 이 보고서를 화면에 나타낼 UC를 만듭니다.
        /// </summary>
        /// <returns>만들어진 보고서를 나타낼 UC</returns>
        public override XtraUserControl Create()
        {
            if (_netsMap == null)
            {
                return null;
            }

            // The Tag carries the localized caption for the net list menu entry.
            return new PnlNetList(_netsMap, _doc.App, false) { Tag = _doc._lcz.GetCaption(MenuStrings.NetList) };
        }

        #region Map 만들기

        /// <summary>
        /// 네트 리포트를 만드는 함수입니다.
        /// </summary>
        /// <returns>만들어진 Net리포트 입니다.</returns>
        private Dictionary<string, List<NetData>> CreateNetsMap()
        {
            // Progress starts at 0. The value 100 is reported only after a non-empty row list has
            // been clustered; an empty list returns null without reporting 100.
            if (_bw != null)
            {
                _bw.ReportProgress(0);
            }

            List<NetData> netList = SetNetMap();
            if (netList.Count != 0)
            {
                Dictionary<string, List<NetData>> netMap = NetMapCluster(netList);
                if (_bw != null)
                {
                    _bw.ReportProgress(100);
                }

                return netMap;
            }

            return null;
        }

        /// <summary>
        /// 맵을 만드는 함수입니다.
        /// </summary>
        /// <returns>만들어진 맵입니다.</returns>
        private List<NetData> SetNetMap()
        {
            List<NetData> pmList = new List<NetData>();

            //작업 시간 계산
            double eachTime = 1.0 / _doc.NetSchmMap.Count * 80;
            // each holds the fractional progress owed by the loop. eachTime is 80 divided by the
            // map's count, so 40 documents give 2.0 each. An empty map yields infinity in double
            // arithmetic, with no exception, and the loop never runs.
            double each = 0.0;
            double remainTime = 0.0;

            //시간을 체크해서 넘기는 방식을 해야하기 때문에.
            foreach (KeyValuePair<string, ObjectDocument> od in _doc.NetSchmMap)
            {
                // A document skipped here or by the next checks reaches no progress update, so it
                // adds nothing to _totalProgress.
                if (od.Value == null)
                {
                    continue;
                }

                if (!CheckDB(od.Value))
                {
                    continue;
                }

                if (!CheckModel(od.Value, EntityType.Net))
                {
                    continue;
                }

                // The connection manager and the entity manager come from the design's ids. They
                // are needed only by the matched-id branch below.
                DesignDB design = _doc.DesignMap[od.Value.designId];
                string connMgrId = _doc.DesignMap[design.Id].EntityConnMgrId;
                string entMgrId = _doc.DesignMap[design.Id].EntityMgrId;
                EntityManager cm = _doc.ModelMap[connMgrId];
                EntityManager erm = _doc.ModelMap[entMgrId];

                if (od.Value.enty == null)
                {
                    continue;
                }

                // With no matched ids a net gives one row, with PIN and PARENT left unset.
                // Otherwise it gives one row per matched key.
                Dictionary<string,string> matchIds = od.Value.cvty.MatchIds;

                if (matchIds.Count == 0)
                {
                    NetInfo netInfo = GetNetInfo(od.Value);
                    if (netInfo == null)
                    {
                            continue;
                    }

                        NetData line = new NetData(netInfo);
                        pmList.Add(line);
                }
                else
                {
                    foreach (string key in matchIds.Keys)
                    {
                        // GetNetInfo builds a new NetInfo on each call, so setting PIN and PARENT
                        // on one row does not change the others.
                        NetInfo netInfo = GetNetInfo(od.Value);
                        if (netInfo == null)
                        {
                            continue;
                        }

                        // The key names a connection whose EntityId is the pin entity. That
                        // connection's ParentId names another connection, whose entity supplies
                        // PARENT. If any link is missing, only this key's row is dropped.
                        EntityConn parent = cm.Find<EntityConn>(key);
                        if (parent == null)
                        {
                            continue;
                        }

                        string entityid = parent.EntityId;
                        EntityPack pin = erm.Find<EntityPack>(entityid);
                        if (pin == null)
                        {
                            continue;
                        }

                        EntityConn grantPinConn = cm.Find<EntityConn>(parent.ParentId);
                        if(grantPinConn == null)
                        {
                            continue;
                        }
                        string grantPinId = grantPinConn.EntityId;
                        EntityPack grantPin = erm.Find<EntityPack>(grantPinId);
                        if (grantPin == null)
                        {
                            continue;
                        }
                        netInfo.PIN = pin.Name;
                        netInfo.PARENT = grantPin.Name;

                        NetData line = new NetData(netInfo);
                        pmList.Add(line);
                    }
                }


                // When the total passes 1.0, its whole part is added to _totalProgress and its
                // fraction is kept in remainTime. For example, 2.5 adds 2 and keeps 0.5.
                each += eachTime + remainTime;

                // This call has no null check on _bw, unlike the calls in CreateNetsMap.
                if (each > 1.0)
                {
                    //만약, 1이 넘을 경우   그걸 실수형으로 만들어서 남겨두게 만들고, total 프로그래스에 각 프로그래스의 int 값을 더합니다.
                    remainTime = each - (int)each;
                    _totalProgress += (int)each;

                    /*보고 진행률 처리*/
                    _bw.ReportProgress(_totalProgress);
                    each = 0;
                }
            }

            return pmList;
        }

        /// <summary>
        /// 네트 정보를 만듭니다.
        /// </summary>
        /// <returns>만들어진 네트 정보입니다.</returns>
        private NetInfo GetNetInfo(ObjectDocument cod)
        {
            // Returns null when any part of the document is missing or the entity is not a
            // NetEntity. Callers skip the row in that case.
            if (cod == null) return null;
            if (cod.schm == null) return null;
            if (cod.cvty == null) return null;
            if (cod.enty == null) return null;

            NetInfo info = new NetInfo();

            NetEntity net = cod.enty as NetEntity;
            if(net == null)
            {
                return null;
            }
            DesignDB design = this._doc.DesignMap[cod.designId];

            info.DesignId = cod.designId;                
            info.ID = net.Id;
            info.NET =net.Name;
            info.DESIGN = design.Name;
            info.HARN = net.HarnessCode;
            return info;
        }

        /// <summary>
        /// 정해진 지침에 따라 네트맵을 만듭니다.
        /// </summary>
        /// <param name="ndList">분류가 되지 않은 네트 리스트 입니다.</param>
        /// <returns>분류된 네트맵입니다.</returns>
        private Dictionary<string, List<NetData>> NetMapCluster(List<NetData> ndList)
        {
            Dictionary<string, List<NetData>> netMap = new Dictionary<string, List<NetData>>();

            foreach (NetData nd in ndList)
            {
                if (nd == null)
                {
                    continue;
                }
                // A harness code that has a non-empty entry in HncMap is replaced by that entry. A
                // code with an empty entry, or with no entry, is kept as it is.
                string harnessCode =nd.HARN;    
                if (this._doc.HncMap.ContainsKey(harnessCode))
                {
                    if (!string.IsNullOrEmpty(_doc.HncMap[harnessCode]))
                        harnessCode = _doc.HncMap[harnessCode];
                }
                if (netMap.ContainsKey(harnessCode))
                    netMap[harnessCode].Add(nd);
                else
                    netMap.Add(harnessCode, new List<NetData>() { nd });
            }

            #region Sort
            // Each group is sorted in place by CompareNetName before the keys are ordered.
            foreach (KeyValuePair<string, List<NetData>> item in netMap)
            {
                List<NetData> itemData = item.Value;
                itemData.Sort(CompareNetName);

            }
            // The groups are inserted into a new dictionary in ascending key order.
            var dictSorted = from net in netMap orderby net.Key select net;
            Dictionary<string, List<NetData>> dictionary = dictSorted.ToDictionary(c => c.Key, c => c.Value);
            return dictionary;
            #endregion
        }
        /// <summary>        
        /// 정해진 지침에 따라 NetData 리스트를 정렬합니다.
        /// </summary>
        /// <param name="n1">비교대상 1</param>
        /// <param name="n2">비교대상 2</param>
        /// <returns></returns>
        private int CompareNetName(NetData n1, NetData n2)
        {
            // Rows are ordered by NET, then by PARENT, then by PIN, each compared with
            // LogicalComparer.StringCompare. A later field is used only when the earlier ones
            // compare equal.
            int netCompare = LogicalComparer.StringCompare(n1.NET,
                             n2.NET);
            if (netCompare == 0)
            {
                int commonCompare = LogicalComparer.StringCompare(n1.PARENT,
                                     n2.PARENT);
                if (commonCompare == 0)
                {
                    int commonCompare2 = LogicalComparer.StringCompare(n1.PIN,
                                          n2.PIN);
                    return commonCompare2;
                }
                return commonCompare;
            }
            return netCompare;
        }
        #endregion
    }
}
