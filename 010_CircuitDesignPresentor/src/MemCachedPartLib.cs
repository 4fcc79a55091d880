/*
 * Keeps in-memory DataTable caches of part-library records so callers can find a part row by its
 * library id. There are two sets of tables: the "latest" tables hold each part's current record,
 * and the "revised" tables are filled one row at a time from a part's revision history. The Load
 * methods create empty tables through the Init methods and then fill them from DBCommand. DtDr and
 * LstDtDr choose between the two sets by comparing a stored revision with the one asked for. All
 * tables are static and shared, and Rows.Find relies on the Id key column that SetPrimaryKeys adds
 * when a table is created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Diagnostics;

using DevExpress.Mvvm;
using NetDataPkg;
using CommPackage;
using Lib = CircuitDesignPackage.Data;
using LI = NetDataPkg.LibBaseData.LibraryBasis;
using TypeUtil = CircuitDesignPackage.TypeUtil;
using AccessConfigService;
using NetDataPkg.LibBaseData;
using Lemonade;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper.Library;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// Static cache shared by every caller; the latest tables are rebuilt by the Load methods,
    /// while the revised tables persist and only grow.
    /// </summary>
    public static class MemCachedPartLib
    {
        #region Datatable ware house
        /// <summary>
        /// Revised-table fields are created lazily by the Init methods and are never cleared here,
        /// so rows added by RevDtDr stay for the life of the process.
        /// </summary>
        private static DataTable _dtRevConn;
        private static DataTable _dtRevWire;
        /// <summary>
        /// Keyed by part-type name such as "Clip" or "Tube", one table per name, each with the
        /// AddObjectTblColumns layout.
        /// </summary>
        private static Dictionary<string, DataTable> _dtRevObjt;
        /// <summary>
        /// Built with the AddGeneralTblColumns layout; RevDt never returns this table.
        /// </summary>
        private static DataTable _dtRevGen;

        /// <summary>
        /// Latest-table fields are set to null by LoadLatests, or by LoadLatestsAsModule when asked
        /// to refresh, and then re-created empty before they are filled.
        /// </summary>
        private static DataTable _dtLstConn;
        private static DataTable _dtLstWire;
        private static Dictionary<string, DataTable> _dtLstObjt;
        #endregion

        #region Color map of database
        /// <summary>
        /// Filled by SetColors and replaced as a whole, never merged.
        /// </summary>
        private static Dictionary<string, ColorCodeElement> _colorMap;
        public static Dictionary<string, ColorCodeElement> ColorMap { get { return _colorMap; } }
        /// <summary>
        /// True while colors have not been loaded or the lookup returned an empty map, so callers
        /// can tell when SetColors is still needed.
        /// </summary>
        public static bool EmptyColors
        {
            get
            {
                if (ColorMap == null || ColorMap.Count == 0)
                    return true;
                else
                    return false;
            }
        }
        #endregion

        #region Latest library datatables
        /// <summary>
        /// Maps an entity type to its latest table: CONNECTOR and -8000 share the connector table,
        /// WIRE uses the wire table, and every other type is turned into a part-type key for the
        /// object dictionary. Returns null when the table or the key is absent; it never creates a
        /// table.
        /// </summary>
        public static DataTable LstDt(int type)
        {
            if (type == (int)EntityType.CONNECTOR || type == -8000)
            {
                return _dtLstConn;
            }
            else if (type == (int)EntityType.WIRE)
            {
                return _dtLstWire;
            }
            else
            {
                string ptype = TypeUtil.GetPartTypeFromEntityType((EntityType)type);
                if (_dtLstObjt == null)
                    return null;
                return _dtLstObjt.ContainsKey(ptype) ? _dtLstObjt[ptype] : null;
            }
        }
        #endregion

        #region Revised library datatables
        /// <summary>
        /// Creates any missing tables before the lookup, so the connector and wire results are
        /// never null.
        /// </summary>
        public static DataTable RevDt(int type)
        {
            InitConnDt();
            InitWireDt();
            InitObjtDt();
            InitGenDt();

            if (type == (int)EntityType.CONNECTOR || type == -8000)
            {
                return _dtRevConn;
            }
            else if (type == (int)EntityType.WIRE)
            {
                return _dtRevWire;
            }
            else
            {
                // Unlike LstDt, this indexes the dictionary directly, so a part type with no
                // object table raises KeyNotFoundException instead of returning null.
                string ptype = TypeUtil.GetPartTypeFromEntityType((EntityType)type);
                return _dtRevObjt[ptype];
            }
        }
        #endregion

        #region Latest libraries - Load function
        /// <summary>
        /// Full reload: dropping the references first means the Init calls build new empty tables,
        /// and each setter then fills them from the database.
        /// </summary>
        public static void LoadLatests()
        {
            _dtLstConn = null;
            _dtLstWire = null;
            _dtLstObjt = null;
            _colorMap = null;

            InitConnDt();
            InitWireDt();
            InitObjtDt();

            SetLstConns(_dtLstConn);
            SetLstWires(_dtLstWire);
            SetLstAllObjts(_dtLstObjt);
            SetColors();
            Debug.WriteLine("Load latest libraries...");
        }

        /// <summary>
        /// Reloads only the tables a module uses. Connector and wire tables are filled only while
        /// they are empty, so repeated calls without isRefresh keep the rows they already have. The
        /// Backup module never touches the wire table. The color map is reloaded on refresh or
        /// whenever it is empty.
        /// </summary>
        public static void LoadLatestsAsModule(string app, bool isRefresh = false)
        {
            if (app == Apps.Library.ToString())
            {
                if (isRefresh)
                {
                    _dtLstConn = null;
                    _dtLstWire = null;
                    _dtLstObjt = null;
                }
                InitConnDt();
                // Init runs first because SetLstConns returns at once on a null table and
                // Rows.Count would fail on null.
                if (_dtLstConn.Rows.Count == 0) SetLstConns(_dtLstConn);
                InitWireDt();
                if (_dtLstWire.Rows.Count == 0) SetLstWires(_dtLstWire);
                InitObjtDt();
                // SetLstAllObjts fills only object tables that are empty, so it can be called
                // every time.
                SetLstAllObjts(_dtLstObjt);
            }
            if (app == Apps.Harness.ToString())
            {
                if (isRefresh)
                {
                    _dtLstConn = null;
                    _dtLstWire = null;
                    _dtLstObjt = null;
                }
                InitConnDt();
                if (_dtLstConn.Rows.Count == 0) SetLstConns(_dtLstConn);
                InitWireDt();
                if (_dtLstWire.Rows.Count == 0) SetLstWires(_dtLstWire);
                InitObjtDt();
                SetLstAllObjts(_dtLstObjt);
            }
            if (app == Apps.Backup.ToString())
            {
                if (isRefresh)
                {
                    _dtLstConn = null;
                    _dtLstObjt = null;
                }
                InitConnDt();
                if (_dtLstConn.Rows.Count == 0) SetLstConns(_dtLstConn);
                InitObjtDt();
                SetLstAllObjts(_dtLstObjt);
            }

            // end of module cases..
            if (isRefresh) _colorMap = null;
            if (_colorMap == null || _colorMap.Count == 0) SetColors();

            Debug.WriteLine("Load latest libraries...");
        }

        /// <summary>
        /// Adds housing rows, using the ETC data that matches each housing id, and then adds
        /// ring-terminal rows. If the housing ETC data or the housing list is missing or empty, the
        /// method returns before any terminals are added.
        /// </summary>
        public static void SetLstConns(DataTable dt)
        {
            if (dt == null)
                return;

            // 1. Housing
            var dic = DBCommand.GetETCDatas("Housing");
            if (dic == null) return;
            var libs = DBCommand.GetBaseDatas("Housing", string.Empty);
            if (libs == null || libs.Count == 0) return;
            foreach (var lib in libs)
            {
                // With housing=true and ringTml=false, a housing row is kept only if it has ETC
                // data and a cavity count other than zero.
                AddConnectorTblRow(dt, lib, dic, true, false);
            }
            // 2. Terminal and Ring tml
            Dictionary<string, int> libRingTml = new Dictionary<string, int>();
            // Used only as a set of accepted terminal subtypes; its single entry is RingTerminal,
            // and the int value is never read.
            libRingTml.Add(Lib.TerminalType.RingTerminal.ToString(), 0);
            libs = DBCommand.GetBaseDatas("Terminal");
            if (libs != null)
            {
                foreach (var lib in libs)
                {
                    if (!libRingTml.ContainsKey(lib.SubType)) continue;
                    // ringTml=true lets a terminal through even without ETC data, in which case
                    // its cavity count defaults to 1.
                    AddConnectorTblRow(dt, lib, dic, true, true);
                }
            }
        }
        
        /// <summary>
        /// 리스트 와이어 데이틀 세팅
        /// </summary>
        /// <param name="dt"></param>
        public static void SetLstWires(DataTable dt)
        {
            if (dt == null)
                return;
                        
            // Rows are added to the cached _dtLstWire table; the dt argument is only checked for
            // null.
            var lbis = DBCommand.GetLibraryPartialInfosByType("Wire", Apps.Circuit);
            if (lbis == null || lbis.Count == 0)
                return;

            DataTable newTbl = _dtLstWire;

            foreach (var lib in lbis.Values)
            {
                if (lib == null) continue;
                if (lib.LibBase == null) continue; // MUST HAVE THIS INFORMATION!!!
                if (lib.EtcData == null) continue; // MUST HAVE THIS INFORMATION!!!
                if (lib.PhysicalData == null) continue; // MUST HAVE THIS INFORMATION!!!

                var id = lib.LibBase.Id;
                var obsolate = lib.LibBase.Obsolete;
                var partNo = lib.LibBase.PARTNo;
                var material = lib.EtcData.Material;
                var color = lib.EtcData.Color;
                var csa = lib.PhysicalData.CSA;
                var awgStr = lib.PhysicalData.AWG;
                var description = lib.LibBase.Description;
                var rev = lib.LibBase.Rev;

                if (string.IsNullOrEmpty(id)) continue;
                if (string.IsNullOrEmpty(partNo)) continue; // MUST HAVE
                if (string.IsNullOrEmpty(material)) continue; // MUST HAVE
                // A record needs either a positive CSA or an AWG string; having both missing skips
                // it.
                if (csa <= 0 && string.IsNullOrEmpty(awgStr)) continue; // MUST HAVE
                if (string.IsNullOrEmpty(color)) continue; // MUST HAVE

                var awg = awgStr;
                // The value stored in the CSA column comes from AWG when that text is present and
                // not "0", and from CSA otherwise. For example, AWG "" with CSA 0.5 gives "0.5",
                // while AWG "20" gives "20".
                if (string.IsNullOrEmpty(awgStr)||awgStr == "0")
                    awg = csa.ToString();
                else
                    awg = awgStr;

                // The search text always uses the CSA number, even when AWG fills the display
                // column. For example, material "PVC", CSA 0.5 and color "RED" give "PVC 0.5 RED".
                var search = material + " " + csa + " " + color;

                // Values follow the AddWireTblColumns order. Because Id is the primary key, a
                // duplicate id raises ConstraintException.
                newTbl.Rows.Add(
                    id, obsolate, partNo, material, awg, color, description, rev, search);
            }
            if (newTbl.AsEnumerable().Count() != 0)
            {
                // Sorting by material produces a new table through CopyToDataTable, and that new
                // table replaces the cached reference.
                newTbl = newTbl.AsEnumerable()
                   .OrderBy(t => t.Field<string>(Lib.CommonCol.Material))
                   .CopyToDataTable();
                _dtLstWire = newTbl;
                // Makes sure Rows.Find by Id works on the replacement table; SetPrimaryKeys does
                // nothing if a key is already present.
                SetPrimaryKeys(_dtLstWire);
            }
        }

        /// <summary>
        /// For each of the eleven known part-type keys, the table is loaded from the database only
        /// when it exists in the map and has no rows. Keys that are not in the map are skipped
        /// rather than created.
        /// </summary>
        public static void SetLstAllObjts(Dictionary<string, DataTable> dtMap)
        {
            if (dtMap == null) return;
            if (dtMap.ContainsKey("Clip"))
            {
                if (dtMap["Clip"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Clip", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Clip"], dic);
                }
            }
            if (dtMap.ContainsKey("Jig"))
            {
                if (dtMap["Jig"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Jig", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Jig"], dic);
                }
            }
            if (dtMap.ContainsKey("Terminal"))
            {
                if (dtMap["Terminal"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Terminal", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Terminal"], dic);
                }
            }
            if (dtMap.ContainsKey("Joint"))
            {
                if (dtMap["Joint"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Joint", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Joint"], dic);
                }
            }
            if (dtMap.ContainsKey("Tube"))
            {
                if (dtMap["Tube"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Tube", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Tube"], dic);
                }
            }
            if (dtMap.ContainsKey("Exterior"))
            {
                if (dtMap["Exterior"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Exterior", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Exterior"], dic);
                }
            }
            if (dtMap.ContainsKey("Tape"))
            {
                if (dtMap["Tape"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Tape", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Tape"], dic);
                }
            }
            if (dtMap.ContainsKey("ETC"))
            {
                if (dtMap["ETC"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("ETC", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["ETC"], dic);
                }
            }
            if (dtMap.ContainsKey("Cable"))
            {
                if (dtMap["Cable"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Cable", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Cable"], dic);
                }
            }
            if (dtMap.ContainsKey("Seal"))
            {
                if (dtMap["Seal"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Seal", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Seal"], dic);
                }
            }
            if (dtMap.ContainsKey("Element"))
            {
                if (dtMap["Element"].Rows.Count == 0)
                {
                    var dic = DBCommand.GetLibraryInfosThatWantToBringByType("Element", true, false, false, false, Apps.Circuit);
                    SetObjtDatas(dtMap["Element"], dic);
                }
            }
        }

        /// <summary>
        /// Adds one object row per library entry and skips entries that have no LibBase. The values
        /// follow the AddObjectTblColumns order, with SubType in sixth place.
        /// </summary>
        public static void SetObjtDatas(DataTable dt, Dictionary<string, Lib.LibraryInfo> lis)
        {
            if (lis == null) return;
            if (lis.Count == 0) return;

            LibraryBasis lib;
            foreach (var linfo in lis)
            {
                if (linfo.Value == null)
                    continue;
                if (linfo.Value.LibBase == null)
                    continue;

                // Get library information
                lib = linfo.Value.LibBase;
                // Add row
                dt.Rows.Add(
                    lib.Id, lib.SerialNo, lib.PARTNo, lib.CustomerNo,
                    lib.Manufacturer, lib.SubType, lib.Description, lib.Rev);
            }
        }

        /// <summary>
        /// Replaces the cached color map with the one that DBCommand returns for the "Abbreviation"
        /// argument; a null result makes EmptyColors true.
        /// </summary>
        public static void SetColors()
        {
            _colorMap = DBCommand.GetColorMap("Abbreviation");
        }
        #endregion

        #region Get library part
        /// <summary>
        /// A null pack gives a pair of nulls rather than null; Exists treats both as not found.
        /// </summary>
        public static Pair<DataTable, DataRow> DtDr(EntityPack ep)
        {
            if (ep == null)
                return new Pair<DataTable, DataRow>(null, null);
            return DtDr(ep.LibraryId, ep.UsedRevisionNumber, ep.Type);
        }
        /// <summary>
        /// Unlike the other overloads, this one does not check ep for null. diffRev forces the
        /// revised lookup, and otherwise only the latest table is searched.
        /// </summary>
        public static Pair<DataTable, DataRow> DtDr(EntityPack ep, bool diffRev)
        {
            if (diffRev)
                return RevDtDr(ep.LibraryId, ep.UsedRevisionNumber, ep.Type);
            return LstDtDr(ep.LibraryId, ep.Type);
        }

        /// <summary>
        /// Resolution order: if the part is not in the latest table, the revision history is used.
        /// A negative revision accepts whatever is latest. Otherwise the latest row is returned
        /// only when its Rev text equals the requested number, and a mismatch falls back to
        /// RevDtDr.
        /// </summary>
        public static Pair<DataTable, DataRow> DtDr(string id, int revision, int type)
        {
            if (string.IsNullOrEmpty(id)) return null;

            // Get latest library.
            var dtdr = LstDtDr(id, type);
            if (!Exists(dtdr))
            {
                // Check whether there is a part in the past.
                dtdr = RevDtDr(id, revision, type);
                return dtdr;
            }
            else
            {
                // A negative revision means any revision will do, so the Rev comparison is
                // skipped.
                if (revision < 0) return dtdr;
                
                DataTable dt = dtdr.FirstItem;
                DataRow dr = dtdr.SecondItem;
                var rev = CellValue<string>(dtdr, Lib.CommonCol.Rev);
                // A latest row whose Rev is empty cannot be matched, so the method returns null
                // instead of looking in the history.
                if (string.IsNullOrEmpty(rev))
                    return null;

                // The comparison is ordinal on text. For example, Rev "3" with revision 3 returns
                // the latest row, while Rev "2" with revision 3 goes to RevDtDr.
                if (rev.Equals(revision.ToString()))
                {
                    // it is the data that we needed.
                    return dtdr;
                }
                else
                {
                    // different rev, get rev from database
                    Pair<DataTable, DataRow> tpdr = RevDtDr(id, revision, type);
                    return tpdr;
                }
            }
        }

        /// <summary>
        /// Same as the matching overload without the flag, but it reports whether the part was
        /// missing from the latest tables.
        /// </summary>
        public static Pair<DataTable, DataRow> DtDr(EntityPack ep, ref bool deleted)
        {
            if (ep == null)
                return new Pair<DataTable, DataRow>(null, null);
            return DtDr(ep.LibraryId, ep.UsedRevisionNumber, ep.Type, ref deleted);
        }

        public static Pair<DataTable, DataRow> DtDr(string id, int revision, int type, ref bool deleted)
        {
            if (string.IsNullOrEmpty(id)) return null;

            // Get latest library.
            var dtdr = LstDtDr(id, type);
            if (!Exists(dtdr))
            {
                // The flag is only ever set to true here and is never reset, so the caller must
                // set it to false before the call.
                deleted = true;
                // Check whether there is a part in the past.
                dtdr = RevDtDr(id, revision, type);
                return dtdr;
            }
            else
            {
                if (revision < 0) return dtdr;

                DataTable dt = dtdr.FirstItem;
                DataRow dr = dtdr.SecondItem;
                var rev = CellValue<string>(dtdr, Lib.CommonCol.Rev);
                if (string.IsNullOrEmpty(rev))
                    return null;

                if (rev.Equals(revision.ToString()))
                {
                    // it is the data that we needed.
                    return dtdr;
                }
                else
                {
                    // different rev, get rev from database
                    Pair<DataTable, DataRow> tpdr = RevDtDr(id, revision, type);
                    return tpdr;
                }
            }
        }

        /// <summary>
        /// Searches the latest tables type by type in list order and returns the first row found.
        /// Types with no table, or whose part-type key is not in the object map, return null from
        /// LstDtDr and are passed over.
        /// </summary>
        public static Pair<DataTable, DataRow> LstDtDr(string libraryId)
        {
            if (string.IsNullOrEmpty(libraryId))
                return null;

            var lis = new List<int>();
            lis.Add((int)EntityType.CONNECTOR); // connector (housing/terminal/ring terminal)
            lis.Add(-8000); // backup housing
            lis.Add((int)EntityType.WIRE); // wire
            lis.Add(2001); // group entity
            // The extra entity types are searched only when the active module is Harness.
            if (AccessConfiguration.ActiveModule == Apps.Harness.ToString())
            {
                lis.Add(-7998); // text 
                lis.Add(-7997); // element 
                lis.Add(-7996); // seal 
                lis.Add(-7999); // tube
                lis.Add(-9000); // lable
                lis.Add(-9991); // band
                lis.Add(-8998);    // Individual sleeve
                lis.Add(-8999);    // Branch
                lis.Add(-8997);    // Bundle sleeve
                lis.Add(-8996);    // Attachment
            }
            

            foreach(var type in lis)
            {
                var dtdr = LstDtDr(libraryId, type);
                if (Exists(dtdr))
                    return dtdr;
            }
            return null;
        }

        /// <summary>
        /// The returned pair may hold a table with a null row when the id is not there, so check it
        /// with Exists. Rows.Find relies on the Id primary key that the Init methods set.
        /// </summary>
        public static Pair<DataTable, DataRow> LstDtDr(string libraryId, int type)
        {
            DataTable dt = LstDt(type);
            if (dt == null)
                return null;
            DataRow dr = dt.Rows.Find(libraryId);
            return new Pair<DataTable, DataRow>(dt, dr);
        }

        /// <summary>
        /// True only when the type's latest table exists and has at least one row.
        /// </summary>
        public static bool ExistLst(int type)
        {
            var dt = LstDt(type);
            if (dt == null || dt.Rows.Count == 0)
                return false;
            return true;
        }

        public static bool ExistLst(string id, int type)
        {
            var dtdr = LstDtDr(id, type);
            if (dtdr == null) return false;
            return Exists(dtdr);
        }

        /// <summary>
        /// A lookup counts as found only when both the table and the row are present.
        /// </summary>
        public static bool Exists(Pair<DataTable, DataRow> dtdr)
        {
            if (dtdr == null)
                return false;
            if (dtdr.FirstItem != null && dtdr.SecondItem != null)
                return true;
            return false;
        }

        /// <summary>
        /// Loads the history record for one library id, gets the backup id for the requested
        /// revision, and looks that backup id up in the revised table for the type. A row that is
        /// missing is fetched from the database and added, so later calls find it in the cache.
        /// </summary>
        public static Pair<DataTable, DataRow> RevDtDr(string id, int revision, int type)
        {
            InitConnDt();
            InitWireDt();
            InitObjtDt();
            InitGenDt();

            List<string> ids = new List<string>() { id };
            var revs = DBCommand.GetRevisionDatasByIds(ids);
            if (revs == null || revs.Count == 0)
                return null;
            
            // Only the first revision record is used, which matches the single id passed in.
            Revision rev = revs[0];
            History history = rev.GetHistory(revision);
            if (history == null) return null;
            string backupId = history.BackupId;

            // 1. Get the datatable
            DataTable dt = RevDt(type);
            if (dt == null)
                return null;
            // 2. find the new data row.
            DataRow dr = dt.Rows.Find(backupId);
            // 3. if not there, add the new row
            if (dr == null)
            {
                var dics = DBCommand.GetLibraryInfosByIds(new List<string>() {backupId}, Apps.Undefined);
                if (dics == null) return null;
                if (!dics.ContainsKey(backupId)) return null;
                // AddRevRow can drop a record through the same filters that the latest tables use,
                // so the Find that follows may still return null and leave a pair with a null row.
                AddRevRow(dt, dics[backupId], type);
                dr = dt.Rows.Find(backupId);
            }
            var pdr = new Pair<DataTable, DataRow>(dt, dr);
            return pdr;
        }

        

        /// <summary>
        /// Adds a fetched library record to a revised table using the row layout for that entity
        /// type.
        /// </summary>
        private static void AddRevRow(DataTable dt, Lib.LibraryInfo lbi, int type)
        {
            if (type == (int)EntityType.CONNECTOR || type == -8000)
            {
                // Calls the connector overload with housing=true; ringTml is true only when the
                // subtype is RingTerminal.
                AddConnectorTblRow(dt, lbi);
            }
            else if (type == (int)EntityType.WIRE)
            {
                // The wire row is skipped when the record lacks a material or has a CSA of zero.
                AddWireTblRow(dt, lbi);
            }
            else
            {
                // Other types land in an object table, so the row follows the column order of
                // AddObjectTblColumns, SubType included.
                LibraryBasis lib = lbi.LibBase;
                if (lib != null)
                    dt.Rows.Add(
                        lib.Id, lib.SerialNo, lib.PARTNo, lib.CustomerNo,
                        lib.Manufacturer, lib.SubType, lib.Description, lib.Rev);
            }
        }

        
        #endregion

        #region Add row to datatable functions
        /// <summary>
        /// Seven-column layout with no obsolete flag, cavity count or subtype; AddGeneralTblRow
        /// fills it in this order.
        /// </summary>
        public static void AddGeneralTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(Lib.CommonCol.SerialNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.PartNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.CustomerNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Manufacturer, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Description, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Rev, typeof(string));
        }

        /// <summary>
        /// Ten-column connector layout. Id comes first because SetPrimaryKeys uses column 0 as the
        /// key, and CavityCount is typed int so that NumOfCavities can read it.
        /// </summary>
        public static void AddConnectorTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(Lib.CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(Lib.CommonCol.SerialNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.PartNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.CustomerNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Manufacturer, typeof(string));
            dt.Columns.Add(Lib.CommonCol.CavityCount, typeof(int));
            dt.Columns.Add(Lib.CommonCol.SubType, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Description, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Rev, typeof(string));
        }

        /// <summary>
        /// The CSA column is typed string. It holds either AWG or CSA text, and LstWirePartId
        /// compares it as a string.
        /// </summary>
        public static void AddWireTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(Lib.CommonCol.Obsolete, typeof(bool));
            dt.Columns.Add(Lib.CommonCol.PartNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Material, typeof(string));
            dt.Columns.Add(Lib.CommonCol.CSA, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Color, typeof(string));            
            dt.Columns.Add(Lib.CommonCol.Description, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Rev, typeof(string));
            dt.Columns.Add("Search", typeof(string));
        }

        /// <summary>
        /// Returns the same table it was given, so it can be called inline when adding tables to
        /// the object dictionary.
        /// </summary>
        public static DataTable AddObjectTblColumns(DataTable dt)
        {
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(Lib.CommonCol.SerialNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.PartNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.CustomerNo, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Manufacturer, typeof(string));
            dt.Columns.Add(Lib.CommonCol.SubType, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Description, typeof(string));
            dt.Columns.Add(Lib.CommonCol.Rev, typeof(string));
            return dt;
        }

        /// <summary>
        /// Adds an empty keyed-later table for each of the eleven part types that is not yet
        /// present and leaves existing tables as they are. dts must not be null.
        /// </summary>
        public static void AddAllObjectTblColumns(Dictionary<string, DataTable> dts)
        {
            DataTable dt;
            if (!dts.ContainsKey("Clip"))
            {
                dt = new DataTable();
                dts.Add("Clip", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Jig"))
            {
                dt = new DataTable();
                dts.Add("Jig", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Terminal"))
            {                
                dt = new DataTable();
                dts.Add("Terminal", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Joint"))
            {
                dt = new DataTable();
                dts.Add("Joint", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Tube"))
            {
                dt = new DataTable();
                dts.Add("Tube", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Exterior"))
            {
                dt = new DataTable();
                dts.Add("Exterior", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Tape"))
            {
                dt = new DataTable();
                dts.Add("Tape", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("ETC"))
            {
                dt = new DataTable();
                dts.Add("ETC", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Cable"))
            {
                dt = new DataTable();
                dts.Add("Cable", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Seal"))
            {
                dt = new DataTable();
                dts.Add("Seal", AddObjectTblColumns(dt));
            }
            if (!dts.ContainsKey("Element"))
            {                
                dt = new DataTable();
                dts.Add("Element", AddObjectTblColumns(dt));
            }
        }

        /// <summary>
        /// Skips the row when the table or the library record is null; the values follow the
        /// AddGeneralTblColumns order.
        /// </summary>
        public static void AddGeneralTblRow(DataTable dt, LibraryBasis lib)
        {
            if (dt == null || lib == null)
                return;
            object[] row = {
                               lib.Id, lib.SerialNo, lib.PARTNo, 
                               lib.CustomerNo,
                               lib.Manufacturer,
                               lib.Description,
                               lib.Rev
                           };
            dt.Rows.Add(row);
        }

        /// <summary>
        /// Looks up the ETC data by library id and passes null when there is no match. lib and etcs
        /// are read before the core overload's null checks run.
        /// </summary>
        public static void AddConnectorTblRow(DataTable dt, LibraryBasis lib, Dictionary<string, ETCData> etcs, bool housing, bool ringTml)
        {
            ETCData etc = null;
            if (etcs.ContainsKey(lib.Id))
                etc = etcs[lib.Id];
            AddConnectorTblRow(dt, lib, etc, housing, ringTml);
        }
        /// <summary>
        /// Expects LibBase and its SubType to be non-null, because SubType is compared without a
        /// check.
        /// </summary>
        public static void AddConnectorTblRow(DataTable dt, Lib.LibraryInfo lbi)
        {
            LibraryBasis lib = lbi.LibBase;
            ETCData etc = lbi.EtcData;
            string tmlStr = lbi.LibBase.SubType;
            AddConnectorTblRow(dt, lib, etc, true, tmlStr.Equals(Lib.TerminalType.RingTerminal.ToString()));
        }
        /// <summary>
        /// Filter rules: the cavity count defaults to 1 and is replaced by the ETC value when ETC
        /// data exists. A row without ETC data is kept only for a ring terminal. A non-ring housing
        /// with zero cavities is dropped. For example, a housing with 4 cavities is added with 4, a
        /// housing with 0 is skipped, a ring terminal with no ETC data is added with 1, and a ring
        /// terminal whose ETC data gives 0 is added with 0.
        /// </summary>
        public static void AddConnectorTblRow(DataTable dt, LibraryBasis lib, ETCData etc, bool housing, bool ringTml)
        {
            if (dt == null || lib == null)
                return;
            int numOfCavity = 1;
            bool etcTyped = (etc == null ? false : true);
            if (etcTyped)
                numOfCavity = etc.CavityNum;

            if (!ringTml && !etcTyped)
                return;
            if (!(!ringTml && housing == true && numOfCavity == 0))
            {
                bool obsolate = lib.Obsolete;
                dt.Rows.Add(
                               lib.Id, obsolate, lib.SerialNo, lib.PARTNo,
                               lib.CustomerNo, lib.Manufacturer,
                               numOfCavity, lib.SubType, lib.Description, lib.Rev);
            }
        }

        public static void AddWireTblRow(DataTable dt, Lib.LibraryInfo lbi)
        {
            LibraryBasis lib = lbi.LibBase;
            PhysicalData phy = lbi.PhysicalData;
            ETCData etc = lbi.EtcData;            
            AddWireTblRow(dt, lib, phy, etc);
        }
        /// <summary>
        /// Picks this library's physical and ETC data out of the maps, using null when an id has no
        /// entry.
        /// </summary>
        public static void AddWireTblRow(DataTable dt, LibraryBasis lib, Dictionary<string, PhysicalData> phs, Dictionary<string, ETCData> etcs)
        {
            PhysicalData phy = null;
            if (phs.ContainsKey(lib.Id))
                phy = phs[lib.Id];

            ETCData etc = null;
            if (etcs.ContainsKey(lib.Id))
                etc = etcs[lib.Id];

            AddWireTblRow(dt, lib, phy, etc);
        }
        /// <summary>
        /// A row needs a material and a CSA other than zero; color may be empty. Material, CSA and
        /// color also make up the Search column text. Unlike SetLstWires, this path never uses AWG.
        /// </summary>
        public static void AddWireTblRow(DataTable dt, LibraryBasis lib, PhysicalData phy, ETCData etc)
        {
            if (dt == null || lib == null)
                return;
            string material = string.Empty;
            string color = string.Empty;
            double csa = 0;
            if (etc != null)
            {
                material = etc.Material;
                color = etc.Color;
            }
            if (phy != null)
            {
                csa = phy.CSA;
            }
            if (string.IsNullOrEmpty(material) || csa == 0)
                return;
            var search = material + " " + csa + " " + color;

            dt.Rows.Add(
                lib.Id, lib.Obsolete, lib.PARTNo, material,
                csa, color, lib.Description, lib.Rev, search);
        }

        #endregion

        #region Init Datatable and Setting primary keys
        /// <summary>
        /// Lazily creates both the latest and the revised connector tables with their columns and
        /// Id key. Each Init method is idempotent and only fills in missing tables.
        /// </summary>
        private static void InitConnDt()
        {
            if (_dtLstConn == null)
            {
                _dtLstConn = new DataTable();
                AddConnectorTblColumns(_dtLstConn);
                SetPrimaryKeys(_dtLstConn);
            }
            if (_dtRevConn == null)
            {
                _dtRevConn = new DataTable();
                AddConnectorTblColumns(_dtRevConn);
                SetPrimaryKeys(_dtRevConn);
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
            if (_dtRevWire == null)
            {
                _dtRevWire = new DataTable();
                AddWireTblColumns(_dtRevWire);
                SetPrimaryKeys(_dtRevWire);
            }
        }

        /// <summary>
        /// Builds a separate set of eleven object tables for the latest and the revised
        /// dictionaries.
        /// </summary>
        private static void InitObjtDt()
        {
            if (_dtLstObjt == null)
            {
                _dtLstObjt = new Dictionary<string, DataTable>();
                AddAllObjectTblColumns(_dtLstObjt);
                SetPrimaryKeys(_dtLstObjt);
            }
            if (_dtRevObjt == null)
            {
                _dtRevObjt = new Dictionary<string, DataTable>();
                AddAllObjectTblColumns(_dtRevObjt);
                SetPrimaryKeys(_dtRevObjt);
            }
        }

        /// <summary>
        /// Builds the general table once; later calls return straight away.
        /// </summary>
        private static void InitGenDt()
        {
            if (_dtRevGen != null) return;
            if (_dtRevGen == null)
            {
                _dtRevGen = new DataTable();
                AddGeneralTblColumns(_dtRevGen);
                SetPrimaryKeys(_dtRevGen);
            }
        }

        /// <summary>
        /// Applies the Id key to every table in the map, one table at a time.
        /// </summary>
        public static void SetPrimaryKeys(Dictionary<string, DataTable> dts)
        {
            if (dts == null) return;
            if (dts.Values == null) return;
            foreach (var dt in dts.Values)
            {
                SetPrimaryKeys(dt);
            }
        }

        /// <summary>
        /// Makes the first column, which is Id in every layout here, the single primary key. A
        /// table that already has a key is left unchanged.
        /// </summary>
        public static void SetPrimaryKeys(DataTable dt)
        {
            if (dt == null) return;
            if (dt.PrimaryKey != null && dt.PrimaryKey.Length > 0) return;

            DataColumn[] dcs = new DataColumn[1];
            dcs[0] = dt.Columns[0];
            dt.PrimaryKey = dcs;
        }
        #endregion

        #region Additional methods
        /// <summary>
        /// Linear scan of the latest wire table for an exact, case-sensitive match on material, CSA
        /// text and color. It returns the first matching Id, or an empty string when there is no
        /// match or any argument is empty. The CSA text must match what SetLstWires stored, which
        /// may be an AWG value. The wire table must have been initialized.
        /// </summary>
        public static string LstWirePartId(string wireMat, string wireCsaStr, string wireCol)
        {
            if (string.IsNullOrEmpty(wireMat)) return string.Empty;
            if (string.IsNullOrEmpty(wireCsaStr)) return string.Empty;
            if (string.IsNullOrEmpty(wireCol)) return string.Empty;

            string partId = string.Empty;
            
            foreach (DataRow dr in _dtLstWire.AsEnumerable())
            {
                var dwireMat = dr.Field<string>(Lib.CommonCol.Material);
                var dwireCsaStr = dr.Field<string>(Lib.CommonCol.CSA);
                var dwireCol = dr.Field<string>(Lib.CommonCol.Color);
                if (dwireMat == wireMat && dwireCsaStr == wireCsaStr && dwireCol == wireCol)
                {
                    partId = dr.Field<string>("Id");
                    break;
                }
            }
            return partId;
        }

        /// <summary>
        /// A null pair gives default(T), the same result as a missing table, row or column.
        /// </summary>
        public static T CellValue<T>(Pair<DataTable, DataRow> dtdr, string columnKey)
        {
            if (dtdr == null)
                return default(T);
            return CellValue<T>(dtdr.FirstItem, dtdr.SecondItem, columnKey);
        }

        /// <summary>
        /// Finds the column by name and returns default(T) when the name is not in the table.
        /// Field&lt;T&gt; throws InvalidCastException when the cell is DBNull and T is a
        /// non-nullable value type.
        /// </summary>
        public static T CellValue<T>(DataTable dt, DataRow dr, string columnKey)
        {
            if (dt == null || dr == null || string.IsNullOrEmpty(columnKey))
                return default(T);
            int columnOrdinal = dt.Columns.IndexOf(columnKey);
            if (columnOrdinal < 0)
                return default(T);
            T res = dr.Field<T>(columnOrdinal);  
            return res;
        }

        /// <summary>
        /// Returns -1 when the part was not found. A row from a table without a CavityCount column,
        /// such as a wire or object table, returns 0 instead.
        /// </summary>
        public static int NumOfCavities(Pair<DataTable, DataRow> dtdr)
        {
            int res = -1;
            if (!Exists(dtdr))
                return res;
            res = CellValue<int>(dtdr, Lib.CommonCol.CavityCount);
            return res;
        }
        #endregion
    }
}
