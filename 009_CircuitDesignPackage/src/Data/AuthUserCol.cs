using MsgPack.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Data
{
    public class AuthUserCol
    {
        /// <summary>
        /// 관리자 권한을 갖는 그룹
        /// </summary>
        public const string Admin = "Admin";
    }
}
