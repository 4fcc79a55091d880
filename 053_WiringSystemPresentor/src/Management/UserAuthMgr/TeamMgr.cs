/*
 * A code, value and description record, plus a dictionary shared across the process through a
 * static field.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public class TeamMgr : Entity
    {        
        public string Code { get; set; }
        public string Value { get; set; }
        public string Description { get; set; }

        public TeamMgr()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Code = "";
            Value = "";
            Description = "";
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one assigns no new ObjectId to Id.
        /// </summary>
        public TeamMgr(string cd, string val, string desc)
        {
            Code = cd;
            Value = val;
            Description = desc;
        }
    }   

    public static class TeamDB
    {
        /// <summary>
        /// Starts empty and is a single instance for the whole process.
        /// </summary>
        public static Dictionary<string, string> Tm = new Dictionary<string, string>();
    }
}
