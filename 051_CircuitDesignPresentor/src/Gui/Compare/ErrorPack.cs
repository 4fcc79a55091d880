// using CircuitDesignPresentor.source.Datas; (no file declares this namespace)
// using CircuitDesignPresentor.source.Views; (no file declares this namespace)
using DevExpress.XtraSpreadsheet;
using System;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Compare
{
    public class ColumnType
    {
        public ColumnType()
        {
        }

        /// <summary>
        /// Expected column names of a wire sheet, in order.
        /// </summary>
        public static string[] Wire = new string[]
        {
            "Id","Division","Item","Harn","Wire","Squa","AWG","Col","Mat",
            "From_Connector","From_Type","Pin_ID1","T1","To_Connector","To_Type","Pin_ID2","T2",
            "AppCode","Pair","Wire Type","Remark"
        };

        public static string[] Connector = new string[]
        {
           "Id","Division","Library","Item","Opt","Harness","Name","Series","VendorNumber" 
        };

        /// <summary>
        /// Empty, so it holds no part-number column names.
        /// </summary>
        public static string[] PartNumber = new string[]
        {

        };
    }

    /// <summary>
    /// Holds the set of column names flagged for one record; the dictionary values are always 0, so
    /// only the keys matter.
    /// </summary>
    public class ErrorColumn
    {
        public ErrorColumn()
        {
            ColumnNameMap = new Dictionary<string, int>();
        }

        /// <summary>
        /// Null or empty names and names already present are ignored, so each column name is stored
        /// at most once.
        /// </summary>
        public void SetColumn(string column)
        {
            if (string.IsNullOrEmpty(column)) return;
            if (ColumnNameMap.ContainsKey(column)) return;
            ColumnNameMap.Add(column,0);
        }

        public Dictionary<string, int> ColumnNameMap { get; set; }
        public int flag { get; set; }
    }

    /// <summary>
    /// Gathers error records for wires, connectors and part numbers, keyed by their Id, plus the
    /// flagged columns for each Id, and reports whether a given sheet type has any errors.
    /// </summary>
    class ErrorPack
    {
        public Dictionary<string, ErrorColumn> ErrorColumns;
        public Dictionary<string, WireTable> Wires;
        public Dictionary<string, PartNumberTable> PartNumbers;
        public Dictionary<string, ConnectorTable> Connectors;

        public ErrorPack()
        {
            Init();
        }

        /// <summary>
        /// Replaces all four dictionaries with empty ones, discarding every error collected so far.
        /// </summary>
        public void Init()
        {
            ErrorColumns = new Dictionary<string, ErrorColumn>();
            Wires = new Dictionary<string, WireTable>();
            Connectors = new Dictionary<string, ConnectorTable>();
            PartNumbers = new Dictionary<string, PartNumberTable>();
        }

        /// <summary>
        /// The first record for an Id is stored as the object itself. Later records with the same
        /// Id append "/ " and their Remarks to the stored object's Remarks, so "Col" and then "Len"
        /// give "Col/ Len". A later record with empty remarks changes nothing.
        /// </summary>
        public void SetErrorData(WireTable wire)
        {
            if (wire == null) return;
            
            if (Wires.ContainsKey(wire.Id))
            {
                if (string.IsNullOrEmpty(wire.Remarks)) return;
                Wires[wire.Id].Remarks += ("/ ");
                Wires[wire.Id].Remarks += (wire.Remarks);
            }
            else
                Wires.Add(wire.Id, wire);
        }
        /// <summary>
        /// Same merging rule as the wire overload, applied to connectors.
        /// </summary>
        public void SetErrorData(ConnectorTable conn)
        {
            if (conn == null) return;
            
            if (Connectors.ContainsKey(conn.Id))
            {
                if (string.IsNullOrEmpty(conn.Remarks)) return;
                Connectors[conn.Id].Remarks += ("/ ");
                Connectors[conn.Id].Remarks += (conn.Remarks);
            }
            else
                Connectors.Add(conn.Id, conn);
        }
        /// <summary>
        /// Same merging rule as the wire overload, applied to part numbers.
        /// </summary>
        public void SetErrorData(PartNumberTable part)
        {
            if (part == null) return;
            
            if (PartNumbers.ContainsKey(part.Id))
            {
                if (string.IsNullOrEmpty(part.Remarks)) return;
                PartNumbers[part.Id].Remarks += ("/ ");
                PartNumbers[part.Id].Remarks += (part.Remarks);
            }
            else
                PartNumbers.Add(part.Id, part);
        }
        /// <summary>
        /// Creates the ErrorColumn for an Id on first use, so callers need not register Ids first.
        /// </summary>
        public void SetColumn(string id,string column)
        {
            if (!ErrorColumns.ContainsKey(id))
                ErrorColumns.Add(id, new ErrorColumn());

            ErrorColumns[id].SetColumn(column);

        }

        public void SetColumn(string id, List<string> columns)
        {
            foreach (var c in columns)
            {
                SetColumn(id, c);
            }
        }

        /// <summary>
        /// Only the exact strings "Wire", "PartNumber" and "Connector" are recognised, the values
        /// in TypeNames; any other string returns false.
        /// </summary>
        public bool ExistError(string excelType)
        {
            if (excelType == "Wire")
            {
                if (Wires.Count != 0) return true;
            }
            if (excelType == "PartNumber")
            {
                if (PartNumbers.Count != 0) return true;
            }
            if (excelType == "Connector")
            {
                if (Connectors.Count != 0) return true;
            }


            return false;
        }
    }
}
