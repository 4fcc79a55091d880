/*
 * Keeps a part number, its description, an alias and a nested option dictionary behind get and set
 * method pairs, with each string and the dictionary starting empty.
 */
using System.Collections.Generic;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    public class PartNumber : MongoRepository.Entity
    {
        string sId;
        string sPartNumber;
        string sDescription;
        string sAlias;
        Dictionary<string, List<Dictionary<string, bool>>> OptionFairsDic;
        public PartNumber()
        {
            sId = ObjectId.GenerateNewId().ToString();
            sPartNumber = "";
            sDescription = "";
            sAlias = "";
            OptionFairsDic = new Dictionary<string, List<Dictionary<string, bool>>>();
        }
        
        /// <summary>
        /// The setters accept any string, null included, and each getter returns exactly what was
        /// last set, or the empty default.
        /// </summary>
        public void SetPartNumber(string PartNumber)
        {
            this.sPartNumber = PartNumber;
        }

        public string GetPartNumber()
        {
            return sPartNumber;
        }

        public void SetDescription(string Description)
        {
            this.sDescription = Description;
        }

        public string GetDescription()
        {
            return sDescription;
        }

        public void SetAlias(string Alias)
        {
            this.sAlias = Alias;
        }

        public string GetAlias()
        {
            return sAlias;
        }

        /// <summary>
        /// Stores the caller's dictionary itself, null included, so later changes through either
        /// reference show in both; GetOptionFairsDic likewise hands out the instance it holds.
        /// </summary>
        public void SetOptionFairsDic(Dictionary<string, List<Dictionary<string, bool>>> OptionFairsDic)
        {
            this.OptionFairsDic = OptionFairsDic;
        }

        public Dictionary<string, List<Dictionary<string, bool>>> GetOptionFairsDic()
        {
            return OptionFairsDic;
        }
    }
}
