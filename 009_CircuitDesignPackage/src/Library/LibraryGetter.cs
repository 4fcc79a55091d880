/*
 * Splits id and manufacturer lists into numbered batches of a fixed size, and builds per-category
 * attachment tables for connector cavities. GetCavityAttachmentData sorts the cavities and creates
 * the terminal, wire-seal and blank-seal tables through the three builder methods. It then fills
 * one row for each distinct library id in each category of each cavity number. Rows whose stored
 * revision differs from the library's current revision are flagged.
 */
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace CircuitDesignPackage.Library
{
    public static class LibraryGetter
    {
        /// <summary>
        /// Fills batch 0, then batch 1 and so on, moving on once a batch holds divisionValue ids:
        /// five ids with divisionValue 2 give {0: [a, b], 1: [c, d], 2: [e]}. A batch key is
        /// created only when an id arrives for it, so no empty list is left at the end. An empty
        /// input gives an empty map, and a divisionValue of zero or less puts every id in its own
        /// batch.
        /// </summary>
        public static Dictionary<int, List<string>> GetIdMap(List<string> libraryIds, int divisionValue)
        {
            Dictionary<int, List<string>> idMap = new Dictionary<int, List<string>>();
            int index = 0;

            foreach (string libraryId in libraryIds)
            {
                if (!idMap.ContainsKey(index)) idMap.Add(index, new List<string>());
                idMap[index].Add(libraryId);

                if (idMap[index].Count >= divisionValue)
                    index++;
            }

            return idMap;
        }

        /// <summary>
        /// Same batching as GetIdMap, applied to manufacturer names.
        /// </summary>
        public static Dictionary<int, List<string>> GetManufacturerMap(List<string> manufacturers, int divisionValue)
        {
            Dictionary<int, List<string>> manufacturerMap = new Dictionary<int, List<string>>();
            int index = 0;

            foreach (string manufacturer in manufacturers)
            {
                if (!manufacturerMap.ContainsKey(index)) manufacturerMap.Add(index, new List<string>());
                manufacturerMap[index].Add(manufacturer);

                if (manufacturerMap[index].Count >= divisionValue)
                    index++;
            }

            return manufacturerMap;
        }

        /// <summary>
        /// 단품 부속 정보(Terminal, WireSeal, BlankSeal)를
        /// 캐비티 증가순으로 DataTable 반환
        /// </summary>
        public static Dictionary<string, DataTable> GetCavityAttachmentData(List<CavityData> cavities, Dictionary<string, Data.LibraryInfo> attachLis)
        {
            Dictionary<string, DataTable> source = new Dictionary<string, DataTable>();
            // Sorting by CavityNo makes rows come out in increasing cavity order. OrderBy reads
            // CavityNo on each item, so null entries in cavities are left out before sorting.
            List<CavityData> orderedCavities = cavities.Where(cavity => cavity != null).OrderBy(cavity => cavity.CavityNo).ToList();

            // The returned map holds these three tables under "Terminal", "WireSeal" and
            // "BlankSeal"; a table with no matching attachments is returned with no rows.
            DataTable terminalTable = TerminalTable();
            DataTable wireSealTable = WiresealTable();
            DataTable blankSealTable = BlanksealTable();

            source.Add("Terminal", terminalTable);
            source.Add("WireSeal", wireSealTable);
            source.Add("BlankSeal", blankSealTable);

            // Keys are cavity numbers already written. A later cavity with the same number is
            // skipped, so only the first one in sorted order contributes rows; OrderBy keeps the
            // input order for ties.
            Dictionary<int, int> checkMap = new Dictionary<int, int>();

            DataRow dataRow = null;

            foreach (CavityData cavity in orderedCavities)
            {
                if (cavity == null) continue;
                // A cavity with no attachments is skipped before it is recorded in checkMap, so it
                // does not block a later cavity with the same number that has attachments.
                if (cavity.AttachMap == null) continue;
                if (cavity.AttachMap.Count == 0) continue;
                int cno = cavity.CavityNo;


                if (checkMap.ContainsKey(cno))
                    continue;
                checkMap.Add(cno, cno);

                foreach (string category in cavity.AttachMap.Keys)
                {
                    // Tracks library ids already written for this category of this cavity, so an
                    // id listed twice yields one row; ids missing from attachLis get no row at
                    // all.
                    Dictionary<string, string> attachCheckMap = new Dictionary<string, string>();

                    foreach (Lemonade.Pair<string, int> pair in cavity.AttachMap[category])
                    {
                        dataRow = null;

                        string libraryId = pair.FirstItem;
                        int revision = pair.SecondItem;

                        if (!attachLis.ContainsKey(libraryId))
                            continue;
                        if (attachCheckMap.ContainsKey(libraryId))
                            continue;

                        attachCheckMap.Add(libraryId, libraryId);

                        Data.LibraryInfo libraryInfo = attachLis[libraryId];

                        // A category matching none of the terminal, wire-seal or blank-seal names
                        // produces no row.
                        if (category == Data.CommonCol.Terminal)
                        {
                            dataRow = terminalTable.NewRow();

                            dataRow[Data.CommonCol.Cavity] = cno;
                            dataRow[Data.CommonCol.PartNo] = libraryInfo.LibBase.PARTNo;
                            dataRow[Data.CommonCol.Strip] = libraryInfo.PhysicalData.Strip;
                            dataRow[Data.CommonCol.MinCSA] = libraryInfo.PhysicalData.MinCSA;
                            dataRow[Data.CommonCol.MaxCSA] = libraryInfo.PhysicalData.MaxCSA;
                            dataRow[Data.CommonCol.Plate] = libraryInfo.EtcData.Plate;
                            dataRow["DiffRevision"] = false;

                            // The revision is compared as text, so revision 3 against a library
                            // Rev of "03" is flagged as different.
                            if ((revision.ToString() != libraryInfo.LibBase.Rev)) dataRow["DiffRevision"] = true;

                            if (dataRow != null) terminalTable.Rows.Add(dataRow);
                        }
                        else if (category == Data.CommonCol.WireSeal)
                        {
                            dataRow = wireSealTable.NewRow();

                            dataRow[Data.CommonCol.Cavity] = cno;
                            dataRow[Data.CommonCol.PartNo] = libraryInfo.LibBase.PARTNo;
                            dataRow[Data.CommonCol.MinOutSideDiameter] = libraryInfo.PhysicalData.MinOutSideDiameter;
                            dataRow[Data.CommonCol.MaxOutSideDiameter] = libraryInfo.PhysicalData.MaxOutSideDiameter;
                            dataRow["DiffRevision"] = false;

                            if ((revision.ToString() != libraryInfo.LibBase.Rev)) dataRow["DiffRevision"] = true;

                            if (dataRow != null) wireSealTable.Rows.Add(dataRow);
                        }
                        else if (category == Data.CommonCol.BlankSeal)
                        {
                            dataRow = blankSealTable.NewRow();

                            dataRow[Data.CommonCol.Cavity] = cno;
                            dataRow[Data.CommonCol.PartNo] = libraryInfo.LibBase.PARTNo;
                            dataRow["DiffRevision"] = false;

                            if ((revision.ToString() != libraryInfo.LibBase.Rev)) dataRow["DiffRevision"] = true;

                            if (dataRow != null) blankSealTable.Rows.Add(dataRow);
                        }
                    }
                }
            }

            return source;
        }

        private static DataTable TerminalTable()
        {
            // Columns added only by name get the string data type, so the cavity number and the
            // physical values are stored as text; only DiffRevision is typed as Boolean.
            DataTable table = new DataTable();

            table.Columns.Add(Data.CommonCol.Cavity);
            table.Columns.Add(Data.CommonCol.PartNo);
            table.Columns.Add(Data.CommonCol.Strip);
            table.Columns.Add(Data.CommonCol.MinCSA);
            table.Columns.Add(Data.CommonCol.MaxCSA);
            table.Columns.Add(Data.CommonCol.Plate);
            table.Columns.Add("DiffRevision");
            table.Columns["DiffRevision"].DataType = Type.GetType("System.Boolean");

            return table;
        }

        private static DataTable WiresealTable()
        {
            DataTable table = new DataTable();

            table.Columns.Add(Data.CommonCol.Cavity);
            table.Columns.Add(Data.CommonCol.PartNo);
            table.Columns.Add(Data.CommonCol.MinOutSideDiameter);
            table.Columns.Add(Data.CommonCol.MaxOutSideDiameter);
            table.Columns.Add("DiffRevision");
            table.Columns["DiffRevision"].DataType = Type.GetType("System.Boolean");

            return table;
        }

        private static DataTable BlanksealTable()
        {
            DataTable table = new DataTable();

            table.Columns.Add(Data.CommonCol.Cavity);
            table.Columns.Add(Data.CommonCol.PartNo);
            table.Columns.Add("DiffRevision");
            table.Columns["DiffRevision"].DataType = Type.GetType("System.Boolean");

            return table;
        }
    }
}
