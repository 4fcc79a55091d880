/*
 * Serializable node attachment whose only field of its own is an Order string. Equals compares
 * Order before deferring to the base comparison, and Copy clones the attachment under a new Id.
 */
using Lemonade;
using MsgPack.Serialization;
using System;
using System.Linq;

namespace CircuitDesignPackage.Entity.MFG
{
    public class WhpaNodeAttachment : EntityPack
    {
        #region Members
        public WhpaNodeAttachment()
        {
            // Order starts empty, so two new attachments compare equal on Order.
            Order = string.Empty;
        }
        public WhpaNodeAttachment(WhpaNodeAttachment wna)
            : base(wna)
        {
            Order = wna.Order;
        }
        [MessagePackMember(14)]
        public string Order { get; set; }
        #endregion
        #region Implement

        public override bool Equals(object obj)
        {
            WhpaNodeAttachment wna = obj as WhpaNodeAttachment;
            if (wna == null) return false;
            if (this.Order != wna.Order) return false;

            return base.Equals(obj);
        }

        public override EntityPack Copy()
        {
            WhpaNodeAttachment wna = new WhpaNodeAttachment(this);
            wna.Id = Generator.NewId();

            return wna;
        }
        #endregion
    }
}
