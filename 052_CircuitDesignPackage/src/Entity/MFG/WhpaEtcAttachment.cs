/*
 * Serializable attachment carrying one DrivenType code; Copy clones it under a new Id.
 */
using System;

using MsgPack.Serialization;

using Lemonade;
using ZenbeNex;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaEtcAttachment : EntityPack
    {
        public WhpaEtcAttachment()
        {
            DrivenType = -9991;
            Type = -9991;
        }
        /// <summary>
        /// Copies DrivenType but sets Type to this class's fixed code rather than copying it from
        /// the source.
        /// </summary>
        public WhpaEtcAttachment(WhpaEtcAttachment we)
            : base(we)
        {
            DrivenType = we.DrivenType;
            Type = -9991;
        }
        public override EntityPack Copy()
        {
            WhpaEtcAttachment we = new WhpaEtcAttachment(this);
            we.Id = Generator.NewId();
            return we;
        }
        [MessagePackMember(14)]
        public int DrivenType { get; set; }
    }
}
