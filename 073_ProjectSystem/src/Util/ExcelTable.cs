/*
 * Holds a named table of string rows in memory, with a column count fixed at construction. Rows
 * are kept only when their length matches that count, and each column can be given a field name by
 * index.
 */
using System.Collections.Generic;

namespace ProjectSystem.Util
{
    public class ExcelTable
    {
        private List<string[]> m_records; // 데이터임.
        private string[] m_fieldNames; // 필드이름임..
        public int Columns { get; private set; }
        public int Rows
        {
            get
            {
                return m_records.Count;
            }
        }

        /// <summary>
        /// 기록추가
        ///
        /// </summary>
        /// <param name="record">한줄</param>
        public bool AddRecord(string[] record)
        {
            // Null or wrong-length rows return false, so every stored row has exactly Columns
            // entries; with 3 columns, a 2-element array is refused.
            if (record == null) return false;
            else if (record.Length != Columns) return false;
            else
            {
                // The caller's array itself is stored, so later changes to it show in the table.
                m_records.Add(record);
                return true;
            }
        }
        /// <summary>
        /// 테이블을 생성함..
        ///
        /// </summary>
        /// <param name="tableName">테이블이름</param>
        /// <param name="numOfColumns">열갯수</param>
        public ExcelTable(string tableName, int numOfColumns)
        {
            Name = tableName;
            Columns = numOfColumns;
            m_records = new List<string[]>();
            // Field names stay null until SetFieldName fills them.
            m_fieldNames = new string[numOfColumns];
            ParentFileName = string.Empty;
        }

        public string[] GetRecord(int row)
        {
            // An empty table or an out-of-range row gives null instead of throwing.
            if (Rows < 1) return null;
            else if (row >= 0 && row < Rows)
            {

                return m_records[row];

            }
            else return null;

        }
        /// <summary>
        /// 필드이름 세팅
        ///
        /// </summary>
        /// <param name="fieldName">필드이름</param>
        /// <param name="columnIdx">index</param>
        public bool SetFieldName(string fieldName, int columnIdx)
        {
            if (columnIdx >= 0 && columnIdx < Columns)
            {

                m_fieldNames[columnIdx] = fieldName;
                return true;

            }
            else return false;
        }

        public string[] GetFieldNames
        {
            get
            {
                // This is the internal array, so writes through it change the stored names.
                return m_fieldNames;
            }

        }
        public string GetFieldName(int columnIdx)
        {
            // There is no range check here, so a bad index throws IndexOutOfRangeException.
            return m_fieldNames[columnIdx];
        }
        public string Name { get; set; }
        public string ParentFileName { get; set; }
    }
}
