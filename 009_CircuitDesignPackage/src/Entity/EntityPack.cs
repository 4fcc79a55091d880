/*
 * Base record shared by the circuit entity types, packed with MessagePack through numbered members
 * and stored in MongoDB under one discriminated class hierarchy. It holds common identity,
 * library, harness, option and cost fields, plus attributes keyed by name and a visibility map
 * that stores 1 for shown and 0 for hidden. Static helpers classify raw type numbers. Equality
 * checks a chosen subset of fields and a visibility comparison that depends on the "Init" entry,
 * while hashing uses only Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using MsgPack.Serialization;
using MongoDB.Bson.Serialization.Attributes;

using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// The known-types list and the RootClass discriminator let the MongoDB driver read each stored
    /// document back as the listed subclass rather than the base class.
    /// </summary>
    [BsonKnownTypes(typeof(DeviceEntity), typeof(ConnectorEntity), typeof(SpliceEntity),
        typeof(PinEntity), typeof(WireEntity), typeof(MulticoreEntity),
        typeof(Whpa), typeof(WhpaContact), typeof(WhpaNodeAttachment), typeof(WhpaBundleAttachment), typeof(WhpaEtcAttachment), typeof(WhtBundle))]
    [BsonDiscriminator(RootClass = true)]
    public class EntityPack : ICircuitEntity, MongoRepository.IEntity, IRevisionUsage
    {
        /// <summary>
        /// Each MessagePack member number identifies its field in the packed form, so renumbering
        /// or reusing one makes previously packed data land in the wrong property.
        /// </summary>
        [MessagePackMember(1)]
        public int Type { get; set; }

        [MessagePackMember(2)]
        public string Id { get; set; }

        [MessagePackMember(3)]
        public string Name { get; set; }

        [MessagePackMember(4)]
        public string LibraryId { get; set; }

        [MessagePackMember(5)]
        public string HarnessCode { get; set; }

        [MessagePackMember(6)]
        public string OptionExpression { get; set; }

        [MessagePackMember(7)]
        public string Description { get; set; }

        [MessagePackMember(8)]
        public string Dummy { get; set; }

        [MessagePackMember(9)]
        public double ArchitecturalCost { get; set; }

        [MessagePackMember(10)]
        public bool IncludeBOM { get; set; }

        [MessagePackMember(11)]
        public Dictionary<string, AttributeEntity> Attributes { get; set; }

        /// <summary>
        /// Besides per-attribute flags, the "Init" entry decides how Equals compares this map.
        /// </summary>
        [MessagePackMember(12)]
        public Dictionary<string, int> VisibleAttributes { get; set; }

        [MessagePackMember(13)]
        public int UsedRevisionNumber { get; set; }

        /// <summary>
        /// A fresh entity gets Type -1, a newly generated Id, empty strings rather than null, BOM
        /// inclusion on, and "Init" and "Name" marked visible.
        /// </summary>
        public EntityPack()
        {
            Type = -1;
            Id = Generator.NewId();
            Name = String.Empty;
            LibraryId = String.Empty;
            HarnessCode = String.Empty;
            OptionExpression = String.Empty;
            Description = String.Empty;
            Dummy = String.Empty;
            ArchitecturalCost = 0;
            IncludeBOM = true;
            Attributes = new Dictionary<string, AttributeEntity>();
            VisibleAttributes = new Dictionary<string, int>();
            VisibleAttributes.Add("Init", 1);
            VisibleAttributes.Add("Name", 1);
            UsedRevisionNumber = -1;
        }

        /// <summary>
        /// Keeps the source's Id, so the copy compares and hashes as the same entity. Attribute
        /// values are duplicated through their own Copy and the visibility map is rebuilt entry by
        /// entry, so later edits on one side do not reach the other.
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
            foreach (KeyValuePair<string, AttributeEntity> item in ep.Attributes)
            {
                Attributes.Add(item.Key, item.Value.Copy());
            }
            VisibleAttributes = new Dictionary<string, int>();
            foreach (KeyValuePair<string, int> item in ep.VisibleAttributes)
            {
                VisibleAttributes.Add(item.Key , item.Value);
            }
            UsedRevisionNumber = ep.UsedRevisionNumber;
        }

        /// <summary>
        /// A null or empty key returns false. Any other key is stored as 1 or 0, whether it
        /// overwrites an entry or adds one, and the call returns true; for example, ("Name", false)
        /// on a new entity turns Name from 1 to 0.
        /// </summary>
        public bool UpdateVisibleAttributes(string attrKey, bool visible)
        {
            if (String.IsNullOrEmpty(attrKey)) return false;

            int val = 0;
            if (visible) val = 1;

            if (VisibleAttributes.ContainsKey(attrKey))
                VisibleAttributes[attrKey] = val; //시스템 기본 attr 이 존재하기 때문에 이 로직이 수행됨
            else
                VisibleAttributes.Add(attrKey, val);

            return true;
        }

        /// <summary>
        /// Removing "Init" makes Equals skip the visibility comparison, and a null name makes
        /// ContainsKey throw ArgumentNullException.
        /// </summary>
        public bool RemoveVisibleAttribute(string attrName)
        {
            if (VisibleAttributes.ContainsKey(attrName))
            {
                VisibleAttributes.Remove(attrName);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A live view of every key, including those flagged 0, so it must not be enumerated while
        /// the map changes.
        /// </summary>
        public IEnumerable<string> VisibleAttributeNames
        {
            get
            {
                return VisibleAttributes.Keys;
            }
        }
        
        /// <summary>
        /// The base version returns null, so only a type that overrides it yields a copy.
        /// </summary>
        public virtual EntityPack Copy()
        {
            return null;
        }
        /// <summary>
        /// The entity type of the given "CircuitEntity" object should be specified in it, but wire is an exception.
        /// In the case of the wire, only the WireEntity type is designated, and the internal type is not clear so specify it.
        /// </summary>
        public static EntityType GetRealType(EntityPack ce)
        {
            if (ce == null) return EntityType.None;

            // A PinContainerEntity's SubType wins when it is not None; otherwise the stored Type
            // is cast directly.
            if (ce is PinContainerEntity)
            {
                EntityType et = (EntityType)(ce as PinContainerEntity).SubType;
                if (et != EntityType.None)
                    return et;
            }
            return (EntityType)ce.Type;
        }

        public static bool IsConnectorType(SchmConn schm)
        {
            // A null schm throws here when Type is read.
            int type = schm.Type;
            if (type == (int)EntityType.Connector ||
                type == (int)EntityType.PartialConnector ||
                type == (int)EntityType.DlcitySelophaneConnector ||
                type == (int)EntityType.DlcityFusionConnector)
                return true;

            return false;

        }

        public static bool IsSplice(int type)
        {
            if (type == (int)EntityType.NormalSplice || type == (int)EntityType.NormalSplice ||
                type == (int)EntityType.SealingSplice || type == (int)EntityType.NBCapSplice)
                return true;

            return false;
        }

        /// <summary>
        /// Equals requires matching Ids, so equal entities always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return Id != null ? Id.GetHashCode() : 0;
        }

        /// <summary>
        /// LibraryId is compared only when this side's is non-null, and Type, Dummy,
        /// ArchitecturalCost, IncludeBOM and Attributes are never compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            EntityPack ep = obj as EntityPack;
            if (ep == null)
                return false;

            if (this.Id != ep.Id) return false;

            if (this.Name != ep.Name) return false;

            if (this.LibraryId != null)
            {
                if (this.LibraryId != ep.LibraryId) return false;
            }
            if (this.OptionExpression != ep.OptionExpression) return false;

            if (this.HarnessCode != ep.HarnessCode) return false;

            if (this.Description != ep.Description) return false;

            if (this.UsedRevisionNumber != ep.UsedRevisionNumber) return false;

            // For a Bundle argument or when Init is 0, only entry counts must match. Otherwise
            // values are compared only for keys both sides hold, so {Init:1, Name:1} equals
            // {Init:1, Name:1, Color:1}, but {Init:1, Name:0} does not.
            if (this.VisibleAttributes.ContainsKey("Init"))
            {
                if (ep.Type == (int)EntityType.Bundle)
                {
                    if (this.VisibleAttributes.Count != ep.VisibleAttributes.Count) return false;
                }
                else
                {
                    if (this.VisibleAttributes["Init"] == 0)
                    {
                        if (this.VisibleAttributes.Count != ep.VisibleAttributes.Count) return false;
                    }
                    else
                    {
                        foreach (string key in this.VisibleAttributes.Keys)
                        {
                            if (!this.VisibleAttributes.ContainsKey(key) || !ep.VisibleAttributes.ContainsKey(key)) continue;//else pass

                            if (this.VisibleAttributes[key] != ep.VisibleAttributes[key])
                                return false;
                        }
                    }
                }
            }

            return true;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Uses the resolved type, so a pin container shows its SubType when one is set.
            EntityType et = GetRealType(this);
            sb.AppendLine("ID : " + Id + " ,Catg : " + et.ToString() + " ,Name : " + Name);

            sb.AppendLine( " Lib ID : " + this.LibraryId);
            sb.AppendLine(" OptionExp : " + this.OptionExpression);
            sb.AppendLine(" Include BOM : " + this.IncludeBOM.ToString());

            // Hidden names are listed too, and the section is left out when the map is empty.
            if (this.VisibleAttributes.Count > 0)
            {
                sb.AppendLine("------ Visible attr names-----");
                foreach (string attrName in VisibleAttributeNames)
                {
                    sb.AppendLine(attrName);
                }
                sb.AppendLine("------------------------------");
            }
            return sb.ToString();
        }
    }
}
