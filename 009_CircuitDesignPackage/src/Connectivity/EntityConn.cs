/*
 * Describes a connection that refers to a circuit entity by its id string, together with a
 * character that marks the entity as shared or normal and an update counter. These three values
 * are serialized as MessagePack members 7 to 9. Shared and ExistEntity are computed from them each
 * time they are read. The constructors either fill in defaults or copy every field from an
 * existing EntityConn.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Entity.Type; (no file declares this namespace)
using ZenbeNex;
// using ZenbeNex.Interface; (no file declares this namespace)
// using Lemonade.Globals; (no file declares this namespace)
using MsgPack.Serialization;
using System;
using System.Linq;
using System.Text;

namespace CircuitDesignPackage.Connectivity
{
    public class EntityConn : Connectivity
    {
        private string entityId;
        /// <summary>
        /// The MessagePack member numbers are the serialized keys, so changing them would stop
        /// previously stored data from mapping back onto these properties.
        /// </summary>
        [MessagePackMember(7)]
        public string EntityId
        {
            get { return entityId; }
            set { entityId = value; }
        }

        private EntityCharacter entityChar;
        [MessagePackMember(8)]
        public EntityCharacter EntityChar
        {
            get { return entityChar; }
            set { entityChar = value; }
        }

        private int updateCount;
        [MessagePackMember(9)]
        public int UpdateCount
        {
            get { return updateCount; }
            set { updateCount = value; }
        }

        /// <summary>
        /// Entity가 연결에 의해 공유하는지 여부.
        /// Share 타입인경우 true, Normal 타입인 경우 false를 반환
        /// </summary>
        public bool Shared
        {
            // Only the Share character gives true; Normal and any other EntityCharacter value give
            // false.
            get { return EntityChar == EntityCharacter.Share; }
        }

        /// <summary>
        /// Entity 존재여부
        /// </summary>
        public bool ExistEntity
        {
            // An empty or null id means "no entity", so an EntityConn from the parameterless
            // constructor reports false here.
            get { return !String.IsNullOrEmpty(EntityId); }
        }

        public EntityConn() : this("", EntityCharacter.Normal) { }
        public EntityConn(string entityId) : this(entityId, EntityCharacter.Normal) { }
        /// <summary>
        /// ce is expected to be an EntityConn: for any other type the as cast gives null, and that
        /// null is what the copy constructor receives.
        /// </summary>
        public EntityConn(ICircuitEntity ce) : this(ce as EntityConn) { }
        public EntityConn(string entityId, EntityCharacter entityChar)
        {
            EntityId = entityId;
            EntityChar = entityChar;
            // A new connection starts its counter at zero, while the copy constructor keeps the
            // source's count.
            UpdateCount = 0;
        }
        public EntityConn(EntityConn entityCvty)
            : base(entityCvty)
        {
            this.Id = entityCvty.Id;
            this.EntityId = entityCvty.EntityId;
            this.EntityChar = entityCvty.EntityChar;
            this.UpdateCount = entityCvty.UpdateCount;
        }

        public override string ToString()
        {
            // The base text comes first, and the entity fields are added below it as one line
            // each.
            string rtvl = base.ToString();

            StringBuilder sb = new StringBuilder();
            sb.Append(rtvl);
            sb.AppendLine("Entity ID : " + this.EntityId);
            sb.AppendLine("Entity Char : " + this.EntityChar);
            sb.AppendLine("Update Count : " + this.UpdateCount);
            return sb.ToString();
        }
    }
}
