/*
 * Stores a list of attachments under one repository Id. The list starts empty, so it can be
 * appended to at once.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Manager
{
    public class AttachmentManager : MongoRepository.IEntity
    {
        public AttachmentManager()
        {
            AttachmentInfos = new List<AttachmentInfo>();
        }

        public string Id { get; set; }

        public List<AttachmentInfo> AttachmentInfos { get; set; }
    }
}
