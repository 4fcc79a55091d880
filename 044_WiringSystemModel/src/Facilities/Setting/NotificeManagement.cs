/*
 * A stored notice with title, content, type, creation data and attached files as byte arrays keyed
 * by string; ExistAttachFile is a separate flag that this code does not tie to AttachFiles.
 */
using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Facilities.Setting
{
    public class NoticeManagement : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { set; get; }
        public string Title { set; get; }
        public string Content { set; get; }
        public string Type { set; get; }
        public Dictionary<string, byte[]> AttachFiles { set; get; }
        public string CreationDate { set; get; }
        public string CreationUser { set; get; }
        public bool ExistAttachFile { set; get; }

        /// <summary>
        /// CreationDate and CreationUser are not set here, so they start null while the other
        /// strings start empty.
        /// </summary>
        public NoticeManagement()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Title = string.Empty;
            this.Content = string.Empty;
            this.Type = string.Empty;
            this.AttachFiles = new Dictionary<string, byte[]>();
            this.ExistAttachFile = false;
        }
    }

    /// <summary>
    /// String constants for notice kinds; being const, their values are built into any code that
    /// uses them.
    /// </summary>
    public class NoticeType
    {
        public const string Notice = "Notice";
        public const string Reference = "Reference";
    }
}
