/*
 * Holds a MongoRepository entity that records, for each program module, how many licenses are in
 * use and which users hold them. Each module has a count and a matching list of user strings. The
 * constructor starts every count at zero and every list empty, so a new record never carries null
 * lists. The counts and lists are independent properties, so updating one leaves the other
 * unchanged.
 */
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace WiringSystem.Presentor.Management.UserAuthMgr
{
    public class UseLicenseMgr : Entity
    {


        /// <summary>
        /// Counts per module, named with the same suffix as the user lists below, e.g.
        /// UsingLogicNum pairs with UsingLogicUsers.
        /// </summary>
        public int UsingHDesignNum { get; set; }
        public int UsingLibraryNum { get; set; }
        public int UsingSymbolNum { get; set; }
        public int UsingTopologyNum { get; set; }
        public int UsingLogicNum { get; set; }
        public int UsingCostNum { get; set; }
        public int UsingSubNum { get; set; }
        public int UsingDsvNum { get; set; }
        public int UsingRnlNum { get; set; }
        public int UsingFbdNum { get; set; }
        public int UsingViewerNum { get; set; }
        public int UsingRemoteServerNum { get; set; }


        /// <summary>
        /// Each list holds strings identifying users of that module, in insertion order; List
        /// allows duplicates.
        /// </summary>
        public List<string> UsingHDesignUsers { get; set; }
        public List<string> UsingLibraryUsers { get; set; }
        public List<string> UsingSymbolUsers { get; set; }
        public List<string> UsingTopologyUsers { get; set; }
        public List<string> UsingLogicUsers { get; set; }
        public List<string> UsingCostUsers { get; set; }
        public List<string> UsingSubUsers { get; set; }
        public List<string> UsingDsvUsers { get; set; }
        public List<string> UsingRnlUsers { get; set; }
        public List<string> UsingFbdUsers { get; set; }
        public List<string> UsingViewerUsers { get; set; }
        public List<string> UsingRemoteServerUsers { get; set; }

        public UseLicenseMgr()
        {

            UsingHDesignNum = 0;
            UsingLibraryNum = 0;
            UsingSymbolNum = 0;
            UsingTopologyNum = 0;
            UsingLogicNum = 0;
            UsingCostNum = 0;
            UsingSubNum = 0;
            UsingDsvNum = 0;
            UsingRnlNum = 0;
            UsingFbdNum = 0;
            UsingViewerNum = 0;
            UsingRemoteServerNum = 0;

            UsingHDesignUsers = new List<string>();
            UsingLibraryUsers = new List<string>();
            UsingSymbolUsers = new List<string>();
            UsingTopologyUsers = new List<string>();
            UsingLogicUsers = new List<string>();
            UsingCostUsers = new List<string>();
            UsingSubUsers = new List<string>();
            UsingDsvUsers = new List<string>();
            UsingRnlUsers = new List<string>();
            UsingFbdUsers = new List<string>();
            UsingViewerUsers = new List<string>();
            UsingRemoteServerUsers = new List<string>();
        }
    }


}
