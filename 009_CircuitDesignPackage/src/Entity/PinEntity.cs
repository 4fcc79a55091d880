/*
 * Represents a pin on top of EntityPack, adding a number, plate code, parent entity Id and subtype
 * stored under MessagePack keys 14 to 17. Pins default to Type 1000, which
 * ObjectCreationInfo.AddItem(designId, ce) rejects, so that overload does not add pins to the name
 * map.
 */
using System;

// using Lemonade.Geometry; (no file declares this namespace)
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class PinEntity : EntityPack
    {
        public PinEntity()
        {
            // Number -1 marks an unmapped pin. MappedNumber treats 0 the same way, since it is
            // true only for numbers above zero.
            this.Number = -1;

            this.Type = 1000;
            this.SubType = -1;

            this.PlateCode = string.Empty;
            this.ParentEntityId = string.Empty;
        }

        public PinEntity(PinEntity pe)
            : base(pe)
        {
            this.Number = pe.Number;

            this.Type = pe.Type;
            this.SubType = pe.SubType;

            this.PlateCode = pe.PlateCode;
            this.ParentEntityId = pe.ParentEntityId;
        }

        /// <summary>
        /// The hash stays the base one, which is consistent because Equals first requires base
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            EntityPack pack = obj as EntityPack;
            if (!base.Equals(pack))
                return false;

            PinEntity p = obj as PinEntity;
            if (p == null)
                return false;

            if (PlateCode.Equals(p.PlateCode) == false)
                return false;


            return true;
        }

        /// <summary>
        /// The copy constructor carries every field over, then the Id is replaced so the copy is a
        /// distinct entity.
        /// </summary>
        public override EntityPack Copy()
        {
            PinEntity result = new PinEntity(this);
            result.Id = Generator.NewId();

            return result;
        }


        #region Properties

        [MessagePackMember(14)]
        public int Number { get; set; }

        [MessagePackMember(15)]
        public string PlateCode { get; set; }

        [MessagePackMember(16)]
        public string ParentEntityId { get; set; }

        [MessagePackMember(17)]
        public int SubType { get; set; }

        #endregion

        #region Property

        public bool MappedNumber
        {
            get { return Number > 0; }
        }

        #endregion
    }
}
