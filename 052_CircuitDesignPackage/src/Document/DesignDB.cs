using DevExpress.Data.Extensions;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.StyleFormatConditions;
using GuiLabs.Undo;
using Lemonade;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Connection; (no file declares this namespace)
// using Lemonade.Graph; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.StandardLibrary; (no file declares this namespace)
using MongoRepository;
using MsgPack.Serialization;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
// using SerialLemonade; (no file declares this namespace)

namespace CircuitDesignPackage.Document
{
    /// <summary>
    /// Design record that holds only the ids of the stores a design links to, not the stores
    /// themselves. Several ids are filled in later by SetLinkIds.
    /// </summary>
    public class DesignDB : CircuitDocument
    {
        /// <summary>
        /// The ids taken from the live document start empty and are set by SetLinkIds. The
        /// list-store ids get a new id here and are later pushed onto the document, so a design
        /// keeps the same list stores across saves.
        /// </summary>
        public DesignDB()
        {
            ProjectId = string.Empty;
            EntityMgrId = string.Empty;
            EntityConnMgrId = string.Empty;
            SchematicConnMgrId = string.Empty;
            DesignUsageMgrId = string.Empty;
            UnitRequestMgrId = string.Empty;
            SheetInfoId = string.Empty;

            Code = string.Empty;
            // Numbering starts at 1 and no wires exist yet.
            StartCode = 1;
            NumOfWireCreated = 0;
            ItemCode = string.Empty;
            DrawingTemplateId = string.Empty;

            HistoryMgrId = Generator.NewId();
            WireListMgrId = Generator.NewId();
            ConnectorListMgrId = Generator.NewId();
            OptionListMgrId = Generator.NewId();
            SymbolListMgrId = Generator.NewId();
            PartnumberListMgrId = Generator.NewId();
            PartNumberMgrId = Generator.NewId();
        }


        /// <summary>
        /// Copies every id unchanged, so the copy links to the same stores as the source rather
        /// than to new ones.
        /// </summary>
        public DesignDB(DesignDB d) : base(d)
        {
            ProjectId = d.ProjectId;
            EntityMgrId = d.EntityMgrId;
            EntityConnMgrId = d.EntityConnMgrId;
            SchematicConnMgrId = d.SchematicConnMgrId;
            DesignUsageMgrId = d.DesignUsageMgrId;
            UnitRequestMgrId = d.UnitRequestMgrId;
            SheetInfoId = d.SheetInfoId;

            Code = d.Code;
            StartCode = d.StartCode;
            NumOfWireCreated = d.NumOfWireCreated;
            ItemCode = d.ItemCode;
            DrawingTemplateId = d.DrawingTemplateId;

            HistoryMgrId = d.HistoryMgrId;
            WireListMgrId = d.WireListMgrId;
            ConnectorListMgrId = d.ConnectorListMgrId;
            OptionListMgrId = d.OptionListMgrId;
            SymbolListMgrId = d.SymbolListMgrId;
            PartnumberListMgrId = d.PartnumberListMgrId;
            PartNumberMgrId = d.PartNumberMgrId;
        }

        /// <summary>
        /// The MessagePackMember numbers are the serialized keys. Changing or reusing one stops
        /// previously stored documents from reading back into the right property.
        /// </summary>
        [MessagePackMember(10)]
        public string ProjectId { get; set; }

        [MessagePackMember(11)]
        public string EntityMgrId { get; set; }

        [MessagePackMember(12)]
        public string EntityConnMgrId { get; set; }

        [MessagePackMember(13)]
        public string SchematicConnMgrId { get; set; }

        [MessagePackMember(14)]
        public string DesignUsageMgrId { get; set; }

        [MessagePackMember(15)]
        public string SheetInfoId { get; set; }

        [MessagePackMember(16)]
        public string Code { get; set; }

        [MessagePackMember(17)]
        public int StartCode { get; set; }

