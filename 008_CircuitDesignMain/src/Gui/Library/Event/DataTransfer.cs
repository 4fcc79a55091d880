/*
 * Turns lists of LibraryBasis records into display DataTables, one builder per part family
 * (pin/terminal, cavity/housing, wire, tape and other base types, and a reduced form). The
 * builders join extra fields from ETC and physical dictionaries that DBCommand returns for the
 * type, matching on record Id, and flag rows the current user has bookmarked. Each list-based
 * builder first pads an empty list with one blank record, so its table always has at least one
 * row, and most of them then reorder the rows so bookmarked ones come first. The three SetDBData
 * overloads go the other way: they read a row back into a LibraryBasis, ETCData or PhysicalData
 * object, copying only the columns the table actually has.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using NetDataPkg.LibBaseData;

namespace Gui.Library.Event
{
    /// <summary>
    /// Holds no state. Each method works only on its arguments, plus, for the list builders,
    /// DBCommand lookups and the current user from AccessConfiguration.
    /// </summary>
    public static class DataTransfer
    {
        /// <summary>
        /// Pin Information DataTable Create
        /// </summary>
        /// <param name="datas"> datas </param>
        /// <param name="pType">Pin Type</param>
        /// <returns> DataTable </returns>
        public static DataTable SetPinContainerDataTable(List<LibraryBasis> datas, string pType)
        {
            //  if dataset is empty
            if (datas.Count() == 0) datas.Add(new LibraryBasis { Type = pType });
            //  get physical information
            var physicalDatas = DBCommand.GetPhysicalDatas(pType);
            // get etc information
            var etcDatas = DBCommand.GetETCDatas(pType);
            // Swapping a null lookup for an empty dictionary lets the per-row ContainsKey checks
            // below run without null guards.
            if (physicalDatas == null) physicalDatas = new Dictionary<string, PhysicalData>();
            if (etcDatas == null) etcDatas = new Dictionary<string, ETCData>();
            // May return null when the user has no bookmarks; each row then keeps Bookmark false.
            // Otherwise a row is bookmarked when BookmarkDatas has its Id as a key.
            var findBookmark = DBCommand.FindBookmark(AccessConfiguration.User);
            var dataTable = new DataTable(pType);
            // Columns are added untyped (string) and retyped further down. That works only because
            // the table has no rows yet, since a DataColumn's DataType cannot change once it holds
            // data.
            dataTable.Columns.Add(CommonCol.Bookmark);
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("Type");
            dataTable.Columns.Add("SymbolId");
            dataTable.Columns.Add(CommonCol.SerialNo);
            dataTable.Columns.Add(CommonCol.PartNo);
            dataTable.Columns.Add(CommonCol.Manufacturer);
            dataTable.Columns.Add(CommonCol.CustomerNo);
            dataTable.Columns.Add(CommonCol.Description);
            dataTable.Columns.Add(CommonCol.Cost);
            dataTable.Columns.Add(CommonCol.Pin);
            dataTable.Columns.Add(CommonCol.Location);
            dataTable.Columns.Add(CommonCol.SubType);
            dataTable.Columns.Add(CommonCol.Rev);
            dataTable.Columns.Add(CommonCol.ETC);
            // Terminal tables get four extra columns. Strip, MinCSA and MaxCSA become double,
            // while Plate stays a string column.
            if (pType == "Terminal")
            {
                dataTable.Columns.Add(CommonCol.Strip);
                dataTable.Columns.Add(CommonCol.MinCSA);
                dataTable.Columns.Add(CommonCol.MaxCSA);
                dataTable.Columns.Add(CommonCol.Plate);

                dataTable.Columns[CommonCol.Strip].DataType = System.Type.GetType("System.Double");
                dataTable.Columns[CommonCol.MinCSA].DataType = System.Type.GetType("System.Double");
                dataTable.Columns[CommonCol.MaxCSA].DataType = System.Type.GetType("System.Double");
            }
            dataTable.Columns.Add(CommonCol.Obsolete);
            dataTable.Columns[CommonCol.Obsolete].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Bookmark].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Cost].DataType = System.Type.GetType("System.Double");
            // Pin must be Int32 so the pin sort below can read it with Field<int>.
            dataTable.Columns[CommonCol.Pin].DataType = System.Type.GetType("System.Int32");
            dataTable.Columns[CommonCol.Rev].DataType = System.Type.GetType("System.Int32");
            foreach (var libData in datas)
            {
                var dataRow = dataTable.NewRow();
                // Every row starts with an explicit false because the sorts read Bookmark with
                // Field<bool>, which cannot take DBNull.
                dataRow[CommonCol.Bookmark] = false;
                if (findBookmark != null)
                {
                    if (findBookmark.BookmarkDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Bookmark] = true;
                }
                dataRow["Id"] = libData.Id;
                dataRow["Type"] = libData.Type;
                dataRow["SymbolId"] = libData.SymbolId;
                dataRow[CommonCol.SerialNo] = libData.SerialNo;
                dataRow[CommonCol.PartNo] = libData.PARTNo;
                dataRow[CommonCol.Manufacturer] = libData.Manufacturer;
                dataRow[CommonCol.CustomerNo] = libData.CustomerNo;
                dataRow[CommonCol.Description] = libData.Description;
                dataRow[CommonCol.SubType] = libData.SubType;
                // Pin is filled only when the ETC lookup has this Id. Otherwise the cell stays
                // DBNull, and that decides which sort is used below.
                if (etcDatas.Count != 0)
                {
                    if (etcDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Pin] = etcDatas[libData.Id].PinNum;
                }
                dataRow[CommonCol.Cost] = libData.Cost;
                dataRow[CommonCol.Location] = libData.Location;
                dataRow[CommonCol.Rev] = libData.Rev;
                dataRow[CommonCol.ETC] = libData.ETC;
                // The physical and plate values are written only for Terminal, because other types
                // have no such columns and writing to them would throw.
                if (pType == "Terminal")
                {
                    if (physicalDatas.Count != 0)
                    {
                        if (physicalDatas.ContainsKey(libData.Id))
                        {
                            dataRow[CommonCol.Strip] = physicalDatas[libData.Id].Strip;
                            dataRow[CommonCol.MinCSA] = physicalDatas[libData.Id].MinCSA;
                            dataRow[CommonCol.MaxCSA] = physicalDatas[libData.Id].MaxCSA;
                        }
                    }

                    if (etcDatas.Count != 0)
                    {
                        if (etcDatas.ContainsKey(libData.Id))
                        {
                            dataRow[CommonCol.Plate] = etcDatas[libData.Id].Plate;
                        }
                    }
                }

                dataRow[CommonCol.Obsolete] = libData.Obsolete;
                dataTable.Rows.Add(dataRow);
            }
            // Only tables with more than one row are reordered. A single row, including the blank
            // padding row, comes back as the original table.
            if (dataTable.Rows.Count > 1)
            {
                DataTable pinOrderdTable = null;
                // DBNull.ToString() is empty, so this checks that every row has a pin. Only then
                // can Field<int> sort by it. Example: A(pin 4, bookmarked), B(pin 2), C(pin 1)
                // gives A, C, B.
                if (!dataTable.Select().Any(c => string.IsNullOrEmpty(c[CommonCol.Pin].ToString())))
                {
                    var dataSetsOrdered =
                       dataTable.AsEnumerable()
                           .OrderByDescending(data => data.Field<bool>(CommonCol.Bookmark))
                           .ThenBy(data => data.Field<int>(CommonCol.Pin));
                    //  copy data tabla
                    pinOrderdTable = dataSetsOrdered.CopyToDataTable();
                    return pinOrderdTable;
                }
                // Sorting according to whether you put bookmark data on or off.
                var pinDataSetsOrdered =
                   dataTable.AsEnumerable()
                       .OrderByDescending(data => data.Field<bool>(CommonCol.Bookmark));
                //  copy data tabla
                pinOrderdTable = pinDataSetsOrdered.CopyToDataTable();
                return pinOrderdTable;
            }
            return dataTable;
        }

        /// <summary>
        /// CavityContainer DataTatble Create
        /// </summary>
        /// <param name="datas">datasets</param>
        /// <param name="pType">Cavity Type</param>
        /// <returns>DataTable</returns>
        public static DataTable SetCavityContainerDataTable(List<LibraryBasis> datas, string pType)
        {
            //  if dataset is empty
            if (datas.Count() == 0) datas.Add(new LibraryBasis { Type = pType, SubType = "Plug"});

            //  get cavity data
            var etcDatas = DBCommand.GetETCDatas(pType);
            // data table
            var dataTable = new DataTable(pType);

            // An empty dictionary stands in for a null ETC lookup, so ContainsKey on each row
            // stays valid.
            if (etcDatas == null) etcDatas = new Dictionary<string, ETCData>();

            var findBookmark = DBCommand.FindBookmark(AccessConfiguration.User);
            dataTable.Columns.Add(CommonCol.Bookmark);
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("Type");
            dataTable.Columns.Add("SymbolId");
            dataTable.Columns.Add(CommonCol.SerialNo);
            dataTable.Columns.Add(CommonCol.PartNo);
            dataTable.Columns.Add(CommonCol.Manufacturer);
            dataTable.Columns.Add(CommonCol.CustomerNo);
            dataTable.Columns.Add(CommonCol.Description);
            dataTable.Columns.Add(CommonCol.Cost);
            dataTable.Columns.Add(CommonCol.Cavity);
            dataTable.Columns.Add(CommonCol.Location);
            dataTable.Columns.Add(CommonCol.SubType);
            dataTable.Columns.Add(CommonCol.Rev);
            dataTable.Columns.Add(CommonCol.ETC);
            dataTable.Columns.Add(CommonCol.Obsolete);
            dataTable.Columns[CommonCol.Obsolete].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Bookmark].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Cost].DataType = System.Type.GetType("System.Double");
            // Cavity is Int32 so it can be sorted numerically. The string written into it further
            // down is converted back to an int by the typed column.
            dataTable.Columns[CommonCol.Cavity].DataType = System.Type.GetType("System.Int32");
            dataTable.Columns[CommonCol.Rev].DataType = System.Type.GetType("System.Int32");
            //  datatable row add
            foreach (var libData in datas)
            {
                var dataRow = dataTable.NewRow();
                dataRow[CommonCol.Bookmark] = false;
                if (findBookmark != null)
                {
                    if (findBookmark.BookmarkDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Bookmark] = true;
                }
                dataRow["Id"] = libData.Id;
                // Type is always stored as "Housing", whatever pType or the record's own Type
                // holds.
                dataRow["Type"] = "Housing";
                dataRow["SymbolId"] = libData.SymbolId;
                dataRow[CommonCol.SerialNo] = libData.SerialNo;
                dataRow[CommonCol.PartNo] = libData.PARTNo;
                dataRow[CommonCol.Manufacturer] = libData.Manufacturer;
                dataRow[CommonCol.CustomerNo] = libData.CustomerNo;
                // The cavity count comes only from the ETC lookup. Rows without an entry keep
                // DBNull here.
                if (etcDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Cavity] = etcDatas[libData.Id].CavityNum.ToString();
                dataRow[CommonCol.Description] = libData.Description;
                dataRow[CommonCol.Cost] = libData.Cost;
                dataRow[CommonCol.Location] = libData.Location;
                dataRow[CommonCol.SubType] = libData.SubType;
                dataRow[CommonCol.Rev] = libData.Rev;
                dataRow[CommonCol.ETC] = libData.ETC;
                dataRow[CommonCol.Obsolete] = libData.Obsolete;
                dataTable.Rows.Add(dataRow);
            }


            if (dataTable.Rows.Count > 1)
            {
                // Unlike the pin builder, a single missing cavity makes this return the table
                // unsorted, with no bookmark ordering either. Example: three rows where one has no
                // cavity come back in list order.
                if (dataTable.Select().Any(c => string.IsNullOrEmpty(c[CommonCol.Cavity].ToString())))
                {
                    return dataTable;
                }
                // Every row has a cavity here, so rows are ordered bookmarked first and then by
                // ascending cavity number.
                var dataSetsOrdered =
                    dataTable.AsEnumerable()
                        .OrderByDescending(data => data.Field<bool>(CommonCol.Bookmark))
                        .ThenBy(data => data.Field<int>(CommonCol.Cavity));
                //  data table copy
                var personOrderedTable = dataSetsOrdered.CopyToDataTable();
                return personOrderedTable;
            }
            else return dataTable;
        }

        /// <summary>
        /// Simple DataTable Create
        /// </summary>
        /// <param name="dataTable">datatable</param>
        /// <returns>DataTable</returns>
        public static DataTable SetSimpleDataTable(DataTable dataTable)
        {
            // Builds a four-column copy of any table that has Id, Obsolete, PartNo and SerialNo
            // columns. Indexing a column the source table does not have throws.
            var table = new DataTable();
            // datatable column add
            table.Columns.Add("Id", typeof(string));
            // Obsolete is typed bool, but it receives the source value as a string. "True" or
            // "False" converts back, so each source row needs a real Obsolete value, since an
            // empty string cannot convert.
            table.Columns.Add(CommonCol.Obsolete, typeof(bool));
            table.Columns.Add(CommonCol.PartNo, typeof(string));
            table.Columns.Add(CommonCol.SerialNo, typeof(string));
            //  loop
            var cnt = dataTable.Rows.Count;
            for (int i = 0; i < cnt; i++)
            {
                //  add to data select value
                var row = dataTable.Rows[i];
                // ToString turns DBNull into an empty string, so a row with no Id gets Id "".
                var id = row["Id"].ToString();
                var obsolete = row[CommonCol.Obsolete].ToString();
                var partNo = row[CommonCol.PartNo].ToString();
                var seralNo = row[CommonCol.SerialNo].ToString();
                // datatable row add
                table.Rows.Add(id, obsolete, partNo, seralNo);
            }
            //  primary key
            table.PrimaryKey = new DataColumn[] { table.Columns["Id"] };
            return table;
        }

        /// <summary>
        /// Wire DataTable Create
        /// </summary>
        /// <param name="datas"> dataset </param>
        /// <param name="pType">Wire Type</param>
        /// <returns>DataTable</returns>
        public static DataTable SetWireDataTable(List<LibraryBasis> datas, string pType)
        {
            // Like the other builders, an empty list gets one blank record of the requested type.
            // The caller's list is changed in place.
            if (datas.Count() == 0) datas.Add(new LibraryBasis { Type = pType });
            //  etc data
            var etcDatas = DBCommand.GetETCDatas(pType);
            //  physical data
            var physicalDatas = DBCommand.GetPhysicalDatas(pType);
            //  datatable
            var dataTable = new DataTable(pType);

            // The ETC and physical lookups both fall back to empty dictionaries, so the per-row
            // ContainsKey checks are safe.
            if (etcDatas == null) etcDatas = new Dictionary<string, ETCData>();

            if (physicalDatas == null) physicalDatas = new Dictionary<string, PhysicalData>();

            var findBookmark = DBCommand.FindBookmark(AccessConfiguration.User);
            dataTable.Columns.Add(CommonCol.Bookmark);
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("Type");
            dataTable.Columns.Add("SymbolId");
            dataTable.Columns.Add(CommonCol.Material);
            dataTable.Columns.Add(CommonCol.CSA);
            dataTable.Columns.Add(CommonCol.AWG);
            dataTable.Columns.Add(CommonCol.Color);
            dataTable.Columns.Add(CommonCol.PartNo);
            dataTable.Columns.Add(CommonCol.Manufacturer);
            dataTable.Columns.Add(CommonCol.Cost);
            dataTable.Columns.Add(CommonCol.Description);
            dataTable.Columns.Add(CommonCol.OutsideDiameter);
            dataTable.Columns.Add(CommonCol.Diameter);
            dataTable.Columns.Add(CommonCol.SubType);
            dataTable.Columns.Add(CommonCol.Rev);
            dataTable.Columns.Add(CommonCol.Unit);
            dataTable.Columns.Add(CommonCol.ETC);
            dataTable.Columns.Add(CommonCol.Obsolete);
            dataTable.Columns[CommonCol.Obsolete].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Bookmark].DataType = System.Type.GetType("System.Boolean");
            // CSA and both diameter columns hold doubles. AWG, Unit, Color and Material stay
            // strings.
            dataTable.Columns[CommonCol.CSA].DataType = System.Type.GetType("System.Double");
            dataTable.Columns[CommonCol.OutsideDiameter].DataType = System.Type.GetType("System.Double");
            dataTable.Columns[CommonCol.Diameter].DataType = System.Type.GetType("System.Double");
            dataTable.Columns[CommonCol.Cost].DataType = System.Type.GetType("System.Double");
            dataTable.Columns[CommonCol.Rev].DataType = System.Type.GetType("System.Int32");
            foreach (var libData in datas)
            {
                var dataRow = dataTable.NewRow();
                dataRow[CommonCol.Bookmark] = false;
                if (findBookmark != null)
                {
                    if (findBookmark.BookmarkDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Bookmark] = true;
                }
                dataRow["Id"] = libData.Id;
                dataRow["SymbolId"] = libData.SymbolId;
                // Type is always written as pType, not the record's own Type.
                dataRow["Type"] = pType;
                //  etcdata exists
                if (etcDatas.ContainsKey(libData.Id))
                {
                    dataRow[CommonCol.Material] = etcDatas[libData.Id].Material;
                }
                if (physicalDatas.ContainsKey(libData.Id))
                {
                    dataRow[CommonCol.CSA] = physicalDatas[libData.Id].CSA;
                    dataRow[CommonCol.AWG] = physicalDatas[libData.Id].AWG;
                    dataRow[CommonCol.OutsideDiameter] = physicalDatas[libData.Id].OutsideDiameter;
                    dataRow[CommonCol.Diameter] = physicalDatas[libData.Id].Diameter;
                    dataRow[CommonCol.Unit] = physicalDatas[libData.Id].Unit;
                }
                //  etcdata exists
                if (etcDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Color] = etcDatas[libData.Id].Color;
                dataRow[CommonCol.Manufacturer] = libData.Manufacturer;
                dataRow[CommonCol.Cost] = libData.Cost;
                dataRow[CommonCol.Description] = libData.Description;
                dataRow[CommonCol.PartNo] = libData.PARTNo;
                dataRow[CommonCol.SubType] = libData.SubType;
                dataRow[CommonCol.Rev] = libData.Rev;
                dataRow[CommonCol.ETC] = libData.ETC;
                dataRow[CommonCol.Obsolete] = libData.Obsolete;
                dataTable.Rows.Add(dataRow);
            }
            // Padding guarantees at least one row, so this branch always runs and the wire table
            // is always a new copy. Field<string> reads DBNull as null, and null Material or
            // SubType values sort ahead of text.
            if (dataTable.Rows.Count > 0)
            {
                // Example: rows (Cu, bookmarked), (Al), (Cu) come out as the bookmarked Cu row,
                // then Al, then the other Cu row.
                var dataSetsOrdered =
                    dataTable.AsEnumerable()
                        .OrderByDescending(data => data.Field<bool>(CommonCol.Bookmark))
                        .ThenBy(data => data.Field<string>(CommonCol.Material))
                        .ThenBy(data => data.Field<string>(CommonCol.SubType));
                var wireOrderedTable = dataSetsOrdered.CopyToDataTable();
                return wireOrderedTable;
            }
            return dataTable;
        }

        /// <summary>
        /// Other Type Simple DataTable Create
        /// </summary>
        /// <param name="datas"> dataset </param>
        /// <param name="type"> other type </param>
        /// <returns>DataTable</returns>
        public static DataTable SetSimpleBaseDataTable(List<LibraryBasis> datas, string type)
        {
            // This builder has no bookmark, ETC or physical data. It only copies identity, cost,
            // subtype and revision fields.
            if (datas.Count == 0) datas.Add(new LibraryBasis { Type = type });
            var dataTable = new DataTable(type);
            // column add
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("Type");
            dataTable.Columns.Add(CommonCol.SerialNo);
            dataTable.Columns.Add(CommonCol.PartNo);
            dataTable.Columns.Add(CommonCol.Cost);
            dataTable.Columns.Add(CommonCol.SubType);
            dataTable.Columns.Add(CommonCol.Rev);
            // Cost and Rev are typed, so the record's values must convert to double and Int32 when
            // assigned.
            dataTable.Columns[CommonCol.Cost].DataType = System.Type.GetType("System.Double");
            dataTable.Columns[CommonCol.Rev].DataType = System.Type.GetType("System.Int32");
            // column row add
            foreach (var codata in datas)
            {
                var dataRow = dataTable.NewRow();
                dataRow["Id"] = codata.Id;
                dataRow["Type"] = codata.Type;
                dataRow[CommonCol.SerialNo] = codata.SerialNo;
                dataRow[CommonCol.PartNo] = codata.PARTNo;
                dataRow[CommonCol.Cost] = codata.Cost;

                dataRow[CommonCol.SubType] = codata.SubType;
                dataRow[CommonCol.Rev] = codata.Rev;
                dataTable.Rows.Add(dataRow);
            }
            // Rows are ordered by SubType descending only. Example: "Socket", null, "Plug" become
            // "Socket", "Plug", null, since null sorts lowest.
            if (dataTable.Rows.Count > 1)
            {
                var dataSetsOrdered =
                   dataTable.AsEnumerable()
                       .OrderByDescending(data => data.Field<string>(CommonCol.SubType));
                var orderedTable = dataSetsOrdered.CopyToDataTable();
                return orderedTable;
            }
            return dataTable;
        }
        /// <summary>
        /// Base Type DataTable Create
        /// </summary>
        /// <param name="datas"> import data</param>
        /// <param name="pType">type</param>
        /// <returns></returns>
        public static DataTable SetBaseDataTable(List<LibraryBasis> datas, string pType)
        {
            // Unlike the other builders, a null list is accepted. It is replaced by a new list
            // holding one blank record, so the caller's variable is not affected.
            if (datas == null)
            {
                datas = new List<LibraryBasis>();
                datas.Add(new LibraryBasis { Type = pType });
            }

            // A non-null empty list is padded in place instead, matching the other builders.
            if (datas.Count() == 0) datas.Add(new LibraryBasis { Type = pType });
            var etcDatas = DBCommand.GetETCDatas(pType);
            if (etcDatas == null) etcDatas = new Dictionary<string, ETCData>();
            var findBookmark = DBCommand.FindBookmark(AccessConfiguration.User);
            var dataTable = new DataTable(pType);
            dataTable.Columns.Add(CommonCol.Bookmark);
            dataTable.Columns.Add("Id");
            dataTable.Columns.Add("Type");
            dataTable.Columns.Add("SymbolId");
            dataTable.Columns.Add(CommonCol.SerialNo);
            dataTable.Columns.Add(CommonCol.PartNo);
            dataTable.Columns.Add(CommonCol.Manufacturer);
            dataTable.Columns.Add(CommonCol.CustomerNo);
            dataTable.Columns.Add(CommonCol.Description);
            dataTable.Columns.Add(CommonCol.Cost);
            dataTable.Columns.Add(CommonCol.Location);
            dataTable.Columns.Add(CommonCol.SubType);
            dataTable.Columns.Add(CommonCol.Rev);
            dataTable.Columns.Add(CommonCol.ETC);
            dataTable.Columns.Add(CommonCol.Obsolete);

            // Tape adds a MaterialCode column, which is filled from the ETC lookup when the Id is
            // present.
            if (pType == "Tape")
            {
                dataTable.Columns.Add(CommonCol.MaterialCode);
            }
            // Retyping happens after all columns exist but before any row is added, which
            // DataColumn requires.
            dataTable.Columns[CommonCol.Obsolete].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Bookmark].DataType = System.Type.GetType("System.Boolean");
            dataTable.Columns[CommonCol.Cost].DataType = System.Type.GetType("System.Double");
            dataTable.Columns[CommonCol.Rev].DataType = System.Type.GetType("System.Int32");
            foreach (var libData in datas)
            {
                var dataRow = dataTable.NewRow();
                dataRow[CommonCol.Bookmark] = false;
                if (findBookmark != null)
                {
                    if (findBookmark.BookmarkDatas.ContainsKey(libData.Id)) dataRow[CommonCol.Bookmark] = true;
                }
                dataRow["Id"] = libData.Id;
                dataRow["Type"] = libData.Type;
                dataRow["SymbolId"] = libData.SymbolId;
                dataRow[CommonCol.SerialNo] = libData.SerialNo;
                dataRow[CommonCol.PartNo] = libData.PARTNo;
                dataRow[CommonCol.Manufacturer] = libData.Manufacturer;
                dataRow[CommonCol.CustomerNo] = libData.CustomerNo;
                dataRow[CommonCol.Cost] = libData.Cost;
                dataRow[CommonCol.Description] = libData.Description;
                dataRow[CommonCol.Location] = libData.Location;
                dataRow[CommonCol.SubType] = libData.SubType;
                dataRow[CommonCol.Rev] = libData.Rev;
                dataRow[CommonCol.ETC] = libData.ETC;
                if (pType == "Tape")
                {
                    if (etcDatas.ContainsKey(libData.Id)) dataRow[CommonCol.MaterialCode] = etcDatas[libData.Id].MaterialCode;
                }
                dataRow[CommonCol.Obsolete] = libData.Obsolete;
                dataTable.Rows.Add(dataRow);
            }
            // Rows are ordered bookmarked first. Rows within each group keep their list order
            // because OrderByDescending is stable.
            if (dataTable.Rows.Count > 1)
            {
                
                var dataSetsOrdered =
                    dataTable.AsEnumerable()
                        .OrderByDescending(data => data.Field<bool>(CommonCol.Bookmark));
                var personOrderedTable = dataSetsOrdered.CopyToDataTable();
                return personOrderedTable;
            }
            return dataTable;
        }

        /// <summary>
        /// DataBase Field Value Setting
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="dr">DataRow</param>
        /// <param name="nlb">LibraryBasis</param>
        public static void SetDBData(DataTable dt, DataRow dr, LibraryBasis nlb)
        {
            // Each field is copied only when the table has that column, so one method serves every
            // table built above, including the four-column one. Fields with no matching column
            // keep their current values in nlb.
            if (dt.Columns.Contains("Id")) nlb.Id = dr["Id"].ToString();
            // Convert.ToBoolean cannot convert DBNull, so a row read through here needs an
            // Obsolete value.
            if (dt.Columns.Contains(CommonCol.Obsolete)) nlb.Obsolete = System.Convert.ToBoolean(dr[CommonCol.Obsolete]);
            // Rev is stored on the record as text, so an Int32 cell such as 3 becomes "3".
            if (dt.Columns.Contains(CommonCol.Rev)) nlb.Rev = dr[CommonCol.Rev].ToString();
            if (dt.Columns.Contains("Type")) nlb.Type = dr["Type"].ToString();
            // SerialName, PartName and Alias are not added by any builder here. They are copied
            // only when a table that supplies them is passed in.
            if (dt.Columns.Contains(CommonCol.SerialName)) nlb.SerialName = dr[CommonCol.SerialName].ToString();
            if (dt.Columns.Contains(CommonCol.SerialNo)) nlb.SerialNo = dr[CommonCol.SerialNo].ToString();
            if (dt.Columns.Contains(CommonCol.PartName)) nlb.PARTName = dr[CommonCol.PartName].ToString();
            if (dt.Columns.Contains(CommonCol.PartNo)) nlb.PARTNo = dr[CommonCol.PartNo].ToString();
            if (dt.Columns.Contains(CommonCol.Location)) nlb.Location = dr[CommonCol.Location].ToString();
            if(dt.Columns.Contains(CommonCol.Manufacturer)) nlb.Manufacturer = dr[CommonCol.Manufacturer].ToString();
            if (dt.Columns.Contains(CommonCol.CustomerNo)) nlb.CustomerNo = dr[CommonCol.CustomerNo].ToString();
            if (dt.Columns.Contains(CommonCol.Alias)) nlb.Alias = dr[CommonCol.Alias].ToString();
            if (dt.Columns.Contains(CommonCol.Description)) nlb.Description = dr[CommonCol.Description].ToString();
            if (dt.Columns.Contains(CommonCol.Cost))
            {
                if (dr[CommonCol.Cost].ToString() != string.Empty) nlb.Cost = System.Convert.ToDouble(dr[CommonCol.Cost].ToString());
                
            }
            if (dt.Columns.Contains(CommonCol.SubType)) nlb.SubType = dr[CommonCol.SubType].ToString();
            if (dt.Columns.Contains(CommonCol.ETC)) nlb.ETC = dr[CommonCol.ETC].ToString();
            if (dt.Columns.Contains(CommonCol.Rev)) nlb.Rev = dr[CommonCol.Rev].ToString();
        }

        /// <summary>
        /// DataBase ETC TYpe Value Setting
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="dr"></param>
        /// <param name="netc"></param>
        public static void SetDBData(DataTable dt, DataRow dr, ETCData netc)
        {
            // Only Material, Color, Pin and Cavity are read back. Plate and MaterialCode shown in
            // the builders are not copied into the ETC object.
            if (dt.Columns.Contains(CommonCol.Material))
            {
                netc.Material = dr[CommonCol.Material].ToString();
            }
            if (dt.Columns.Contains(CommonCol.Color))
            {
                netc.Color = dr[CommonCol.Color].ToString();
            }
            if (dt.Columns.Contains(CommonCol.Pin))
            {
                // An empty pin cell leaves PinNum unchanged, and a filled one is converted with
                // Convert.ToInt32.
                if(!string.IsNullOrEmpty(dr[CommonCol.Pin].ToString())) netc.PinNum = System.Convert.ToInt32(dr[CommonCol.Pin]);
            }
            if (dt.Columns.Contains(CommonCol.Cavity))
            {
                // Cavity follows the same rule: an empty cell leaves CavityNum unchanged.
                if (!string.IsNullOrEmpty(dr[CommonCol.Cavity].ToString())) netc.CavityNum = System.Convert.ToInt32(dr[CommonCol.Cavity]);
            }
        }

        /// <summary>
        /// Database PhysicalData Type Value Setting
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <param name="dr">DataRow</param>
        /// <param name="nphy">PhysicalData</param>
        public static void SetDBData(DataTable dt, DataRow dr, PhysicalData nphy)
        {
            // Shared buffer for the three numeric parses below. It is reset before each one.
            double vresult = 0;
            bool vresult1;
            // Convert double
            if (dt.Columns.Contains(CommonCol.CSA))
            {
                vresult = 0;
                // double.TryParse uses the current culture. Example: "1.5" gives 1.5, while an
                // empty or unparsable cell sets CSA to 0 instead of keeping the old value.
                vresult1 = double.TryParse(dr[CommonCol.CSA].ToString(), out vresult);
                if (vresult1) nphy.CSA = vresult;
                else
                    nphy.CSA = 0;
            }
            // Convert string
            if (dt.Columns.Contains(CommonCol.AWG)) nphy.AWG = dr[CommonCol.AWG].ToString();
            
            if (dt.Columns.Contains(CommonCol.Diameter))
            {
                vresult = 0;
                // Diameter follows the same rule as CSA: a failed parse writes 0.
                vresult1 = double.TryParse(dr[CommonCol.Diameter].ToString(), out vresult);
                if (vresult1) nphy.Diameter = vresult;
                else
                    nphy.Diameter = 0;

            }
            if (dt.Columns.Contains(CommonCol.OutsideDiameter))
            {
                vresult = 0;
                // OutsideDiameter is parsed the same way. Strip, MinCSA, MaxCSA and Unit are not
                // read back by this overload.
                vresult1 = double.TryParse(dr[CommonCol.OutsideDiameter].ToString(), out vresult);
                if (vresult1) nphy.OutsideDiameter = vresult;
                else
                    nphy.OutsideDiameter = 0;

            }
        }
    }
}
