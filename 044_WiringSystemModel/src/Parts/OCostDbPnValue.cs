using MongoRepository;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// OCost파일 데이터 Value
    /// </summary>
    public class OCostDbPnValue : IEntity
    {
        /// <summary>
        /// OCostDbPnKey의 Id와 같으며 다수의 값을 필수로 갖는다.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Ocost 파일의 데이터
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// 생성자
        /// </summary>
        public OCostDbPnValue(string id)
        {
            // The id is expected to be the Id of an OCostDbPnKey, so that key and value share the
            // same primary key. Data stays null until the file bytes are assigned.
            Id = id;
            Data = null;
        }
    }
}
