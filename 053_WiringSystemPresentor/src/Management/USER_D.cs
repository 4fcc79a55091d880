/*
 * Holds a user id, one menu string and a list of menu strings as a repository entity; the empty
 * constructor leaves all three null.
 */
using System.Collections.Generic;
using WiringSystem.Model;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    public class USER_D : MongoRepository.Entity
    {
        public string UserId
        {
            get;
            set;
        }

        public string MenuAth
        {
            get;
            set;
        }

        public List<string> MenuDAth
        {
            get;
            set;
        }

        public USER_D()
        {
        }
    }
}
