using System;
using System.Collections.Generic;
using System.Text;

// using Lemonade.CollectionHelper; (no file declares this namespace)
using MsgPack.Serialization;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Manager
{
    /// <summary>
    /// Generates prefixed names from a running counter and indexes names to the entities that carry
    /// them. One name may map to several ids, because the same name can occur in more than one
    /// design or harness.
    /// </summary>
    public class ObjectCreationInfo : ICircuitEntity
    {
        public ObjectCreationInfo()
            : this("")
        {
        }

        public ObjectCreationInfo(string prefixName)
        {
            this.Id = Generator.NewId();

            this.PrefixName = prefixName;

            this.HasBeenCreated = 0;

            // Maps each name to its links. Add and remove keep a name key only while its list is
            // non-empty.
            this.NameToEntityInfoMap = new Dictionary<string, List<NameLinkInfo>>();
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        /// <summary>
        /// 이름 생성시 Naming의 prefix (ex. DEV100, CON100, EDEV100)
        /// </summary>
        [MessagePackMember(2)]
        public string PrefixName { get; set; }

        /// <summary>
        /// 이름 생성시 Naming suffix
        /// </summary>
        [MessagePackMember(3)]
        public int HasBeenCreated { get; set; }

        [MessagePackMember(4)]
        public Dictionary<string, List<NameLinkInfo>> NameToEntityInfoMap { get; set; }

        /// <summary>
        /// Null or empty names are never indexed, so they report false here instead of throwing
        /// from the dictionary.
        /// </summary>
        public bool Contains(string name)
        {
            if (string.IsNullOrEmpty(name)) return false;

            return NameToEntityInfoMap.ContainsKey(name);
        }

        public bool Contains(string name, string id)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(id)) return false;

            if (NameToEntityInfoMap.ContainsKey(name))
            {
                List<NameLinkInfo> nlis = NameToEntityInfoMap[name];
                foreach (NameLinkInfo nli in nlis)
                {
                    // 현재 nli의 id가 파라미터로 전달된 아이템의 id와 동일한 경우, true를 리턴한다.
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

        /// <summary>
        /// Type 1000 is the value PinEntity sets by default, and those entities are not indexed.
        /// </summary>
        public bool AddItem(string designId, EntityPack ce)
        {
            int type = ce.Type;
            if (type == 1000) return false;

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
        /// 이름-아이디 리스트 맵에 name이 키로 있는지 확인하여 없는 경우 name 키를 추가하고
        /// name에 대응되는 링킹정보(NameLinkInfo)를 추가한다.
        /// 추가 전 name에 대응되는 리스트에 이미 addNli의 아이디가 포함되어 있는지 확인한다.
        /// </summary>
        public bool AddItem(string name, NameLinkInfo addNli)
        {
            if (!NameToEntityInfoMap.ContainsKey(name)) NameToEntityInfoMap.Add(name, new List<NameLinkInfo>());

            List<NameLinkInfo> nlis = NameToEntityInfoMap[name];
            foreach (NameLinkInfo nli in nlis)
            {
                // 현재 nli의 id가 파라미터로 전달된 nli의 id와 동일한 경우, 리스트 하위에 아이템을 추가할 필요가 없다, false를 리턴한다.
                if (nli.Id.Equals(addNli.Id)) return false;
            }

            nlis.Add(addNli);

            return true;
        }

        /// <summary>
        /// 파라미터로 전달된 ObjectName의 정보를 기반으로 이름-아이디 리스트 맵에 키가 존재하는지 확인하여
        /// 없는 경우 현재 아이템을 추가한다. 키가 존재하는 경우, ObjectName 객체를 NameLinkInfo 객체로 변환하여
        /// 해당 이름키의 value인 리스트의 하위에 추가한다. Pin은 이름이 붙지 않으므로 이름-아이디 맵 정보에 적용하지 않는다.
        /// </summary>
        public bool AddItem(ObjectName on)
        {
            if (on.Type == EntityType.GeneralPin) return false;

            string name = on.Name;
            if (string.IsNullOrEmpty(name)) return false;

            if (NameToEntityInfoMap.ContainsKey(name))
            {
                List<NameLinkInfo> nlis = NameToEntityInfoMap[name];

                // 비트맵 다운로드 이후 새로운 name이 계속 쌓이므로
                // 이미 문서에 ID가 있을 경우 추가하지 않도록 체크한다

                bool isOkay = true;
                foreach (NameLinkInfo nli in nlis)
                {
                    if (nli.Id.Equals(on.Id))
                    {
                        isOkay = false;
                        break;
                    }
                }

                if (isOkay)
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

        public bool RmvItem(EntityPack ce)
        {
            return RmvItem(ce.Id, ce.Name);
        }

        public bool RmvItem(ObjectName on)
        {
            return RmvItem(on.Id, on.Name);
        }

        /// <summary>
        /// Removes only the first link with this id. Returns false when the name is empty or
        /// unknown, or when the id is not under that name.
        /// </summary>
        public bool RmvItem(string id, string name)
        {
            if (string.IsNullOrEmpty(name)) return false;
            if (!NameToEntityInfoMap.ContainsKey(name)) return false;

            List<NameLinkInfo> nlis = NameToEntityInfoMap[name];
            int oldCount = nlis.Count;
            int idx = -1;
            for (int i = 0; i < oldCount; i++)
            {
                NameLinkInfo nli = nlis[i];

                if (nli.Id.Equals(id))
                {
                    idx = i;
                    break;
                }
            }
            if (idx < 0) return false;
            nlis.RemoveAt(idx);

            //리스트 카운트가 0이면 맵의 정보를 제거 한다.
            if (oldCount == 1)
            {
                NameToEntityInfoMap.Remove(name);
            }

            return true;
        }


        #region Properties
        /// <summary>
        /// Pure read. With PrefixName "DEV" and a counter of 99 this gives "DEV99".
        /// </summary>
        public string CurrentName
        {
            get { return PrefixName + HasBeenCreated; }
        }

        /// <summary>
        /// Every read advances the counter, so reading this twice consumes two numbers. From 99 the
        /// first read gives "DEV100" and the next "DEV101".
        /// </summary>
        public string IncreaseThenCurrentName
        {
            get
            {
                Increase();
                return PrefixName + HasBeenCreated;
            }
        }
        #endregion

        #region Methods
        public void Increase()
        {
            this.HasBeenCreated++;
        }

        public void Increase(int count)
        {
            this.HasBeenCreated += count;
        }

        /// <summary>
        /// Unlike ObjectCreationManager.Copy, the copy keeps this Id. Each NameLinkInfo is rebuilt
        /// through its copy constructor, so the lists are independent.
        /// </summary>
        public ObjectCreationInfo Copy()
        {
            ObjectCreationInfo oci = new ObjectCreationInfo()
            {
                Id = this.Id,
                PrefixName = this.PrefixName,
                HasBeenCreated = this.HasBeenCreated
            };

            foreach(var kvp in this.NameToEntityInfoMap)
            {
                string name = kvp.Key;
                List<NameLinkInfo> nlis = kvp.Value;

                List<NameLinkInfo> newList = new List<NameLinkInfo>();
                
                foreach (var nli in nlis)
                {
                    newList.Add(new NameLinkInfo(nli));
                }

                oci.NameToEntityInfoMap.Add(name, newList);
            }

            return oci;
        }

        /// <summary>
        /// For names already present, incoming links are added only if their Id is not yet in the
        /// existing list. Names new to this map take the incoming list as it is.
        /// </summary>
        public void Merge(ObjectCreationInfo oci)
        {
            foreach (var kvp in oci.NameToEntityInfoMap)
            {
                string name = kvp.Key;
                List<NameLinkInfo> nlis = kvp.Value;

                // 현재 창에 오픈되어 있는 ObjectCreationInfo에 NameToEntityInfoMap 정보에 
                // 연동되는 파라미터 ObjectCreationInfo의 NameToEntityInfoMap 의 key가 존재 하는지 확인
                // 그리고 key의 값 리스트를 머지 할 때 ID가 없는 정보만 내부 리스트에 추가 한다.

                if (NameToEntityInfoMap.ContainsKey(name))
                {
                    List<NameLinkInfo> oriList = NameToEntityInfoMap[name];
                    Dictionary<string, NameLinkInfo> oriDic = new Dictionary<string, NameLinkInfo>();
                    foreach (var info in oriList)
                    {
                        if (!oriDic.ContainsKey(info.Id)) oriDic.Add(info.Id, info);
                    }

                    //List에도 중복제거 (디자인 열때 id, 네임이 있는 리스트 추가 후
                    //Undo나 Redo에서 동일한 id와 네임이 들어온다..)
                    foreach (var info in nlis)
                    {
                        if (!oriDic.ContainsKey(info.Id)) oriList.Add(info);
                    }


                }
                else
                {
                    NameToEntityInfoMap.Add(name, new List<NameLinkInfo>());
                    NameToEntityInfoMap[name].AddRange(nlis);
                }
            }

            // Counters are added rather than maxed, so merging 5 into 3 leaves 8.
            HasBeenCreated += oci.HasBeenCreated;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("ID : " + Id);
            sb.AppendLine("Prefix : " + PrefixName);
            sb.AppendLine("Has been created : " + HasBeenCreated);

            if (NameToEntityInfoMap.Count > 0)
            {
                sb.AppendLine("Name to entity id map info.( " + NameToEntityInfoMap.Count + " )");
                foreach (KeyValuePair<string, List<NameLinkInfo>> keyToValues in NameToEntityInfoMap)
                {
                    string name = keyToValues.Key;
                    List<NameLinkInfo> nlis = keyToValues.Value;
                    sb.AppendLine(" Name : " + name);
                    foreach (NameLinkInfo nli in nlis)
                    {
                        sb.AppendLine("    " + nli.ToString());
                    }
                }
            }

            sb.AppendLine();

            return sb.ToString();
        }

        #endregion
    }
}
