/*
 * Holds one stored file's bytes and metadata as an IEntity record. The constructor copies the
 * given user, name, description, timestamps, length and bytes. It also creates a fresh ObjectId
 * string for Id and stamps UploadDate from the local clock.
 */
using System;

using MongoRepository; // MongoLib.dll에서 제공해 주는 네임스페이스
using MongoDB.Bson;
using MongoDB.Driver;

namespace WiringSystem.Presentor.OptionBom_CostTeam.Model
{
	public class OCostFileData : IEntity
	{
		public string Id { get; set; }
		public string User { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public DateTime CreationTime { get; set; }
		public DateTime LastWriteTime { get; set; }
		public DateTime LastAccessTime { get; set; }
		public DateTime UploadDate { get; set; }
		public long Length { get; set; }
		public byte[] Binary { get; set; }
		public OCostFileData(string user, string name, string description, DateTime creationTime,
			DateTime lastWriteTime, DateTime lastAccessTime, long length, byte[] binary)
		{
			// ObjectId형은 다른종류의 Document에서 참조하기 위해 사용 되는 형식입니다.
			// 이 Document의 Primary Key가 될 값
			this.Id = ObjectId.GenerateNewId().ToString();

			this.User = user;
			this.Name = name;
			this.Description = description;
			this.CreationTime = creationTime;
			this.LastWriteTime = lastWriteTime;
			this.LastAccessTime = lastAccessTime;
			// UploadDate is not a parameter: it is always the local time at construction, not the
			// moment the record is written anywhere.
			this.UploadDate = DateTime.Now;
			this.Length = length;
			this.Binary = binary;
		}
	}
}
