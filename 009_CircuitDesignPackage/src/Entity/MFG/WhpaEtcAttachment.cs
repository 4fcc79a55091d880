/*
 * An EntityPack subtype that always sets Type to -9991 when constructed. DrivenType is serialized
 * as MessagePack member 14.
 */
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaEtcAttachment : EntityPack
    {
        public WhpaEtcAttachment()
        {
            DrivenType = -9991;
            Type = -9991;
        }

        public WhpaEtcAttachment(WhpaEtcAttachment we) : base(we)
        {
            DrivenType = we.DrivenType;
            Type = -9991;
        }

        public override EntityPack Copy()
        {
            // The fresh Generator id keeps the copy from sharing the source's Id.
            return new WhpaEtcAttachment(this) { Id = Generator.NewId() };
        }

        [MessagePackMember(14)]
        public int DrivenType { get; set; }
    }
}
