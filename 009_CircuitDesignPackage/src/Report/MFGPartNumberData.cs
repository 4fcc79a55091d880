/*
 * Holds a part number record with its description, item, alias, selection flag, per-option flags,
 * circuit count and date. It is persisted through the entity interfaces it implements, keyed by a
 * string Id. Both constructors give each instance a freshly generated ObjectId string.
 */
using Lemonade;
using MongoDB.Bson;
using MongoRepository;
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    public class MFGPartNumberData : Document.ICircuitEntity, IEntity, IEntity<string>
    {
        public  string Id { get; set; }
        public  string PartNumber { get; set; }
        public  string Description { get; set; }
        public  string Item { get; set; }
        public  string Alias { get ; set; }
        public  bool Selected { get; set; }
        public Dictionary<string, bool> OptionFair { get; set; }
        public int NumberOfCircuits { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Item is not assigned here, so it stays null. Date is set to default(DateTime), which is
        /// DateTime.MinValue.
        /// </summary>
        public MFGPartNumberData()
        {
            Id = ObjectId.GenerateNewId().ToString();
            PartNumber = "";
            Description = "";
            Alias = "";
            Selected = false;
            OptionFair = new Dictionary<string, bool>();
            NumberOfCircuits = 0;
            Date = default(DateTime);
             
        }
        /// <summary>
        /// This copies all data fields but gives the copy its own new Id, so the copy and its
        /// source are separate entities. Passing null throws NullReferenceException on the first
        /// field read.
        /// </summary>
        public MFGPartNumberData(MFGPartNumberData partNumData)
        {
            Id = ObjectId.GenerateNewId().ToString();
            PartNumber = partNumData.PartNumber;
            Description = partNumData.Description;
            Item = partNumData.Item;
            Alias = partNumData.Alias;
            Selected = partNumData.Selected;
            // The copy gets its own Dictionary instance, filled by DictionaryUtil.Copy, rather
            // than holding the source's reference.
            OptionFair = CopyOptionFair(partNumData);
            NumberOfCircuits = partNumData.NumberOfCircuits;
            Date = partNumData.Date;
        }

        private Dictionary<string, bool> CopyOptionFair(MFGPartNumberData partNumData)
        {
            Dictionary<string, bool> tempDictionary = new Dictionary<string, bool>();
            DictionaryUtil.Copy(partNumData.OptionFair, tempDictionary);

            return tempDictionary;
        }
    }
}
