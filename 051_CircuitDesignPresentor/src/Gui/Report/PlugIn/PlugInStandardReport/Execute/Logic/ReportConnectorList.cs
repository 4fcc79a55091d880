/*
 * Builds the connector-list report: connectors from the report document's connector schematic map
 * are grouped by harness code. Do runs on a BackgroundWorker and stores the grouped map from
 * ExecuteConnectorList, and Create later passes that map with a per-connector total map to a
 * PnlConnectorList panel. CreateConnectorList makes two passes: the first records inline partner
 * names, and the second splits each connector's comma-separated harness codes, remaps them through
 * HncMap and reports progress toward 80. Create must run after Do, and it returns null when Do
 * found no connectors.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

/// <summary>
///
/// class Logic.ReportConnectorList
///     : Report.AboveReport
///
/// </summary>
///

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    public class ReportConnectorList : AboveReport
    {
        /// <summary>
        /// Keys are harness codes after HncMap remapping, in sorted order, and each list is sorted
        /// by connector name; it stays null when no connector row was built, which makes Create
        /// return null.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> _harnessCodeToConnectorListMap; // 하네스 코드, 컨넥터 리스트 매퍼
        /// <summary>
        /// Keyed by connector id; each list holds a single entry whose Harness is the connector's
        /// full, unsplit harness string; filled as a side effect of CreateConnectorList.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> _totalConnectorListMap; // 전체 커넥터 리스트
        /// <summary>
        /// Whole-percent progress added up over CreateConnectorList, sent to the worker each time
        /// it grows.
        /// </summary>
        private int _totalProgress; // 전체 진행도

        public ReportConnectorList(ReportDocument doc)
            : base(doc)
        {
            _totalConnectorListMap = new Dictionary<string, List<ConnectorData>>();
            _totalProgress = 0;
        }

        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Worker = worker;

            // A null map means nothing passed the filters; the worker is marked cancelled and the
            // localized report caption is returned instead of an empty string.
            _harnessCodeToConnectorListMap = ExecuteConnectorList();

            if (_harnessCodeToConnectorListMap == null)
            {
                e.Cancel = true;

                return _reportDocument._lcz.GetCaption(MenuStrings.Precheck_Carry_Out_Connector_List);
            }

            return string.Empty;
        }

        // 컨넥터 리스트
        public override XtraUserControl Create()
        {
            if (_harnessCodeToConnectorListMap == null)
                return null;

            var result = new ReportResult.Gui.PnlConnectorList(_harnessCodeToConnectorListMap, _totalConnectorListMap, _reportDocument.App);
            result.Tag = _reportDocument._lcz.GetCaption(MenuStrings.Precheck_Carry_Out_Connector_List);
            return result;
        }

        // 커스텀 리포트
        public override void CreateCustom(List<XtraUserControl> ucs) { }

        // 커넥터 리스트 실행
        private Dictionary<string, List<ConnectorData>> ExecuteConnectorList()
        {
            int progress = 0;
            if (null != Worker)
                Worker.ReportProgress(progress);

            // Map from harness code to unsorted connector rows, which may be empty.
            var cellMap = CreateConnectorList();

            // An empty map becomes null here, so Do can tell that nothing was found.
            if (0 != cellMap.Count)
            {
                var result = SortConnectorByHarnessCode(cellMap);

                if (null != Worker)
                    Worker.ReportProgress(100);

                return result;
            }
            else
                return null;
        }

        // 배선 테이블에 추가될 셀 리스트
        private Dictionary<string, List<ConnectorData>> CreateConnectorList()
        {
            var cellMap = new Dictionary<string, List<ConnectorData>>();
            char[] chrCollection = new char[] { ',' };

            //진행바
            double rate = 1.0 / _reportDocument.ConnSchmMap.Count * 80;
            // Each schematic entry that reaches the end of the loop adds rate (80 / entry count)
            // to this; with 200 entries rate is 0.4, so the third entry reaches 1.2 and the whole
            // part is reported. Entries skipped by continue add nothing, so the total can stay
            // below 80.
            double subtotalprogress = .0; //구해진 소숫점 단위 progress
            double remainder = .0; //나머지 값
            //inline 정보 작성
            var inlineVisitedMap = new Dictionary<string, int>();
            // Schematic id to connector name, only for schematics that have MatchIds; used below
            // to name a connector's inline partner.
            var inlineMap = new Dictionary<string, string>();
            foreach (var kvSchm in _reportDocument.ConnSchmMap)
            {
                var conn = kvSchm.Value.enty as ConnectorEntity;
                if (null == conn)
                    continue;
                if (kvSchm.Value.schm.MatchIds.Count() == 0)
                    continue;

                // When two entries share a schematic id, the first connector name is kept.
                if (!inlineMap.ContainsKey(kvSchm.Value.schm.Id))
                    inlineMap.Add(kvSchm.Value.schm.Id, conn.Name);
            }
            foreach (var kvSchm in _reportDocument.ConnSchmMap)
            {
                if (kvSchm.Value == null)
                    continue;

                // Base-class filters; entries failing the database or connector-model check
                // produce no rows.
                if (!CheckDB(kvSchm.Value))
                    continue;

                if (!CheckModel(kvSchm.Value, CircuitDesignPackage.EntityType.CONNECTOR))
                    continue;

                var conn = kvSchm.Value.enty as ConnectorEntity;

                if (null == conn)
                    continue;

                if (inlineVisitedMap.ContainsKey(conn.Id))
                    continue;

                inlineVisitedMap.Add(conn.Id, 0);

                var design = _reportDocument.DesignMap[kvSchm.Value.designId];

                // A code of "A,B" gives two rows, one under A and one under B; the parts are not
                // trimmed, so "A, B" yields " B" as a key.
                var hncs = conn.HarnessCode.Split(chrCollection);
                var desId = kvSchm.Value.designId;
                var connId = kvSchm.Value.enty.Id;
                var connLibrary = _reportDocument.FindConnectorLibrary(conn);

                foreach (var hnc in hncs)
                {
                    var hncValue = hnc;
                    var connData = new ConnectorData(desId, connId, hncValue, conn.Name, connLibrary);
                    if (kvSchm.Value.schm.MatchIds.Count() != 0)
                    {
                        // Takes the name of the first matched schematic found in inlineMap and
                        // stops once InlinePair is non-empty.
                        foreach (var matchId in kvSchm.Value.schm.MatchIds)
                        {
                            if (inlineMap.ContainsKey(matchId.Key))
                                connData.InlinePair = inlineMap[matchId.Key];
                            if (connData.InlinePair != "")
                                break;
                        }
                    }

                    // The row keeps the raw code, but it is filed under the HncMap value when that
                    // value is non-empty.
                    if (_reportDocument.HncMap.ContainsKey(hnc))
                    {
                        if (!string.IsNullOrEmpty(_reportDocument.HncMap[hnc]))
                            hncValue = _reportDocument.HncMap[hnc];
                    }

                    if (cellMap.ContainsKey(hncValue))
                        cellMap[hncValue].Add(connData);
                    else
                        cellMap.Add(hncValue, new List<ConnectorData> { connData });

                    // Only the first split code reaches this point for a connector, so the copy
                    // gets the full harness string instead.
                    if (!_totalConnectorListMap.ContainsKey(connId))
                    {
                        var totalConnData = new ConnectorData(connData);
                        totalConnData.Harness = conn.HarnessCode;
                        _totalConnectorListMap.Add(connId, new List<ConnectorData> { totalConnData });
                    }
                }

                subtotalprogress += rate + remainder;
                if (subtotalprogress > 1.0)
                {
                    remainder = subtotalprogress - (int)subtotalprogress;
                    _totalProgress += (int)subtotalprogress;
                    Worker.ReportProgress(_totalProgress);
                    subtotalprogress = .0;
                }
            }

            return cellMap;
        }

        // 하네스 코드에 따라 커넥터를 정렬
        private Dictionary<string, List<ConnectorData>> SortConnectorByHarnessCode(Dictionary<string, List<ConnectorData>> connMap)
        {
            foreach (var item in connMap)
            {
                var container = item.Value;

                if (null == container)
                    continue;

                // Each group is ordered by connector name using LogicalComparer.StringCompare.
                container.Sort(new Comparison<ConnectorData>(CompareConnName));
            }

            // Groups are ordered by harness key with the default string ordering, then copied into
            // a new dictionary.
            var sortedByHnm = from conn in connMap
                              orderby conn.Key
                              select conn;

            var result = sortedByHnm.ToDictionary(c => c.Key, c => c.Value);

            return result;
        }

        private int CompareConnName(ConnectorData c1, ConnectorData c2)
        {
            return CircuitDesignPackage.Data.LogicalComparer.StringCompare(c1.Name, c2.Name);
        }
    }
}
