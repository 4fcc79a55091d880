/*
 * Builds the connector list report, grouping each connector under the harness names taken from its
 * harness code. Do runs on a background worker and stores the sorted groups in PlugsMap; Create is
 * meant to run after it and turns PlugsMap and Plugs into the result panel. Filling PlugsMap fills
 * Plugs as a side effect, so both come from the same pass over the document's connector map. An
 * empty result cancels the work and leaves PlugsMap null, which makes Create return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using LocalizationPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Util;
using ReportResult.Gui;
using DevExpress.XtraEditors;

namespace PlugInIXBELORReport.Execute
{
    public class ReportConnectorList : AboveReport
    {
        /// <summary>
        /// Harness-name-keyed result of the last Do; null when no connector was grouped.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> PlugsMap;
        /// <summary>
        /// Keyed by connector entity id; each connector gets one entry, whose Harness holds the
        /// whole unsplit harness code.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> Plugs;
        /// <summary>
        /// Used as a set of connector ids already handled, so a connector reached through several
        /// map entries is listed once; it is kept for the life of the instance.
        /// </summary>
        private Dictionary<string, string> _compPlugMap;
        
        public ReportConnectorList(ReportDocument doc) : base(doc) {
            _compPlugMap = new Dictionary<string, string>();
            this.Plugs = new Dictionary<string, List<ConnectorData>>();
        }
        
        /// <summary>
        /// The sender is kept as the worker for progress reports; on an empty result the work is
        /// cancelled and the list title caption is returned, otherwise an empty string.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e) {
            BackgroundWorker bw = sender as BackgroundWorker;
            _bw = bw;
            PlugsMap = ExecuteConnectorList();

            if(PlugsMap == null) {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.RI_TITLE_PLUG_LIST);
            }
            return string.Empty;
        }

        public override XtraUserControl Create() {
            if(PlugsMap == null) return null;
            return new PnlConnectorList(PlugsMap, Plugs, _doc.App) { Tag = _doc._lcz.GetCaption(MenuStrings.RI_TITLE_PLUG_LIST) };
        }

        /// <summary>
        /// Reports 0, builds the groups, sorts them and reports 100; returns null instead of an
        /// empty map so callers can test for "nothing found".
        /// </summary>
        private Dictionary<string, List<ConnectorData>> ExecuteConnectorList() {
            int percent = 0;
            if(_bw != null) _bw.ReportProgress(percent);

            Dictionary<string, List<ConnectorData>> connMap = CreateConnectorList();

            if(connMap.Count != 0) {
                Dictionary<string, List<ConnectorData>> result = this.SortConnectorByHarnessCode(connMap);

                if(_bw != null) _bw.ReportProgress(100);

                return result;
            }

            return null;
        }

        /// <summary>
        /// Skips null documents, those failing CheckDB or CheckModel for type C, non-connector
        /// entities and ids seen before; each remaining connector adds one ConnectorData per
        /// harness name.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> CreateConnectorList() {
            Dictionary<string, List<ConnectorData>> connMap = new Dictionary<string, List<ConnectorData>>();
            char[] delimiters = new char[] { ' ', ',', '/' };

            // This loop's share of the bar is 80 percent, split evenly over the entries: with 40
            // entries each adds 2.0.
            double percent = ((1.0 / _doc.ConnSchmMap.Count) * 80);
            double prog = 0.0;
            foreach(KeyValuePair<string, ObjectDocument> connObj in _doc.ConnSchmMap) {
                if(connObj.Value == null)
                    continue;

                if(!CheckDB(connObj.Value))
                    continue;

                if(!CheckModel(connObj.Value, CircuitDesignPackage.EntityType.C))
                    continue;

                ConnectorEntity conn = connObj.Value.enty as ConnectorEntity;
                if(conn == null)
                    continue;

                if(_compPlugMap.ContainsKey(conn.Id)) continue;
                else
                    _compPlugMap.Add(conn.Id, conn.Id);

                DesignDB design = _doc.DesignMap[connObj.Value.designId];
                LibraryInfo lib = this.LibraryForRevision(conn, _doc.RecentData);
                // Empty entries are dropped, so "A1, B2" yields "A1" and "B2"; a code with no
                // entries still gives one blank harness name.
                string[] nameList = conn.HarnessCode.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                if(nameList.Length == 0)
                    nameList = new[] { string.Empty };
                string designId = connObj.Value.designId;
                string connUid = connObj.Value.enty.Id;
                NetDataPkg.LibBaseData.LibraryBasis libBase = null;

                if(lib != null) {
                    if(lib.LibBase != null)
                        libBase = lib.LibBase;
                }

                foreach(string item in nameList) {
                    string name = item;
                    ConnectorData plug = new ConnectorData(designId, connUid, name, conn.Name, _doc.FindConnectorLibrary(conn)); // the connector's library record, as ConnectorData takes it

                    // HncMap turns a raw harness name into the group name; an empty mapped value
                    // keeps the raw name, and the plug still carries the raw name it was built
                    // with.
                    if(this._doc.HncMap.ContainsKey(item)) {
                        if(!string.IsNullOrEmpty(_doc.HncMap[item]))
                            name = _doc.HncMap[item];
                    }

                    if(connMap.ContainsKey(name))
                        connMap[name].Add(plug);
                    else
                        connMap.Add(name, new List<ConnectorData> { plug });

                    // 추출오류 - 커넥터리스트에서 상단의 커넥터정보가 점접속이 표시되지 않는 오류 수정(2017.4.18) : 
                    // Plugs에 도면UID - 커넥터UID가 없으면 Plugs.add(파단, 스플라이스)
                    if(!Plugs.ContainsKey(connUid)) {
                        ConnectorData plug2 = new ConnectorData(plug);
                        // Only the plug for the first harness name reaches Plugs, since later
                        // names find connUid present; for "A1, B2" it carries "A1, B2", not "A1".
                        plug2.Harness = conn.HarnessCode;
                        Plugs.Add(connUid, new List<ConnectorData> { plug2 });
                    }
                }

                // Fractions are summed and sent once they pass 1, then reset: with 200 entries
                // each adds 0.4, so the third entry reports 1.
                prog += percent;
                if(prog > 1.0) {
                    _bw.ReportProgress((int)prog);
                    prog = 0.0;
                }
            }

            return connMap;
        }

        /// <summary>
        /// Sorts each group by connector name with StringLogicalComparer, then copies the groups
        /// into a new dictionary in key order.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> SortConnectorByHarnessCode(Dictionary<string, List<ConnectorData>> connMap) {
            List<ConnectorData> connList;

            // 하니스 명의 구역 단위마다 커넥터 정렬 
            foreach(KeyValuePair<string, List<ConnectorData>> area in connMap) {
                connList = area.Value;
                if(connList == null) continue;

                connList.Sort((c1, c2) => CompareConnName(c1, c2));
            }

            // 하니스 명의 구역 단위 정렬 
            var orderedValue = from conn in connMap orderby conn.Key select conn;
            Dictionary<string, List<ConnectorData>> sortedConnMap = orderedValue.ToDictionary(c => c.Key, c => c.Value);

            return sortedConnMap;
        }

        /// <summary>
        /// Orders connectors by Name alone.
        /// </summary>
        private int CompareConnName(ConnectorData c1, ConnectorData c2) {
            return StringLogicalComparer.Compare(c1.Name, c2.Name);
        }
    }
}
