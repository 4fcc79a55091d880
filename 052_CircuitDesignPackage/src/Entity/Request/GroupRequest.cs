// using Lemonade.CollectionHelper; (no file declares this namespace)
using System;
using System.Linq;

namespace CircuitDesignPackage.Entity.Request
{
    public class GroupRequest : UnitRequest
    {
        public GroupRequest() : base()
        {
            GroupId = string.Empty;
            UsedImage = null;
        }

        /// <summary>
        /// When this request's Type equals the group type, the request is the group itself and uses
        /// its own Id. Otherwise it belongs to the group named by ParentId.
        /// </summary>
        public GroupRequest(UnitRequest urq, EntityType groupType) : base(urq)
        {
            if (Type == (int)groupType)
                GroupId = Id;
            else
                GroupId = ParentId;
        }

        /// <summary>
        /// Same rule as the EntityType overload, with the PartType value compared as an int against
        /// Type.
        /// </summary>
        public GroupRequest(UnitRequest urq, PartType groupType) : base(urq)
        {
            if (Type == (int)groupType)
                GroupId = Id;
            else
                GroupId = ParentId;
        }

        /// <summary>
        /// The intermediate UnitRequest keeps this Id, so the copy keeps it too, unlike
        /// UnitRequest.Copy. GroupId is then overwritten with this one's value. PinRequest gets its
        /// own list because the UnitRequest copy constructor shares the source list. UsedImage is
        /// not carried over.
        /// </summary>
        public GroupRequest Copy()
        {
            UnitRequest unitRq = new UnitRequest(this);
            GroupRequest copied = new GroupRequest(unitRq, (PartType)unitRq.Type);
            copied.GroupId = GroupId;
            copied.PinRequest = unitRq.PinRequest.ToList<PinMap>();
            return copied;
        }

        public string GroupId { set; get; }

        public System.Drawing.Image UsedImage { set; get; }
    }
}