        [MessagePackMember(18)]
        public int NumOfWireCreated { get; set; }

        [MessagePackMember(19)]
        public string ItemCode { get; set; }

        [MessagePackMember(20)]
        public string DrawingTemplateId { get; set; }


        [MessagePackMember(21)]
        public string HistoryMgrId { get; set; }

        [MessagePackMember(22)]
        public string WireListMgrId { get; set; }

        [MessagePackMember(23)]
        public string ConnectorListMgrId { get; set; }

        [MessagePackMember(24)]
        public string OptionListMgrId { get; set; }

        [MessagePackMember(25)]
        public string SymbolListMgrId { get; set; }

        [MessagePackMember(26)]
        public string PartnumberListMgrId { get; set; }

        /// <summary>
        /// Key 27 is placed after the list-store ids even though the constructors set this property
        /// with the other document ids. Keep the number, not the source order.
        /// </summary>
        [MessagePackMember(27)]
        public string UnitRequestMgrId { get; set; }

        /// <summary>
        /// The diagram's part-number manager (an EntityManager of PartNumber entries that the
        /// part-number table and the MFG report read), as ProjectDB keeps one for the project.
        /// Written for this build from those callers (068 PartTableController, PnlPartNumberTable,
        /// 010 PnlMfgReport); key 28 is the next free one.
        /// </summary>
        [MessagePackMember(28)]
        public string PartNumberMgrId { get; set; }


        /// <summary>
        /// Returns false and changes nothing when icd is null. Ids flow two ways: document store
        /// ids are read into this record, and this record's list-store ids are written onto the
        /// document.
        /// </summary>
        public bool SetLinkIds(ICircuitDesign icd)
        {
            if (icd == null) return false;

            // Reading these ids assumes CDocument and each of its managers are non-null; any null
            // here throws before the later assignments run.
            EntityMgrId = icd.CDocument.EntityMgr.Id;
            EntityConnMgrId = icd.CDocument.EntityConnMgr.Id;
            SchematicConnMgrId = icd.CDocument.SchematicConnMgr.Id;
            DesignUsageMgrId = icd.CDocument.UsageMgr.Id;
            UnitRequestMgrId = icd.CDocument.UnitRequestMgr.Id;

            // Taken from the sheet, not from CDocument.
            SheetInfoId = icd.Sheet.Id;

            // The direction reverses here: the ids stored in this record overwrite the document's
            // list-store ids, so saved links keep pointing at the same lists.
            icd.CDocument.WireListMgr.Id = WireListMgrId;
            icd.CDocument.ConnectorListMgr.Id = ConnectorListMgrId;
            icd.CDocument.PartnumberListMgr.Id = PartnumberListMgrId;
            icd.CDocument.OptionListMgr.Id = OptionListMgrId;
            icd.CDocument.SymbolListMgr.Id = SymbolListMgrId;

            return true;
        }
    }

    /// <summary>
    /// Registry of circuit entities keyed by their Id. Each id is held at most once, and Add and
    /// Adds never overwrite an existing entry.
    /// </summary>
    public class EntityManager : ICircuitEntity
    {
        public EntityManager()
        {
            Id = Generator.NewId();
            Entities = new Dictionary<string, ICircuitEntity>();
        }

        /// <summary>
        /// this() first creates a new Id and an empty dictionary. The Id is then overwritten with
        /// the source's, so the copy shares the source's identity.
        /// </summary>
        public EntityManager(EntityManager em) : this()
        {
            Id = em.Id;
            DictionaryUtil.Copy(em.Entities, Entities);
        }

        public string Id { get; set; }

        public Dictionary<string, ICircuitEntity> Entities { get; set; }

        /// <summary>
        /// Returns null when id is null or empty, when it is absent, or when the stored entity is
        /// not a T. Callers cannot tell these cases apart.
        /// </summary>
        public T Find<T>(string id) where T : class, ICircuitEntity
        {
            if (string.IsNullOrEmpty(id)) return default(T);

            if (!Entities.ContainsKey(id)) return default(T);

            ICircuitEntity ce = Entities[id];

            return ce as T;
        }

