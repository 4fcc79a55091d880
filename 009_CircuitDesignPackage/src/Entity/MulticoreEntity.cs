using System;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    public class MulticoreEntity : EntityPack
    {
        /// <summary>
        /// Multicore kinds the wire report (ReportWireList) names. SubType holds the EntityType
        /// the multicore was created with, so the shield and twist kinds take those values; no
        /// creator of the tree makes a hybrid cable, and its number was chosen for this build.
        /// </summary>
        public enum MulticoreSubType
        {
            ShieldedCore = EntityType.MulticoreShield,
            Twisted = EntityType.MulticoreTwist,
            Hybrid = -20011
        }

        public MulticoreEntity()
        {
            // Fixed type and subtype codes mark a new multicore cable element.
            Type = 6000;
            SubType = 6002;
        }
        public MulticoreEntity(MulticoreEntity me)
            : base(me)
        {
            Type = me.Type;
            SubType = me.SubType;
        }
        public override EntityPack Copy()
        {
            // The copy keeps all values but receives a fresh Id so it does not collide with the
            // source.
            return new MulticoreEntity(this) { Id = Generator.NewId() };
        }
        int _subType;
        /// <summary>
        /// Serialization slot 14 is part of the stored format and must keep this number.
        /// </summary>
        [MessagePackMember(14)]
        public int SubType { get { return _subType; } set { _subType = value; } }

    }
}
