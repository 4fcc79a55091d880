/*
 * Lock record entity whose constructor gives each instance a fresh GUID string Id and empty user,
 * tag and start time.
 */
using MongoRepository;
using System;

namespace NetDataAccess
{
	public class SzLock : IEntity, IEntity<string>
	{
		public SzLock() {
			Id = Guid.NewGuid().ToString();
			Tag = "";
			User = "";
			StartTime = "";
		}

		public string Id { get; set; }
		public string User { get; set; }
		public string Tag { get; set; }
		public string StartTime { get; set; }

	}
}
