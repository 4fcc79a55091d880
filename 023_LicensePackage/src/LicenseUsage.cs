/*
 * Tracks, per application, which license type each user checked in with and each user's list of
 * access logs.
 */
using System;
using System.Collections.Generic;

using MongoRepository;

namespace LicensePackage
{
    public class LicenseUsage : System.Object
    {
        public LicenseUsage()
        {
            ApplicationId = "";
            // Keyed by user, so each user holds one check-in type at a time.
            CheckInUsers = new Dictionary<string, LicenseType>();
            UserAccessLogs = new Dictionary<string, List<AccessLog>>();
        }

        public string ApplicationId { get; set; }

        public Dictionary<string, LicenseType> CheckInUsers { get; set; } // User, LicenseType

        public Dictionary<string, List<AccessLog>> UserAccessLogs { get; set; } // User, AccessLogs
    }
}
