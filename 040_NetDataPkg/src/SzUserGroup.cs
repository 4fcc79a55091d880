/*
 * Mongo entity for a user group with a code, a value and a description, plus comparison and copy
 * helpers.
 */
using System;
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg
{
    public class SzUserGroup : IEntity
    {
        public SzUserGroup()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Code = string.Empty;
            this.Value = string.Empty;
            this.Description = string.Empty;
        }

        public string Id { get; set; }

        public string Code { get; set; }

        public string Value { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Compares only Code, Value and Description and ignores Id, so two groups stored under
        /// different ids can be equal.
        /// </summary>
        public bool Equals(SzUserGroup sug)
        {
            if (!Code.Equals(sug.Code))
                return false;

            if (!Value.Equals(sug.Value))
                return false;

            if (!Description.Equals(sug.Description))
                return false;

            return true;
        }

        /// <summary>
        /// The copy gets a fresh ObjectId from the constructor rather than this Id; only the three
        /// text fields are carried over.
        /// </summary>
        public SzUserGroup Copy()
        {
            SzUserGroup sug = new SzUserGroup();

            sug.Code = this.Code;
            sug.Value = this.Value;
            sug.Description = this.Description;

            return sug;
        }
    }
}