        /// <summary>
        /// Returns false for null or for an id already present. The existing entity is kept, not
        /// replaced.
        /// </summary>
        public bool Add(ICircuitEntity ce)
        {
            if (ce == null) return false;

            if (Entities.ContainsKey(ce.Id)) return false;

            Entities.Add(ce.Id, ce);

            return true;
        }

        /// <summary>
        /// Duplicates are skipped silently, and the result is true even when nothing was added.
        /// </summary>
        public bool Adds(IEnumerable<ICircuitEntity> ces)
        {
            foreach (ICircuitEntity ce in ces)
            {
                if (Entities.ContainsKey(ce.Id)) continue;

                Entities.Add(ce.Id, ce);
            }

            return true;
        }

        /// <summary>
        /// False when the id was not present.
        /// </summary>
        public bool Rmv(string id)
        {
            return Entities.Remove(id);
        }

        public bool Contains(string id)
        {
            return Entities.ContainsKey(id);
        }

        /// <summary>
        /// Only swaps an entity whose id is already registered. An unknown id returns false and
        /// nothing is added.
        /// </summary>
        public bool Replace(ICircuitEntity ce)
        {
            if (!Contains(ce.Id)) return false;

            Entities[ce.Id] = ce;

            return true;
        }

        /// <summary>
        /// Filters by type. Entities that are not a T are left out, so the result can be shorter
        /// than Count.
        /// </summary>
        public List<T> Convert<T>() where T : class, ICircuitEntity
        {
            List<T> results = new List<T>();

            foreach (ICircuitEntity ce in Entities.Values)
            {
                T data = ce as T;
                if (data != null)
                {
                    results.Add(data);
                }
            }

            return results;
        }

        /// <summary>
        /// Every value is 0. Only the set of ids is meaningful in the result.
        /// </summary>
        public Dictionary<string, int> ConvertKeys() // keep key, remove value
        {
            Dictionary<string, int> results = new Dictionary<string, int>();

            foreach (string key in Entities.Keys)
            {
                results.Add(key, 0);
            }

            return results;
        }

        public bool Empty => Entities.Count == 0;

        public int Count => Entities.Count;
    }

    /// <summary>
    /// Project record that holds the ids of project-wide stores plus the ids of its designs and
    /// build lists. Every store id is new at construction.
    /// </summary>
#if DUPLICATE_COPY // ProjectDB builds from 009_CircuitDesignPackage/src/Document/ProjectDB.cs
    public class ProjectDB : CircuitDocument
    {
        public ProjectDB()
        {
            EntityMgrId = Generator.NewId();
            ShareConnMgrId = Generator.NewId();
            PinCountMgrId = Generator.NewId();
            ObjectCreationMgrId = Generator.NewId();
            OptionMgrId = Generator.NewId();
            HarnessCodeMgrId = Generator.NewId();
            FolderMgrId = Generator.NewId();
            ProjectSetMgrId = Generator.NewId();

            DesignIds = new Dictionary<string, string>();
            WireNamingCodes = new Dictionary<string, NamingCode>();
            BuildListIds = new List<string>();
            LinkedProjects = new List<string>();
            DrawingTemplates = new List<string>();
            OutputTemplates = new List<string>();
            InGarbage = false;

            PartNumberMgrId = Generator.NewId();
            WireListMgrId = Generator.NewId();
            ConnListMgrId = Generator.NewId();
            OptionListMgrId = Generator.NewId();
            SymbolDrawingMgrId = Generator.NewId();
            RelationId = string.Empty;
        }


        [MessagePackMember(10)]
        public string ShareConnMgrId { get; set; }

        [MessagePackMember(11)]
        public string EntityMgrId { get; set; }

