using MsgPack.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Data
{
    public class RegisterErrCol
    {
        /// <summary>
        /// ID 입력값 에러
        /// </summary>
        public const string Id = "Id";
        /// <summary>
        /// 비밀번호 입력값 에러
        /// </summary>
        public const string PassWord = "PassWord";
        /// <summary>
        /// 이름 입력값 에러
        /// </summary>
        public const string Name = "Name";
    }
}
