/*
 * Keeps per-item report managers in four dictionaries (wire, connector, part number and option)
 * plus figure managers for symbols, and answers lookups against them. FindManager and
 * FindFigureManager return a fresh empty manager for an empty or missing id; that manager is not
 * added to any dictionary, so changes to it are not kept. The special id #ALL makes FindManager
 * merge every manager of the given dictionary into one. GetAllItemCodes builds a key-to-code map
 * across all four manager dictionaries, and GetItemName searches that map in reverse.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Connectivity.Extension; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.MEntity; (no file declares this namespace)
using CircuitDesignPackage.Report;
// using CircuitDesignPackage.Simulation; (no file declares this namespace)
using DevExpress.Data.Filtering;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Settings; (no file declares this namespace)
using Localization;
using LocalizationPackage;
using NetDataPkg;
using NLog;

namespace CircuitDesignPackage.Report
{
    public class ReportFactory
    {
        public String Id { get; set; }               // 생성된 리포트에 대한 유일한 ID
        public string RelationId { get; set; }       // 리포트와 관계있는 Design Db's
        public String Name { get; set; }             // 리포트 이름
        public String Revision { get; set; }         // REV.

        public Dictionary<string, ReportManager> WireList { get; set; }        // WIRE --> list<id, rm>
        public Dictionary<string, ReportManager> ConnectorList { get; set; }   // CONN --> list<id, rm>
        public Dictionary<string, ReportManager> PartNumberList { get; set; }  // P'NUM --> list<id, rm>
        public Dictionary<string, ReportManager> OptionList { get; set; }      // OPT --> list<id, rm>

        public Dictionary<string, ReportFigureManager> SymbolList { get; set; }

        public ReportFactory()
        {
            Id = Generator.NewId();
            RelationId = "";
            Name = "";
            Revision = "";
            WireList = new Dictionary<string, ReportManager>();
            ConnectorList = new Dictionary<string, ReportManager>();
            PartNumberList = new Dictionary<string, ReportManager>();
            OptionList = new Dictionary<string, ReportManager>();
            SymbolList = new Dictionary<string, ReportFigureManager>();
        }

        #region -- public --
        /// <summary>
        /// Returns the stored manager for id, a merged manager for #ALL, or a new empty manager
        /// otherwise. Callers can rely on a non-null result only for the #ALL and empty-or-missing
        /// cases, since a stored entry is returned as is.
        /// </summary>
        public ReportManager FindManager(Dictionary<string, ReportManager> list, string id)
        {
            // #ALL is tested before the empty check. "#ALL".Equals(id) is false for a null id, so
            // null falls through to the empty case without an exception.
            if ("#ALL".Equals(id))// #ALL이면 전체 리포트를 합산하여 반환
                return GetSumReport(list, id);
            if (string.IsNullOrEmpty(id))
                return new ReportManager();

            if (!list.ContainsKey(id))
                return new ReportManager();

            return list[id];
        }

        /// <summary>
        /// Builds a new manager whose ItemCode is the passed id ("#ALL") and adds the Datas entries
        /// of every manager, in dictionary order.
        /// </summary>
        private ReportManager GetSumReport(Dictionary<string, ReportManager> list, string id)
        {
            ReportManager rm = new ReportManager();
            rm.ItemCode = id;
            foreach (var item in list.Values)
            {
                foreach (var dicItem in item.Datas)
                {
                    if (!rm.Datas.ContainsKey(dicItem.Key))
                    {
                        rm.Datas.Add(dicItem.Key, dicItem.Value);
                    }
                    else
                    {
                        // A key already taken by an earlier manager gets a fresh Generator.NewId
                        // key, so both rows survive the merge. For example, two managers that each
                        // hold key "w1" yield one entry under "w1" and one under a new id.
                        rm.Datas.Add(Generator.NewId(), dicItem.Value);
                    }
                }
            }
            return rm;
        }

        public ReportFigureManager FindFigureManager(Dictionary<string, ReportFigureManager> list, string id)
        {
            if (string.IsNullOrEmpty(id))
                return new ReportFigureManager();

            if (!list.ContainsKey(id))
                return new ReportFigureManager();

            return list[id];
        }

        /// <summary>
        /// Maps each manager key to a code taken from the first row in that manager's Datas that
        /// has the expected type and a non-empty code. For WireList this is the MFGWireData HARN,
        /// for ConnectorList the MFGConnectorData Harness, for PartNumberList the MFGPartNumberData
        /// PartNumber, and for OptionList the OptionData Harness. Rows of any other type are
        /// skipped by the as-cast, and a key with no qualifying row maps to "".
        /// </summary>
        public Dictionary<string, string> GetAllItemCodes() // ItemName / HARN
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            foreach (var wireItem in this.WireList)
            {
                if (dic.ContainsKey(wireItem.Key))
                    continue;

                string itemCode = "";
                foreach (var item in wireItem.Value.Datas)
                {
                    // Example: if a manager's rows are an MFGWireData with HARN "" followed by one
                    // with HARN "H1", the first is skipped and the key maps to "H1".
                    var tmp = item.Value as MFGWireData;
                    if (tmp == null)
                        continue;

                    if (string.IsNullOrEmpty(tmp.HARN))
                        continue;
                    itemCode = tmp.HARN;
                    break;
                }

                dic.Add(wireItem.Key, itemCode);

            }

            foreach (var item in this.ConnectorList)
            {
                // Keys already recorded from an earlier dictionary are skipped, so the lists take
                // priority in order: wire, then connector, then part number, then option. A key
                // found in both WireList and ConnectorList keeps the wire harness.
                if (dic.ContainsKey(item.Key))
                    continue;

                string itemCode = "";
                foreach (var cnt in item.Value.Datas)
                {
                    var tmp = cnt.Value as MFGConnectorData;
                    if (tmp == null)
                        continue;

                    if (string.IsNullOrEmpty(tmp.Harness))
                        continue;
                    itemCode = tmp.Harness;
                    break;
                }

                dic.Add(item.Key, itemCode);

            }

            foreach (var item in this.PartNumberList)
            {
                if (dic.ContainsKey(item.Key))
                    continue;

                string itemCode = "";
                foreach (var pnt in item.Value.Datas)
                {
                    var tmp = pnt.Value as MFGPartNumberData;
                    if (tmp == null)
                        continue;

                    if (string.IsNullOrEmpty(tmp.PartNumber))
                        continue;
                    itemCode = tmp.PartNumber;
                    break;
                }

                dic.Add(item.Key, itemCode);

            }

            foreach (var item in this.OptionList)
            {
                if (dic.ContainsKey(item.Key))
                    continue;

                string itemCode = "";
                foreach (var opt in item.Value.Datas)
                {
                    OptionData tmp = opt.Value as OptionData;
                    if (tmp == null)
                        continue;

                    if (string.IsNullOrEmpty(tmp.Harness))
                        continue;
                    itemCode = tmp.Harness;
                    break;
                }

                dic.Add(item.Key, itemCode);

            }

            return dic;
        }

        /// <summary>
        /// Rebuilds the whole code map on each call, then returns the first key, in enumeration
        /// order, whose code equals harnessCode, or "" when none matches. Passing "" can match a
        /// key whose manager had no qualifying row.
        /// </summary>
        public string GetItemName(string harnessCode)
        {
            Dictionary<string, string> keyValuePair = GetAllItemCodes();

            foreach (var entity in keyValuePair)
            {
                if (entity.Value == harnessCode)
                    return entity.Key;
            }
            return string.Empty;
        }
        #endregion

    }

}
