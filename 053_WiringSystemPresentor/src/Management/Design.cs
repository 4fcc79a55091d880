/*
 * Represents one design as a repository entity. It has a fresh ObjectId string as Id, id strings
 * linking it to its parent project, section item and revision, and a category, participant user
 * ids, sheet information and saved content. The copy constructor builds a second Design that keeps
 * the source's Id, so both describe the same stored record.
 */
using MongoDB.Bson;
using MongoRepository;
using System.Collections.Generic;

namespace WiringSystem.Presentor.Management
{
    public class Design : IEntity
    {
        /// <summary>
        /// Chains to the full constructor with empty strings, so even a blank Design gets a new Id,
        /// an empty participant list and fresh SheetInfo and SaveData objects.
        /// </summary>
        public Design()
            : this("", "", "", "", "")
        {
        }

        public Design(string name, string parentProjectId, string parentSectionItemId, string revisionId, string category)
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Name = name;
            this.ParentProjectId = parentProjectId;
            this.ParentSectionItemId = parentSectionItemId;
            this.ParentRevisionId = revisionId;
            this.Description = "";
            this.ParticipantUserIds = new List<string>();
            this.SheetInformation = new SheetInfo();
            this.Content = new SaveData();
            this.Category = category;
        }

        public Design(Design design)
        {
            // ParentSectionItemId and ParticipantUserIds are not set here, so they stay null in
            // the copy; SheetInformation and Content are new objects built from the source's
            // through their own constructors.
            this.Id = design.Id;
            this.Name = design.Name;
            this.ParentProjectId = design.ParentProjectId;
            this.ParentRevisionId = design.ParentRevisionId;
            this.Description = design.Description;
            this.SheetInformation = new SheetInfo(design.SheetInformation);
            this.Content = new SaveData(design.Content);
            this.Category = design.Category;
        }

        public string Id
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string ParentProjectId
        {
            get;
            set;
        }

        public string ParentSectionItemId
        {
            get;
            set;
        }

        public string ParentRevisionId
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public IList<string> ParticipantUserIds
        {
            get;
            set;
        }

        public SheetInfo SheetInformation
        {
            get;
            set;
        }

        public SaveData Content
        {
            get;
            set;
        }

        public string Category
        {
            get;
            set;
        }
    }
}
