/*
 * A named role record; Description starts null, and these constructors do not assign the inherited
 * Id.
 */
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management
{
    public class Role : Entity
    {
        public Role()
            : this("")
        {
        }

        public Role(string name)
        {
            Name = name;    
        }

        public string Name { get; set; }
        public string Description { get; set; }
    }
} 
