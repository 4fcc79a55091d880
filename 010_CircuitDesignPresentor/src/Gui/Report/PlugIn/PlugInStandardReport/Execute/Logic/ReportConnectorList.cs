/*
 * Builds the connector-list report on a background worker and hands it to a panel. Do calls
 * ExecuteConnectorList, which gathers connector entities from the document's schematic map and
 * groups them by harness code through CreateConnectorList. SortConnectorByHarnessCode then orders
 * each group by name and the harness codes by key. Create can only build PnlConnectorList after Do
 * has stored a non-null map, and it also passes the per-connector map that CreateConnectorList
 * fills on the side. Progress goes from 0, through up to 80 points during collection, to 100.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Gui.Report.Report_manage;
using CircuitDesignPresentor.Gui.Report.ReportResult.Gui;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Style;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.Report;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using LocalizationPackage;
using NetDataPkg.LibBaseData;


namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    public class ReportConnectorList : AboveReport
    {
        /// <summary>
        /// Harness code to its connectors, sorted. Set by Do and read by Create, so Create returns
        /// null before a successful Do.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> _harnessCodeToConnectorListMap;
        /// <summary>
        /// Connector id to a single copied ConnectorData whose Harness is the connector's full,
        /// unsplit harness string. Built in the constructor and filled only by CreateConnectorList.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> _totalConnectorListMap;
        private int _totalProgress;

        public ReportConnectorList(ReportDocument doc)
            : base(doc)
        {
            _totalConnectorListMap = new Dictionary<string, List<ConnectorData>>();
            _totalProgress = 0;
        }

        /// <summary>
        /// Returns an empty string on success. When no connector qualifies, it sets e.Cancel and
        /// returns the localized report caption instead.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Worker = worker;

            _harnessCodeToConnectorListMap = ExecuteConnectorList();
            if (_harnessCodeToConnectorListMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.I_REP_MENU_CONNECTORLIST);
            }

            return string.Empty;
        }

        public override XtraUserControl Create()
        {
            // Null here means Do found no connectors or has not run yet.
            if (_harnessCodeToConnectorListMap == null) return null;

            return new PnlConnectorList(_harnessCodeToConnectorListMap, _totalConnectorListMap, _doc.App) { Tag = _doc._lcz.GetCaption(MenuStrings.I_REP_MENU_CONNECTORLIST) };
        }

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }

        /// <summary>
        /// Returns null, not an empty map, when nothing was collected, so Do can tell that case
        /// apart and cancel.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> ExecuteConnectorList()
        {
            int progress = 0;
            if (Worker != null)
                Worker.ReportProgress(progress);

            Dictionary<string, List<ConnectorData>> connMap = CreateConnectorList();
            if (connMap.Count != 0)
            {
                Dictionary<string, List<ConnectorData>> sortedMap = SortConnectorByHarnessCode(connMap);

                if (Worker != null)
                    Worker.ReportProgress(100);

                return sortedMap;
            }

            return null;
        }

        /// <summary>
        /// Each schematic entry is skipped if its value is null, it fails CheckDB or the connector
        /// model check, it is not a ConnectorEntity, or its entity id was already seen. uniqueTable
        /// keeps a connector listed once even when several map entries point to it.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> CreateConnectorList()
        {
            Dictionary<string, List<ConnectorData>> map = new Dictionary<string, List<ConnectorData>>();
            char[] delimiterChars = { ' ', ',', '/' };

            // Spreads 80 progress points over the map entries. For example, 40 entries give 2.0
            // each, so every counted entry pushes _totalProgress up by 2. Entries skipped by
            // continue add nothing.
            double basisValue = 1.0 / _doc.ConnSchmMap.Count * 80;
            double basisAccum = 0.0, accum = 0.0;

            Dictionary<string, int> uniqueTable = new Dictionary<string, int>();
            foreach (KeyValuePair<string, ObjectDocument> pair in _doc.ConnSchmMap)
            {
                if (pair.Value == null) continue;

                //Merged Conn을 제외하기 위하여 CheckDB(ObjectDocument) 추가
                if (CheckDB(pair.Value) == false) continue;

                if (CheckModel(pair.Value, EntityType.Connector) == false) continue;

                ConnectorEntity connEnty = pair.Value.enty as ConnectorEntity;
                if (connEnty == null) continue;

                if (uniqueTable.ContainsKey(connEnty.Id)) continue;
                uniqueTable.Add(connEnty.Id, 0);

                DesignDB designDB = _doc.DesignMap[pair.Value.designId];
                LibraryInfo mrdb = MostRecentBasicData(connEnty, ReportType.Connector);

                // String.Split keeps empty pieces, so "A, B" yields "A", "" and "B", and each
                // piece becomes its own group key.
                string[] hccs = connEnty.HarnessCode.Split(delimiterChars);
                string designId = pair.Value.designId;
                string connId = pair.Value.enty.Id;
                LibraryBasis basis = null;
                if (mrdb != null)
                {
                    if (mrdb.LibBase != null)
                        basis = mrdb.LibBase;
                }

                foreach (string code in hccs)
                {
                    string harCode = code;
                    // The ConnectorData keeps the raw split code. Only the map key is replaced
                    // when HncMap holds a non-empty substitute for that code.
                    ConnectorData connectorData = new ConnectorData(designId, connId, harCode, connEnty.Name, basis);
                    if (_doc.HncMap.ContainsKey(code))
                    {
                        if (string.IsNullOrEmpty(_doc.HncMap[code]) == false)
                            harCode = _doc.HncMap[code];
                    }

                    if (map.ContainsKey(harCode))
                        map[harCode].Add(connectorData);
                    else
                        map.Add(harCode, new List<ConnectorData>() { connectorData });

                    // Only the first harness code of a connector creates its total entry. Later
                    // codes for the same connId are ignored here.
                    if (_totalConnectorListMap.ContainsKey(connId) == false)
                    {
                        ConnectorData copiedConn = new ConnectorData(connectorData);
                        copiedConn.Harness = connEnty.HarnessCode;

                        _totalConnectorListMap.Add(connId, new List<ConnectorData>() { copiedConn });
                    }
                }

                // Progress is reported only once the sum passes 1.0. The whole part is added to
                // _totalProgress and the fraction is kept in accum.
                basisAccum += basisValue + accum;
                if (basisAccum > 1.0)
                {
                    accum = basisAccum - (int)basisAccum;
                    _totalProgress += (int)basisAccum;
                    Worker.ReportProgress(_totalProgress);
                    basisAccum = 0.0;
                }
            }

            return map;
        }

        /// <summary>
        /// Sorts each list in place with a logical name comparison, so "C2" comes before "C10". The
        /// keys are then ordered with the default string order and copied into a new dictionary.
        /// </summary>
        private Dictionary<string, List<ConnectorData>> SortConnectorByHarnessCode(Dictionary<string, List<ConnectorData>> connMap)
        {
            foreach (KeyValuePair<string, List<ConnectorData>> pair in connMap)
            {
                List<ConnectorData> connList = pair.Value;
                if (connList == null) continue;

                connList.Sort(new Comparison<ConnectorData>(CompareConnName));
            }

            var items = from conn in connMap orderby conn.Key select conn;

            Dictionary<string, List<ConnectorData>> sortedConnMap = items.ToDictionary(c => c.Key, c => c.Value);
            return sortedConnMap;
        }

        private int CompareConnName(ConnectorData c1, ConnectorData c2)
        {
            return LogicalComparer.StringCompare(c1.Name, c2.Name);
        }
    }
}
