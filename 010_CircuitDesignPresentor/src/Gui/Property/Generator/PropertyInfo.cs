/*
 * Loads the data that the wire property editors choose from. SetMgr reads the design and its
 * project from the network store, then fetches the option and harness-code entity managers in one
 * request and builds their id lists. SetLibData fills the housing, wire, special-wire and color
 * tables. The wire table then drives the "can use" maps: SetInitDataOfWire fills them with every
 * distinct value, and SetCanUseDataOfWire narrows them to values that fit the two fields already
 * chosen. GetLibraryIdWhenChanging maps a material, CSA and color triple back to a library id.
 * WireTbl must be filled by SetLibData before the three wire methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CacheDB;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Util;
using DevExpress.XtraEditors;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    public class PropertyInfo
    {
        /// <summary>
        /// Management ids read from the project record in SetMgr. All three must be non-empty or
        /// SetMgr stops.
        /// </summary>
        private string ProjMgrId;
        private string OptionMgrId;
        private string HnCodeMgrId;

        private DataTable _plugTbl;
        private DataTable _wireTbl;
        private Dictionary<string, LibraryInfo> _wireLibs;
        private DataTable _specialTbl;
        private DataTable _objectTbl;
        private List<ColorCodeElement> _colors;
        private EntityManager _optMgr;
        private List<string> _optionList;
        private EntityManager _hncMgr;
        private List<string> _hnCList;
        /// <summary>
        /// The three maps store each value as both key and value and are kept sorted by key.
        /// SetInitDataOfWire and SetCanUseDataOfWire replace these maps with new ones, so any
        /// reference taken earlier keeps its old contents.
        /// </summary>
        private SortedDictionary<string, string> _canUseMatMap;
        private SortedDictionary<string, string> _canUseCsaMap;
        private SortedDictionary<string, string> _canUseColorMap;

        public DataTable PlugTbl
        {
            get { return _plugTbl; }
            set { _plugTbl = value; }
        }

        public DataTable WireTbl
        {
            get { return _wireTbl; }
            set { _wireTbl = value; }
        }

        public Dictionary<string, LibraryInfo> WireLibs
        {
            get { return _wireLibs; }
            set { _wireLibs = value; }
        }

        public DataTable SpecialTbl
        {
            get { return _specialTbl; }
            set { _specialTbl = value; }
        }

        public DataTable ObjectTbl
        {
            get { return _objectTbl; }
            set { _objectTbl = value; }
        }

        public List<ColorCodeElement> Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        public EntityManager OptMgr
        {
            get { return _optMgr; }
            set { _optMgr = value; }
        }

        public List<string> OptionList
        {
            get { return _optionList; }
            set { _optionList = value; }
        }

        public EntityManager HncMgr
        {
            get { return _hncMgr; }
            set { _hncMgr = value; }
        }

        public List<string> HnCList
        {
            get { return _hnCList; }
            set { _hnCList = value; }
        }

        public SortedDictionary<string, string> CanUseMatMap
        {
            get { return _canUseMatMap; }
            set { _canUseMatMap = value; }
        }

        public SortedDictionary<string, string> CanUseCsaMap
        {
            get { return _canUseCsaMap; }
            set { _canUseCsaMap = value; }
        }

        public SortedDictionary<string, string> CanUseColorMap
        {
            get { return _canUseColorMap; }
            set { _canUseColorMap = value; }
        }

        public PropertyInfo()
        {
        }

        /// <summary>
        /// Returns false after logging when the design or project is missing, or when a management
        /// id is empty. It also returns false without logging when the request for the managers
        /// gets no reply. Otherwise it returns true even if neither manager came back.
        /// </summary>
        public bool SetMgr(ICircuitDesign dgn)
        {
            string designId = dgn.Id;
            // The design record is looked up in the project table by the design's own id, and its
            // ProjectId leads to the project record.
            var designDb = Network.NetObjGetter.FindOneDocument<DesignDB>(Tables.ProjectDB, designId, AccessConfiguration.ActiveModule);

            if (designDb == null)
            {
                dgn.App.AppendDbgTxt("[에러] 디자인을 찾을 수 없습니다.");
                return false;
            }

            ProjMgrId = designDb.ProjectId;
            var projDb = NetObjGetter.FindOneDocument<ProjectDB>(Tables.ProjectDB, ProjMgrId, AccessConfiguration.ActiveModule);

            if (projDb == null)
            {
                dgn.App.AppendDbgTxt("[에러] 프로젝트를 찾을 수 없습니다.");
                return false;
            }

            OptionMgrId = projDb.OptionMgrId;
            HnCodeMgrId = projDb.HarnessCodeMgrId;

            if (string.IsNullOrEmpty(ProjMgrId) || string.IsNullOrEmpty(OptionMgrId) || string.IsNullOrEmpty(HnCodeMgrId))
            {
                dgn.App.AppendDbgTxt("[에러] 프로젝트 ManagementId가 비어 있습니다.");
                return false;
            }

            // One message asks for the project's manager entities, and Send(true) waits for the
            // reply.
            var projMgrMsg = new NetMessage(AccessConfiguration.User);

            NetMsgSetter.SetNetMsgForProjectMgrEntities(projMgrMsg, projDb, AccessConfiguration.ActiveModule);

            MessageSender sender = new MessageSender(projMgrMsg);
            NetMessage repMsg = sender.Send(true);

            if (repMsg == null) return false;

            // Only ids seeded here as keys are kept from the reply, so other documents in it are
            // ignored. An id that never comes back keeps a null value.
            var tmpDic = new Dictionary<string, EntityManager>();

            if (!string.IsNullOrEmpty(OptionMgrId)) tmpDic.Add(OptionMgrId, null);
            if (!string.IsNullOrEmpty(HnCodeMgrId)) tmpDic.Add(HnCodeMgrId, null);

            foreach (NetQuery query in repMsg.Queries)
            {
                // Each BSON document is deserialized into an SzDoc, whose Content holds a
                // MessagePack-packed EntityManager.
                foreach (SzDoc ldoc in query.BsonDocuments.Select(b => MongoDB.Bson.Serialization.BsonSerializer.Deserialize<SzDoc>(b)))
                {
                    var mgr = MsgPackSzrUtil.Unpack<EntityManager>(ldoc.Content);
                    if(tmpDic.ContainsKey(ldoc.Id))tmpDic[ldoc.Id]=mgr;
                }
            }

            OptMgr = tmpDic.ContainsKey(OptionMgrId) ? tmpDic[OptionMgrId] : null;
            HncMgr = tmpDic.ContainsKey(HnCodeMgrId) ? tmpDic[HnCodeMgrId] : null;

            // Only options not marked Obsolute go into OptionList. When OptMgr is null, the list
            // from an earlier call is left as it was.
            if (OptMgr != null)
            {
                OptionList = new List<string>();

                foreach (string id in OptMgr.Entities.Keys)
                {
                    var opt = OptMgr.Entities[id] as Option;

                    if (opt.Obsolute)
                    {
                        continue;
                    }

                    OptionList.Add(id);
                }
            }

            // Falls back to the project's option list when the manager gave no usable options, for
            // example when every option is obsolete.
            if (OptionList == null || OptionList.Count == 0)
                OptionList = ProjectManagerUtil.GetOptionList(
                    AccessConfiguration.ActiveModule, dgn.Project.Id);

            // HnCList holds every harness-code id, with no obsolete filter.
            if (HncMgr != null)
            {
                HnCList = new List<string>();
                HnCList.AddRange(HncMgr.Entities.Keys);
            }

            return true;
        }

        /// <summary>
        /// WireTbl and SpecialTbl are both built from the same "Wire" library set, and the WireLibs
        /// property is not filled here.
        /// </summary>
        public void SetLibData()
        {
            PlugTbl = DBFindHelper.GetFromDb(null, "Housing", "");

            Dictionary<string, LibraryInfo> libInfos = DBCommand.GetLibraryInfosByType("Wire");

            WireTbl = GetWireData(libInfos);
            SpecialTbl = GetSpecialWireData(libInfos);

            Colors = DBCommand.GetColors();
        }

        /// <summary>
        /// Skips libraries with missing parts or with an empty id, material or color. It also skips
        /// them when they have neither a CSA nor an AWG.
        /// </summary>
        private DataTable GetWireData(Dictionary<string, LibraryInfo> wireLibs)
        {
            DataTable tbl = GetDataTable();

            foreach (var lib in wireLibs.Values)
            {
                if (lib == null) continue;
                if (lib.LibBase == null) continue;
                if (lib.EtcData == null) continue;
                if (lib.PhysicalData == null) continue;

                string libId = lib.LibBase.Id;
                string libMat = lib.EtcData.Material;
                string libColor = lib.EtcData.Color;
                double libCSA = lib.PhysicalData.CSA;
                string libawg = lib.PhysicalData.AWG;
                string libDesc = lib.LibBase.Description;
                string libRev = lib.LibBase.Rev;

                if (string.IsNullOrEmpty(libId)) continue;
                if (string.IsNullOrEmpty(libMat)) continue;
                if (libCSA == 0d && string.IsNullOrEmpty(libawg)) continue;
                if (string.IsNullOrEmpty(libColor)) continue;

                string libCsastr = string.Empty;

                // The CSA column holds the AWG when one is given and is not "0", and the CSA
                // number otherwise. For example, CSA 0.5 with AWG "" or "0" gives "0.5", and CSA
                // 0.5 with AWG "20" gives "20". The Search text always uses the CSA number.
                if (string.IsNullOrEmpty(libawg)) libCsastr = libCSA.ToString();
                else if (libawg == "0") libCsastr = libCSA.ToString();
                else libCsastr = libawg;

                string libSearch = libMat + " " + libCSA + " " + libColor;

                tbl.Rows.Add(libId, libMat, libCsastr, libColor, libDesc, libSearch, libRev);
            }

            // CopyToDataTable throws on an empty sequence, so the material sort runs only when
            // rows exist.
            if (tbl.AsEnumerable().Count() != 0)
                tbl = tbl.AsEnumerable().OrderBy(t => t.Field<string>(LibCol.Material)).CopyToDataTable();

            return tbl;
        }

        /// <summary>
        /// Keeps only libraries whose RelationData lists at least one child id. The numeric CSA is
        /// stored without any AWG substitution, the row fields are not checked for emptiness, and
        /// the rows are not sorted.
        /// </summary>
        private DataTable GetSpecialWireData(Dictionary<string, LibraryInfo> wireLibs)
        {
            DataTable tbl = GetDataTable();

            foreach (var lib in wireLibs.Values)
            {
                if (lib == null) continue;
                if (lib.LibBase == null) continue;
                if (lib.EtcData == null) continue;
                if (lib.PhysicalData == null) continue;
                if (lib.RelationData == null) continue;
                if (lib.RelationData.ChildId == null) continue;
                if (lib.RelationData.ChildId.Count == 0) continue;

                string libId = lib.LibBase.Id;
                string libMat = lib.EtcData.Material;
                string libColor = lib.EtcData.Color;
                double libCSA = lib.PhysicalData.CSA;
                string libDesc = lib.LibBase.Description;
                string libRev = lib.LibBase.Rev;
                string libSearch = libMat + " " + libCSA + " " + libColor;

                tbl.Rows.Add(libId, libMat, libCSA, libColor, libDesc, libSearch, libRev);
            }

            return tbl;
        }

        /// <summary>
        /// The column order here must match the argument order of every Rows.Add call above,
        /// because the rows are added by position.
        /// </summary>
        private DataTable GetDataTable()
        {
            return new DataTable
                       {
                           Columns =
                               {
                                   {"Id", typeof (String)},
                                   {LibCol.Material, typeof (String)},
                                   {LibCol.CSA, typeof (String)},
                                   {LibCol.Color, typeof (String)},
                                   {LibCol.Description, typeof (String)},
                                   {"Search", typeof (String)},
                                   {LibCol.Rev, typeof (String)}
                               }
                       };
        }

        /// <summary>
        /// Returns the id of the first WireTbl row whose material, CSA text and color are exactly
        /// equal to the arguments. It returns an empty string if wireCsaStr is empty or no row
        /// matches. wireCsaStr must be in the same form as the CSA column, meaning the AWG when one
        /// exists.
        /// </summary>
        public string GetLibraryIdWhenChanging(string wireMat, string wireCsaStr, string wireCol)
        {
            if (string.IsNullOrEmpty(wireCsaStr)) return string.Empty;

            string newLibId = string.Empty;

            foreach (var row in WireTbl.AsEnumerable())
            {
                string rowMat = row.Field<string>(LibCol.Material);
                string rowCsa = row.Field<string>(LibCol.CSA);
                string rowCol = row.Field<string>(LibCol.Color);

                if (rowMat == wireMat && rowCsa == wireCsaStr && rowCol == wireCol)
                {
                    newLibId = row.Field<string>("Id");
                    break;
                }
            }

            return newLibId;
        }

        /// <summary>
        /// Resets all three maps to the distinct values in WireTbl, with nothing filtered yet.
        /// Empty colors are left out of the color map.
        /// </summary>
        public void SetInitDataOfWire()
        {
            if (WireTbl == null) return;

            CanUseMatMap = new SortedDictionary<string, string>();
            CanUseCsaMap = new SortedDictionary<string, string>();
            CanUseColorMap = new SortedDictionary<string, string>();

            foreach (DataRow wireRow in WireTbl.AsEnumerable())
            {
                string wireMat = wireRow.Field<string>(LibCol.Material);
                string wireCsa = wireRow.Field<string>(LibCol.CSA);
                string wireColor = wireRow.Field<string>(LibCol.Color);

                if (!CanUseMatMap.ContainsKey(wireMat))
                    CanUseMatMap.Add(wireMat, wireMat);

                if (!CanUseCsaMap.ContainsKey(wireCsa))
                    CanUseCsaMap.Add(wireCsa, wireCsa);

                if (!string.IsNullOrEmpty(wireColor))
                {
                    if (!CanUseColorMap.ContainsKey(wireColor))
                        CanUseColorMap.Add(wireColor, wireColor);
                }
            }
        }

        /// <summary>
        /// Each field passed as empty gets a new map holding the values found in rows that equal
        /// the other two fields. Maps of non-empty fields are left untouched. For example, with
        /// material "M", CSA empty and color "C", CsaMap gets the CSA of every row with material
        /// "M" and color "C". Rows from GetWireData never have an empty material, CSA or color. So
        /// when two fields are empty, both rebuilt maps stay empty.
        /// </summary>
        public void SetCanUseDataOfWire(string wireMat, string wireCsaStr, string wireColor)
        {
            if (string.IsNullOrEmpty(wireMat)) CanUseMatMap = new SortedDictionary<string, string>();
            if (string.IsNullOrEmpty(wireCsaStr)) CanUseCsaMap = new SortedDictionary<string, string>();
            if (string.IsNullOrEmpty(wireColor)) CanUseColorMap = new SortedDictionary<string, string>();

            foreach (DataRow wiRow in WireTbl.AsEnumerable())
            {
                string rowMat = wiRow.Field<string>(LibCol.Material);
                string rowCsa = wiRow.Field<string>(LibCol.CSA);
                string rowColor = wiRow.Field<string>(LibCol.Color);

                if (string.IsNullOrEmpty(wireMat))
                {
                    if (rowCsa == wireCsaStr && rowColor == wireColor)
                    {
                        if (!CanUseMatMap.ContainsKey(rowMat)) CanUseMatMap.Add(rowMat, rowMat);
                    }
                }

                if (string.IsNullOrEmpty(wireCsaStr))
                {
                    if (rowMat == wireMat && rowColor == wireColor)
                    {
                        if (!CanUseCsaMap.ContainsKey(rowCsa)) CanUseCsaMap.Add(rowCsa, rowCsa);
                    }
                }

                if (string.IsNullOrEmpty(wireColor))
                {
                    if (rowMat == wireMat && rowCsa == wireCsaStr)
                    {
                        if (!string.IsNullOrEmpty(rowColor))
                        {
                            if (!CanUseColorMap.ContainsKey(rowColor)) CanUseColorMap.Add(rowColor, rowColor);
                        }
                    }
                }
            }
        }
    }
}
