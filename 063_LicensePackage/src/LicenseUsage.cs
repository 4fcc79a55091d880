/*
 * Tracks license use for one application by user key. It records the license type each checked-in
 * user holds and keeps a list of AccessLog records per user.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver.Builders;
using MongoRepository;

namespace LicensePackage
{
    /// <summary>
    /// 授權使用狀態檔
    /// </summary>
    public class LicenseUsage 
    {

        public LicenseUsage()
        {
            ApplicationId = "";
            // Maps each user key to one license type; the dictionary allows one entry per key.
            CheckInUsers = new Dictionary<string, LicenseType>();
            UserAccessLogs = new Dictionary<string, List<AccessLog>>();
        }

        public string ApplicationId
        {
            get;
            set;
        }

        public Dictionary<string, LicenseType> CheckInUsers
        {
            get;
            set;
        }

        public Dictionary<string, List<AccessLog>> UserAccessLogs
        {
            get;
            set;
        }
    }
}
