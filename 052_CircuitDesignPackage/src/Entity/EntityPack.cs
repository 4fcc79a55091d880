/*
 * Base for every circuit and manufacturing entity kept in MongoDB (through the Bson attributes)
 * and in MessagePack (through member keys 1–13). It holds the shared identity, naming, option, BOM
 * and cost fields, a dictionary of attributes, and per-name visibility flags stored as 1 or 0.
 * Subclasses override Copy by calling their copy constructor and then assigning a new Id; the base
 * Copy returns null. Equality needs the same Id plus a set of field and visibility checks, while
 * the hash uses only Id, so equal entities always share a hash. Static helpers classify entities
 * and raw type codes.
 */
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MsgPack.Serialization;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;


namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// The MongoDB driver writes a discriminator rooted here and maps stored documents back to the
    /// listed subclasses; a subclass left off the list cannot be read back polymorphically.
    /// </summary>
    [BsonDiscriminator(RootClass = true)]
    [BsonKnownTypes(typeof(DeviceEntity), typeof(ConnectorEntity), typeof(SpliceEntity), typeof(PinEntity), typeof(WireEntity),
                    typeof(MulticoreEntity), typeof(Whpa), typeof(WhpaContact), typeof(WhpaNodeAttachment), typeof(WhpaBundleAttachment), typeof(WhpaEtcAttachment), typeof(WhtBundle))]
    public class EntityPack : MongoRepository.IEntity, CircuitDesignPackage.Document.ICircuitEntity, IRevisionUsage
    {

        /// <summary>
        /// Every new entity gets a fresh Id and a revision number of -1.
        /// </summary>
        public EntityPack()
        {
            Type = -1;
            Id = Generator.NewId();
            Name = string.Empty;
            LibraryId = string.Empty;
            HarnessCode = string.Empty;
            OptionExpression = string.Empty;
            Description = string.Empty;
            Dummy = string.Empty;
            ArchitecturalCost = 0.0;
            IncludeBOM = true;
            Attributes = new Dictionary<string, AttributeEntity>();
            VisibleAttributes = new Dictionary<string, int>();
            // Equals checks whether "Init" is present and reads its value to choose how visibility
            // flags are compared, so entities built here always take that path.
            VisibleAttributes.Add("Init", 1);
            VisibleAttributes.Add("Name", 1);
            UsedRevisionNumber = -1;
        }

        /// <summary>
        /// Keeps the source Id, unlike Copy. Attributes are cloned with AttributeEntity.Copy and
        /// visibility flags are copied as ints, so the two dictionaries are independent of the
        /// source's.
        /// </summary>
        public EntityPack(EntityPack ep)
        {
            Type = ep.Type;
            Id = ep.Id;
            Name = ep.Name;
            LibraryId = ep.LibraryId;
            HarnessCode = ep.HarnessCode;
            OptionExpression = ep.OptionExpression;
            Description = ep.Description;
            Dummy = ep.Dummy;
            ArchitecturalCost = ep.ArchitecturalCost;
            IncludeBOM = ep.IncludeBOM;

            Attributes = new Dictionary<string, AttributeEntity>();
            foreach (var pair in ep.Attributes) Attributes.Add(pair.Key, pair.Value.Copy());

            VisibleAttributes = new Dictionary<string, int>();
            foreach (var pair in ep.VisibleAttributes) VisibleAttributes.Add(pair.Key, pair.Value);

            UsedRevisionNumber = ep.UsedRevisionNumber;
        }

        //annotations are for msgpack. not used for mongodb.

        [MessagePackMember(1)]
        public int Type { set; get; }
        [MessagePackMember(2)]
        public string Id { set; get; }
        [MessagePackMember(3)]
        public string Name { set; get; }
        [MessagePackMember(4)]
        public string LibraryId { set; get; }
        [MessagePackMember(5)]
        public string HarnessCode { set; get; }
        [MessagePackMember(6)]
        public string OptionExpression { set; get; }
        [MessagePackMember(7)]
        public string Description { set; get; }
        [MessagePackMember(8)]
        public string Dummy { set; get; }
        [MessagePackMember(9)]
        public double ArchitecturalCost { set; get; }
        [MessagePackMember(10)]
        public bool IncludeBOM { set; get; }
        [MessagePackMember(11)]
        public Dictionary<string, AttributeEntity> Attributes { set; get; }
        //only front
        [MessagePackMember(12)]
        public Dictionary<string, int> VisibleAttributes { set; get; }
        /// <summary>
        /// -1 is the starting value set by the default constructor.
        /// </summary>
        [MessagePackMember(13)]
        public int UsedRevisionNumber { set; get; }

        /// <summary>
        /// Stores true as 1 and false as 0, overwriting an existing key or adding a new one. For
        /// example, ("Length", false) on a new key adds "Length" → 0 and returns true. A null or
        /// empty key changes nothing and returns false.
        /// </summary>
        public bool UpdateVisibleAttributes(string attrKey, bool visible)
        {
            if (string.IsNullOrEmpty(attrKey)) return false;
            int flag = 0;
            if (visible) flag = 1;
            if (VisibleAttributes.ContainsKey(attrKey)) VisibleAttributes[attrKey] = flag;
            else VisibleAttributes.Add(attrKey, flag);
            return true;
        }

        /// <summary>
        /// Returns true only when the key was present and has been removed.
        /// </summary>
        public bool RemoveVisibleAttribute(string attrName)
        {
            if(VisibleAttributes.ContainsKey(attrName))
            {
                VisibleAttributes.Remove(attrName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Lists every key in VisibleAttributes, including those whose flag is 0, as a live view of
        /// the dictionary.
        /// </summary>
        public IEnumerable<string> VisibleAttributeNames { get  { return VisibleAttributes.Keys; } }

        /// <summary>
        /// Subclasses that do not override this, such as NullEntity, therefore return null from
        /// Copy.
        /// </summary>
        public virtual EntityPack Copy()
        {
            return null;
        }

        /// <summary>
        /// A PinContainerEntity with a non-None SubType reports that SubType; every other entity
        /// reports its Type cast to EntityType. A null argument gives None.
        /// </summary>
        public static EntityType GetRealType(EntityPack ce)
        {
            if (ce == null) return EntityType.None;
            PinContainerEntity pce = ce as PinContainerEntity;
            if (pce != null)
            {
                EntityType subType = (EntityType)pce.SubType;
                if (subType != EntityType.None)
                    return subType;
            }
            EntityType parentType = (EntityType)ce.Type;
            return parentType;
        }

        /// <summary>
        /// True for the four connector-like type codes: plain connector, connector assembly,
        /// multicore and pinless connector.
        /// </summary>
        public static bool IsConnectorType(Connectivity.SchmConn schm)
        {
            switch (schm.Type)
            {
                case (int)EntityType.Connector:
                case (int)EntityType.Connector_Asm:
                case (int)EntityType.MultiCore:
                case (int)EntityType.PinLess_Connector:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Counts shield and connector substitution as splice-like, together with internal and
        /// external splices.
        /// </summary>
        public static bool IsSplice(int type)
        {
            if (type == (int)EntityType.Splice || type == (int)EntityType.Splice_External ||
                type == (int)EntityType.Shield || type == (int)EntityType.Connector_Substitution)
                return true;
            return false;
        }

        ///
        /// equals, hashcode는 id 기반 비교만 할 경우 ui에서는 false를 반환
        /// 

        public override int GetHashCode()
        {
            // Equals requires the same Id, so equal entities share this hash.
            return Id != null ? Id.GetHashCode() : 0;
        }

        /// <summary>
        /// Returns false for null or for anything that is not an EntityPack. Type, Attributes,
        /// IncludeBOM, ArchitecturalCost and Dummy are never compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            EntityPack e = obj as EntityPack;
            if (e == null) return false;

            /// 2019-02-12: Copy한 후 Package.Copy에서 수행하는 id 변환을 위해 id 비교가 아닌 필드 비교로 수행한다.
            /// GetHash()를 id 기반으로 수행하고, Equals()는 필드 비교로 수행하게 되면
            /// HashSet을 사용할 때 문제가 발생하게 된다. HashSet은 hash가 같아야 equals()를 수행하기 때문이다.
            /// 하지만 id 기반으로 비교를 하게 되면 Device와 Connector container 비교에 
            /// 문제가 발생하고, 또한 Copy후에 Graph를 복구하지 못하게 되면서 Copy시 문제가 발생하기 때문에
            /// 비교문 내부에 필드 비교와 id 비교를 혼합하여 사용하게 된다.


            //id 비교는 최소한으로만..
            if (Id != e.Id) return false;

            //필드 비교는 적당히..
            if (this.Name != e.Name) return false;
            // LibraryId is checked only when this side's value is non-null, so a null LibraryId
            // here matches any LibraryId on the other entity.
            if (this.LibraryId != null) { if (this.LibraryId != e.LibraryId) return false; }
            if (this.OptionExpression != e.OptionExpression) return false;
            if (this.HarnessCode != e.HarnessCode) return false;
            if (this.Description != e.Description) return false;
            if (this.UsedRevisionNumber != e.UsedRevisionNumber) return false;
            // Visibility flags are compared only when this entity has an "Init" entry; without
            // one, the fields above decide the result.
            if (this.VisibleAttributes.ContainsKey("Init"))//특수 상황을 제외하고 Init이 없는 클래스는 없다.
            {
                // The branch depends on the other entity's Type. When that entity is an
                // INTRA_Splice, only the number of entries must match.
                if (e.Type == (int)EntityType.INTRA_Splice)
                {
                    if (this.VisibleAttributes.Count != e.VisibleAttributes.Count) return false;
                }
                else
                {
                    // When this entity's Init flag is 0, only the entry counts are compared, not
                    // the flag values.
                    if (this.VisibleAttributes["Init"] == 0)
                    {
                        if (this.VisibleAttributes.Count != e.VisibleAttributes.Count) return false;
                    }
                    else
                    {
                        // Only keys present on both sides are compared, and keys on just one side
                        // are skipped. For example, {Init:1, Name:1, Len:0} equals {Init:1,
                        // Name:1}, but not {Init:0, Name:1}, because Init differs.
                        foreach (var key in this.VisibleAttributes.Keys)
                        {
                            //2019-05-02 : mfg와 circuit이 임시로 연결되는 경우 Init이 서로 다르게 판단되는 현상이 나온다.
                            //             해당 케이스는 무시해도 상관 없기 때문에 무조건 true로 판단되도록 처리한다.
                            if (!this.VisibleAttributes.ContainsKey(key) || !e.VisibleAttributes.ContainsKey(key)) continue;
                            if (this.VisibleAttributes[key] != e.VisibleAttributes[key]) return false;
                        }
                    }
                    
                }
            }
            return true;
        }

        /// <summary>
        /// The category comes from GetRealType, so containers show their SubType. The name list
        /// prints every visibility key, hidden ones included, and only when the dictionary is not
        /// empty.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            EntityType et = GetRealType(this);
            sb.AppendLine("ID : " + this.Id + " ,Catg : " + et.ToString() + " ,Name : " + this.Name);
            sb.AppendLine(" Lib ID : " + this.LibraryId);
            sb.AppendLine(" OptionExp : " + this.OptionExpression);
            sb.AppendLine(" Include BOM : " + this.IncludeBOM.ToString());
            if (VisibleAttributes.Count > 0)
            {
                sb.AppendLine("------ Visible attr names-----");
                foreach (var name in VisibleAttributeNames)
                {
                    sb.AppendLine(name);
                }
                sb.AppendLine("------------------------------");
            }
            return sb.ToString();
        }
    }
}
