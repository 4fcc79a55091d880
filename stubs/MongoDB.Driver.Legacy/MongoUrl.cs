// Stand-in for the legacy MongoDB C# driver (not the real library): MongoUrl and
// MongoServerAddress, the parsed form of a mongodb:// connection string, written from the calls
// this project makes.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace MongoDB.Driver
{
    /// <summary>
    /// A parsed connection string: mongodb://[user:password@]host[:port][,host...][/database][?options].
    /// </summary>
    public class MongoUrl
    {
        private const string Scheme = "mongodb://";

        public MongoUrl(string url)
        {
            if (url == null)
                throw new ArgumentNullException("url");
            if (!url.StartsWith(Scheme, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("The connection string '" + url + "' does not start with " + Scheme + ".", "url");

            string rest = url.Substring(Scheme.Length);

            // Everything after '?' is thrown away. The driver's MongoUrl differs: it parses these
            // options (such as replicaSet or connectTimeoutMS) into its settings. So options in
            // the connection string have no effect here.
            int query = rest.IndexOf('?');
            if (query >= 0)
                rest = rest.Substring(0, query);

            int slash = rest.IndexOf('/');
            string hostPart = slash >= 0 ? rest.Substring(0, slash) : rest;
            string databasePart = slash >= 0 ? rest.Substring(slash + 1) : string.Empty;

            int at = hostPart.LastIndexOf('@');
            if (at >= 0)
            {
                string credentials = hostPart.Substring(0, at);
                hostPart = hostPart.Substring(at + 1);
                int colon = credentials.IndexOf(':');
                if (colon >= 0)
                {
                    Username = Uri.UnescapeDataString(credentials.Substring(0, colon));
                    Password = Uri.UnescapeDataString(credentials.Substring(colon + 1));
                }
                else
                {
                    Username = Uri.UnescapeDataString(credentials);
                }
            }

            string[] hosts = hostPart.Split(',');
            if (hosts[0].Length == 0)
                throw new ArgumentException("The connection string '" + url + "' names no server.", "url");
            MongoServerAddress[] servers = Array.ConvertAll(hosts, MongoServerAddress.Parse);
            Server = servers[0];
            Servers = servers;

            if (databasePart.Length > 0)
                DatabaseName = Uri.UnescapeDataString(databasePart);
        }

        public MongoServerAddress Server { get; private set; }

        public IEnumerable<MongoServerAddress> Servers { get; private set; }

        public string DatabaseName { get; private set; }

        public string Username { get; private set; }

        public string Password { get; private set; }
    }

    /// <summary>
    /// Host and port of a server; prints as host:port.
    /// </summary>
    public class MongoServerAddress
    {
        internal const int DefaultPort = 27017;

        public MongoServerAddress(string host, int port)
        {
            if (string.IsNullOrEmpty(host))
                throw new ArgumentNullException("host");
            Host = host;
            Port = port;
        }

        public string Host { get; private set; }

        public int Port { get; private set; }

        internal static MongoServerAddress Parse(string value)
        {
            int colon = value.LastIndexOf(':');
            if (colon < 0)
                return new MongoServerAddress(value, DefaultPort);
            int port;
            if (!int.TryParse(value.Substring(colon + 1), NumberStyles.None, CultureInfo.InvariantCulture, out port))
                throw new ArgumentException("Invalid server address '" + value + "'.", "value");
            return new MongoServerAddress(value.Substring(0, colon), port);
        }

        public override string ToString()
        {
            return Host + ":" + Port.ToString(CultureInfo.InvariantCulture);
        }
    }
}
