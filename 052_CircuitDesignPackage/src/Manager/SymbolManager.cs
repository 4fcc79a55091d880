/*
 * Tracks which symbol is the main one for each symbol view type, plus a private set of symbol ids
 * that have been assigned as main. Every view type gets a slot at construction, with an empty
 * string meaning no main symbol. Setting a main symbol fills the slot and records the id in the
 * set. The Remove methods clear slots to empty while keeping the keys, and drop the id from the
 * set. EqualMainSymbolIds compares only the view slots, not the id set.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage.Manager
{
    public class SymbolManager : MongoRepository.IEntity
    {
        public SymbolManager()
        {
            Id = String.Empty;
            SymbolIds = new Dictionary<string, string>();
            ViewTypeToMainSymbolId = new Dictionary<SymbolViewType, string>();
            // Enum.GetValues returns one entry per declared member, so members sharing a numeric
            // value would repeat; the ContainsKey check keeps Add from throwing on such a repeat.
            Array list = Enum.GetValues(typeof(SymbolViewType));
            foreach (SymbolViewType viewType in list)
            {
                if (ViewTypeToMainSymbolId.ContainsKey(viewType))
                    continue;

                ViewTypeToMainSymbolId.Add(viewType, string.Empty);
            }
        }

        #region properties

        [MsgPack.Serialization.MessagePackMember(1)]
        public string Id { get; set; }

        /// <summary>
        /// Used as a set: each key maps to itself. The property has no access modifier, so it is
        /// private, yet it is tagged for MessagePack.
        /// </summary>
        [MsgPack.Serialization.MessagePackMember(2)]
        Dictionary<string, string> SymbolIds { get; set; }

        [MsgPack.Serialization.MessagePackMember(3)]
        public Dictionary<SymbolViewType, string> ViewTypeToMainSymbolId { get; set; }

        #endregion properties

        #region method

        /// <summary>
        /// Null or empty ids and ids already in the set are ignored.
        /// </summary>
        void AddSymbolId(string symbolId)
        {
            if (string.IsNullOrEmpty(symbolId)) return;
            if (SymbolIds.ContainsKey(symbolId)) return;

            this.SymbolIds.Add(symbolId, symbolId);
        }

        /// <summary>
        /// Returns a new list of the ids, so changing the result does not affect the set.
        /// </summary>
        public List<string> GetSymbolds
        {
            get
            {
                return new List<string>(this.SymbolIds.Keys);
            }
        }

        /// <summary>
        /// Returns an empty string when the map is null or the view type is missing, so callers get
        /// the same result as for a cleared slot.
        /// </summary>
        public string GetMainSymbolId(SymbolViewType viewType)
        {
            if (ViewTypeToMainSymbolId == null)
                return string.Empty;

            if (!ViewTypeToMainSymbolId.ContainsKey(viewType))
                return string.Empty;

            return ViewTypeToMainSymbolId[viewType];

        }

        /// <summary>
        /// Adds or overwrites the view's slot. An id replaced here stays in the id set.
        /// </summary>
        public bool SetMainSymbolId(SymbolViewType viewType, string  symbolId)
        {
            if (ViewTypeToMainSymbolId == null)
                return false;

            if (!ViewTypeToMainSymbolId.ContainsKey(viewType))
                ViewTypeToMainSymbolId.Add(viewType, symbolId);
            else
                ViewTypeToMainSymbolId[viewType] = symbolId;

            AddSymbolId(symbolId);

            return true;
        }

        /// <summary>
        /// The slot is set to empty rather than removed, so IsEmptyMainSymbolId reports it as
        /// empty. The id leaves the set even if another view type still uses it as its main symbol.
        /// </summary>
        public void RemoveMainSymbolId(SymbolViewType viewType)
        {
            string symbolId = GetMainSymbolId(viewType);

            if (ViewTypeToMainSymbolId.ContainsKey(viewType))
                ViewTypeToMainSymbolId[viewType] = string.Empty;

            SymbolIds.Remove(symbolId);
        }

        /// <summary>
        /// Clears every view slot holding this id. The matching keys are gathered first so the map
        /// is not changed while it is being enumerated.
        /// </summary>
        public void RemoveMainSymbolId(string symbolId)
        {
            List<SymbolViewType> symbolIdTypeToClear = new List<SymbolViewType>();
            foreach (KeyValuePair<SymbolViewType, string> kvp in ViewTypeToMainSymbolId)
            {
                if (kvp.Value.Equals(symbolId))
                    symbolIdTypeToClear.Add(kvp.Key);
            }

            foreach (SymbolViewType item in symbolIdTypeToClear)
                ViewTypeToMainSymbolId[item] = string.Empty;

            SymbolIds.Remove(symbolId);
        }

        /// <summary>
        /// A missing key, null or empty string all count as no main symbol.
        /// </summary>
        public bool IsEmptyMainSymbolId(SymbolViewType viewtype)
        {
            if (!ViewTypeToMainSymbolId.ContainsKey(viewtype))
                return true;

            string symbolId = ViewTypeToMainSymbolId[viewtype];
            if (string.IsNullOrEmpty(symbolId))
                return true;

            return false;
        }

        /// <summary>
        /// Uses an ordinal comparison; a null or empty id never matches, so cleared slots are not
        /// reported.
        /// </summary>
        public bool ExistMainSymbolId(string symbolId)
        {
            if (string.IsNullOrEmpty(symbolId))
                return false;

            foreach (KeyValuePair<SymbolViewType, string> kvp in ViewTypeToMainSymbolId)
            {
                if (kvp.Value.Equals(symbolId))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Equal only if both maps have the same count and every view type maps to the same id
        /// string, with cleared slots matching only cleared slots. The id sets are not compared.
        /// </summary>
        public bool EqualMainSymbolIds(SymbolManager sm)
        {
            if (sm == null)
                return false;

            if (this.ViewTypeToMainSymbolId.Count != sm.ViewTypeToMainSymbolId.Count)
                return false;

            foreach (KeyValuePair<SymbolViewType, string> kvp in ViewTypeToMainSymbolId)
            {
                if (!sm.ViewTypeToMainSymbolId.ContainsKey(kvp.Key))
                    return false;

                string id = sm.ViewTypeToMainSymbolId[kvp.Key];
                if (!kvp.Value.Equals(id))
                    return false;
            }

            return true;

        }

        #endregion method
    }
}
