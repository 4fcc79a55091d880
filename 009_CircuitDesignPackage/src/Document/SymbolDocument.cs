/*
 * Holds one symbol as MessagePack-serializable data: identity, library ids, sheet, view settings,
 * holes, separate entity managers for entities and schematic connections, and pin-naming state.
 * The copy constructor rebuilds each member from a source document and keeps its Id. Lookups go
 * through the two managers by id, and library ids live in a dictionary used as a set.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Foundation;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Document
{
    public class SymbolDocument : ICircuitEntity, ISymbolNode
    {
        #region Properties
        /// <summary>
        /// The numbers key each member in packed data, so renumbering one breaks reading documents
        /// packed earlier.
        /// </summary>
        [MessagePackMember(1)]
        public string Id { get; set; }
        [MessagePackMember(2)]
        public string Name { get; set; }
        [MessagePackMember(3)]
        public string ParentId { get; set; }
        [MessagePackMember(4)]
        public Dictionary<string, string> LibraryIds { get; set; }
        [MessagePackMember(5)]
        public CircuitSheet Sheet { get; set; }
        [MessagePackMember(6)]
        public System.Drawing.Size ViewSize { get; set; }
        [MessagePackMember(7)]
        public SymbolViewType ViewType { get; set; }
        [MessagePackMember(8)]
        public Dictionary<string, SymbolHoleNumber> Holes { get; set; }
        [MessagePackMember(9)]
        public EntityManager EntityMgr { get; set; }
        [MessagePackMember(10)]
        public EntityManager SchematicConnMgr { get; set; }
        [MessagePackMember(11)]
        public int NumOfPinCreated { get; set; }      //생성된 pinObj의 갯수를 의미한다.
        [MessagePackMember(12)]
        public string PrefixPinName { get; set; }      //pin을 생성할 때 pin의 default이름을 지정하기 위해서 사용 된다.
        [MessagePackMember(13)]
        public SymbolType Category { get; set; }
        #endregion

        #region Constructor
        public SymbolDocument()
        {
            this.Id = Generator.NewId();
            this.Name = string.Empty;
            this.ParentId = string.Empty;
            
            this.LibraryIds = new Dictionary<string,string>();

            this.Sheet = new CircuitSheet();
            this.ViewSize = new System.Drawing.Size(0,0);
            this.ViewType = SymbolViewType.FrontView;
            this.Holes = new Dictionary<string, SymbolHoleNumber>();
                                                     
            this.EntityMgr = new EntityManager();
            this.SchematicConnMgr = new EntityManager();

            this.NumOfPinCreated = 0;
            this.PrefixPinName = "PIN";
            this.Category = SymbolType.None;
        }

        public SymbolDocument(SymbolDocument symDoc)
            : this()
        {
            this.Id = symDoc.Id;
            this.Name = symDoc.Name;
            this.ParentId = symDoc.ParentId;

            Lemonade.DictionaryUtil.Copy(symDoc.LibraryIds, this.LibraryIds);

            // Sheet and both managers are built through their own copy constructors instead of
            // reusing the source references; ViewSize is a struct and copies by value.
            this.Sheet = new CircuitSheet(symDoc.Sheet);
            this.ViewSize = symDoc.ViewSize;
            this.ViewType = symDoc.ViewType;
            Lemonade.DictionaryUtil.Copy(symDoc.Holes, this.Holes);
            this.EntityMgr = new EntityManager(symDoc.EntityMgr);
            this.SchematicConnMgr = new EntityManager(symDoc.SchematicConnMgr);
            this.NumOfPinCreated = symDoc.NumOfPinCreated;
            this.PrefixPinName = symDoc.PrefixPinName;
            this.Category = symDoc.Category;
        }
        #endregion

        #region Find Method
        public T FindEntity<T>(string id)
            where T : CircuitDesignPackage.Entity.EntityPack
        {
            // A null or empty id returns null before the manager is asked; the as cast also yields
            // null when the found entity is not a T.
            if (string.IsNullOrEmpty(id)) return null;
            return this.EntityMgr.Find<T>(id) as T;
        }

        public SchmConn FindSchm(string id)
        {
            if (string.IsNullOrEmpty(id)) return null;
            return this.SchematicConnMgr.Find<SchmConn>(id) as SchmConn;
        }

        /// <summary>
        /// Inverts Holes, mapping each hole's BoundaryAreaId to the hole's key and skipping holes
        /// with no boundary id; for {"1": area "A", "2": area ""} the result is {"A": "1"}. Two
        /// holes sharing one boundary id make Add throw.
        /// </summary>
        public Dictionary<string, string> BoundaryAreaIdToHoleTxtIds()
        {
            Dictionary<string, string> BoundaryIdToHoleId = new Dictionary<string, string>();
            foreach (KeyValuePair<string, SymbolHoleNumber> oneHole in this.Holes)
            {
                if (string.IsNullOrEmpty(oneHole.Value.BoundaryAreaId))
                    continue;
                BoundaryIdToHoleId.Add(oneHole.Value.BoundaryAreaId, oneHole.Key);
            }

            return BoundaryIdToHoleId;
        }
        #endregion

        #region Manage LibraryIds
        public void InitLibraryIds(IEnumerable<string> libraryIds)
        {
            // Clearing first means the result holds only the ids passed in, minus empty ones and
            // repeats.
            this.LibraryIds.Clear();
            this.AddLibraryIds(libraryIds);
        }

        public void AddLibraryIds(IEnumerable<string> libraryIds)
        {
            foreach (string libId in libraryIds)
            {
                this.AddLibraryId(libId);
            }
        }
        /// <summary>
        /// Key and value are the same id, so the dictionary acts as a set; empty ids and ids
        /// already present are ignored.
        /// </summary>
        public void AddLibraryId(string libId)
        {
            if (string.IsNullOrEmpty(libId)) return;
            if (this.LibraryIds.ContainsKey(libId)) return;

            this.LibraryIds.Add(libId, libId);
        }

        public void RemoveLibraryIds(IEnumerable<string> libraryIds)
        {
            foreach (string libId in libraryIds)
            {
                this.LibraryIds.Remove(libId);
            }
        }

        /// <summary>
        /// True when the counts match and each listed id is a key: stored {a, b} against [b, a]
        /// gives true, against [a, c] gives false.
        /// </summary>
        public bool EqualLibraryIds(List<string> libraryIds)
        {
            if (this.LibraryIds.Count != libraryIds.Count) return false;

            bool equalFlag = true;
            foreach (string libId in libraryIds)
            {
                if (this.LibraryIds.ContainsKey(libId) == false) equalFlag = false;
            }

            return equalFlag;
        }
        #endregion

        #region String Method
        public string GetLibraryNodeId(string libraryId)
        {
            // For library "L1" and the default FrontView the result is "L1/FrontView", since an
            // enum's ToString gives its member name.
            return libraryId + "/" + this.ViewType.ToString();
        }
        #endregion

        #region Symbol PIN 번호 생성
        /// <summary>
        /// Only raises the counter by one; nothing here creates a pin or reads PrefixPinName.
        /// </summary>
        public void IncreasePin()
        {
            this.NumOfPinCreated += 1;
        }
        #endregion
    }
}
