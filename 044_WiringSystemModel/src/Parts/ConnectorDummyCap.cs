using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// 데이터 표시를 위한 커넥터 더미캡
    /// </summary>
    public class ConnectorDummyCap : IEntity
    {
        public ConnectorDummyCap()
        {
            // A new ObjectId string is generated for each instance, and the strings start empty
            // rather than null.
            Id = ObjectId.GenerateNewId().ToString();
            InternalNumber = "";
            DummyCapWithClip = "";
            DummyCapWithoutClip = "";
        }

        public string Id { get; set; }
        /// <summary>
        /// 내부번호
        /// </summary>
        public string InternalNumber { get; set; }
     
        /// <summary>
        /// 더미캡-Clip부착
        /// </summary>
        public string DummyCapWithClip { get; set; }

        /// <summary>
        /// 더미캡-Clip분리
        /// </summary>
        public string DummyCapWithoutClip { get; set; }

    }
}
