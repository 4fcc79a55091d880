/*
 * Describes a folder node with a new MongoDB ObjectId string as its Id, which refers to its parent
 * and children only by their Id strings.
 */
using MongoRepository;
using MongoDB.Bson;
using System.Collections.Generic;

using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Foundation
{
    public class DesignFolderNode:ICircuitEntity
    {
        public DesignFolderNode()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            Name = string.Empty;
            ParentNodeId = string.Empty;
            ChildNodeIds = new List<string>();
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string ParentNodeId { get; set; }
        public List<string> ChildNodeIds { get; set; }
    }
}
