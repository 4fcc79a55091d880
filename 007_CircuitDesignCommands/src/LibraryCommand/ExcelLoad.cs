/*
 * Imports part-library records from Excel workbooks into collections the caller supplies, with one
 * public method per part kind. Each Insert method asks the user for a file through an
 * OpenFileDialog and reads it with the private GetExcelTables. It then works only on the first
 * sheet, whose first row must carry four expected column names. Every accepted row becomes a
 * LibraryBasis plus PhysicalData, ETCData, ElectricalData and RelationData objects that share the
 * LibraryBasis Id. These go into the matching lists, with the relation keyed by that Id.
 * GetExcelTables checks the file's leading bytes, builds an ACE OLE DB connection string, lists
 * the sheets from the schema, and copies each sheet into an ExcelTable whose field names come from
 * the sheet's first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using DevExpress.XtraEditors;
using System.Diagnostics;
using NetDataPkg.LibBaseData;

namespace CircuitDesignCommands.LibraryCommand
{
    /// <summary>
    /// Holds no state of its own. All data lives in the collections passed in, and each call only
    /// appends to them. The one exception is InsertHSG, which appends cavity Ids to a housing
    /// relation it created earlier in the same call.
    /// </summary>
    public static class ExcelLoad
    {
        /// <summary>
        /// Reads a housing sheet and appends housings and their cavities. Rows are processed in
        /// sheet order and grouped by the part number in column 0. The first row for a part creates
        /// the housing, and later non-GENERAL rows for that part each add one cavity. New housings
        /// are collected locally and added to HBases only after all rows are done, so cavity child
        /// links resolve only against parts that were in HBases before the call.
        /// </summary>
        public static void InsertHSG(List<LibraryBasis> HBases,
            List<PhysicalData> HTphys,
            List<ETCData> HETCs,
            List<ElectricalData> HEles,
            Dictionary<string, RelationData> Hrels,
            List<CavityData> Cavitys)
        {
            string xlspath = "";
            // New housings keyed by part number. It is used to skip repeated GENERAL rows and to
            // find the housing that a later cavity row belongs to.
            Dictionary<string, LibraryBasis> inserted = new Dictionary<string, LibraryBasis>();

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "HSG파일을 선택해 주시기 바랍니다.";
            // Cancel returns before anything is read or changed. A file name that is blank once
            // spaces are removed leaves xlspath empty; GetExcelTables then returns null, so
            // nothing is imported.
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            // Snapshot of the existing parts by part number, used to turn the part numbers in
            // columns 15 to 38 into Ids. Blank part numbers are left out. When several parts share
            // a number, the first one in HBases wins, so its Id is the one that gets linked.
            Dictionary<string, LibraryBasis> before = new Dictionary<string, LibraryBasis>();
            foreach (LibraryBasis item in HBases)
            {
                LibraryBasis tempbase = item;

                if (!before.ContainsKey(tempbase.PARTNo))
                {
                    if (tempbase.PARTNo != "")
                    {
                        before.Add(tempbase.PARTNo, tempbase);
                    }
                }
            }

            // GetExcelTables returns null for an empty path, a file whose leading bytes match
            // neither known pattern, a failed byte check or a failed sheet listing. In each case
            // HBases is left unchanged, because the AddRange below sits inside this branch.
            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                // Only the first sheet is used; any other sheets are loaded but ignored.
                // GetFieldNames has one slot per column, so this count is the sheet's column
                // count.
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    // Only the first four header cells are checked, and a sheet with other names
                    // is skipped without a message. Later columns are read by position, so a
                    // housing sheet must have at least 41 columns in a fixed order, with column 40
                    // holding the role marker.
                    if (header[0] == "idno" && header[1] == "desc_" && header[2] == "vender" && header[3] == "venderno")
                    {
                        // Row 0 is the first data row: the header row was consumed as field names
                        // and is not stored among the records.
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);
                            // Column 40 decides the row's role. A GENERAL row defines a housing
                            // and generates all its cavities from its cavity count. Any other row
                            // either adds one cavity to a housing already created in this import
                            // or, for a new part number, creates a housing without cavities.
                            if (data[40].ToString() == "GENERAL")
                            {
                                // A repeated GENERAL row for a part number already created in this
                                // call, by either branch, is ignored entirely, including its
                                // cavity count.
                                if (!inserted.ContainsKey(data[0]))
                                {
                                    LibraryBasis item = new LibraryBasis();
                                    PhysicalData itemphys = new PhysicalData();
                                    ETCData itemetc = new ETCData();
                                    ElectricalData itemele = new ElectricalData();
                                    RelationData itemrel = new RelationData();

                                    // All four companion records share the LibraryBasis Id, which
                                    // is also their key in Hrels. That is how the housing's
                                    // relation is found later through inserted[...].Id.
                                    itemphys.Id = item.Id;
                                    itemetc.Id = item.Id;
                                    itemele.Id = item.Id;
                                    itemrel.Id = item.Id;

                                    // Type is set to Housing on the base and on the three typed
                                    // companions; the RelationData gets no Type here.
                                    item.Type = "Housing";
                                    itemphys.Type = "Housing";
                                    itemetc.Type = "Housing";
                                    itemele.Type = "Housing";

                                    // Every imported part starts at revision 1.
                                    item.Rev = "1";
                                    item.PARTNo = data[0];
                                    item.Description = data[1];
                                    item.Manufacturer = data[2];
                                    item.SerialNo = data[3];
                                    item.CustomerNo = data[4];
                                    if (data[5] != null && data[5] != "") itemphys.Weight = Convert.ToDouble(data[5]);
                                    // For GENERAL rows, column 6 is read as the cavity count; the
                                    // non-GENERAL branch below stores the same column in PinNum.
                                    // An exception from any conversion in the loop leaves the
                                    // earlier rows' physical, ETC, electrical, relation and cavity
                                    // entries in their lists, but adds nothing to HBases, since
                                    // the AddRange runs only after the loop.
                                    if (data[6] != null && data[6] != "") itemetc.CavityNum = Convert.ToInt32(data[6]);
                                    if (itemetc.CavityNum != 0)
                                    {
                                        // Generates CavityNum cavities numbered 1 to CavityNum,
                                        // each copying the same diameters, plate and child links
                                        // from this one row. Example: a GENERAL row with 3 in
                                        // column 6 produces cavities 1, 2 and 3 under this
                                        // housing, and each gets its own RelationData keyed by the
                                        // cavity's Id.
                                        for (int idx = 1; idx <= itemetc.CavityNum; idx++)
                                        {
                                            CavityData itemcav = new CavityData();
                                            RelationData itemcrv = new RelationData();

                                            // The cavity's relation takes the cavity's Id and is
                                            // stored in Hrels under that Id, in the same
                                            // dictionary as the housing relations.
                                            itemcrv.Id = itemcav.Id;
                                            // Columns 13 and 14 are converted without an empty
                                            // check, so a GENERAL row with a cavity count needs
                                            // numbers in both.
                                            itemcav.AllowLowDiameter = Convert.ToDouble(data[13]);
                                            itemcav.AllowHighDiameter = Convert.ToDouble(data[14]);

                                            itemcav.CavityNo = idx;
                                            itemcav.Plate = data[11];
                                            itemcav.ParentId = item.Id;
                                            // Each of columns 15 through 38 (24 cells) may name a
                                            // part number. Only a name found in the pre-call
                                            // snapshot adds that part's Id to ChildId. Blank cells
                                            // and unknown names are skipped without error.
                                            if (data[15] != "")
                                            {
                                                if (before.ContainsKey(data[15]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[15]].Id);
                                                }
                                            }
                                            if (data[16] != "")
                                            {
                                                if (before.ContainsKey(data[16]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[16]].Id);
                                                }
                                            }
                                            if (data[17] != "")
                                            {
                                                if (before.ContainsKey(data[17]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[17]].Id);
                                                }
                                            }
                                            if (data[18] != "")
                                            {
                                                if (before.ContainsKey(data[18]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[18]].Id);
                                                }
                                            }
                                            if (data[19] != "")
                                            {
                                                if (before.ContainsKey(data[19]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[19]].Id);
                                                }
                                            }
                                            if (data[20] != "")
                                            {
                                                if (before.ContainsKey(data[20]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[20]].Id);
                                                }
                                            }
                                            if (data[21] != "")
                                            {
                                                if (before.ContainsKey(data[21]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[21]].Id);
                                                }
                                            }
                                            if (data[22] != "")
                                            {
                                                if (before.ContainsKey(data[22]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[22]].Id);
                                                }
                                            }
                                            if (data[23] != "")
                                            {
                                                if (before.ContainsKey(data[23]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[23]].Id);
                                                }
                                            }
                                            if (data[24] != "")
                                            {
                                                if (before.ContainsKey(data[24]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[24]].Id);
                                                }
                                            }
                                            if (data[25] != "")
                                            {
                                                if (before.ContainsKey(data[25]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[25]].Id);
                                                }
                                            }
                                            if (data[26] != "")
                                            {
                                                if (before.ContainsKey(data[26]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[26]].Id);
                                                }
                                            }
                                            if (data[27] != "")
                                            {
                                                if (before.ContainsKey(data[27]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[27]].Id);
                                                }
                                            }
                                            if (data[28] != "")
                                            {
                                                if (before.ContainsKey(data[28]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[28]].Id);
                                                }
                                            }
                                            if (data[29] != "")
                                            {
                                                if (before.ContainsKey(data[29]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[29]].Id);
                                                }
                                            }
                                            if (data[30] != "")
                                            {
                                                if (before.ContainsKey(data[30]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[30]].Id);
                                                }
                                            }
                                            if (data[31] != "")
                                            {
                                                if (before.ContainsKey(data[31]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[31]].Id);
                                                }
                                            }
                                            if (data[32] != "")
                                            {
                                                if (before.ContainsKey(data[32]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[32]].Id);
                                                }
                                            }
                                            if (data[33] != "")
                                            {
                                                if (before.ContainsKey(data[33]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[33]].Id);
                                                }
                                            }
                                            if (data[34] != "")
                                            {
                                                if (before.ContainsKey(data[34]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[34]].Id);
                                                }
                                            }
                                            if (data[35] != "")
                                            {
                                                if (before.ContainsKey(data[35]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[35]].Id);
                                                }
                                            }
                                            if (data[36] != "")
                                            {
                                                if (before.ContainsKey(data[36]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[36]].Id);
                                                }
                                            }
                                            if (data[37] != "")
                                            {
                                                if (before.ContainsKey(data[37]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[37]].Id);
                                                }
                                            }
                                            if (data[38] != "")
                                            {
                                                if (before.ContainsKey(data[38]))
                                                {
                                                    itemcrv.ChildId.Add(before[data[38]].Id);
                                                }
                                            }

                                            // The housing's relation collects the Id of each
                                            // cavity it owns, in cavity-number order.
                                            itemrel.CavityIds.Add(itemcav.Id);
                                            // Dictionary.Add throws ArgumentException for a key
                                            // already present. This line therefore relies on each
                                            // new cavity Id differing from every key already in
                                            // Hrels.
                                            Hrels.Add(itemcrv.Id, itemcrv);
                                            Cavitys.Add(itemcav);
                                        }
                                    }
                                    // Registering the housing after its cavities lets later
                                    // non-GENERAL rows with the same part number attach extra
                                    // cavities to it.
                                    inserted.Add(item.PARTNo, item);

                                    HTphys.Add(itemphys);
                                    HETCs.Add(itemetc);
                                    HEles.Add(itemele);
                                    Hrels.Add(itemrel.Id, itemrel);
                                }
                            }
                            else
                            {
                                // A non-GENERAL row for a part already created in this import adds
                                // exactly one cavity. Its number is taken from column 7 instead of
                                // being generated.
                                if (inserted.ContainsKey(data[0].ToString()))
                                {
                                    CavityData itemcav = new CavityData();
                                    RelationData itemcrv = new RelationData();

                                    itemcrv.Id = itemcav.Id;

                                    itemcav.AllowLowDiameter = Convert.ToDouble(data[13]);
                                    itemcav.AllowHighDiameter = Convert.ToDouble(data[14]);
                                    
                                    // Column 7 must be an integer. The value is used as given, so
                                    // two rows with the same value give two cavities with the same
                                    // CavityNo.
                                    itemcav.CavityNo = Convert.ToInt32(data[7]);
                                    itemcav.Plate = data[11];
                                    // The cavity's parent is the housing created earlier in this
                                    // call, found by part number.
                                    itemcav.ParentId = inserted[data[0]].Id;
                                    if (data[15] != "")
                                    {
                                        if (before.ContainsKey(data[15]))
                                        {
                                            itemcrv.ChildId.Add(before[data[15]].Id);
                                        }
                                    }
                                    if (data[16] != "")
                                    {
                                        if (before.ContainsKey(data[16]))
                                        {
                                            itemcrv.ChildId.Add(before[data[16]].Id);
                                        }
                                    }
                                    if (data[17] != "")
                                    {
                                        if (before.ContainsKey(data[17]))
                                        {
                                            itemcrv.ChildId.Add(before[data[17]].Id);
                                        }
                                    }
                                    if (data[18] != "")
                                    {
                                        if (before.ContainsKey(data[18]))
                                        {
                                            itemcrv.ChildId.Add(before[data[18]].Id);
                                        }
                                    }
                                    if (data[19] != "")
                                    {
                                        if (before.ContainsKey(data[19]))
                                        {
                                            itemcrv.ChildId.Add(before[data[19]].Id);
                                        }
                                    }
                                    if (data[20] != "")
                                    {
                                        if (before.ContainsKey(data[20]))
                                        {
                                            itemcrv.ChildId.Add(before[data[20]].Id);
                                        }
                                    }
                                    if (data[21] != "")
                                    {
                                        if (before.ContainsKey(data[21]))
                                        {
                                            itemcrv.ChildId.Add(before[data[21]].Id);
                                        }
                                    }
                                    if (data[22] != "")
                                    {
                                        if (before.ContainsKey(data[22]))
                                        {
                                            itemcrv.ChildId.Add(before[data[22]].Id);
                                        }
                                    }
                                    if (data[23] != "")
                                    {
                                        if (before.ContainsKey(data[23]))
                                        {
                                            itemcrv.ChildId.Add(before[data[23]].Id);
                                        }
                                    }
                                    if (data[24] != "")
                                    {
                                        if (before.ContainsKey(data[24]))
                                        {
                                            itemcrv.ChildId.Add(before[data[24]].Id);
                                        }
                                    }
                                    if (data[25] != "")
                                    {
                                        if (before.ContainsKey(data[25]))
                                        {
                                            itemcrv.ChildId.Add(before[data[25]].Id);
                                        }
                                    }
                                    if (data[26] != "")
                                    {
                                        if (before.ContainsKey(data[26]))
                                        {
                                            itemcrv.ChildId.Add(before[data[26]].Id);
                                        }
                                    }
                                    if (data[27] != "")
                                    {
                                        if (before.ContainsKey(data[27]))
                                        {
                                            itemcrv.ChildId.Add(before[data[27]].Id);
                                        }
                                    }
                                    if (data[28] != "")
                                    {
                                        if (before.ContainsKey(data[28]))
                                        {
                                            itemcrv.ChildId.Add(before[data[28]].Id);
                                        }
                                    }
                                    if (data[29] != "")
                                    {
                                        if (before.ContainsKey(data[29]))
                                        {
                                            itemcrv.ChildId.Add(before[data[29]].Id);
                                        }
                                    }
                                    if (data[30] != "")
                                    {
                                        if (before.ContainsKey(data[30]))
                                        {
                                            itemcrv.ChildId.Add(before[data[30]].Id);
                                        }
                                    }
                                    if (data[31] != "")
                                    {
                                        if (before.ContainsKey(data[31]))
                                        {
                                            itemcrv.ChildId.Add(before[data[31]].Id);
                                        }
                                    }
                                    if (data[32] != "")
                                    {
                                        if (before.ContainsKey(data[32]))
                                        {
                                            itemcrv.ChildId.Add(before[data[32]].Id);
                                        }
                                    }
                                    if (data[33] != "")
                                    {
                                        if (before.ContainsKey(data[33]))
                                        {
                                            itemcrv.ChildId.Add(before[data[33]].Id);
                                        }
                                    }
                                    if (data[34] != "")
                                    {
                                        if (before.ContainsKey(data[34]))
                                        {
                                            itemcrv.ChildId.Add(before[data[34]].Id);
                                        }
                                    }
                                    if (data[35] != "")
                                    {
                                        if (before.ContainsKey(data[35]))
                                        {
                                            itemcrv.ChildId.Add(before[data[35]].Id);
                                        }
                                    }
                                    if (data[36] != "")
                                    {
                                        if (before.ContainsKey(data[36]))
                                        {
                                            itemcrv.ChildId.Add(before[data[36]].Id);
                                        }
                                    }
                                    if (data[37] != "")
                                    {
                                        if (before.ContainsKey(data[37]))
                                        {
                                            itemcrv.ChildId.Add(before[data[37]].Id);
                                        }
                                    }
                                    if (data[38] != "")
                                    {
                                        if (before.ContainsKey(data[38]))
                                        {
                                            itemcrv.ChildId.Add(before[data[38]].Id);
                                        }
                                    }

                                    // Each housing's RelationData was stored under the housing Id.
                                    // The owning housing's relation is fetched by that Id, and the
                                    // new cavity Id is appended to its CavityIds.
                                    Hrels[inserted[data[0]].Id].CavityIds.Add(itemcav.Id);
                                    Hrels.Add(itemcrv.Id, itemcrv);
                                    Cavitys.Add(itemcav);
                                }
                                else
                                {
                                    // First row for an unseen part number that is not GENERAL:
                                    // creates a housing with no cavities. Column 6 goes to PinNum
                                    // here, so CavityNum is not set and no cavities are generated.
                                    // Later rows for the same part can still add cavities through
                                    // the branch above.
                                    LibraryBasis item = new LibraryBasis();
                                    PhysicalData itemphys = new PhysicalData();
                                    ETCData itemetc = new ETCData();
                                    ElectricalData itemele = new ElectricalData();
                                    RelationData itemrel = new RelationData();

                                    itemphys.Id = item.Id;
                                    itemetc.Id = item.Id;
                                    itemele.Id = item.Id;
                                    itemrel.Id = item.Id;

                                    item.Type = "Housing";
                                    itemphys.Type = "Housing";
                                    itemetc.Type = "Housing";
                                    itemele.Type = "Housing";

                                    item.Rev = "1";
                                    item.PARTNo = data[0];
                                    item.Description = data[1];
                                    item.Manufacturer = data[2];
                                    item.SerialNo = data[3];
                                    item.CustomerNo = data[4];
                                    if (data[5] != null && data[5] != "") itemphys.Weight = Convert.ToDouble(data[5]);
                                    if (data[6] != null && data[6] != "") itemetc.PinNum = Convert.ToInt32(data[6]);

                                    // Once registered, later rows with this part number take the
                                    // single-cavity branch, and a later GENERAL row for it is
                                    // ignored.
                                    inserted.Add(item.PARTNo, item);

                                    HTphys.Add(itemphys);
                                    HETCs.Add(itemetc);
                                    HEles.Add(itemele);
                                    Hrels.Add(itemrel.Id, itemrel);
                                }

                            }
                        }
                    }
                }
                // New housings are appended only after the whole sheet is read, in the order the
                // dictionary enumerates them. This is why the before snapshot never changes during
                // the loop.
                HBases.AddRange(inserted.Values.ToList<LibraryBasis>());
            }
        }
        /// <summary>
        /// Reads a terminal sheet and appends one Terminal part per data row. Unlike InsertHSG,
        /// there is no check against part numbers already in TBases or repeated in the sheet.
        /// </summary>
        public static void InsertTerminal(List<LibraryBasis> TBases,
            List<PhysicalData> Tphys,
            List<ETCData> TETCs,
            List<ElectricalData> TEles,
            Dictionary<string, RelationData> Trels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Terminal파일을 선택해 주시기 바랍니다.";
            // File selection works as in InsertHSG: cancel returns at once, and an all-space name
            // leads to an empty path and no import.
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    // Uses the same four header names as the housing sheet, so a housing file also
                    // passes this check. Columns after the fourth are read by position.
                    if (header[0] == "idno" && header[1] == "desc_" && header[2] == "vender" && header[3] == "venderno")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            // Every row produces a new part, so a part number appearing twice in
                            // the sheet becomes two entries.
                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Terminal";
                            itemphys.Type = "Terminal";
                            itemETC.Type = "Terminal";
                            itemele.Type = "Terminal";

                            item.Rev = "1";
                            item.PARTNo = data[0];
                            item.Description = data[1];
                            item.Manufacturer = data[2];
                            item.SerialNo = data[3];
                            // Weight in column 5 is optional and column 4 is not read. Columns 6
                            // to 8 are converted without a check, so a blank strip or section
                            // value throws FormatException. That stops the import part way, with
                            // the earlier rows already in all five collections.
                            if (data[5] != null)
                                if(data[5] != "")
                                    itemphys.Weight = Convert.ToDouble(data[5]);
                            itemphys.Strip = Convert.ToDouble(data[6]);
                            itemphys.SQ_L = Convert.ToDouble(data[7]);
                            itemphys.SQ_H = Convert.ToDouble(data[8]);
                            // Column 9 is kept as text. InsertSpecialWire, by contrast, normalises
                            // its core count through an integer.
                            itemETC.WireNum = data[9];
                            itemETC.Plate = data[10];
                            TBases.Add(item);
                            Tphys.Add(itemphys);
                            TETCs.Add(itemETC);
                            TEles.Add(itemele);
                            Trels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a sheet of miscellaneous parts and classifies each row by column 5 into a Type,
        /// sometimes keeping the raw text as SubType. Part number, manufacturer number,
        /// manufacturer and description come from columns 0 to 3.
        /// </summary>
        public static void InsertETC(List<LibraryBasis> EBases,
            List<PhysicalData> Ephys,
            List<ETCData> EETCs,
            List<ElectricalData> EEles,
            Dictionary<string, RelationData> Erels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "ETC파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Internal Number" && header[1] == "Manufacturer Number" && header[2] == "Manufactur" && header[3] == "Description")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            // A blank cell in column 5 reaches this point as an empty string,
                            // which selects the plain ETC type with no SubType.
                            string subtype = "";
                            if (data[5] != null)
                            {
                                subtype = data[5];
                            }

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            // The tests are ordered so that exact matches come before the Contains
                            // tests they would also pass. BAND CABLE becomes Band Cable, not
                            // Cable. A plain TAPE gets Type Tape with no SubType, while VINYL TAPE
                            // reaches the Contains test and keeps VINYL TAPE as SubType. FUSE
                            // CABLE matches the CABLE test first and becomes Cable.
                            if (subtype == "")
                            {
                                item.Type = "ETC";
                            }
                            else if (subtype == "COVER")
                            {
                                item.Type = "Connector Cover";
                            }
                            else if (subtype == "BAND CABLE")
                            {
                                item.Type = "Band Cable";
                            }
                            else if (subtype == "CLIP")
                            {
                                item.Type = "Clip";
                            }
                            else if (subtype == "HOUSING CLIP")
                            {
                                item.Type = "Housing Clip";
                            }
                            else if (subtype == "DIODE")
                            {
                                item.Type = "Diode";
                            }
                            else if (subtype.Contains("CABLE"))
                            {
                                item.Type = "Cable";
                                item.SubType = subtype;
                            }
                            else if (subtype == "FUSE")
                            {
                                item.Type = "Fuse";
                            }
                            else if (subtype == "RETAINER")
                            {
                                item.Type = "Holder";
                            }
                            else if (subtype == "SEAL")
                            {
                                item.Type = "Seal";
                            }
                            else if (subtype == "TAPE")
                            {
                                item.Type = "Tape";
                            }
                            else if (subtype.Contains("TAPE"))
                            {
                                item.Type = "Tape";
                                item.SubType = subtype;
                            }
                            else if (subtype == "TUBE")
                            {
                                item.Type = "Tube";
                            }
                            else
                            {
                                // Any subtype not listed falls back to ETC but keeps its text as
                                // SubType, which tells it apart from a blank subtype.
                                item.Type = "ETC";
                                item.SubType = subtype;
                            }

                            // The type is decided first so the companion records can copy it. They
                            // carry Type but not SubType.
                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Rev = "1";
                            item.PARTNo = data[0];
                            item.SerialNo = data[1];
                            item.Manufacturer = data[2];
                            item.Description = data[3];
                            // Weight is skipped when column 4 is empty or holds EA. Any other
                            // non-numeric text throws FormatException.
                            if (data[4] != string.Empty)
                                if (data[4] != "EA")
                                    itemphys.Weight = Convert.ToDouble(data[4]);
                            // Column 6 is stored as the unit. Column 5 served only to pick the
                            // type and is not stored as a field of its own.
                            itemphys.Unit = data[6];

                            EBases.Add(item);
                            Ephys.Add(itemphys);
                            EETCs.Add(itemETC);
                            EEles.Add(itemele);
                            Erels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a wire sheet whose rows are identified by material code, not part number: PARTNo,
        /// SerialNo and Manufacturer are never set, and column 0 goes to ETCData.MaterialCode.
        /// Columns 1 to 4 are converted without empty checks. Every row therefore needs the cross
        /// section, outside diameter, joint cross section and weight as numbers.
        /// </summary>
        public static void InsertWire(List<LibraryBasis> WBases,
             List<PhysicalData> Wphys,
             List<ETCData> WETCs,
             List<ElectricalData> WEles,
             Dictionary<string, RelationData> Wrels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Wire파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Material Code" && header[1] == "Cross Section Area" && header[2] == "Outside Diameter" && header[3] == "Joint Cross Section Area")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            string subtype = "";
                            if (data[5] != null)
                            {
                                subtype = data[5];
                            }

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Wire";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            itemETC.MaterialCode = data[0];
                            itemphys.CSA = Convert.ToDouble(data[1]);
                            itemphys.OutsideDiameter = Convert.ToDouble(data[2]);
                            itemphys.JCSA = Convert.ToDouble(data[3]);
                            itemphys.Weight = Convert.ToDouble(data[4]);
                            // The abbreviation and description come from columns 6 and 7.
                            itemETC.Abbreviation = data[6];
                            item.Description = data[7];

                            WBases.Add(item);
                            Wphys.Add(itemphys);
                            WETCs.Add(itemETC);
                            WEles.Add(itemele);
                            Wrels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a tube sheet into Tube-typed parts, with column 0 as SubType. No cell is converted
        /// to a number, so blank cells cannot make this import throw.
        /// </summary>
        public static void InsertTube(List<LibraryBasis> TBases,
             List<PhysicalData> Tphys,
             List<ETCData> TETCs,
             List<ElectricalData> TEles,
             Dictionary<string, RelationData> Trels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Tube파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Sub Type" && header[1] == "Description" && header[2] == "Alias" && header[3] == "Rotate")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            string subtype = "";
                            if (data[5] != null)
                            {
                                subtype = data[5];
                            }

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Tube";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            item.SubType = data[0];
                            item.Description = data[1];
                            item.Alias = data[2];
                            // Column 5 is stored as the unit. Columns 3 and 4, including the
                            // Rotate column named in the header check, are not read.
                            itemphys.Unit = data[5];

                            TBases.Add(item);
                            Tphys.Add(itemphys);
                            TETCs.Add(itemETC);
                            TEles.Add(itemele);
                            Trels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a shrink tube sheet into Tube-typed parts. The weight in column 6 and the maximum
        /// diameter in column 7 are required numbers, and column 1 is not read.
        /// </summary>
        public static void InsertShrinkTube(List<LibraryBasis> STBases,
             List<PhysicalData> STphys,
             List<ETCData> STETCs,
             List<ElectricalData> STEles,
             Dictionary<string, RelationData> STrels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Shrink Tube파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Sub Type" && header[1] == "Code" && header[2] == "Internal Number" && header[3] == "Manufacturer Number")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            string subtype = "";
                            if (data[5] != null)
                            {
                                subtype = data[5];
                            }

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Tube";
                            item.SubType = "Shrink Tube";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            // The stored SubType comes from column 0.
                            item.SubType = data[0];
                            item.PARTNo = data[2];
                            item.SerialNo = data[3];
                            item.Manufacturer = data[4];
                            item.Description = data[5];
                            itemphys.Weight = Convert.ToDouble(data[6]);
                            itemphys.MaxDiameter = Convert.ToDouble(data[7]);

                            STBases.Add(item);
                            STphys.Add(itemphys);
                            STETCs.Add(itemETC);
                            STEles.Add(itemele);
                            STrels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a tape sheet: material code, part and serial numbers, manufacturer, weight,
        /// description, unit and color. Column 7 is not read, and because the color comes from
        /// column 8, the sheet needs at least nine columns.
        /// </summary>
        public static void InsertTape(List<LibraryBasis> TBases,
             List<PhysicalData> Tphys,
             List<ETCData> TETCs,
             List<ElectricalData> TEles,
             Dictionary<string, RelationData> Trels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Tape 파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Material Code" && header[1] == "Internal Number" && header[2] == "Manufacturer Number" && header[3] == "Manufactur")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            string subtype = "";
                            if (data[5] != null)
                            {
                                subtype = data[5];
                            }

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Tape";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            itemETC.MaterialCode = data[0];
                            item.PARTNo = data[1];
                            item.SerialNo = data[2];
                            item.Manufacturer = data[3];
                            // Weight is required; an empty cell throws FormatException and stops
                            // the import at this row.
                            itemphys.Weight = Convert.ToDouble(data[4]);
                            item.Description = data[5];
                            itemphys.Unit = data[6];
                            itemETC.Color = data[8];

                            TBases.Add(item);
                            Tphys.Add(itemphys);
                            TETCs.Add(itemETC);
                            TEles.Add(itemele);
                            Trels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads fuses and relays from one sheet, choosing the type from the text in column 2.
        /// </summary>
        public static void InsertFuseRelay(List<LibraryBasis> TBases,
             List<PhysicalData> Tphys,
             List<ETCData> TETCs,
             List<ElectricalData> TEles,
             Dictionary<string, RelationData> Trels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Fuse, Relay 파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Internal Number" && header[1] == "Manufacturer Number" && header[2] == "Type" && header[3] == "Ampere")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            string subtype = "";
                            if (data[5] != null)
                            {
                                subtype = data[5];
                            }

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            string sub = "";

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            // FUSE and MULTI FUSE both map to Fuse, and RELAY maps to Relay. Any
                            // other value leaves Type as the LibraryBasis constructor set it, and
                            // that value is copied to the companion records below.
                            sub = data[2];
                            if (sub == "FUSE")
                                item.Type = "Fuse";
                            else if (sub == "MULTI FUSE")
                                item.Type = "Fuse";
                            else if (sub == "RELAY")
                                item.Type = "Relay";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            // Column 0 supplies both the material code and the part number, so the
                            // two are equal for every fuse or relay.
                            itemETC.MaterialCode = data[0];
                            item.PARTNo = data[0];
                            item.SerialNo = data[1];
                            // The current rating in column 3 is optional, but the weight in column
                            // 4 is required and throws when blank.
                            if (data[3] != "") itemele.CurrentRating = Convert.ToDouble(data[3]);
                            itemphys.Weight = Convert.ToDouble(data[4]);
                            item.Description = data[5];
                            itemphys.Unit = data[6];
                            itemETC.Color = data[8];

                            TBases.Add(item);
                            Tphys.Add(itemphys);
                            TETCs.Add(itemETC);
                            TEles.Add(itemele);
                            Trels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads wire seals as Seal-typed parts. The minimum and maximum outside diameters and the
        /// weight are required numbers, stored on PhysicalData.
        /// </summary>
        public static void InsertWireSeal(List<LibraryBasis> WTBases,
             List<PhysicalData> WTphys,
             List<ETCData> WTETCs,
             List<ElectricalData> WTEles,
             Dictionary<string, RelationData> WTrels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "Wire Seal파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Internal Number" && header[1] == "Min Out Side Diameter" && header[2] == "Max Out Side Diameter" && header[3] == "Manufacturer Number")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Seal";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            item.PARTNo = data[0];
                            itemphys.MinOutSideDiameter = Convert.ToDouble(data[1]);
                            itemphys.MaxOutSideDiameter = Convert.ToDouble(data[2]);
                            item.SerialNo = data[3];
                            item.Manufacturer = data[4];
                            itemphys.Weight = Convert.ToDouble(data[5]);
                            item.Description = data[6];

                            WTBases.Add(item);
                            WTphys.Add(itemphys);
                            WTETCs.Add(itemETC);
                            WTEles.Add(itemele);
                            WTrels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads special wires into Wire-typed parts, with SubType from column 0. Unlike
        /// InsertWire, it sets PARTNo from column 6 plus an Alias, and every numeric column may be
        /// blank.
        /// </summary>
        public static void InsertSpecialWire(List<LibraryBasis> WBases,
             List<PhysicalData> Wphys,
             List<ETCData> WETCs,
             List<ElectricalData> WEles,
             Dictionary<string, RelationData> Wrels)
        {
            string xlspath = "";

            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            fd.Title = "SpecialWire파일을 선택해 주시기 바랍니다.";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                string temp = fd.FileName;
                temp = temp.Replace(" ", "");
                if (temp != "") xlspath = fd.FileName;
            }
            else return;

            ExcelTable[] tableCollection = GetExcelTables(xlspath);
            if (tableCollection != null)
            {
                ExcelTable table = tableCollection[0];
                if (table.GetFieldNames.Count() != 0)
                {
                    string[] header = table.GetFieldNames;
                    if (header[0] == "Sub Type" && header[1] == "Material Code" && header[2] == "Number Of Cores" && header[3] == "Weight (g/m)")
                    {
                        for (int row = 0; row < table.Rows; row++)
                        {
                            string[] data = table.GetRecord(row);

                            LibraryBasis item = new LibraryBasis();
                            PhysicalData itemphys = new PhysicalData();
                            ETCData itemETC = new ETCData();
                            ElectricalData itemele = new ElectricalData();
                            RelationData itemrel = new RelationData();

                            itemphys.Id = item.Id;
                            itemETC.Id = item.Id;
                            itemele.Id = item.Id;
                            itemrel.Id = item.Id;

                            item.Type = "Wire";

                            itemphys.Type = item.Type;
                            itemETC.Type = item.Type;
                            itemele.Type = item.Type;

                            item.Rev = "1";
                            item.SubType = data[0];
                            itemETC.MaterialCode = data[1];
                            // The core count passes through an integer, so 04 is stored as 4,
                            // while a value with a decimal point such as 4.0 throws
                            // FormatException.
                            if(data[2] != "") itemETC.WireNum = Convert.ToInt32(data[2]).ToString();
                            if(data[3] != "") itemphys.Weight = Convert.ToDouble(data[3]);
                            itemETC.Abbreviation = data[4];
                            item.Alias = data[5];
                            item.PARTNo = data[6];
                            if(data[7] != "") itemphys.Diameter = Convert.ToDouble(data[7]);
                            if(data[8] != "")itemphys.MaxOutSideDiameter = Convert.ToDouble(data[8]);
                            item.Description = data[9];

                            WBases.Add(item);
                            Wphys.Add(itemphys);
                            WETCs.Add(itemETC);
                            WEles.Add(itemele);
                            Wrels.Add(itemrel.Id, itemrel);
                        }
                    }
                }
            }
        }
        #region "private method"

        /// <summary>
        /// Loads every sheet of the workbook into an ExcelTable, in the order GetExcelSheetNames
        /// returns the names. Returns null for an empty path, an unrecognised or unreadable file,
        /// or a failed sheet listing. Otherwise it returns an array with one slot per sheet, and
        /// the Insert methods use only slot 0.
        /// </summary>
        private static ExcelTable[] GetExcelTables(string xlspath)
        {
            if (String.IsNullOrEmpty(xlspath)) return null;
            string fileName = xlspath;
            string connString = GetExcelConnectionString(fileName);

            // Return null if ConnectionString is null
            if (connString == null) return null;

            OleDbConnection conn = new OleDbConnection(connString);

            // Open connection with the database.
            try
            {
                // When Open throws an OleDbException, the error details go to the event log under
                // source "My Application" when permitted, and execution continues with the
                // unopened connection.
                conn.Open();
            }
            catch (OleDbException e)
            {
                // Gathers every provider error carried by the exception into one block of text,
                // one group of lines per error index.
                string errorMessages = "";
                for (int i = 0; i < e.Errors.Count; i++)
                {
                    errorMessages += "Index #" + i + "\n" +
                        "Message: " + e.Errors[i].Message + "\n" +
                        "NativeError: " + e.Errors[i].NativeError + "\n" +
                        "Source: " + e.Errors[i].Source + "\n" +
                        "SQLState: " + e.Errors[i].SQLState + "\n";
                }

                try
                {
                    // A SecurityException from the event log is swallowed, so a logging failure
                    // does not stop the method.
                    EventLog eventLog = new EventLog();
                    eventLog.Source = "My Application";
                    eventLog.WriteEntry(errorMessages);
                }
                catch (System.Security.SecurityException)
                {
                }

                Console.WriteLine("An exception occurred. Please contact your system administrator.");
            }

            if (conn == null) return null;

            // If the connection did not open, the schema call inside GetExcelSheetNames throws.
            // That method shows the message and returns null, so this method returns null too.
            string[] excelSheets = GetExcelSheetNames(conn);
            if (excelSheets == null) return null;

            int sheetsCount = excelSheets.Length;

            ExcelTable[] tableArray = new ExcelTable[sheetsCount];

            for (int sIdx = 0; sIdx < sheetsCount; sIdx++)
            {
                string sheetName = excelSheets[sIdx];
                // Sheet names come back without the trailing $, so it is added again here. The
                // square brackets let names with spaces work: sheet My Sheet gives Select *
                // From[My Sheet$].
                string query = "Select * From[" + sheetName + "$]";

                OleDbCommand cmd = new OleDbCommand(query, conn);

                OleDbDataReader dr = cmd.ExecuteReader();
                // A null reader leaves this sheet's slot in the array null.
                if (dr == null) continue;

                int colCount = dr.FieldCount;
                var table = new ExcelTable(sheetName, colCount);

                int recordIdx = 0;

                // The connection string sets HDR=NO, so the provider returns the header row as an
                // ordinary row. The first row read fills the field names and is not stored as a
                // record, so Rows counts data rows only.
                while (dr.Read())
                {
                    // Each record has exactly colCount cells, so AddRecord's length check always
                    // passes for rows built here.
                    string[] row = new string[colCount];

                    if (recordIdx == 0)
                    {
                        for (int cIdx = 0; cIdx < dr.FieldCount; cIdx++)
                        {
                            table.SetFieldName(dr[cIdx].ToString(), cIdx);
                        }
                    }
                    else
                    {
                        for (int cIdx = 0; cIdx < colCount; cIdx++)
                        {
                            // Every value is stored through ToString. Database nulls become empty
                            // strings and numbers become their text form, which the Insert methods
                            // convert back.
                            row[cIdx] = dr[cIdx].ToString();
                        }
                        table.AddRecord(row);
                    }

                    recordIdx++;
                }

                tableArray[sIdx] = table;
            }

            // The connection is closed only after all sheets are read, because every OleDbCommand
            // above shares it.
            conn.Close();
            conn.Dispose();

            return tableArray;
        }
        /// <summary>
        /// Builds an ACE OLE DB 12.0 connection string for the file, after GetExcelFileVersion has
        /// checked it. When the check throws (-2) or the leading bytes match neither pattern (-1),
        /// it shows an error box and returns null. Both recognised results produce the same
        /// settings.
        /// </summary>
        private static string GetExcelConnectionString(string Path)
        {
            // Placeholder {0} takes the path, {1} the HDR value and {2} the IMEX value.
            string Key = @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=""{0}"";Mode=ReadWrite|Share Deny None;Extended Properties='Excel 12.0; HDR={1}; IMEX={2}';Persist Security Info=False";
            string strPath = Path;
            string[] arrHDR = new string[2] { "NO", "YES" };
            string HDR = "";
            string IEMX = "";
            
            // HDR is NO for every file, which keeps the header row as data; GetExcelTables relies
            // on this.
            HDR = arrHDR[0];
            switch (GetExcelFileVersion(strPath))
            {
                case -2:
                    DevExpress.XtraEditors.XtraMessageBox.Show(strPath + "의 형식검사중 오류가 발생하였습니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                case -1:
                    DevExpress.XtraEditors.XtraMessageBox.Show(strPath + "은 엑셀 파일형식이 아닙니다.", "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                case 0:
                    // IMEX=1 makes the provider read mixed-type columns as text, which matches the
                    // string cells the Insert methods expect.
                    IEMX = "1";
                    break;
                case 1:
                    IEMX = "1";
                    break;
            }

            // Example: a.xlsx recognised as 1 gives Data Source="a.xlsx" with HDR=NO and IMEX=1 in
            // the extended properties.
            return string.Format(Key, strPath, HDR, IEMX);
        }
        /// <summary>
        /// Lists worksheet names from the connection's table schema in the order the schema gives
        /// them, with the trailing $ and any single quotes removed and duplicates dropped. Returns
        /// null if the schema table is null. Any exception shows its message and also returns null.
        /// </summary>
        private static string[] GetExcelSheetNames(OleDbConnection objConn)
        {
            System.Data.DataTable dt = null;
            List<string> sheetList = new List<string>();

            try
            {
                // Get the data table containg the schema
                dt = objConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);

                if (dt == null)
                {
                    return null;
                }

                // Add the sheet name to the string array.
                foreach (DataRow row in dt.Rows)
                {
                    string tempValue = row["TABLE_NAME"].ToString();

                    // Entries without a $ are skipped, and everything from the first $ on is cut.
                    // The quoted form 'My Sheet$' becomes My Sheet. An entry such as
                    // Sheet1$Print_Area becomes Sheet1 and is dropped below if Sheet1 was already
                    // listed.
                    int idx = tempValue.IndexOf('$', 0);
                    if (idx == -1)
                    {
                        continue;
                    }

                    tempValue = tempValue.Remove(idx);
                    tempValue = tempValue.Replace("'", "");
                    // Only the first occurrence is kept, so each sheet is queried once.
                    if (sheetList.Contains(tempValue))
                    {
                        continue;
                    }

                    sheetList.Add(tempValue);
                }

                // Copies the list into an array of the same length and order.
                string[] excelSheets = new string[sheetList.Count];
                int i = 0;

                foreach (string tempStr in sheetList)
                {
                    excelSheets[i] = tempStr;
                    i++;
                }

                return excelSheets;
            }
            catch (Exception exception)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(exception.Message);
                return null;
            }
        }
        /// <summary>
        /// Classifies the file by its first five bytes. It returns 0 or 1 for the row of Excelflag1
        /// it matches, -1 if it matches neither, and -2 if opening or reading throws.
        /// </summary>
        private static int GetExcelFileVersion(string XlsFile)
        {
            byte[,] Excelflag1 = { { 0xD0, 0xCF, 0x11, 0xE0, 0xA1 }, { 0x50, 0x4B, 0x03, 0x04, 0x14 } };

            int CheckFlag = -1;
            FileInfo MyFile = new FileInfo(XlsFile);
            if (MyFile != null)
            {
                try
                {
                    // FileShare.ReadWrite lets the check run while another process has the file open
                    // for reading or writing.
                    FileStream MyFileStream = MyFile.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    MyFile = null;

                    Byte[] MyByte = new Byte[5];
                    // Read may return fewer than five bytes for a short file; the unread slots
                    // keep their initial value and still take part in the comparison.
                    MyFileStream.Read(MyByte, 0, 5);

                    // Rows are tried in order. A mismatch at any byte moves on to the next row,
                    // and CheckFlag is set only when the fifth byte also matches. Example: bytes
                    // equal to row 1 differ from row 0 at the first byte, then match all five
                    // bytes of row 1, giving 1.
                    for (int x = 0; x < 2; x++)
                    {
                        for (int y = 0; y < 5; y++)
                        {
                            if (MyByte[y] != Excelflag1[x, y]) break;
                            else if (y == 4) CheckFlag = x;
                        }

                        if (CheckFlag >= 0) break;
                    }

                    MyFileStream.Close();
                }
                catch
                {
                    // Any exception here, such as a missing file or one that cannot be opened,
                    // yields -2. GetExcelConnectionString reports that result in an error box.
                    CheckFlag = -2;
                }
            }

            return CheckFlag;
        }
        #endregion
        /// <summary>
        /// In-memory copy of one sheet. It has a column count fixed at construction, one field name
        /// per column, and data records stored as string arrays of exactly that length.
        /// GetExcelTables fills it, and the Insert methods read field names and records by index.
        /// </summary>
        public class ExcelTable
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="tableName"></param>
            /// <param name="numOfColumns"></param>
            public ExcelTable(string tableName, int numOfColumns)
            {
                // The column count fixes both the size of the field-name array and the length
                // every record must have.
                m_name = tableName;
                m_numOfColumns = numOfColumns;

                m_records = new List<string[]>();
                m_fieldNames = new string[numOfColumns];

                // ParentFileName starts empty, and GetExcelTables does not set it.
                m_parentFileName = "";
            }
            /// <summary>
            /// Empty table with zero columns. AddRecord then accepts only zero-length arrays, and
            /// SetFieldName rejects every index.
            /// </summary>
            public ExcelTable()
            {
                m_name = "";
                m_numOfColumns = 0;

                m_records = new List<string[]>();
                m_fieldNames = new string[0];

                m_parentFileName = "";
            }

            #region Fields
            /// <summary>
            /// Data rows in insertion order; the header row is not among them.
            /// </summary>
            private List<string[]> m_records;
            private string[] m_fieldNames;
            private int m_numOfColumns;
            private string m_name;
            private string m_parentFileName;
            #endregion // End of Fields

            #region Properties

            public int Columns { get { return m_numOfColumns; } private set { m_numOfColumns = value; } }

            /// <summary>
            /// Counts data records only, so it is zero for a sheet that holds just the header row.
            /// </summary>
            public int Rows { get { return m_records.Count; } }

            #endregion // End of Properties

            #region Public Methods
            /// <summary>
            /// Rejects null and any array whose length differs from Columns, returning false
            /// without storing it. The array itself is stored, not a copy, so later writes to it
            /// show in the table.
            /// </summary>
            public bool AddRecord(string[] record)
            {
                if (record == null) return false;
                if (record.Length != Columns) return false;

                m_records.Add(record);

                return true;
            }

            /// <summary>
            /// Returns the stored array itself, or null when the table is empty or row lies outside
            /// 0 to Rows-1. The Insert loops stay inside that range, so they always get an array.
            /// </summary>
            public string[] GetRecord(int row)
            {
                if (Rows < 1) return null;
                if (row >= 0 && row < Rows)
                {
                    return m_records[row];
                }

                return null;
            }

            /// <summary>
            /// An index outside 0 to Columns-1 returns false and changes nothing.
            /// </summary>
            public bool SetFieldName(string fieldName, int columnIdx)
            {
                if (columnIdx >= 0 && columnIdx < Columns)
                {
                    m_fieldNames[columnIdx] = fieldName;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Returns the internal array, so its Count() equals the column count even when names
            /// are empty, and writing into it changes the table.
            /// </summary>
            public string[] GetFieldNames
            {
                get { return m_fieldNames; }
            }

            /// <summary>
            /// No range check here: an index outside 0 to Columns-1 throws
            /// IndexOutOfRangeException.
            /// </summary>
            public string GetFieldName(int columnIdx)
            {
                return m_fieldNames[columnIdx];
            }

            /// <summary>
            /// Holds the sheet name as GetExcelSheetNames produced it, without the $.
            /// </summary>
            public string Name { get { return m_name; } set { m_name = value; } }

            public string ParentFileName { get { return m_parentFileName; } set { m_parentFileName = value; } }

            #endregion // End of Public Methods
        }
    }
}