        [MessagePackMember(12)]
        public string PinCountMgrId { get; set; }

        [MessagePackMember(13)]
        public string OptionMgrId { get; set; }

        [MessagePackMember(14)]
        public string HarnessCodeMgrId { get; set; }

        [MessagePackMember(15)]
        public string FolderMgrId { get; set; }

        [MessagePackMember(16)]
        public string ObjectCreationMgrId { get; set; }

        [MessagePackMember(17)]
        public string ProjectSetMgrId { get; set; }


        /// <summary>
        /// Used as a set: each key maps to itself (see AddDesign).
        /// </summary>
        [MessagePackMember(18)]
        public Dictionary<string, string> DesignIds { get; set; }

        [MessagePackMember(19)]
        public Dictionary<string, NamingCode> WireNamingCodes { get; set; }

        [MessagePackMember(20)]
        public List<string> BuildListIds { get; set; }
        [MessagePackMember(21)]
        public List<string> LinkedProjects { get; set; }
        [MessagePackMember(22)]
        public List<string> DrawingTemplates { get; set; }
        [MessagePackMember(23)]
        public List<string> OutputTemplates { get; set; }

        /// <summary>
        /// Serialized flag. A project with it set is still loaded as a normal record.
        /// </summary>
        [MessagePackMember(24)]
        public bool InGarbage { get; set; }

        [MessagePackMember(25)]
        public string PartNumberMgrId { get; set; }

        [MessagePackMember(26)]
        public string WireListMgrId { get; set; }

        [MessagePackMember(27)]
        public string ConnListMgrId { get; set; }

        [MessagePackMember(28)]
        public string OptionListMgrId { get; set; }

        [MessagePackMember(29)]
        public string SymbolDrawingMgrId { get; set; }

        [MessagePackMember(30)]
        public string RelationId { get; set; }


        /// <summary>
        /// Returns false for null, empty or unknown ids. True only when an entry was actually
        /// removed.
        /// </summary>
        public bool RemoveDesign(string designId)
        {
            if (string.IsNullOrEmpty(designId)) return false;

            if (DesignIds.ContainsKey(designId))
            {
                DesignIds.Remove(designId);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Stores the id as both key and value. Empty or already present ids are rejected with
        /// false.
        /// </summary>
        public bool AddDesign(string designId)
        {
            if (string.IsNullOrEmpty(designId)) return false;

            if (DesignIds.ContainsKey(designId)) return false;

            DesignIds.Add(designId, designId);

            return true;
        }

        /// <summary>
        /// Returns null for negative or out-of-range positions instead of throwing. Positions shift
        /// after RemoveBuildListMap, so an index is only valid for the current list.
        /// </summary>
        public string FindIdInBuildListMap(int idx)
        {
            if (idx < 0) return null;

            if (!BuildListIds.IsValidIndex(idx)) return null;

            return BuildListIds[idx];
        }
        /// <summary>
        /// Out-of-range indexes are ignored.
        /// </summary>
        public void RemoveBuildListMap(int idx)
        {
            if (idx < 0) return;
            if (!BuildListIds.IsValidIndex(idx)) return;
            BuildListIds.RemoveAt(idx);
        }

        /// <summary>
        /// Ignores empty or absent ids. AddBuildListMap keeps ids unique, so at most one entry is
        /// removed.
        /// </summary>
        public void RemoveBuildListMap(string buildId)
        {
            if (string.IsNullOrEmpty(buildId)) return;
            if (!BuildListIds.Contains(buildId)) return;
            BuildListIds.Remove(buildId);
        }
        /// <summary>
        /// Keeps BuildListIds free of duplicates. The order of addition is the order used by the
        /// index lookups.
        /// </summary>
        public void AddBuildListMap(string buildId)
        {
            if (string.IsNullOrEmpty(buildId)) return;
            if (BuildListIds.Contains(buildId)) return;

            BuildListIds.Add(buildId);
        }
    }
#endif
}
