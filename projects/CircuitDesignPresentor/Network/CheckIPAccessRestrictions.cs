// Written from its caller because no file of the tree held it: frmLogin.btnOk_Click (051) refuses
// the login of a user whose role is not SuperAdmin when IpArrangeCheck or BlackListCheck of the
// machine's addresses is false. The lists it checks are the domain settings the tree names but
// stores nowhere: CircuitDesignPackage.Setting.SettingIpBandList (entries IP_AddresOrRagne) and
// SettingBlackList (entries IP), under the document names DbCatgCol.SettingIpBandList and
// DbCatgCol.SettingBlackList. They are read here as documents of those ids in the domain's Common
// database, collection ProjectSetting, beside the "default<app>" project settings; that place
// is chosen here, not taken from the tree.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Setting;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver.Builders;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// The IP access rules of a domain, checked at login: the allowed address bands and the
    /// blocked addresses.
    /// </summary>
    public static class CheckIPAccessRestrictions
    {
        /// <summary>
        /// True when one of the machine's IPv4 addresses lies in an allowed band, or when the
        /// domain has no band registered. False when the list cannot be read.
        /// An entry is one address ("10.0.0.5"), a range ("10.0.0.1-10.0.0.99" or "~"),
        /// a CIDR block ("10.0.0.0/24") or a pattern with "*" parts ("10.0.*.*").
        /// </summary>
        public static bool IpArrangeCheck(IPAddress[] addresses)
        {
            bool netError;
            var bands = ReadEntries<SettingIpBandInfo>(DbCatgCol.SettingIpBandList, out netError);
            if (netError) return false;

            var entries = bands.Select(b => b.IP_AddresOrRagne).Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
            if (entries.Count == 0) return true;

            return IPv4(addresses).Any(ip => entries.Any(entry => Matches(entry, ip)));
        }

        /// <summary>
        /// True when none of the machine's IPv4 addresses is on the domain's black list. False
        /// when the list cannot be read.
        /// </summary>
        public static bool BlackListCheck(IPAddress[] addresses)
        {
            bool netError;
            var blocked = ReadEntries<SettingBlackInfo>(DbCatgCol.SettingBlackList, out netError);
            if (netError) return false;

            var entries = blocked.Select(b => b.IP).Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
            return !IPv4(addresses).Any(ip => entries.Any(entry => Matches(entry, ip)));
        }

        private static IEnumerable<IPAddress> IPv4(IPAddress[] addresses)
        {
            if (addresses == null) return Enumerable.Empty<IPAddress>();
            return addresses.Where(a => a != null && a.AddressFamily == AddressFamily.InterNetwork);
        }

        /// <summary>
        /// Reads the Infos of the settings document with the given id; a missing document gives
        /// an empty list.
        /// </summary>
        private static List<T> ReadEntries<T>(string documentId, out bool netError)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Common.ToString());
            var doc = NetObjGetter.FindBsonDocument(dbName, CollectionNames.ProjectSetting, Query.EQ("_id", documentId), out netError);

            var list = new List<T>();
            if (netError || doc == null) return list;

            BsonValue infos;
            if (!doc.TryGetValue("Infos", out infos) || !infos.IsBsonArray) return list;

            foreach (var info in infos.AsBsonArray)
            {
                if (info.IsBsonDocument)
                    list.Add(BsonSerializer.Deserialize<T>(info.AsBsonDocument));
            }
            return list;
        }

        private static bool Matches(string entry, IPAddress address)
        {
            entry = entry.Trim();
            uint ip = ToUInt(address);

            int slash = entry.IndexOf('/');
            if (slash > 0)
            {
                IPAddress network;
                int bits;
                if (!IPAddress.TryParse(entry.Substring(0, slash).Trim(), out network) || network.AddressFamily != AddressFamily.InterNetwork) return false;
                if (!int.TryParse(entry.Substring(slash + 1).Trim(), out bits) || bits < 0 || bits > 32) return false;
                uint mask = bits == 0 ? 0u : uint.MaxValue << (32 - bits);
                return (ip & mask) == (ToUInt(network) & mask);
            }

            int dash = entry.IndexOfAny(new[] { '-', '~' });
            if (dash > 0)
            {
                IPAddress from, to;
                if (!IPAddress.TryParse(entry.Substring(0, dash).Trim(), out from) || from.AddressFamily != AddressFamily.InterNetwork) return false;
                if (!IPAddress.TryParse(entry.Substring(dash + 1).Trim(), out to) || to.AddressFamily != AddressFamily.InterNetwork) return false;
                uint low = ToUInt(from), high = ToUInt(to);
                if (low > high) { uint t = low; low = high; high = t; }
                return ip >= low && ip <= high;
            }

            if (entry.Contains("*"))
            {
                string[] parts = entry.Split('.');
                if (parts.Length != 4) return false;
                byte[] bytes = address.GetAddressBytes();
                for (int i = 0; i < 4; i++)
                {
                    if (parts[i].Trim() == "*") continue;
                    byte b;
                    if (!byte.TryParse(parts[i].Trim(), out b) || b != bytes[i]) return false;
                }
                return true;
            }

            IPAddress single;
            return IPAddress.TryParse(entry, out single) && single.AddressFamily == AddressFamily.InterNetwork && ToUInt(single) == ip;
        }

        private static uint ToUInt(IPAddress address)
        {
            byte[] b = address.GetAddressBytes();
            return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
        }
    }
}
