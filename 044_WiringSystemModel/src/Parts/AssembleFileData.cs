using System;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// Assemble Spec 관리를 위한 DB Data Type
    /// </summary>
    public class AssembleFileData : IEntity
    {
        /// <summary>
        /// DB에 이 리스트가 갖는 데이터의 primary key
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Name을 구합니다.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Description을 구합니다.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// CreationTime을 구합니다.
        /// </summary>
        public DateTime CreationTime { get; set; }
        /// <summary>
        /// LastWriteTime을 구합니다.
        /// </summary>
        public DateTime LastWriteTime { get; set; }
        /// <summary>
        /// LastAccessTime을 구합니다.
        /// </summary>
        public DateTime LastAccessTime { get; set; }
        /// <summary>
        /// UploadDate을 구합니다.
        /// </summary>
        public DateTime UploadDate { get; set; }
        /// <summary>
        /// Length을 구합니다.
        /// </summary>
        public long Length { get; set; }
        /// <summary>
        /// Binary을 구합니다.
        /// </summary>
        public byte[] Binary { get; set; }
        /// <summary>
        /// 생성자
        /// </summary>
        public AssembleFileData(
            string name,
            string description,
            DateTime creationTime,
            DateTime lastWriteTime,
            DateTime lastAccessTime,
            long length,
            byte[] binary)
        {
            // Each upload gets a new Id, so uploading the same file twice stores two documents.
            Id = ObjectId.GenerateNewId().ToString();
            Name = name;
            Description = description;
            CreationTime = creationTime;
            LastWriteTime = lastWriteTime;
            LastAccessTime = lastAccessTime;
            // UploadDate is taken from the local clock at construction, not at the moment the
            // record is saved.
            UploadDate = DateTime.Now;
            // Length is passed in separately and is not checked against binary.Length.
            Length = length;
            Binary = binary;
        }
    }
}
