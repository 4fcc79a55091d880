/*
 * Builds a tree of image folders stored as MongoRepository entities. Each ImageFolderNode refers
 * to its parent and children by Id and holds a list of image entries, and each ImageInfoManagement
 * entry has its own generated ObjectId string.
 */
using MongoDB.Bson;
using MongoRepository;
using System.Collections.Generic;

namespace WiringSystem.Model.Foundation
{
    public class ImageFolderNode : IEntity
    {
        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// A new node has an empty ParentNodeId. Links are stored as ids only, and nothing here
        /// keeps ParentNodeId and the parent's ChildNodeIds in step.
        /// </summary>
        public string ParentNodeId { get; set; }

        public List<string> ChildNodeIds { get; set; }

        public List<ImageInfoManagement> FileIds { get; set; }

        public ImageFolderNode()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Name = "";
            ParentNodeId = "";
            ChildNodeIds = new List<string>();
            FileIds = new List<ImageInfoManagement>();
        }
    }

    public class ImageInfoManagement
    {
        public string Id { get; set; }

        public string FileNmae { get; set; }

        public ImageInfoManagement()
        {
            Id = ObjectId.GenerateNewId().ToString();
            FileNmae = "";
        }
    }
}
