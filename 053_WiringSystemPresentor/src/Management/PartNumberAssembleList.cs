/*
 * Holds one assembly row as a repository entity: descriptive strings plus a list of
 * string-to-string dictionaries, with a fresh ObjectId string as Id.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    public class PartNumberAssembleList : MongoRepository.Entity
    {
        public PartNumberAssembleList()
        {
            PartNumberFair = new List<Dictionary<string, string>>();
            this.Id = ObjectId.GenerateNewId().ToString();
            Index = "";
            Type = "";
            Location = "";
            Engine = "";
            Transmission = "";
            PartNumberFair = new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// Stage, UniqueNumber, StockedDate1 and StockedDate2 are not set by the constructor, so
        /// they start null while the other strings start empty.
        /// </summary>
        public string Stage;
        public string UniqueNumber;
        public string Index;
        public string Type;
        public string Location;
        public string Engine;
        public string Transmission;

        public string StockedDate1;
        public string StockedDate2;

        public List<Dictionary<string, string>> PartNumberFair;
    }
}
