/*
 * Extends a unit request with the id of the group it belongs to and an optional image.
 */
using System;
using System.Drawing;

namespace CircuitDesignPackage.Entity.Request
{
    public class GroupRequest : UnitRequest
    {
        #region Field
        string fGroupId;
        Image fUsedImage;

        #endregion

        #region Property
        public string GroupId { get => fGroupId; set => fGroupId = value; }
        public Image UsedImage { get => fUsedImage; set => fUsedImage = value; }

        #endregion

        #region Constructor
        public GroupRequest()
        {
            GroupId = string.Empty;
            UsedImage = null;
        }
        /// <summary>
        /// If the copied request's own Type equals the given group type, the request is the group
        /// and GroupId is its own Id; otherwise GroupId takes its ParentId.
        /// </summary>
        public GroupRequest(UnitRequest urq, EntityType groupType) : base(urq)
        {
            if (this.Type == (int)groupType)
                GroupId = Id;
            else
                GroupId = ParentId;
        }

        #endregion
    }
}
