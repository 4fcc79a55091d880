/*
 * Per-user detail entity. Roles, ReadOnlyProjects and ReadWriteProjects are string-to-string maps
 * and Permissions is a list of Permission objects. All four start empty, and Id starts as an empty
 * string rather than being generated.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg
{
    public class SzUserDtl : IEntity
    {
        public SzUserDtl()
        {
            this.Id = "";
            Roles = new Dictionary<string, string>(); //appId, role's permission Id
            ReadOnlyProjects = new Dictionary<string, string>(); //read only project's id
            ReadWriteProjects = new Dictionary<string, string>(); //read write project's Id
            Permissions = new List<Permission>();
        }

        public string Id { get; set; }

        public Dictionary<string, string> Roles { get; set; }

        public Dictionary<string, string> ReadOnlyProjects { get; set; }

        public Dictionary<string, string> ReadWriteProjects { get; set; }

        public List<Permission> Permissions { get; set; }
    }
}
