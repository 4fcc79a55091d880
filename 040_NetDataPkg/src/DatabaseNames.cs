/*
 * Builds database names from a domain name and an app id, and reads the app id back out of such a
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetDataPkg
{
    public static class DatabaseNames
    {
        static DatabaseNames()
        {
            DefaultDBNames = new Dictionary<string, int>();
            DefaultDBNames.Add(Auth, 0);
            DefaultDBNames.Add(License, 0);
        }
        /// <summary>
        /// Used only as a set of reserved names; the int values are never read.
        /// </summary>
        private static Dictionary<string, int> DefaultDBNames;

        public const string Auth = "auth";
        public const string License = "license";

        /// <summary>
        /// Names in the default set (auth, license) are returned unchanged. Otherwise the result is
        /// domain + "_" + appId with "Sub" mapped to "Mfg"; for example, ("d1", "Sub") gives
        /// "d1_Mfg".
        /// </summary>
        public static string GetName(string domainName, string appId)
        {
            if (string.IsNullOrEmpty(domainName))
                return string.Empty;

            if (DefaultDBNames.ContainsKey(domainName))
                return domainName;

            if (appId.Equals("Sub"))
                appId = "Mfg";

            string dbName = domainName + "_" + appId;
            return dbName;
        }

        /// <summary>
        /// Returns the text after the first underscore, up to any second one; for example, "d1_Mfg"
        /// gives "Mfg". A name without an underscore, such as "auth", gives an empty string.
        /// </summary>
        public static string GetAppId(string dbName)
        {
            if (string.IsNullOrEmpty(dbName))
                return string.Empty;

            string[] names = dbName.Split(new char[] { '_' });

            if (names.Count() < 2)
                return string.Empty;

            return names[1];
        }
    }
}
