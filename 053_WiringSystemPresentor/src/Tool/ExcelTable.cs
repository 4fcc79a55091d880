/*
 * Holds one sheet's worth of text as a list of fixed-width string rows, plus one field name per
 * column, a table name and a parent file name. The width is set by the constructor, and AddRecord
 * rejects null rows and rows of any other length, so every stored record has exactly Columns
 * entries.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Tool
{
    public class ExcelTable
    {
        /// <summary>
        /// Records are stored by reference, so later changes to an added array show through
        /// GetRecord.
        /// </summary>
        private List<string[]> m_records;
        private string[] m_fieldNames;

        public ExcelTable(string tableName, int numOfColumns)
        {
            Name = tableName;
            Columns = numOfColumns;
            m_records = new List<string[]>();
            m_fieldNames = new string[numOfColumns];
            ParentFileName = "";
        }

        public int Columns { get; private set; }

        public int Rows { get { return m_records.Count; } }

        public bool AddRecord(string[] record)
        {
            if (record == null)
                return false;

            if (record.Length != Columns)
                return false;

            m_records.Add(record);
            return true;
        }

        public string[] GetRecord(int row)
        {
            // Null is returned both for an empty table and for a row outside 0 to Rows-1.
            if (Rows < 1)
                return null;
            if (row >= 0 && row < Rows)
            {
                return m_records[row];
            }
            return null;
        }
        public bool SetFieldName(string fieldName,int columnIdx)
        {
            if (columnIdx >= 0 && columnIdx < Columns)
            {
                m_fieldNames[columnIdx] = fieldName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the internal array, so writes through it change the names directly.
        /// </summary>
        public string[] GetFieldNames { get { return m_fieldNames; } }

        public string GetFieldName(int columnIdx)
        {
            // No bounds check here: an index outside 0 to Columns-1 throws
            // IndexOutOfRangeException, and unset names are null.
            return m_fieldNames[columnIdx];
        }

        public string Name { get; set; }

        public string ParentFileName { get; set; }


    }
}
