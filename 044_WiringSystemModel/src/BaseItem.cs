/*
 * Abstract base for stored model items. Each new instance gets a fresh MongoDB ObjectId string as
 * Id, empty strings for its text fields, category None, an empty option expression and an empty
 * custom-attribute map. The BsonDiscriminator and BsonKnownTypes attributes let the MongoDB driver
 * store the listed subclasses under one root and read them back as their concrete types. Custom
 * attributes live in one dictionary keyed by attribute Key. The Add, Remove and Contains methods
 * reach it through DictionaryUtil, CustomAttributeMap exposes the dictionary itself, and
 * Attributes gives a view of its values. Copy is virtual and returns null here; Node and Segment
 * override it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MongoRepository;
using Lemonade;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using MongoDB.Bson.Serialization.Attributes;
using System.ComponentModel;

namespace WiringSystem.Model
{
    /// <summary>
    /// 모델의 기본 항목
    /// </summary>
    [BsonDiscriminator(RootClass = true)]
    [BsonKnownTypes(typeof(Node),
        typeof(Segment),
        typeof(CavityAssignment),
        typeof(ChildGrommetAssignment),
        typeof(ChildProtectionAssignment),
        typeof(ClipAssignment),
        typeof(ComponentAssignment),
        typeof(ConnectorAssignment),
        typeof(CoreAssignment),
        typeof(CrossTapeAssignment),
        typeof(DefaultAssignment),
        typeof(GrommetAssignment),
        typeof(MarkingTapeAssignment),
        typeof(MultiSegmentLocationAssignment),
        typeof(OptionTapeAssignment),
        typeof(ProtectionAssignment),
        typeof(SlotAssignment),
        typeof(SpecialWireAssignment),
        typeof(StripSplitJointAssignment),
        typeof(WireAssignment),
        typeof(WireProtectionAssignment),
        typeof(EtcAssignment),
        typeof(TubeAssignment),
        typeof(FuseAssignment),
        typeof(RelayAssignment),
        typeof(DiodeAssignment),
        typeof(JigAssignment),
        typeof(TemplateAssignment),
        typeof(UserMemoAssignment),
        typeof(ContactPoint),
        typeof(Circuit),
        typeof(Slot),
        typeof(CircuitReference)
        )]

    public abstract class BaseItem : IEntity
    {
        protected BaseItem()
        {
            // A new Id is generated even for items built by copy constructors;
            // ModelCopyHelper.SetBaseProperty then overwrites it with the source item's Id.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            Name = "";
            Alias = "";
            // Subclass constructors run after this one and replace None with their own category,
            // for example Node sets ItemCategory.Node.
            Category = (int)ItemCategory.None;
            m_customAttributes = new Dictionary<string, CustomAttribute>();
            OptionExpression = new OptionExpression();
            GroupNo = "";
            MaterialType = "";
        }

        public string Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned or copied.
        /// </summary>
        public string OptionExpressionId { get; set; }
        public string Alias { get; set;  }

        public int Category { get; set;  }
        public string GroupNo { get; set; }
        public string MaterialType { get; set; }

        /// <summary>
        /// The only store behind the attribute methods, Attributes and CustomAttributeMap;
        /// replacing it through the CustomAttributeMap setter changes what all of them see.
        /// </summary>
        private IDictionary<string, CustomAttribute> m_customAttributes;

        public OptionExpression OptionExpression { get; set; }

        /// <summary>
        /// 사용자 정의 속성 추가
        /// </summary>
        /// <param name="attr">추가하려는 속성 정보</param>
        /// <returns>성공 여부</returns>
        public bool AddAttribute(CustomAttribute attr)
        {
            // attr.Key is read before the call, so a null attr throws NullReferenceException here
            // rather than returning false.
            return DictionaryUtil.Add(m_customAttributes, attr.Key, attr);
        }

        /// <summary>
        /// 사용자 정의 속성 삭제
        /// </summary>
        /// <param name="attrKey">삭제하려는 속성의 식별키</param>
        /// <returns>성공 여부</returns>
        public bool RemoveAttribute(string attrKey)
        {
            return DictionaryUtil.Remove(m_customAttributes, attrKey);
        }

        /// <summary>
        /// 사용자 정의 속성을 가지고 있는지 여부
        /// </summary>
        /// <param name="attrKey">찾으려는 식별키</param>
        /// <returns>가지고 있으면 true, 가지고 있지 않으면 false</returns>
        public bool ContainsAttribute(string attrKey)
        {
            return DictionaryUtil.Contains(m_customAttributes, attrKey);
        }

        /// <summary>
        /// 식별키에 해당하는 사용자 정의 속성
        /// </summary>
        /// <param name="attrKey">식별키</param>
        /// <returns>속성이 존재하면 속성정보, 존재하지 않으면 null</returns>
        public CustomAttribute GetAttribute(string attrKey)
        {
            // A null key returns null before any dictionary lookup is tried.
            if (attrKey == null) return null;
            if (ContainsAttribute(attrKey) == false) return null;
            // Reached only after ContainsAttribute confirmed the key, so the indexer cannot throw
            // KeyNotFoundException here.
            return m_customAttributes[attrKey];
        }

        /// <summary>
        /// 모든 사용자 정의 속성 정보
        /// </summary>
        [BsonIgnore]
        public IEnumerable<CustomAttribute> Attributes { get { return m_customAttributes.Values; } }

        /// <summary>
        /// 사용자 정의 속성 정보들을 가지고 있는 집합
        /// </summary>
        public IDictionary<string, CustomAttribute> CustomAttributeMap
        {
            // Returns the live dictionary, not a copy, so callers that edit it edit this item's
            // attributes directly.
            get { return m_customAttributes; }
            set { m_customAttributes = value; }
        }

        /// <summary>
        /// The base returns null, and ModelCopyHelper does not check the result, so a subclass that
        /// does not override Copy yields a null copy there.
        /// </summary>
        public virtual BaseItem Copy()
        {
            return null;
        }
    }
    
}
