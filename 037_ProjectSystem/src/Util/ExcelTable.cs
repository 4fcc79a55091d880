/*
 * Holds one sheet in memory as a fixed column count, a row of field names and a list of data rows.
 * AddRecord accepts only rows whose length equals Columns, so any stored record can be indexed
 * from 0 to Columns - 1.
 */
using System.Collections.Generic;

namespace ProjectSystem.Util
{
    public class ExcelTable
    {
        private List<string[]> m_records;
        private string[] m_fieldNames;

        public ExcelTable(string tableName, int numOfColumns)
        {
            Name = tableName;
            Columns = numOfColumns;
            m_records = new List<string[]>();
            // Field names stay null until SetFieldName fills them.
            m_fieldNames = new string[numOfColumns];

            ParentFileName = string.Empty;
        }

        public int Columns { get; private set; }

        public int Rows { get { return m_records.Count; } }

        public bool AddRecord(string[] record)
        {
            if (record == null)
                return false;

            if (record.Length != (this.Columns))
                return false;

            m_records.Add(record);

            return true;
        }

        public string[] GetRecord(int row)
        {
            if (this.Rows < 1)
                return null;

            if (row >= 0 && row < this.Rows)
            {
                return m_records[row];
            }
            else
            {
                return null;
            }
        }

        public bool SetFieldName(string fieldName, int columnIdx)
        {
            if (columnIdx >= 0 && columnIdx < this.Columns)
            {
                m_fieldNames[columnIdx] = fieldName;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the internal array itself, so a caller's writes change this table's field names.
        /// </summary>
        public string[] GetFieldNames
        {
            get
            {
                return m_fieldNames;
            }
        }

        /// <summary>
        /// There is no bounds check here: an index outside 0 to Columns - 1 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public string GetFieldName(int columnIdx)
        {
            return m_fieldNames[columnIdx];
        }

        public string Name { get; set; }
        public string ParentFileName { get; set; }
    }
}
