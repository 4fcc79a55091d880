/*
 * Hands out sequential names built from a prefix and a counter, and keeps a map from each name to
 * the entities that carry it. The ObjectName form of AddItem first removes the entity id from
 * every name and drops names left empty, then files it under its new name. That keeps each id
 * under at most one name, but only when entries are added through that overload. RmvItem removes
 * one id from one name and drops the name when its list empties. Copy builds an independent deep
 * copy; Merge adds another instance's entries and counter to this one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using MsgPack.Serialization;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Manager
{
    public class ObjectCreationInfo : ICircuitEntity
    {
        /// <summary>
        /// An empty prefix makes generated names plain counter digits, such as "1", "2".
        /// </summary>
        public ObjectCreationInfo() : this("") { }

        public ObjectCreationInfo(string prefixName)
        {
            Id = Generator.NewId();
            PrefixName = prefixName;
            HasBeenCreated = 0;

            NameToEntityInfoMap = new Dictionary<string, List<NameLinkInfo>>();
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string PrefixName { get; set; }

        /// <summary>
        /// Counts names handed out so far. It starts at 0 and is only ever raised, by Increase and
        /// by Merge.
        /// </summary>
        [MessagePackMember(3)]
        public int HasBeenCreated { get; set; }

        /// <summary>
        /// Each name maps to a list of records, each record holding the id of one entity that uses
        /// the name.
        /// </summary>
        [MessagePackMember(4)]
        public Dictionary<string, List<NameLinkInfo>> NameToEntityInfoMap { get; set; }

        #region Contains

        public bool Contains(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;

            return NameToEntityInfoMap.ContainsKey(name);
        }

        /// <summary>
        /// Linear search by Id in the name's list. A null or empty name or id gives false without a
        /// lookup.
        /// </summary>
        public bool Contains(string name, string id)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(id)) return false;

            if (NameToEntityInfoMap.ContainsKey(name))
            {
                List<NameLinkInfo> list = NameToEntityInfoMap[name];
                foreach (NameLinkInfo nli in list)
                {
                    if (nli.Id.Equals(id))
                        return true;
                }
            }

            return false;
        }

        public bool Contains(EntityPack ce)
        {
            return Contains(ce.Name, ce.Id);
        }

        #endregion Contains

        #region AddItem

        /// <summary>
        /// General pins are never registered. Other entities are turned into an ObjectName and
        /// routed through the relocating overload below.
        /// </summary>
        public bool AddItem(string designId, EntityPack ce)
        {
            int type = ce.Type;
            if (type == (int)EntityType.GeneralPin) return false;

            return AddItem(new ObjectName(ce.Id)
            {
                Name = ce.Name,
                HarnessCode = ce.HarnessCode,
                Option = ce.OptionExpression,
                DesignId = designId,
                Type = (EntityType)type
            });
        }

        /// <summary>
        /// Appends under the name unless that id is already there. It does not remove the id from
        /// other names, so the same entity can end up under several names. A null name throws from
        /// the Dictionary.
        /// </summary>
        public bool AddItem(string name, NameLinkInfo addNli)
        {
            if (!NameToEntityInfoMap.ContainsKey(name)) 
                NameToEntityInfoMap.Add(name, new List<NameLinkInfo>());

            List<NameLinkInfo> list = NameToEntityInfoMap[name];

            foreach (NameLinkInfo nli in list)
            {
                if (nli.Id.Equals(addNli.Id)) return false;
            }

            list.Add(addNli);
            return true;
        }

        /// <summary>
        /// Example: e1 is listed under "W1" alone and is added as "W2". The loops below remove e1
        /// from "W1", drop the now-empty "W1" key, and create "W2" holding e1. Adding e1 again as
        /// "W1" also removes and re-adds it, giving a new record whose Saved flag is false.
        /// </summary>
        public bool AddItem(ObjectName on)
        {
            if (on.Type == EntityType.GeneralPin) return false;

            string name = on.Name;
            if (string.IsNullOrEmpty(name)) return false;

            // Matches are collected first because removing from a list while enumerating it throws
            // InvalidOperationException.
            Dictionary<string, List<NameLinkInfo>> toBeRemoved = new Dictionary<string, List<NameLinkInfo>>();
            List<string> namesToRemoveKey = new List<string>();
            foreach (KeyValuePair<string, List<NameLinkInfo>> kvp in NameToEntityInfoMap)
            {
                foreach (NameLinkInfo nli in kvp.Value)
                {
                    if (on.Id == nli.Id)
                    {
                        if (!toBeRemoved.ContainsKey(kvp.Key))
                            toBeRemoved.Add(kvp.Key, new List<NameLinkInfo>());

                        toBeRemoved[kvp.Key].Add(nli);
                    }
                }
            }

            foreach (KeyValuePair<string, List<NameLinkInfo>> kvp in toBeRemoved)
            {
                if (NameToEntityInfoMap.ContainsKey(kvp.Key))
                {
                    foreach (NameLinkInfo nli in kvp.Value)
                    {
                        NameToEntityInfoMap[kvp.Key].Remove(nli);
                    }
                }
            }

            // Names left with no entities are dropped in a second pass, for the same enumeration
            // reason.
            foreach (var item in NameToEntityInfoMap)
            {
                if (item.Value.Count() == 0)
                {
                    namesToRemoveKey.Add(item.Key);
                }
            }

            foreach (var item in namesToRemoveKey)
            {
                NameToEntityInfoMap.Remove(item);
            }

            if (NameToEntityInfoMap.ContainsKey(name))
            {
                List<NameLinkInfo> named = NameToEntityInfoMap[name];
                bool isInsert = true;
                foreach (NameLinkInfo nli in named)
                {
                    if (nli.Id.Equals(on.Id))
                    {
                        isInsert = false;
                        break;
                    }
                }

                if (isInsert)
                {
                    NameToEntityInfoMap[name].Add(new NameLinkInfo(on));
                    return true;
                }
            }
            else
            {
                NameToEntityInfoMap.Add(name, new List<NameLinkInfo>());
                NameToEntityInfoMap[name].Add(new NameLinkInfo(on));
                return true;
            }

            return false;
        }

        #endregion AddItem

        #region RmvItem

        public bool RmvItem(EntityPack ce)
        {
            return RmvItem(ce.Id, ce.Name);
        }

        public bool RmvItem(ObjectName on)
        {
            return RmvItem(on.Id, on.Name);
        }

        /// <summary>
        /// Removes only the first record with this id. If the list held just that record, the name
        /// key is deleted too, so no empty list is left behind.
        /// </summary>
        public bool RmvItem(string id, string name)
        {
            if (string.IsNullOrEmpty(name)) return false;

            if (!NameToEntityInfoMap.ContainsKey(name)) return false;

            List<NameLinkInfo> list = NameToEntityInfoMap[name];

            int listCount = list.Count;
            int count = -1;
            for (int i = 0; i < listCount; i++)
            {
                NameLinkInfo nli = list[i];
                if (nli.Id.Equals(id))
                {
                    count = i;
                    break;
                }
            }

            if (count < 0) return false;

            list.RemoveAt(count);
            // listCount was read before RemoveAt, so 1 means the list is now empty.
            if (listCount == 1)
            {
                NameToEntityInfoMap.Remove(name);
            }

            return true;
        }

        #endregion RmvItem

        #region Other methods

        /// <summary>
        /// Reads without changing state: prefix "W" with a counter of 3 gives "W3".
        /// </summary>
        public string CurrentName
        {
            get
            {
                int number = HasBeenCreated;

                return PrefixName + number;
            }
        }

        /// <summary>
        /// Every read of this property increments the counter first, so with a counter of 3 it
        /// returns "W4" and leaves the counter at 4.
        /// </summary>
        public string IncreaseThenCurrentName
        {
            get
            {
                Increase();
                return PrefixName + HasBeenCreated;
            }
        }

        public void Increase()
        {
            ++HasBeenCreated;
        }

        /// <summary>
        /// Adds count as given, with no range check.
        /// </summary>
        public void Increase(int count)
        {
            HasBeenCreated += count;
        }

        /// <summary>
        /// The counter and map contents are copied. Each record is rebuilt with the NameLinkInfo
        /// copy constructor, so editing the copy's records leaves this instance untouched.
        /// </summary>
        public ObjectCreationInfo Copy()
        {
            ObjectCreationInfo oci = new ObjectCreationInfo
            {
                Id = Id,
                PrefixName = PrefixName,
                HasBeenCreated = HasBeenCreated
            };

            foreach (KeyValuePair<string, List<NameLinkInfo>> kvp in NameToEntityInfoMap)
            {
                string key = kvp.Key;
                List<NameLinkInfo> list = kvp.Value;
                List<NameLinkInfo> newList = new List<NameLinkInfo>();
                foreach (NameLinkInfo nli in list)
                {
                    newList.Add(new NameLinkInfo(nli));
                }
                oci.NameToEntityInfoMap.Add(key, newList);
            }

            return oci;
        }

        /// <summary>
        /// For a name found in both instances, only records whose id is not yet under that name are
        /// appended. A name that is new here gets a fresh list, filled with the same record objects
        /// as oci's list. Ids are not removed from other names. The counters are summed: 3 merged
        /// with 2 gives 5.
        /// </summary>
        public void Merge(ObjectCreationInfo oci)
        {
            foreach (KeyValuePair<string, List<NameLinkInfo>> kvp in oci.NameToEntityInfoMap)
            {
                string name = kvp.Key;
                List<NameLinkInfo> list = kvp.Value;

                if (NameToEntityInfoMap.ContainsKey(name))
                {
                    List<NameLinkInfo> originalList = NameToEntityInfoMap[name];
                    Dictionary<string, NameLinkInfo> idToNameLinkMap = new Dictionary<string, NameLinkInfo>();
                    foreach (NameLinkInfo nli in originalList)
                    {
                        if (!idToNameLinkMap.ContainsKey(nli.Id))
                            idToNameLinkMap.Add(nli.Id, nli);
                    }

                    foreach (NameLinkInfo nli in list)
                    {
                        if (!idToNameLinkMap.ContainsKey(nli.Id))
                            originalList.Add(nli);
                    }
                }
                else
                {
                    NameToEntityInfoMap.Add(name, new List<NameLinkInfo>());
                    NameToEntityInfoMap[name].AddRange(list);
                }
            }

            HasBeenCreated += oci.HasBeenCreated;
        }

        #endregion Other methods

        #region ToString

        /// <summary>
        /// Multi-line dump of the counter state and every name with its records. The map section is
        /// skipped when the map is empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ID : " + Id);
            sb.AppendLine("Prefix : " + PrefixName);
            sb.AppendLine("Has been created : " + HasBeenCreated);

            if (NameToEntityInfoMap.Count > 0)
            {
                sb.AppendLine("Name to entity id map info.( " + NameToEntityInfoMap.Count + " )");

                foreach (KeyValuePair<string, List<NameLinkInfo>> kvp in NameToEntityInfoMap)
                {
                    string name = kvp.Key;
                    List<NameLinkInfo> list = kvp.Value;

                    sb.AppendLine(" Name : " + name);
                    foreach (NameLinkInfo nli in list)
                    {
                        sb.AppendLine("    " + nli.ToString());
                    }
                }
            }
            sb.AppendLine();

            return sb.ToString();
        }

        #endregion ToString
    }
    
}
