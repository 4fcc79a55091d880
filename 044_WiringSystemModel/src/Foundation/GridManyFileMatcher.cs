/*
 * A MongoRepository entity holding a string-to-string map of file ids under one generated
 * ObjectId. The map starts empty rather than null, so entries can be added straight away.
 */
using MongoDB.Bson;
using MongoRepository;
using System.Collections.Generic;

namespace WiringSystem.Model.Foundation
{
    public class GridManyFileMatcher : IEntity
    {
        public string Id { get; set; }

        public Dictionary<string, string> FileIds { get; set; }


        public GridManyFileMatcher()
        {
            Id = ObjectId.GenerateNewId().ToString();
            FileIds = new Dictionary<string, string>();
        }
    }
}
