/*
 * Folder tree node that links to other nodes by their Id strings, not by references. A new node
 * gets a MongoDB ObjectId string as its Id and starts with an empty parent and no children;
 * nothing here keeps both sides of a link in step.
 */
using CircuitDesignPackage.Document;
using MongoDB.Bson;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Foundation
{
    public class DesignFolderNode : ICircuitEntity
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ParentNodeId { get; set; }

        public List<string> ChildNodeIds { get; set; }

        public DesignFolderNode()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Name = string.Empty;
            ParentNodeId = string.Empty;
            ChildNodeIds = new List<string>();


        }
    }
}
