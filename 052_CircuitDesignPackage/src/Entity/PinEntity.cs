/*
 * Represents a pin as an entity with a number, a plate code, the id of its parent entity and its
 * own int SubType. Equality adds an ordinal PlateCode comparison to the EntityPack checks, and the
 * hash stays Id-based so the two remain consistent. Copy clones all fields and then assigns a
 * fresh Id.
 */
using CircuitDesignPackage.Document;
using MsgPack.Serialization;
using System;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// 회로 정보를 표시하는 Pin에 대한 클래스
    /// </summary>
    public class PinEntity : EntityPack
    {
        public PinEntity() : base()
        {
            // -1 marks a pin with no number yet; see MappedNumber.
            Number = -1;
            Type = (int)EntityType.Pin;
            SubType = (int)EntityType.None;
            PlateCode = string.Empty;
            ParentEntityId = string.Empty;

        }

        public PinEntity(PinEntity pe) : base(pe)
        {
            Number = pe.Number;
            Type = pe.Type;
            SubType = pe.SubType;
            PlateCode = pe.PlateCode;
            ParentEntityId = pe.ParentEntityId;
        }

        ///
        /// equals, hashcode는 id 기반 비교만 할 경우 ui에서는 false를 반환
        /// 
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            EntityPack e = obj as EntityPack;
            // The base check already rejects null and non-EntityPack objects.
            if (!base.Equals(e)) return false;

            PinEntity pe = obj as PinEntity;
            // An EntityPack that is not a PinEntity is never equal to a pin.
            if (pe == null) return false;
            
            // Plain string Equals is ordinal, so the comparison is case-sensitive.
            if (!this.PlateCode.Equals(pe.PlateCode)) return false;

            return true;
        }

        public override EntityPack Copy()
        {
            PinEntity copied = new PinEntity(this);
            copied.Id = Generator.NewId();
            return copied;
        }


        [MessagePackMember(14)]
        public int Number { get; set; }
        [MessagePackMember(15)]
        public string PlateCode { get; set; }
        [MessagePackMember(16)]
        public string ParentEntityId { set; get; }
        [MessagePackMember(17)]
        public int SubType { get; set; }

        /// <summary>
        /// True only for positive numbers: 3 gives true, while 0 and the default -1 both give
        /// false.
        /// </summary>
        public bool MappedNumber { get { return (Number > 0); } }
    }
}
