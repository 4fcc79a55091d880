/*
 * Caches library parts as DataTables in static fields, so part lookups by id run against memory
 * instead of the database. LoadLatestsAsModule builds the connector table, the wire table and a
 * map of per-category object tables, each keyed on its first column Id, and fills those that are
 * empty; the color map is loaded alongside. Reads go through LstDt, which maps a part type code to
 * one of these tables, and LstDtDr, which finds a row by id and returns the table and row as a
 * pair. CellValue, NumOfCavities and the existence checks read cells and test presence on those
 * pairs.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Network;
using Lemonade;
// using Lemonade.CadSytemInterface.Common.WPF.DocDatabaseWpf; (no file declares this namespace)
using Lemonade.Mathmatics;
using NetDataPkg;
using NetDataPkg.NewLibData;
using Wire = NetDataPkg.NewLibData.Wire; // CircuitDesignPackage.Data also has a Wire (an enum); the library wire is meant here
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace CircuitDesignPresentor
{
    public static class MemCachedPartLib
    {

        #region 局部變量
        /// <summary>
        /// Connector rows keyed by Id; null until InitConnDt runs, and set back to null on refresh.
        /// </summary>
        private static DataTable _dtLstConn;
        /// <summary>
        /// Wire rows keyed by Id and sorted by material after SetLstWires; the field is replaced by
        /// that sorted copy, so an older reference to it goes stale.
        /// </summary>
        private static DataTable _dtLstWire;
        /// <summary>
        /// Object tables keyed by category name such as ETC, Cable or Device, each table with its
        /// own Id key.
        /// </summary>
        private static System.Collections.Generic.Dictionary<string, DataTable> _dtLstObjt;
        #endregion 局部變量

        #region 快取-color
        private static System.Collections.Generic.Dictionary<string, ColorCodeElement> _colorMap;
        public static System.Collections.Generic.Dictionary<string, ColorCodeElement> ColorMap
        {
            get { return _colorMap; }
        }
        /// <summary>
        /// True both when colors were never loaded and when the load returned nothing.
        /// </summary>
        public static bool EmptyColors
        {
            get
            {
                if (ColorMap == null || ColorMap.Count == 0) return true;
                return false;
            }
        }
        #endregion 快取-color

        #region public method
        /// <summary>
        /// Fills only the tables that are still empty, so calling this again without isRefresh
        /// never re-queries or duplicates rows. With isRefresh the tables are dropped first and
        /// rebuilt from the database. Library loads connectors and objects but never wires, so
        /// LstWirePartId needs Logic or Mfg to have loaded first.
        /// </summary>
        public static void LoadLatestsAsModule(string app, bool isRefresh = false)
        {
            //  reset 
            if (app == CommPackage.Apps.Logic.ToString())
            {
                // Refresh drops the tables, so the Init calls below rebuild empty ones and the
                // row-count checks force a reload.
                if (isRefresh)
                {
                    _dtLstConn = null;
                    _dtLstWire = null;
                    _dtLstObjt = null;
                }
                // connector
                InitConnDt();
                if (_dtLstConn.Rows.Count == 0) SetLstConns(_dtLstConn);
                // wire
                InitWireDt();
                if (_dtLstWire.Rows.Count == 0) SetLstWires(_dtLstWire);
                // other object
                
                InitObjtDt();
                // No row-count check here: SetLstAllObjts itself fills only the object tables that
                // are still empty.
                SetLstAllObjts(_dtLstObjt);
            }

            //  reset 
            if (app == CommPackage.Apps.Mfg.ToString())
            {
                if (isRefresh)
                {
                    _dtLstConn = null;
                    _dtLstWire = null;
                    _dtLstObjt = null;
                }
                // connector
                InitConnDt();
                if (_dtLstConn.Rows.Count == 0) SetLstConns(_dtLstConn);
                // wire
                InitWireDt();
                if (_dtLstWire.Rows.Count == 0) SetLstWires(_dtLstWire);
                // other object

                InitObjtDt();
                SetLstAllObjts(_dtLstObjt);


            }
            if (app == CommPackage.Apps.Library.ToString())
            {
                // reset
                if (isRefresh)
                {
                    // The wire table is left alone on refresh here, so a Library refresh keeps
                    // wires loaded by Logic or Mfg.
                    _dtLstConn = null;
                    _dtLstObjt = null;
                }

                InitConnDt();
                if (_dtLstConn.Rows.Count == 0) SetLstConns(_dtLstConn);

                InitObjtDt();
                SetLstAllObjts(_dtLstObjt);
            }

            // An empty color map is treated like a missing one, so it is queried again on each
            // call until it returns entries. This step runs for any app value, even one that
            // matches none of the branches above.
            if (isRefresh) _colorMap = null;
            if (_colorMap == null || _colorMap.Count == 0) SetColors();

            Debug.WriteLine("Load latest libraries...");
        }
        #endregion public method




        #region private method initial
        /// <summary>
        /// The Init methods create a table only when the field is null, so existing rows survive;
        /// each new table gets its columns and an Id primary key.
        /// </summary>
        private static void InitConnDt()
        {
            if (_dtLstConn == null)
            {
                _dtLstConn = new DataTable();
                AddConnectorTblColumns(_dtLstConn);
                SetPrimaryKeys(_dtLstConn);
            }
        }
        private static void InitWireDt()
        {
            if (_dtLstWire == null)
            {
                _dtLstWire = new DataTable();
                AddWireTblColumns(_dtLstWire);
                SetPrimaryKeys(_dtLstWire);
            }
        }
        private static void InitObjtDt()
        {
            if (_dtLstObjt == null)
            {
                _dtLstObjt = new System.Collections.Generic.Dictionary<string, DataTable>();
                AddAllObjectTblColumns(_dtLstObjt);
                SetPrimaryKeys(_dtLstObjt);
            }
        }
        #endregion private method initial

        #region private method setter
        /// <summary>
        /// Column order must match the value order in SetLstConns, since Rows.Add fills columns by
        /// position.
        /// </summary>
        public static void AddConnectorTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));//Id : _id
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(CommonCol.PartNumber, typeof(string));
            dt.Columns.Add(CommonCol.Series, typeof(string));
            dt.Columns.Add(CommonCol.CustomerNumber, typeof(string));
            dt.Columns.Add(CommonCol.Manufacturer, typeof(string));
            dt.Columns.Add(CommonCol.CavityCount, typeof(int));
            dt.Columns.Add(CommonCol.SubType, typeof(string));
            dt.Columns.Add(CommonCol.ContactResisTance, typeof(string));
            dt.Columns.Add(CommonCol.PartDescription, typeof(string));
            dt.Columns.Add(CommonCol.PairPartNumber, typeof(string));
            dt.Columns.Add(CommonCol.Pair, typeof(string));
        }
        /// <summary>
        /// Column order must match the Rows.Add call in SetLstWires; Search holds the combined text
        /// built there.
        /// </summary>
        public static void AddWireTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));//Id : _id
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(CommonCol.PartNumber, typeof(string));
            dt.Columns.Add(CommonCol.InternalNumber, typeof(string));
            dt.Columns.Add(CommonCol.Material, typeof(string));
            dt.Columns.Add(CommonCol.CSA, typeof(string));
            dt.Columns.Add(CommonCol.Color, typeof(string));
            dt.Columns.Add(CommonCol.Abbreviation, typeof(string));
            dt.Columns.Add(CommonCol.ConductorResistance, typeof(string));
            dt.Columns.Add(CommonCol.ContactResisTance, typeof(string));
            dt.Columns.Add(CommonCol.PartDescription, typeof(string));
            dt.Columns.Add("Search", typeof(string));
        }
        /// <summary>
        /// Shared layout for the ETC, Label, Tube, Sleeve, Grommet, Accessory, Tape, Clip and Cable
        /// tables. It returns the same table so the table can be added to the map in one step.
        /// </summary>
        public static DataTable AddObjectTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(CommonCol.PartNumber, typeof(string));
            dt.Columns.Add(CommonCol.CustomerNumber, typeof(string));
            dt.Columns.Add(CommonCol.InternalNumber, typeof(string));
            dt.Columns.Add(CommonCol.Manufacturer, typeof(string));
            dt.Columns.Add(CommonCol.SubType, typeof(string));
            dt.Columns.Add(CommonCol.PartDescription, typeof(string));
            return dt;
        }
        /// <summary>
        /// Device tables add the electrical ratings, with SubType second to match the value order
        /// in SetDeviceDatas.
        /// </summary>
        public static DataTable AddDeviceTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(CommonCol.SubType, typeof(string));
            dt.Columns.Add(CommonCol.PartNumber, typeof(string));
            dt.Columns.Add(CommonCol.CustomerNumber, typeof(string));
            dt.Columns.Add(CommonCol.Manufacturer, typeof(string));
            dt.Columns.Add(CommonCol.ConductorResistance, typeof(string));
            dt.Columns.Add(CommonCol.ContactResisTance, typeof(string));
            dt.Columns.Add(CommonCol.RatedVoltage, typeof(string));
            dt.Columns.Add(CommonCol.AllowableCurrent, typeof(string));
            dt.Columns.Add(CommonCol.Watt, typeof(string));
            dt.Columns.Add(CommonCol.PartDescription, typeof(string));
            return dt;
        }
        /// <summary>
        /// Adds only the categories that are missing, so calling it on a partly filled map keeps
        /// existing tables and rows.
        /// </summary>
        public static void AddAllObjectTblColumns(System.Collections.Generic.Dictionary<string, DataTable> dts)
        {
            if (!dts.ContainsKey(PartType.ETC.ToString()))
            {
                DataTable etc = new DataTable();
                dts.Add(PartType.ETC.ToString(), AddObjectTblColumns(etc));
            }
            if (!dts.ContainsKey(PartType.Label.ToString()))
            {
                DataTable label = new DataTable();
                dts.Add(PartType.Label.ToString(), AddObjectTblColumns(label));
            }
            if (!dts.ContainsKey(PartType.Tube.ToString()))
            {
                DataTable tube = new DataTable();
                dts.Add(PartType.Tube.ToString(), AddObjectTblColumns(tube));
            }
            if (!dts.ContainsKey(PartType.Sleeve.ToString()))
            {
                DataTable sleeve = new DataTable();
                dts.Add(PartType.Sleeve.ToString(), AddObjectTblColumns(sleeve));
            }
            if (!dts.ContainsKey(PartType.Grommet.ToString()))
            {
                DataTable grommet = new DataTable();
                dts.Add(PartType.Grommet.ToString(), AddObjectTblColumns(grommet));
            }
            if (!dts.ContainsKey(PartType.Accessory.ToString()))
            {
                DataTable accessory = new DataTable();
                dts.Add(PartType.Accessory.ToString(), AddObjectTblColumns(accessory));
            }
            if (!dts.ContainsKey(PartType.Tape.ToString()))
            {
                DataTable tape = new DataTable();
                dts.Add(PartType.Tape.ToString(), AddObjectTblColumns(tape));
            }
            if (!dts.ContainsKey(PartType.Clip.ToString()))
            {
                DataTable clip = new DataTable();
                dts.Add(PartType.Clip.ToString(), AddObjectTblColumns(clip));
            }
            // Cable is keyed by the literal "Cable", the same key that SetLstAllObjts and LstDt
            // look up.
            if (!dts.ContainsKey("Cable"))
            {
                DataTable cable = new DataTable();
                dts.Add("Cable", AddObjectTblColumns(cable));
            }
            if (!dts.ContainsKey(PartType.Device.ToString()))
            {
                DataTable device = new DataTable();
                dts.Add("Device", AddDeviceTblColumns(device));
            }
        }
        /// <summary>
        /// A null map is skipped; each table gets its first column as key.
        /// </summary>
        public static void SetPrimaryKeys(System.Collections.Generic.Dictionary<string, DataTable> dts)
        {
            if (dts == null) return;
            if (dts.Values == null) return;
            foreach (DataTable dt in dts.Values)
            {
                SetPrimaryKeys(dt);
            }
        }
        public static void SetPrimaryKeys(DataTable dt)
        {
            if (dt == null) return;
            // An existing key is kept, so calling this twice does not replace it.
            if (dt.PrimaryKey != null && dt.PrimaryKey.Length > 0) return;

            // Every table built in this class has Id first, so Id becomes the key that Rows.Find
            // searches; adding a row whose Id is already present throws.
            dt.PrimaryKey = new DataColumn[] { dt.Columns[0] };
        }
        /// <summary>
        /// Reads every connector from the SymbolGraphicEditor database into dt, one row each. It
        /// appends, so callers pass an empty table.
        /// </summary>
        public static void SetLstConns(DataTable dt)
        {
            if (dt == null)
                return;
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolGraphicEditor.ToString());
            var data = NetObjGetter.FindDocuments<Connector>(dbName, CollectionNames.Connector);
            
            if (data == null || data.Count == 0) return;
            var values = data.Values;
            foreach (Connector connector in values)
            {
                var obj = connector;
         
                // A connector counts as obsolete only when Status is exactly "Obsolete", compared
                // case-sensitively.
                var isObsolete = obj.Status.Equals("Obsolete");

                string PairPartNumber = "";
                // Pair holds the dictionary key of the mating connector. Its part number is looked
                // up in the same result and stays empty when the pair is blank or not found.
                if (obj.Pair != null && obj.Pair != "") {
                    if(data.ContainsKey(obj.Pair))
                    {
                        PairPartNumber = data[obj.Pair].PartNumber;
                    }
                }
                // By position, Gender fills SubType and UnitResistance fills the
                // contact-resistance column.
                dt.Rows.Add(obj.Id, isObsolete, obj.PartNumber, obj.Series, obj.CustomerNumber, obj.Manufacturer, obj.NumberOfCavities, obj.Gender, obj.UnitResistance,
                    obj.Description, PairPartNumber, obj.Pair);
            }
        }
        /// <summary>
        /// Builds wire rows from the Library database, then replaces _dtLstWire with a copy sorted
        /// by material, even when dt is a different table.
        /// </summary>
        public static void SetLstWires(DataTable dt)
        {
            if (dt == null)
                return;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Library.ToString());
            var data = NetObjGetter.FindDocuments<Wire>(dbName, CollectionNames.Wire);
            if (data == null || data.Count == 0) return;
            var values = data.Values;
            foreach (Wire wire in values)
            {
                var isObsolete = wire.Status.Equals("Obsolete");
                var mat = wire.Material;
                // Both the Color and Abbreviation columns get the color abbreviation.
                var abb = wire.Color.Abbreviation;
                var col = wire.Color.Abbreviation;
                var csa = wire.CrossSectionArea;
                var awg = wire.AmericanWireGage;
                // Wires with no material, or with neither a positive cross-section nor an AWG
                // value, get no row.
                if (string.IsNullOrEmpty(mat)) continue;
                if (csa <= 0 && string.IsNullOrEmpty(awg)) continue;
                

                // The CSA column prefers the AWG text and falls back to the area: AWG "20" gives
                // "20", while AWG "" or "0" with area 0.5 gives "0.5".
                var csaStr = awg;
                if (string.IsNullOrEmpty(awg) || awg == "0") csaStr = csa.ToString();

                // For example, material "CU", size "0.5" and abbreviation "R" give the search text
                // "CU 0.5 R".
                var search = mat + " " + csaStr + " " + abb;

                dt.Rows.Add(wire.Id, isObsolete, wire.PartNumber, wire.InternalNumber, mat, csaStr, abb, col, wire.UnitResistance, wire.ContactResistance, wire.Description, search);
            }
            // CopyToDataTable throws on an empty sequence, hence the count check; with no rows,
            // the original table stays in place.
            if (dt.AsEnumerable().Count() != 0)
            {
                _dtLstWire = dt.AsEnumerable().OrderBy((t) => t.Field<string>(CommonCol.Material)).CopyToDataTable();
                // The copy is keyed on Id again so that lookups by id keep working.
                SetPrimaryKeys(_dtLstWire);
            }

        }
        /// <summary>
        /// Only ETC, Device and Cable are loaded; the other category tables stay empty here. Each
        /// one is queried only while its table has no rows.
        /// </summary>
        public static void SetLstAllObjts(System.Collections.Generic.Dictionary<string, DataTable> dtMap)
        {
            if (dtMap == null) return;

            if (dtMap.ContainsKey("ETC"))
            {
                if (dtMap["ETC"].Rows.Count == 0)
                {
                    var etcMap = NetObjGetter.GetETCMapThatWantToBringByType("ETC");
                    SetEtcDatas(dtMap["ETC"], etcMap);
                }
            }
            if (dtMap.ContainsKey("Device"))
            {
                if (dtMap["Device"].Rows.Count == 0)
                {
                    var deviceMap = NetObjGetter.GetDeviceMapThatWantToBringByType("Device");
                    SetDeviceDatas(dtMap["Device"], deviceMap);
                }
            }
            if (dtMap.ContainsKey("Cable"))
            {
                if (dtMap["Cable"].Rows.Count == 0)
                {
                    var cableMap = NetObjGetter.GetCableMapThatWantToBringByType();
                    SetCableDatas(dtMap["Cable"], cableMap);
                }
            }
        }
        /// <summary>
        /// Appends one row per non-null value; a null or empty map adds nothing. The part's Type
        /// goes into SubType.
        /// </summary>
        public static void SetEtcDatas(DataTable dt, System.Collections.Generic.Dictionary<string, ETC> lis)
        {
            if (lis == null) return;
            if (lis.Count == 0) return;
            foreach (var pair in lis)
            {
                if (pair.Value == null)
                {
                    continue;
                }

                ETC item = pair.Value;
                dt.Rows.Add(item.Id, item.PartNumber, item.CustomerNumber, item.InternalNumber, item.Manufacturer, item.Type, item.Description);
            }
        }
        /// <summary>
        /// Same null rules as SetEtcDatas, with values in the Device column order.
        /// </summary>
        public static void SetDeviceDatas(DataTable dt, System.Collections.Generic.Dictionary<string, Device> lis)
        {
            if (lis == null) return;
            if (lis.Count == 0) return;
            foreach (var pair in lis)
            {
                if (pair.Value == null)
                {
                    continue;
                }

                Device item = pair.Value;
                dt.Rows.Add(item.Id, item.Type, item.PartNumber, item.CustomerNumber, item.Manufacturer, item.UnitResistance, item.ContactResistance, item.RatedVoltage, item.AllowableCurrent, item.Watt, item.Description);
            }
        }
        /// <summary>
        /// Same layout and rules as SetEtcDatas, for cables.
        /// </summary>
        public static void SetCableDatas(DataTable dt, System.Collections.Generic.Dictionary<string, Cable> lis)
        {
            if (lis == null) return;
            if (lis.Count == 0) return;
            foreach (var pair in lis)
            {
                if (pair.Value == null)
                {
                    continue;
                }

                Cable item = pair.Value;
                dt.Rows.Add(item.Id, item.PartNumber, item.CustomerNumber, item.InternalNumber, item.Manufacturer, item.Type, item.Description);
            }
        }
        /// <summary>
        /// Replaces the whole color map with the fetched result.
        /// </summary>
        public static void SetColors()
        {
            _colorMap = NetObjGetter.GetColorCodeElementMap("Abbreviation");
        }
        #endregion private method setter

        #region 方便存取 快取資料表 (return dt or dtr or dtdr)
        /// <summary>
        /// Maps a part type code to its cached table. Connector and Pinout go to the connector
        /// table, Wire to the wire table, and Cable and CableWithoutWire to Cable. Electronic, IC
        /// and any code strictly between Electronic and Connector go to Device, and every other
        /// code goes to ETC. Null means the table or the map is not loaded yet.
        /// </summary>
        public static DataTable LstDt(int type)
        {
            if (type == (int)PartType.Connector || type == (int)PartType.Pinout)
            {
                return _dtLstConn;
            }
            else if (type == (int)PartType.Wire)
            {
                return _dtLstWire;
            }
            else if (type == (int)PartType.Cable || type == (int)PartType.CableWithoutWire)
            {
                if (_dtLstObjt == null) return null;
                if (_dtLstObjt.ContainsKey("Cable")) return _dtLstObjt["Cable"];
                return null;
            }
            else if (type == (int)PartType.Electronic || type == (int)PartType.IC)
            {
                if (_dtLstObjt == null) return null;
                if (_dtLstObjt.ContainsKey("Device")) return _dtLstObjt["Device"];
                return null;
            }
            else if (type > (int)PartType.Electronic && type < (int)PartType.Connector)
            {
                if (_dtLstObjt == null) return null;
                if (_dtLstObjt.ContainsKey("Device")) return _dtLstObjt["Device"];
                return null;
            }
            
            if (_dtLstObjt == null) return null;
            if (_dtLstObjt.ContainsKey("ETC")) return _dtLstObjt["ETC"];
            return null;
        }
        /// <summary>
        /// return Lemonade.Pair (firstitem = table, seconditem = dataRow)
        /// </summary>
        /// <param name="libraryId"></param>
        /// <returns></returns>
        public static Pair<DataTable, DataRow> LstDtDr(string libraryId)
        {
            // Tries each type in order and returns the first pair whose row is found. Types that
            // share a table, such as Connector and Pinout, repeat the same lookup.
            if (string.IsNullOrEmpty(libraryId)) return null;
            System.Collections.Generic.List<int> types = new System.Collections.Generic.List<int>();
            types.Add((int)PartType.Connector);
            types.Add((int)PartType.Pinout);
            types.Add((int)PartType.Wire);
            types.Add((int)PartType.IC);
            // In the CADMATE module more types are tried; each one searches whichever table
            // LstDt's rules give its code.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.CADMATE.ToString())
            {
                types.Add((int)PartType.Cable_MD_Original);
                types.Add((int)PartType.Cable_MD);
                types.Add((int)PartType.Cable_WD);
                types.Add((int)PartType.ICTransparent);
                types.Add((int)PartType.Clip_MD);
                types.Add((int)PartType.Tape_MD);
                types.Add((int)PartType.Clip_WD);
                types.Add((int)PartType.Tape_WD);
                types.Add((int)PartType.CrimpFamily);
                types.Add((int)PartType.Seal);
            }

            foreach (int type in types)
            {

                var tempTarget = LstDtDr(libraryId, type);
                if (Exists(tempTarget)) return tempTarget;
            }
            return null;
        }
        /// <summary>
        /// return Lemonade.Pair (firstitem = table, seconditem = dataRow)
        /// </summary>
        /// <param name="libraryId"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static Pair<DataTable, DataRow> LstDtDr(string libraryId, int type)
        {
            DataTable dt = LstDt(type);
            if (dt == null) return null;
            // Rows.Find searches the Id primary key set in SetPrimaryKeys.
            DataRow dr = dt.Rows.Find(libraryId);
            // The returned pair is not null even when no row matches; its row is then null, so
            // test it with Exists.
            return new Pair<DataTable, DataRow>(dt, dr);
        }
        /// <summary>
        /// Returns the Id of the first wire row whose material, CSA text and color abbreviation all
        /// equal the arguments, in the table's material-sorted order. It returns an empty string
        /// when any argument is empty or nothing matches.
        /// </summary>
        public static string LstWirePartId(string wireMat, string wireCsaStr, string wireCol)
        {
            if (string.IsNullOrEmpty(wireMat)) return string.Empty;
            if (string.IsNullOrEmpty(wireCsaStr)) return string.Empty;
            if (string.IsNullOrEmpty(wireCol)) return string.Empty;
            string ret = string.Empty;
            foreach (DataRow fliter in _dtLstWire.AsEnumerable())
            {
                string m = fliter.Field<string>(CommonCol.Material);
                // The comparison is on exact text, so "0.5" does not match "0.50".
                string s = fliter.Field<string>(CommonCol.CSA);
                string c = fliter.Field<string>(CommonCol.Color);
                if (m == wireMat && s == wireCsaStr && c == wireCol)
                {
                    ret = fliter.Field<string>("Id");
                    break;
                }
            }
            return ret;
        }
        #endregion 方便存取 快取資料表 (return dt or dtr or dtdr)

        #region 方便存取 資料
        /// <summary>
        /// Pair form of CellValue; a null pair gives default(T).
        /// </summary>
        public static T CellValue<T>(Pair<DataTable, DataRow> dtdr, string columnKey)
        {
            if (dtdr == null) return default(T);
            return CellValue<T>(dtdr.FirstItem, dtdr.SecondItem, columnKey);
        }

        /// <summary>
        /// Looks up the column by name and reads by index; a missing table, row, name or column
        /// gives default(T) instead of an error.
        /// </summary>
        public static T CellValue<T>(DataTable dt, DataRow dr, string columnKey)
        {
            if (dt == null || dr == null || string.IsNullOrEmpty(columnKey)) return default(T);
            var columnIdex = dt.Columns.IndexOf(columnKey);
            if (columnIdex < 0) return default(T);
            return dr.Field<T>(columnIdex);
        }
        /// <summary>
        /// return: number of cavities of the part in dtdr
        /// return -1 if any thing went wrong ^_^;
        /// </summary>
        /// <param name="dtdr"></param>
        /// <returns></returns>
        public static int NumOfCavities(Pair<DataTable, DataRow> dtdr)
        {
            // Returns -1 only when the row is missing. A row from a table without CavityCount,
            // such as the wire table, returns 0 from CellValue's default.
            int ret = -1;
            if (!Exists(dtdr)) return ret;
            ret = CellValue<int>(dtdr, CommonCol.CavityCount);
            return ret;
        }
        #endregion 方便存取 資料

        #region 存在檢查
        /// <summary>
        /// A table that exists but has no rows counts as missing.
        /// </summary>
        public static bool ExistLst(int type)
        {
            DataTable dt = LstDt(type);
            if (dt == null || dt.Rows.Count == 0) return false;
            return true;
        }
        public static bool ExistLst(string id, int type)
        {
            Pair<DataTable, DataRow> temp = LstDtDr(id, type);
            if (temp == null) return false;
            return Exists(temp);
        }
        /// <summary>
        /// A pair needs both table and row, which is how the not-found result of LstDtDr is told
        /// apart.
        /// </summary>
        public static bool Exists(Pair<DataTable, DataRow> dtdr)
        {
            if (dtdr == null) return false;
            if (dtdr.FirstItem != null && dtdr.SecondItem != null) return true;
            return false;
        }
        #endregion 存在檢查
    }
}
