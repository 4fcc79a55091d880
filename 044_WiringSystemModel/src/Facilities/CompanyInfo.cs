/*
 * A stored company record with a name, a ReferenceId, a Step string map and a map from each
 * corporation key to a list of factory strings. The constructor gives a fresh ObjectId Id and
 * starts both maps and both strings empty.
 */
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;


namespace WiringSystem.Model.Facilities
{
    public class CompanyInfo : IEntity
    {
        /// <summary>
        /// mongodb objectid
        /// primary key
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// condition변수 값을 전달받기 위해 해당 필드를 만들었다.
        /// </summary>
        public string ReferenceId { get; set; }

        public string Name { set; get; }

        public Dictionary<string, string> Step {set; get;}

        public Dictionary<string, List<string>> CorporationFactoryMap { get; set; }

        public CompanyInfo()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.Step = new Dictionary<string, string>();
            this.CorporationFactoryMap = new Dictionary<string, List<string>>();
            this.ReferenceId = string.Empty;
            this.Name = string.Empty;
        }
    }
}
