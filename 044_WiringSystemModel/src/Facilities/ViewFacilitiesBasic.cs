using System;

namespace WiringSystem.Model.Facilities
{
    /// <summary>
    /// 기초자료 LIST 조회를 위한 database model 
    /// foundation field must be basically considered
    /// </summary>
    public class ViewFacilitiesBasic
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }

        /// <summary>
        /// Free-text type label, empty by default; this list view is not an IEntity, so it is not
        /// stored with a generated ID.
        /// </summary>
        public string Type { set; get; }

        #region foundation field
        public string Name { set; get; }

        public string InternalName { set; get; }

        #endregion
        /// <summary>
        /// All strings start empty so list bindings never see null.
        /// </summary>
        public ViewFacilitiesBasic()
        {
            this.Id = string.Empty;
            this.Type = string.Empty;
            this.Name = string.Empty;
            this.InternalName = string.Empty;
        }
    }
}
