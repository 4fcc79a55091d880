/*
 * Keeps a set of symbol ids and, for each SymbolViewType, which of them is the main symbol, as a
 * database entity whose three properties are serialized under MessagePack keys 1 to 3. The
 * constructor pre-fills every view type with an empty string, and an empty or null value is what
 * means "no main symbol" throughout. Setting a main id also registers it in SymbolIds. Removing a
 * main id clears the slot back to empty rather than deleting the key, and drops the id from
 * SymbolIds. EqualMainSymbolIds compares only the view-type map, never SymbolIds.
 */
using MsgPack.Serialization;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Misc;

namespace CircuitDesignPackage.Manager
{
    public class SymbolManager : IEntity
    {
        private string id;

        //Key : Symbol Id, Value : Symbol Id
        private Dictionary<string, string> symbolIds;

        //Key : View Type, Value : Symbol Id
        private Dictionary<SymbolViewType, string> viewtypeToMainSymbolId;

        
        public SymbolManager()
        {
            this.Id = string.Empty;
            this.SymbolIds = new Dictionary<string, string>();
            this.ViewTypeToMainSymbolId = new Dictionary<SymbolViewType, string>();

            // Enum.GetValues also returns aliased members that share an underlying value, so the
            // ContainsKey guard below keeps Add from throwing on such a repeat.
            Array enums = Enum.GetValues(typeof(SymbolViewType));
            foreach (var e in enums)
            {
                SymbolViewType viewtype = (SymbolViewType)e;

                if (this.ViewTypeToMainSymbolId.ContainsKey(viewtype))
                {
                    continue;
                }

                this.ViewTypeToMainSymbolId.Add(viewtype, string.Empty); 
            }
        }

        /// <summary>
        /// 데이터베이스에 파일로 저장될때 사용하는 Property 변수 입니다.
        /// </summary>
        [MessagePackMember(1)]
        public string Id 
        {
            get { return id; } 
            set { id = value; } 
        }

        [MessagePackMember(2)]
        public Dictionary<string, string> SymbolIds 
        {
            get { return symbolIds; }
            set { symbolIds = value; } 
        }

        [MessagePackMember(3)]
        public Dictionary<SymbolViewType, string> ViewTypeToMainSymbolId 
        {
            get { return viewtypeToMainSymbolId; }
            set { viewtypeToMainSymbolId = value; } 
        }

        /// <summary>
        /// Id 와 symbolIds key, value 를 동일하게 추가 합니다.
        /// </summary>
        /// <param name="symbolIds"></param>
        private void AddSymbolIds(IEnumerable<string> symbolIds)
        {
            foreach (var item in symbolIds)
            {
                this.AddSymbolId(item);  
            }
        }

        /// <summary>
        /// Null or empty ids and ids already present are silently ignored, so repeated calls with
        /// the same id leave one entry.
        /// </summary>
        private void AddSymbolId(string symbolId)
        {
            if (string.IsNullOrEmpty(symbolId))
            {
                return;
            }

            if (this.SymbolIds.ContainsKey(symbolId))
            {
                return;
            }

            this.SymbolIds.Add(symbolId, symbolId); 
        }

        /// <summary>
        /// Returns false only when the map has been set to null. A view type missing from the map,
        /// for example in stored data written with fewer enum values, is added rather than failing.
        /// An empty symbolId clears the slot and is not added to SymbolIds.
        /// </summary>
        public bool SetMainSymbolId(SymbolViewType viewType, string symbolId)
        {
            if (this.ViewTypeToMainSymbolId == null)
            {
                return false;
            }

            if (this.ViewTypeToMainSymbolId.ContainsKey(viewType) == false)
            {
                this.ViewTypeToMainSymbolId.Add(viewType, symbolId);
            }
            else
            {
                this.ViewTypeToMainSymbolId[viewType] = symbolId;
            }

            this.AddSymbolId(symbolId);

            return true; 
        }

        public string GetMainSymbolId(SymbolViewType viewType)
        {
            if (this.ViewTypeToMainSymbolId == null)
            {
                return string.Empty; 
            }

            if (this.ViewTypeToMainSymbolId.ContainsKey(viewType) == false)
            {
                return string.Empty; 
            }

            return this.ViewTypeToMainSymbolId[viewType]; 
        }

        /// <summary>
        /// The key is kept with an empty value, so IsEmptyMainSymbolId then reports true for this
        /// view type. When no main id was set, ms is empty and the Remove call finds nothing.
        /// </summary>
        public void RemoveMainSymbolId(SymbolViewType viewType)
        {
            string ms = this.GetMainSymbolId(viewType);

            if (this.ViewTypeToMainSymbolId.ContainsKey(viewType))
            {
                this.ViewTypeToMainSymbolId[viewType] = string.Empty; 
            }

            this.SymbolIds.Remove(ms); 
        }

        /// <summary>
        /// Matching keys are collected first because assigning into a Dictionary while enumerating
        /// it throws InvalidOperationException. If both Symbol and Schematic map to "S1", both are
        /// cleared and "S1" leaves SymbolIds.
        /// </summary>
        public void RemoveMainSymbolId(string symbolId)
        {
            List<SymbolViewType> keys = new List<SymbolViewType>();
            foreach (var item in this.ViewTypeToMainSymbolId)
            {
                if (string.Equals(item.Value, symbolId))
                {
                    keys.Add(item.Key); 
                }
            }

            foreach (var key in keys)
            {
                this.ViewTypeToMainSymbolId[key] = string.Empty; 
            }

            this.SymbolIds.Remove(symbolId);
        }

        /// <summary>
        /// A missing key, a null value and an empty value all count as empty.
        /// </summary>
        public bool IsEmptyMainSymbolId(SymbolViewType viewtype)
        {
            if (this.ViewTypeToMainSymbolId.ContainsKey(viewtype) == false)
            {
                return true; 
            }

            string symbolId = this.ViewTypeToMainSymbolId[viewtype];
            if (string.IsNullOrEmpty(symbolId))
            {
                return true;
            }

            return false; 
        }

        /// <summary>
        /// True when the id is the main symbol of at least one view type. A null or empty id is
        /// never reported, even though cleared slots hold empty strings.
        /// </summary>
        public bool ExistMainSymbolId(string symbolId)
        {
            if (string.IsNullOrEmpty(symbolId))
            {
                return false;
            }

            foreach (var item in this.ViewTypeToMainSymbolId)
            {
                if (string.Equals(item.Value, symbolId))
                {
                    return true;
                }
            }

            return false; 
        }

        

        /// <summary>
        /// Equal means the same count and, key by key, the same ordinal string value. Because both
        /// instances start with every view type present, counts differ only when a map was
        /// replaced, for example by deserialized data.
        /// </summary>
        public bool EqualMainSymbolIds(SymbolManager sm)
        {
            if (sm == null)
            {
                return false; 
            }

            if (this.ViewTypeToMainSymbolId.Count != sm.ViewTypeToMainSymbolId.Count)
            {
                return false; 
            }

            foreach (var item in this.ViewTypeToMainSymbolId)
            {
                if(sm.ViewTypeToMainSymbolId.ContainsKey(item.Key) == false)
                {
                    return false; 
                }

                string xid = sm.ViewTypeToMainSymbolId[item.Key];
                if(item.Value.Equals(xid) != true)
                {
                    return false; 
                }
            }

            return true; 
        }
    }
}
