/*
 * Records a per-user connection count for one date as a repository entity. The constructor assigns
 * a fresh ObjectId string as Id, empties the text fields and sets ConnectionCnt to 0. Date is
 * plain text, so its format is whatever callers store.
 */
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace NetDataPkg
{
    public class SzUserStatistics : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {        
        public string Id
        {
            get;
            set;
        }

        public string Date
        {
            get;
            set;
        }

        public string UserId
        {
            get;
            set;
        }

        public string UserNm
        {
            get;
            set;
        }


        public int ConnectionCnt
        {
            get;
            set;
        }

        public SzUserStatistics()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Date = string.Empty;
            UserId = string.Empty;
            UserNm = string.Empty;
            ConnectionCnt = 0;
        }
    }
}
