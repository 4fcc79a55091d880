// Written for hibernate.cfg.xml beside this project: SessionProvider.Configure() needs an NHibernate driver for the
// Mono.Data.Sqlite provider this assembly references, and NHibernate 5.2.5 ships none (only System.Data.SQLite's).
using NHibernate.Driver;

namespace CacheDB
{
    /// <summary>
    /// NHibernate driver for Mono.Data.Sqlite (SqliteConnection / SqliteCommand), with the same
    /// settings as NHibernate's SQLite20Driver: "@" named parameters and one open reader at a time.
    /// </summary>
    public class MonoSqliteDriver : ReflectionBasedDriver
    {
        public MonoSqliteDriver()
            : base("Mono.Data.Sqlite", "Mono.Data.Sqlite", "Mono.Data.Sqlite.SqliteConnection", "Mono.Data.Sqlite.SqliteCommand")
        {
        }

        public override bool UseNamedPrefixInSql
        {
            get { return true; }
        }

        public override bool UseNamedPrefixInParameter
        {
            get { return true; }
        }

        public override string NamedPrefix
        {
            get { return "@"; }
        }

        public override bool SupportsMultipleOpenReaders
        {
            get { return false; }
        }
    }
}
