/*
 * Mongo entity counting a user's connections for a date, with user id and name. Id is a new
 * ObjectId string, the date is text, and the count starts at 0.
 */
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg
{
    public class SzUserStatistics : IEntity
    {
        public string Id { get; set; }
        public string Date { get; set; }
        public string UserId { get; set; }
        public string UserNm { get; set; }
        public int ConnectionCnt { get; set; }

        public SzUserStatistics()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Date = string.Empty;
            this.UserId = string.Empty;
            this.UserNm = string.Empty;
            this.ConnectionCnt = 0;
        }
    }
}
