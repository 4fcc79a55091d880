/*
 * Opens and caches one NHibernate session per alias over a SQLite-style file database. The first
 * request for an alias builds a configuration from the default config and points its connection
 * string at dirPath/dbFileName.db. It then adds the assemblies of the given types and creates the
 * schema if the file did not exist. Later requests for that alias return the cached session and
 * ignore the other arguments. CloseSession closes the session and drops it from the cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using NHibernate.Cfg;
using NHibernate;
using NHibernate.Tool.hbm2ddl;

namespace CacheDB
{
    public class SessionProvider
    {
        private const string KEY_CONNECTION_STRING = "connection.connection_string";

        /// <summary>
        /// Keyed by domain alias; an entry stays until CloseSession removes it.
        /// </summary>
        private Dictionary<string, ISession> _sessions = new Dictionary<string, ISession>();

        public ISession GetSession(List<Type> types, string dirPath, string dbFileName, string domainAlias, bool deleteFile)
        {
            if (_sessions.ContainsKey(domainAlias)) return _sessions[domainAlias];

            List<Assembly> asbs = new List<Assembly>();
            foreach (Type t in types)
            {
                asbs.Add(t.Assembly);
            }
            string dbPath = GetDBPath(dirPath, dbFileName);
            if (!Directory.Exists(dirPath)) Directory.CreateDirectory(dirPath);
            // Deleting the file first makes create true, so the schema is built again on an empty
            // file.
            if (deleteFile && File.Exists(dbPath)) File.Delete(dbPath);
            bool create = !File.Exists(dbPath);

            string connStr = "Data Source=" + dbPath + ";Version=3";
            Configuration configuration = new Configuration();
            // Configure reads the default NHibernate configuration; only the connection string is
            // overridden afterwards.
            configuration.Configure();
            configuration.Properties[KEY_CONNECTION_STRING] = connStr;
            foreach (Assembly asb in asbs)
            {
                // Mappings are loaded from the assembly of each type in the list, one call per
                // type.
                configuration.AddAssembly(asb);
            }
            ISessionFactory factory = configuration.BuildSessionFactory();
            if (create)
            {
                // Create(true, true) prints the DDL script and runs it against the new database.
                new SchemaExport(configuration).Create(true, true);
            }

            ISession session = factory.OpenSession();
            _sessions.Add(domainAlias, session);
            return session;
        }

        public bool CloseSession(String domain)
        {
            if (_sessions.ContainsKey(domain))
            {
                ISession session = _sessions[domain];
                session.Close();
                _sessions[domain] = null;
                _sessions.Remove(domain);
                return true;
            }
            return false;
        }

        private string GetDBPath(String dirPath, String dbFileName)
        {
            // dirPath "cache" and dbFileName "main" give cache/main.db through Path.Combine.
            String path = Path.Combine(dirPath, dbFileName + ".db");
            return path;
        }
    }
}
