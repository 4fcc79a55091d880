/*
 * Holds an image's file name and raw bytes; both start null until assigned.
 */
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public class UserImage : Entity
    {
        public string FileName { get; set; }
        public byte[] ImgBinary { get; set; }

        public UserImage()
        {
            FileName = null;
            ImgBinary = null;
        }
    }
}
