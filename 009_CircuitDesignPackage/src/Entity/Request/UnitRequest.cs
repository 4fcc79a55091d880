/*
 * Holds one reusable wiring or part request unit: its id, parent id, a set of child ids, an
 * integer type read as EntityType, description, usage code, name, library id and part number, all
 * tagged for MessagePack serialization. A new instance gets a generated id and empty or default
 * values. The copy constructor clones another unit including its id, while Copy gives the clone a
 * fresh id. Child ids are kept in a dictionary used as a set, and the add and remove helpers
 * ignore duplicates and absent entries.
 */
using CircuitDesignPackage.Document;
using System;
using System.Collections.Generic;
using System.Text;
using MongoRepository;

namespace CircuitDesignPackage.Entity.Request
{
    /// <summary>
    /// 배선/부품 재사용 대상의 최소 단위이다.
    /// Type-Wire에서는 Group내의 단일 와이어가 이에 해당한다. Sheet를 열면, Group별로 RequestUnit을 세팅한다.
    /// 즉, 하나의 와이어 객체가 두가지 시트에 그려져있다면, 2개의 RequestUnit이 할당된다. 
    /// </summary>
    public class UnitRequest : ICircuitEntity
    {
        #region Fields

        private string id;
        private string parentId;
        /// <summary>
        /// Used as a set: AddId and AddIds store each id as both key and value.
        /// </summary>
        private Dictionary<string, string> childIds;
        /// <summary>
        /// Stored as an int and cast to EntityType when printed; the constructor's -1 marks a type
        /// not yet set.
        /// </summary>
        private int type;
        private string description;
        private UsedCodes used;
        private string name;
        private string libraryId;
        private string partNumber;

        #endregion

        #region Constructors

        public UnitRequest()
        {
            // Each new unit gets its own id from Generator.NewId.
            Id = Generator.NewId();
            ParentId = string.Empty;
            ChildIds = new Dictionary<string, string>();
            Type = -1;
            Description = string.Empty;
            Used = UsedCodes.NotUsed;
            Name = string.Empty;
            LibraryId = string.Empty;
            PartNumber = string.Empty;
        }

        /// <summary>
        /// Keeps urq's Id, so the result stands for the same unit; Copy yields a distinct one. urq
        /// must not be null, because its members are read directly.
        /// </summary>
        public UnitRequest(UnitRequest urq)
        {
            Id = urq.Id;
            ParentId = urq.ParentId;
            ChildIds = this.CopyChildIds(urq);
            Type = urq.Type;
            Description = urq.Description;
            Used = urq.Used;
            Name = urq.Name;
            LibraryId = urq.LibraryId;
            PartNumber = urq.PartNumber;
        }

        #endregion

        #region Methods

        public UnitRequest Copy()
        {
            // The object initializer runs after the copy constructor, so the copied Id is replaced
            // while parent, children and every other field stay as in the source.
            return new UnitRequest(this) { Id = Generator.NewId() };
        }

        // serialization 용

        [MsgPack.Serialization.MessagePackMemberAttribute(1)]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The MessagePack member indices 1 to 9 fix each property's position in the serialized
        /// form, so renumbering them changes how stored data is read back.
        /// </summary>
        [MsgPack.Serialization.MessagePackMemberAttribute(2)]
        public string ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(3)]
        public Dictionary<string, string> ChildIds
        {
            get { return childIds; }
            set { childIds = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(4)]
        public int Type
        {
            get { return type; }
            set { type = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(5)]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(6)]
        public UsedCodes Used
        {
            get { return used; }
            set { used = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(7)]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(8)]
        public string LibraryId
        {
            get { return libraryId; }
            set { libraryId = value; }
        }

        [MsgPack.Serialization.MessagePackMemberAttribute(9)]
        public string PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

        /// <summary>
        /// 디버깅 용도로 사용한다.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // A Type value that matches no EntityType member prints as the bare number.
            EntityType et = (EntityType)Type;

            string str = "Id : "
             + Id
             + " ,Type : " + et
             + " ,Name : " + Name
             + " ,P/N : " + PartNumber
             ;
            sb.AppendLine(str);

            return sb.ToString();
        }

        private Dictionary<string, string> CopyChildIds(UnitRequest urq)
        {
            Dictionary<string, string> copys = new Dictionary<string, string>();

            // The entries go into a freshly created dictionary, so the new unit does not share the
            // source's ChildIds instance.
            Lemonade.DictionaryUtil.Copy(urq.ChildIds, copys);

            return copys;
        }

        public void AddId(Dictionary<string, string> map, string id)
        {
            // Null or empty ids are ignored, and an id already in the map is not added again, so
            // repeated calls have no further effect.
            if (string.IsNullOrEmpty(id))
                return;

            if (!map.ContainsKey(id))
                map.Add(id, id);
        }

        public void AddIds(Dictionary<string, string> map, IEnumerable<string> ids)
        {
            // Unlike AddId, this does not screen ids for null or empty; it only skips ids already
            // in the map.
            foreach (string id in ids)
            {
                if (!map.ContainsKey(id))
                    map.Add(id, id);
            }
        }

        public void AddChildId(string id)
        {
            AddId(ChildIds, id);
        }

        public void RemoveId(Dictionary<string, string> map, string id)
        {
            // Null or empty ids and ids not in the map are ignored, so removing the same id twice
            // is harmless.
            if (string.IsNullOrEmpty(id))
                return;

            if (map.ContainsKey(id))
                map.Remove(id);
        }

        public void RemoveChildId(string id)
        {
            RemoveId(ChildIds, id);
        }

        public bool ExistChildIds
        {
            get
            {
                if (ChildIds.Count > 0)
                    return true;

                return false;
            }
        }

        #endregion
    }
}
