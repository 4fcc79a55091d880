/*
 * Holds a code, a value and a description as a repository entity whose Id is a new ObjectId string
 * from construction. Equals compares only the three text fields, and Copy builds a new instance,
 * so every copy gets its own fresh Id.
 */
using System;
using MongoDB.Bson;

namespace NetDataPkg
{
    public class SzUserGroup : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public SzUserGroup()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Code = string.Empty;
            Value = string.Empty;
            Description = string.Empty;
        }
        public string Id
        {
            get;
            set;
        }
        public string Code
        {
            get;
            set;
        }

        public string Value
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        /// <summary>
        /// Overloads object.Equals rather than overriding it. It calls string.Equals on this
        /// instance's fields, so a null Code here throws, while a null in sug just gives false.
        /// </summary>
        public bool Equals(SzUserGroup sug)
        {
            if (!Code.Equals(sug.Code)) return false;
            if (!Value.Equals(sug.Value)) return false;
            if (!Description.Equals(sug.Description)) return false;
            return true;
        }

        public SzUserGroup Copy()
        {
            SzUserGroup aux = new SzUserGroup();
            aux.Code = Code;
            aux.Value = Value;
            aux.Description = Description;
            return aux;
        }
    }
}
