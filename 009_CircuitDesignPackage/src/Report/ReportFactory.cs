/*
 * Keeps report managers by id in four ReportManager dictionaries and one ReportFigureManager
 * dictionary. FindManager and FindFigureManager return the stored manager or a new empty one, and
 * FindManager also merges a whole dictionary for "#ALL". GetAllItemCodes maps each key to a name
 * taken from its data, and GetItemName searches that map from a name back to its key.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report
{
    public class ReportFactory
    {
        #region Property
        public string Id { get; set; }
        public string RelationId { get; set; }
        public string Name { get; set; }
        public string Revision { get; set; }
        public Dictionary<string, CircuitDesignPackage.Report.ReportManager> WireList { get; set; }
        public Dictionary<string, CircuitDesignPackage.Report.ReportManager> ConnectorList { get; set; }

        public Dictionary<string, CircuitDesignPackage.Report.ReportManager> PartNumberList { get; set; }
        public Dictionary<string, CircuitDesignPackage.Report.ReportManager> OptionList { get; set; }
        public Dictionary<string, CircuitDesignPackage.Report.ReportFigureManager> SymbolList { get; set; }
        #endregion

        #region Constructor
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
        #endregion

        #region Method
        /// <summary>
        /// Never returns null: a null, empty or unknown id yields a new empty ReportManager that is
        /// not stored in list, so changes to it are lost.
        /// </summary>
        public ReportManager FindManager(Dictionary<string, ReportManager> list, string id)
        {
            // Checked first, so "#ALL" returns a merged report even if list has a "#ALL" key.
            if ("#ALL".Equals(id)) return GetSumReport(list, id);
            if (string.IsNullOrEmpty(id)) return new ReportManager();
            if (!list.ContainsKey(id)) return new ReportManager() ;
            return list[id];
        }

        /// <summary>
        /// The result is a new manager whose ItemCode is id; entry values are added by reference.
        /// </summary>
        private ReportManager GetSumReport(Dictionary<string, ReportManager> list, string id)
        {
            ReportManager sumReport = new ReportManager();
            sumReport.ItemCode = id;
            foreach (var m in list.Values)
            {
                foreach (var i in m.Datas)
                {
                    if (!sumReport.Datas.ContainsKey(i.Key))
                    {
                        sumReport.Datas.Add(i.Key, i.Value);
                    }
                    else
                    {
                        // A key already taken by an earlier manager is kept under a generated key
                        // instead, so key "W1" in two managers yields "W1" plus one generated key
                        // and no entry is dropped.
                        sumReport.Datas.Add(Generator.NewId(), i.Value);
                    }
                }
            }
            return sumReport;

        }

        /// <summary>
        /// Same lookup as FindManager without the "#ALL" case.
        /// </summary>
        public ReportFigureManager FindFigureManager(Dictionary<string, ReportFigureManager> list, string id)
        {
            if (string.IsNullOrEmpty(id)) return new ReportFigureManager();
            if (!list.ContainsKey(id)) return new ReportFigureManager();
            return list[id];
        }

        /// <summary>
        /// Dictionaries are scanned in order wire, connector, part number, option, and a key
        /// already seen is skipped; key "A" in WireList and OptionList therefore gets the wire
        /// HARN.
        /// </summary>
        public Dictionary<string, string> GetAllItemCodes()
        {
            Dictionary<string, string> itemCodes = new Dictionary<string, string>();
            foreach (var item in this.WireList)
            {
                if (itemCodes.ContainsKey(item.Key)) continue;
                string itemName = "";
                // Takes the first entry of the expected type with a non-empty field; when none
                // exists the key is still added with "".
                foreach (var t in item.Value.Datas)
                {
                    var data = t.Value as MFGWireData;
                    if (null == data) continue;
                    if (string.IsNullOrEmpty(data.HARN)) continue;
                    itemName = data.HARN;
                    break;
                }
                itemCodes.Add(item.Key, itemName);
            }
            foreach (var item in this.ConnectorList)
            {
                if (itemCodes.ContainsKey(item.Key)) continue;
                string itemName = "";
                foreach (var t in item.Value.Datas)
                {
                    var data = t.Value as MFGConnectorData;
                    if (null == data) continue;
                    if (string.IsNullOrEmpty(data.Harness)) continue;
                    itemName = data.Harness;
                    break;
                }
                itemCodes.Add(item.Key, itemName);
            }
            foreach (var item in this.PartNumberList)
            {
                if (itemCodes.ContainsKey(item.Key)) continue;
                string itemName = "";
                foreach (var t in item.Value.Datas)
                {
                    // This list names a key by PartNumber rather than a harness field.
                    var data = t.Value as MFGPartNumberData;
                    if (null == data) continue;
                    if (string.IsNullOrEmpty(data.PartNumber)) continue;
                    itemName = data.PartNumber;
                    break;
                }
                itemCodes.Add(item.Key, itemName);
            }
            foreach (var item in this.OptionList)
            {
                if (itemCodes.ContainsKey(item.Key)) continue;
                string itemName = "";
                foreach (var t in item.Value.Datas)
                {
                    var data = t.Value as OptionData;
                    if (null == data) continue;
                    if (string.IsNullOrEmpty(data.Harness)) continue;
                    itemName = data.Harness;
                    break;
                }
                itemCodes.Add(item.Key, itemName);
            }
            return itemCodes;
        }

        /// <summary>
        /// Rebuilds the whole map on each call and returns the first key whose name equals
        /// harnessCode, or string.Empty when none does; an empty harnessCode can match a key whose
        /// data held no name.
        /// </summary>
        public string GetItemName(string harnessCode)
        {
            Dictionary<string, string> itemCodes = GetAllItemCodes();

            foreach (var item in itemCodes)
            {
                // == compares strings ordinally, so the match is case-sensitive.
                if (item.Value == harnessCode) return item.Key;
            }
            return string.Empty;
        }
        #endregion
    }
}
