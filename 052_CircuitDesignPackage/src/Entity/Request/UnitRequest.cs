/*
 * Describes one requested unit with its identity, figure and parent ids, a set of child ids, a
 * type code, usage code, naming, pin maps and pin names, and sharing information. Each property
 * setter raises PropertyChanged only when the new value differs from the stored one. The copy
 * constructor gives ChildIds a new dictionary but shares the PinRequest list and PinName
 * dictionary with the source; Copy then assigns a fresh Id. The Add and Remove helpers treat a
 * dictionary as a set of ids, with each id stored as both key and value.
 */
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using MsgPack.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Entity.Request
{
    public class UnitRequest : MongoRepository.IEntity, ICircuitEntity
    {

        #region Constructor


        /// <summary>
        /// Every new request gets a fresh Id. Type starts at -1, NumOfPinCreated at 0, and both
        /// collections start empty.
        /// </summary>
        public UnitRequest()
        {
            Id = Generator.NewId();
            FigureId = string.Empty;
            ParentId = string.Empty;
            ChildIds = new Dictionary<string, string>();
            Type = -1;
            Description = string.Empty;
            Used = UsedCodes.NotUsed;
            Name = string.Empty;
            LibraryId = string.Empty;
            PartNumber = string.Empty;
            NumOfPinCreated = 0;
            PinRequest = new List<PinMap>();
            PinName = new Dictionary<string, string>();
            Shared = false;
            SharedEntityId = string.Empty;
        }

        /// <summary>
        /// For Deep Copy
        /// </summary>
        /// <param name="urq"></param>
        public UnitRequest(UnitRequest urq)
        {
            // The Id is kept, so the copy has the same identity until Copy replaces it.
            Id = urq.Id;
            FigureId = urq.FigureId;
            ParentId = urq.ParentId;
            // A separate dictionary, so adding or removing child ids on the copy does not touch
            // the source's ChildIds instance.
            ChildIds = CopyChildIds(urq);
            Type = urq.Type;
            Description = urq.Description;
            Used = urq.Used;
            Name = urq.Name;
            LibraryId = urq.LibraryId;
            PartNumber = urq.PartNumber;
            NumOfPinCreated = urq.NumOfPinCreated;
            // PinRequest and PinName are assigned by reference, so both objects see changes to the
            // same list and dictionary. GroupRequest.Copy gives PinRequest its own list for this
            // reason.
            PinRequest = urq.PinRequest;
            PinName = urq.PinName;
            Shared = urq.Shared;
            SharedEntityId = urq.SharedEntityId;
        }


        /// <summary>
        /// Setting the new Id raises PropertyChanged on the copy, but a freshly built object has no
        /// handlers attached yet.
        /// </summary>
        public UnitRequest Copy()
        {
            UnitRequest copied = new UnitRequest(this);
            copied.Id = Generator.NewId();
            return copied;
        }
        #endregion

        #region Property
        private string id;
        [MessagePackMember(1)]
        public string Id
        {
            get { return id; }
            set
            {
                // String inequality compares contents, so assigning an equal string raises no
                // event.
                if (id != value)
                {
                    id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        private string parentId;
        [MessagePackMember(2)]
        public string ParentId
        {
            get { return parentId; }
            set
            {
                if (parentId != value)
                {
                    parentId = value;
                    OnPropertyChanged("ParentId");
                }
            }
        }

        private Dictionary<string, string> childIds;
        [MessagePackMember(3)]
        public Dictionary<string, string> ChildIds
        {
            get { return childIds; }
            set
            {
                // The reference is compared, not the contents. Adding or removing ids through
                // AddChildId or RemoveChildId mutates the same dictionary and raises no event;
                // only assigning a different dictionary does.
                if (childIds != value)
                {
                    childIds = value;
                    OnPropertyChanged("ChildIds");
                }
            }
        }
        /// <summary>
        /// Type one of EntityTypes
        /// </summary>
        private int type;
        /// <summary>
        /// GroupRequest compares this value against both EntityType and PartType codes to decide
        /// its GroupId.
        /// </summary>
        [MessagePackMember(4)]
        public int Type
        {
            get { return type; }
            set
            {
                if (type != value)
                {
                    type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        private string description;
        [MessagePackMember(5)]
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        private UsedCodes used;
        [MessagePackMember(6)]
        public UsedCodes Used
        {
            get { return used; }
            set
            {
                if (used != value)
                {
                    used = value;
                    OnPropertyChanged("Used");
                }
            }
        }

        private string name;
        [MessagePackMember(7)]
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string libraryId;
        [MessagePackMember(8)]
        public string LibraryId
        {
            get { return libraryId; }
            set
            {
                if (libraryId != value)
                {
                    libraryId = value;
                    OnPropertyChanged("LibraryId");
                }
            }
        }

        private string partNumber;
        [MessagePackMember(9)]
        public string PartNumber
        {
            get { return partNumber; }
            set
            {
                if (partNumber != value)
                {
                    partNumber = value;
                    OnPropertyChanged("PartNumber");
                }
            }
        }

        private int numOfPinCreated;
        [MessagePackMember(10)]
        public int NumOfPinCreated
        {
            get { return numOfPinCreated; }
            set
            {
                if (numOfPinCreated != value)
                {
                    numOfPinCreated = value;
                    OnPropertyChanged("NumOfPinCreated");
                }
            }
        }

        private string figureId;
        [MessagePackMember(11)]
        public string FigureId
        {
            get { return figureId; }
            set
            {
                if (figureId != value)
                {
                    figureId = value;
                    OnPropertyChanged("FigureId");
                }
            }
        }

        private Dictionary<string, string> pinName;
        [MessagePackMember(12)]
        public Dictionary<string, string> PinName
        {
            get { return pinName; }
            set
            {
                if (pinName != value)
                {
                    pinName = value;
                    OnPropertyChanged("PinName");
                }
            }
        }

        private bool shared;
        [MessagePackMember(13)]
        public bool Shared
        {
            get { return shared; }
            set
            {
                if (shared != value)
                {
                    shared = value;
                    OnPropertyChanged("Shared");
                }
            }
        }

        private string sharedEntityId;
        [MessagePackMember(14)]
        public string SharedEntityId
        {
            get { return sharedEntityId; }
            set
            {
                if (sharedEntityId != value)
                {
                    sharedEntityId = value;
                    OnPropertyChanged("SharedEntityId");
                }
            }
        }
        private List<PinMap> pinRequest;
        [MessagePackMember(15)]
        public List<PinMap> PinRequest
        {
            get { return pinRequest; }
            set
            {
                // As with ChildIds, only replacing the list raises an event; adding PinMap entries
                // to it does not.
                if (pinRequest != value)
                {
                    pinRequest = value;
                    OnPropertyChanged("PinRequest");
                }
            }
        }
        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Type is cast to EntityType for display; a code not in the enum prints as a number.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            EntityType et = (EntityType)this.Type;
            string ts = "Id : " + this.Id + " ,Type : " + et.ToString() + " ,Name : " + this.Name + " ,P/N : " + this.PartNumber;
            sb.AppendLine(ts);
            return sb.ToString();
        }




        #region Functions

        /// <summary>
        /// The result is always a new dictionary instance, whatever DictionaryUtil.Copy puts into
        /// it.
        /// </summary>
        private Dictionary<string, string> CopyChildIds(UnitRequest urq)
        {
            Dictionary<string, string> copiedId = new Dictionary<string, string>();
            DictionaryUtil.Copy(urq.ChildIds, copiedId);
            return copiedId;
        }


        /// <summary>
        /// Null or empty ids and ids already present are ignored, so repeated calls keep exactly
        /// one entry per id.
        /// </summary>
        public void AddId(Dictionary<string, string> map, string id)
        {
            if (string.IsNullOrEmpty(id)) return;
            if (!map.ContainsKey(id))
                map.Add(id, id);
        }

        public void AddChildIdFirst(string id)
        {
            AddIdFirst(ChildIds, id);
        }

        /// <summary>
        /// Rebuilds the same dictionary instance so the new id is inserted first and the existing
        /// pairs follow in their enumeration order. For example, map {A, B} with "C" is cleared and
        /// refilled as C, A, B. An id already present, or a null or empty one, leaves the map
        /// unchanged. Because the instance is kept, ChildIds keeps pointing at the reordered map.
        /// </summary>
        public void AddIdFirst(Dictionary<string, string> map, string id)
        {
            var newMap = new Dictionary<string, string>();
            if (string.IsNullOrEmpty(id)) return;
            if (!map.ContainsKey(id))
            {
                newMap.Add(id, id);
                foreach (var pair in map)
                {
                    newMap.Add(pair.Key, pair.Value);
                }
                map.Clear();
                foreach (var pair in newMap)
                {
                    map.Add(pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Duplicates within ids and ids already in the map are added once, but empty strings are
        /// not filtered as they are in AddId.
        /// </summary>
        public void AddIds(Dictionary<string, string> map, IEnumerable<string> ids)
        {
            foreach (var id in ids)
            {
                if (!map.ContainsKey(id)) map.Add(id, id);
            }
        }

        public void AddChildId(string id)
        {
            AddId(ChildIds, id);
        }

        /// <summary>
        /// Null or empty ids and absent ids are ignored, so removal never fails on a missing key.
        /// </summary>
        public void RemoveId(Dictionary<string, string> map, string id)
        {
            if (string.IsNullOrEmpty(id)) return;
            if (map.ContainsKey(id))
                map.Remove(id);
        }

        public void RemoveChildId(string id)
        {
            RemoveId(ChildIds, id);
        }

        /// <summary>
        /// True as soon as at least one child id is stored.
        /// </summary>
        public bool ExistChildIds
        {
            get
            {

                if (ChildIds.Count > 0) return true;
                else return false;
            }

        }
        #endregion
    }
}
