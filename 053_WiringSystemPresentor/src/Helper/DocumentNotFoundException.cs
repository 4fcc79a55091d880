/*
 * Signals that a document could not be found and can carry the Id of the design involved; DesignId
 * is set by the two-string constructor or by assignment.
 */
using System;

namespace WiringSystem.Presentor.Helper
{
    public class DocumentNotFoundException : Exception
    {
        public DocumentNotFoundException()
        {
        }

        public DocumentNotFoundException(string message)
            : base(message)
        {
        }

        public DocumentNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The first string is the design Id, not the message.
        /// </summary>
        public DocumentNotFoundException(string designId, string message)
            : base(message)
        {
            DesignId = designId;
        }

        public string DesignId { get; set; }
    }
}
