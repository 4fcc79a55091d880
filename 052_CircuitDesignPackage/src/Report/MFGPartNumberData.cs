/*
 * Describes a manufacturing part number with its option usage map, circuit count and date, and can
 * be cloned under a fresh id.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using MongoDB.Bson;
using Lemonade;

namespace CircuitDesignPackage.Report
{
    public class MFGPartNumberData : ICircuitEntity
    {
        public string Id { get; set; }
        public string PartNumber { get; set; }
        public string Description { get; set; }
        public string Item { get; set; }
        public string Alias { get; set; }
        public bool Selected { get; set; }
        public Dictionary<string, bool> OptionFair { get; set; } //<Option code, is used>
        public int NumberOfCircuits { get; set; }
        public DateTime Date { get; set; }

        public MFGPartNumberData()
        {
            // Item is not set here and stays null; Date becomes DateTime.MinValue.
            Id = ObjectId.GenerateNewId().ToString();
            PartNumber = "";
            Description = "";
            Alias = "";
            Selected = false;
            OptionFair = new Dictionary<string, bool>();
            NumberOfCircuits = 0;
            Date = new DateTime();
        }

        /// <summary>
        /// partNumData must not be null; the copy gets its own newly generated Id instead of the
        /// source's, so both can be stored side by side.
        /// </summary>
        public MFGPartNumberData(MFGPartNumberData partNumData)
        {
            Id = ObjectId.GenerateNewId().ToString();
            PartNumber = partNumData.PartNumber;
            Description = partNumData.Description;
            Item = partNumData.Item;
            Alias = partNumData.Alias;
            Selected = partNumData.Selected;
            // Copies into a separate dictionary so adding or removing option codes on one object
            // does not change the other's dictionary.
            OptionFair = CopyOptionFair(partNumData);
            NumberOfCircuits = partNumData.NumberOfCircuits;
            Date = partNumData.Date;
        }

        private Dictionary<string, bool> CopyOptionFair(MFGPartNumberData partNumData)
        {
            Dictionary<string, bool> newOpFair = new Dictionary<string, bool>();
            DictionaryUtil.Copy(partNumData.OptionFair, newOpFair);
            return newOpFair;
        }
    }
}
