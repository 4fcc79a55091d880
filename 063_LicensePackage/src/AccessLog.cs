/*
 * Records one access as a time string and a license type, defaulting to Term.
 */
using System;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoRepository;

namespace LicensePackage
{
    public class AccessLog
    {

        public AccessLog()
        {
            // The time is stored as text in the current culture's format, not as a DateTime.
            Time = DateTime.Now.ToString();
            LicenseType = LicenseType.Term;
        }

        public string Time
        {
            get;
            set;
        }

        public LicenseType LicenseType
        {
            get;
            set;
        }
    }
}
