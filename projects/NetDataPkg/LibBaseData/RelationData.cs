// Written from its callers (009_CircuitDesignPackage LibraryInfo, 008 library editor, 010 DBCommand) because no file of the tree
// declares it; members and types are those the callers use, in the style of PhysicalData (067).
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// The ids a part is related to: its cavities and pins (CavityData/PinData Ids), sub-parts
    /// (ChildId), wires and matching parts, stored through MongoRepository with the part's Id.
    /// </summary>
    public class RelationData : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public RelationData()
        {
            Id = string.Empty;
            CavityIds = new List<string>();
            PinIds = new List<string>();
            ChildId = new List<string>();
            WireIds = new List<string>();
            MatchIds = new List<string>();
        }

        /// <summary>
        /// Full copy including Id; lists are copied, not shared. Throws if other is null.
        /// </summary>
        public RelationData(RelationData other)
        {
            Id = other.Id;
            CavityIds = other.CavityIds == null ? new List<string>() : new List<string>(other.CavityIds);
            PinIds = other.PinIds == null ? new List<string>() : new List<string>(other.PinIds);
            ChildId = other.ChildId == null ? new List<string>() : new List<string>(other.ChildId);
            WireIds = other.WireIds == null ? new List<string>() : new List<string>(other.WireIds);
            MatchIds = other.MatchIds == null ? new List<string>() : new List<string>(other.MatchIds);
        }

        public string Id { get; set; }
        public List<string> CavityIds { get; set; }
        public List<string> PinIds { get; set; }
        public List<string> ChildId { get; set; }
        public List<string> WireIds { get; set; }
        public List<string> MatchIds { get; set; }

        /// <summary>Adds a matching part's id once (008 PnlPartMgr links matched parts both ways).</summary>
        public void AddMatchId(string id)
        {
            if (MatchIds == null) MatchIds = new List<string>();
            if (!MatchIds.Contains(id)) MatchIds.Add(id);
        }

        /// <summary>Drops the ids of deleted parts from the match list (008 MainFormEvent.RowDelete).</summary>
        public void RmvMatchIds(IEnumerable<string> ids)
        {
            if (MatchIds == null) return;
            foreach (string id in ids) MatchIds.Remove(id);
        }

        /// <summary>
        /// Field-by-field match that ignores Id, as PhysicalData.Equal does; lists compare item by
        /// item in order. Throws if other is null.
        /// </summary>
        public bool Equal(RelationData other)
        {
            if (!SameList(CavityIds, other.CavityIds)) return false;
            if (!SameList(PinIds, other.PinIds)) return false;
            if (!SameList(ChildId, other.ChildId)) return false;
            if (!SameList(WireIds, other.WireIds)) return false;
            if (!SameList(MatchIds, other.MatchIds)) return false;
            return true;
        }

        static bool SameList(List<string> a, List<string> b)
        {
            if (a == null || b == null) return a == b;
            if (a.Count != b.Count) return false;
            for (int i = 0; i < a.Count; i++)
                if (a[i] != b[i]) return false;
            return true;
        }
    }
}
