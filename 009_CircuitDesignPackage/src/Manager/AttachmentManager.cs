/*
 * Groups attachment records under one Id, starting with an empty list and no Id.
 */
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager
{
    public class AttachmentManager:IEntity
    {
		public AttachmentManager()
		{
            AttachmentInfos = new List<AttachmentInfo>();
		}

        public string Id { get; set; }

        public List<AttachmentInfo> AttachmentInfos { get; set; }
    }
}
