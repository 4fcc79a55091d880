/*
 * Holds a saved cost report as two MongoDB documents. The key document carries searchable metadata
 * and a list of part numbers. The value document carries the large serialized payloads as byte
 * arrays. The two are linked only because they share the same Id string.
 */
using MongoRepository;
using System;
using System.Collections.Generic;

namespace WiringSystem.Model.Parts
{


    // MongoDB Model - Key
    public class CostReportDbKeyData : IEntity
    {
        /// <summary>
        /// Strings start empty rather than null and PnList starts as an empty list, so a new key
        /// can be read or appended to without null checks.
        /// </summary>
        public CostReportDbKeyData()
        {
            // ObjectId.GenerateNewId gives a new 24-character hex string, so each key gets a
            // distinct Id at construction.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
            DesignID = "";
            Info = "";
            Name = "";
            User = "";
            Description = "";
            // new DateTime() is DateTime.MinValue, and it stays that way until the caller sets the
            // save time.
            SavedDate = new DateTime();
            strRev = "";
            strWageRate = "";
            strRates = "";
            strWireCost = "";
            strType = "";
            strLineType = "";


            PnList = new List<string>();
        }

        public string Id { get; set; }
        public string DesignID { get; set; }
        public string Info { get; set; }
        public string Name { get; set; }
        public string User { get; set; }
        public string Description { get; set; }
        public DateTime SavedDate { get; set; }
        public string strRev { get; set; }
        public string strWageRate { get; set; }
        public string strRates { get; set; }
        public string strWireCost { get; set; }
        public string strType { get; set; }
        public string strLineType { get; set; }
        public List<string> PnList { get; set; }


    }


    // MongoDB Model - Value
    public class CostReportDbValueData : IEntity
    {
        /// <summary>
        /// Pass the Id of the matching CostReportDbKeyData; this document reuses it as its own Id,
        /// which pairs the two.
        /// </summary>
        public CostReportDbValueData(string KeyId)
        {
            Id = KeyId;
            DesignImage = null;
            PnTable = null;
            WireBom = null;
            HsgBom = null;
            CoverCost = null;
            MatCost = null;
            ProCost = null;
            proCodeMap = null;
            PnCost = null;
        }
        /// <summary>
        /// Leaves Id empty, and no key built by CostReportDbKeyData has an empty Id, so assign the
        /// key's Id before storing.
        /// </summary>
        public CostReportDbValueData()
        {
            Id = "";
            DesignImage = null;
            PnTable = null;
            WireBom = null;
            HsgBom = null;
            CoverCost = null;
            MatCost = null;
            ProCost = null;
            proCodeMap = null;
            PnCost = null;
        }

        public string Id { get; set; }
        public byte[] DesignImage { get; set; }
        public byte[] PnTable { get; set; }
        public byte[] WireBom { get; set; }
        public byte[] HsgBom { get; set; }
        public byte[] CoverCost { get; set; }
        public byte[] MatCost { get; set; }
        public byte[] ProCost { get; set; }
        public byte[] proCodeMap { get; set; }
        public byte[] PnCost { get; set; }


    }
}
