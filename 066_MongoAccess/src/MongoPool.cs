/*
 * Caches one MongoRepositoryWrapper per database on a single server and registers the entity types
 * each kind of database holds before handing it out. Connection strings are the base address, "/",
 * and a database name. The names are fixed for auth, license, _management and patch, and per
 * domain for application, log and revision databases. Each getter takes the same lock, returns a
 * cached wrapper when present, and otherwise builds, registers and stores a new one. Concurrent
 * callers therefore get a single instance per database.
 */
using System;
using System.Collections.Generic;
using NetDataPkg;
using NetDataAccess;

namespace MongoAccess {
    public class MongoPool {
        /// <summary>
        /// Keyed by full connection string; the auth and patch maps hold at most one entry because
        /// their strings never vary.
        /// </summary>
        private Dictionary<string, MongoRepositoryWrapper> _authDbs;
        /// <summary>
        /// Shared by application, log and revision databases; the "_log" and "_revision" suffixes
        /// keep their keys apart from domain_appCode keys.
        /// </summary>
        private Dictionary<string, MongoRepositoryWrapper> _dbs;
        private Dictionary<string, MongoRepositoryWrapper> _patchDbs;
        /// <summary>
        /// Created on first request and reused afterwards; null means not yet built.
        /// </summary>
        private MongoRepositoryWrapper _mgrDb;
        private MongoRepositoryWrapper _licenseDb;

        private string _baseAddress;
        private string _domainSep = "/";
        /// <summary>
        /// One lock guards all caches, so building any database blocks lookups of every other kind
        /// until it finishes.
        /// </summary>
        private Object _lockObj;

        public MongoPool(string address, int port, string pass) {
            _authDbs = new Dictionary<string, MongoRepositoryWrapper>();
            _dbs = new Dictionary<string, MongoRepositoryWrapper>();
            _patchDbs = new Dictionary<string, MongoRepositoryWrapper>();

            _baseAddress = "mongodb://" + address + ":" + port;
            _baseAddress = GetConnectionStr_Pass(_baseAddress, pass);
            _lockObj = new Object();
        }

        public static string GetConnectionStr_Pass(string connectionStr, string pass) {
            if (string.IsNullOrEmpty(pass)) {
                return connectionStr;
            }
            else {
                return connectionStr.Replace("mongodb://", "mongodb://appuser:" + Uri.EscapeDataString(pass) + "@");
            }
        }

        public MongoRepositoryWrapper GetAuthDatabase() {
            lock (_lockObj) {
                var dbName = "auth";
                var connectionString = _baseAddress + _domainSep + dbName;
                if (_authDbs.ContainsKey(connectionString)) return _authDbs[connectionString];

                // Repositories are registered before the wrapper is cached and returned, so under
                // the lock no caller can receive one with only some types registered.
                var newDb = new MongoRepositoryWrapper(connectionString);
                newDb.AddRepository<SzUser>();
                newDb.AddRepository<SzUserKey>();
                newDb.AddRepository<SzUserDtl>();
                newDb.AddRepository<SzLicense>();
                newDb.AddRepository<SzLogin>();
                newDb.AddRepository<SzLock>();
                newDb.AddRepository<SzLogin>();
                newDb.AddRepository<SzLogout>();
                newDb.AddRepository<SzPlugin>();

                // The ContainsKey check above ran under the same lock, so this Add cannot meet an
                // existing key.
                _authDbs.Add(connectionString, newDb);
                return newDb;
            }
        }

        public MongoRepositoryWrapper GetLicenseDatabase() {
            lock (_lockObj) {
                // The field itself serves as the cache, checked inside the lock so two threads
                // cannot both build it.
                if( _licenseDb != null) return _licenseDb;

                var dbName = "license";
                var connectionString = _baseAddress + _domainSep + dbName;
                _licenseDb = new MongoRepositoryWrapper(connectionString);
                _licenseDb.AddRepository<LicensePackage.LicenseManager>();
                _licenseDb.AddRepository<LicensePackage.LicenseUsageManager>();

                return _licenseDb;
            }
        }

        public MongoRepositoryWrapper GetMgrDatabase() {
            lock (_lockObj) {
                if (_mgrDb != null) return _mgrDb;

                var connectionString = _baseAddress + _domainSep + "_management";
                _mgrDb = new MongoRepositoryWrapper(connectionString);
                _mgrDb.AddRepository<SzCompany>();

                return _mgrDb;
            }
        }

        public MongoRepositoryWrapper GetPatchDatabase() {
            lock (_lockObj) {
                var dbName = "patch";
                var connectionString = _baseAddress + _domainSep + dbName;
                if (_patchDbs.ContainsKey(connectionString)) return _patchDbs[connectionString];

                var newDb = new MongoRepositoryWrapper(connectionString);
                newDb.AddRepository<NetDataPkg.Patch.ChunkChain>();
                newDb.AddRepository<NetDataPkg.Patch.PatchFile>();
                newDb.AddRepository<NetDataPkg.Patch.PatchFileList>();                

                _patchDbs.Add(connectionString, newDb);
                return newDb;
            }
        }

        public MongoRepositoryWrapper GetDatabase(string domainName, string appCode) {
            lock (_lockObj) {
                // "revision" is routed before the domain check. The nested lock in GetRevDatabase
                // succeeds because Monitor locks are reentrant on the same thread. appCode must be
                // non-null, or Equals throws.
                if( appCode.Equals("revision")) return GetRevDatabase( domainName);
                if (string.IsNullOrEmpty(domainName)) return null;
                var dbName = domainName + "_" + appCode;
                var connectionString = _baseAddress + _domainSep + dbName;
                if (_dbs.ContainsKey(connectionString)) return _dbs[connectionString];

                var newDb = new MongoRepositoryWrapper(connectionString);
                newDb.AddRepository<SzRole>();
                newDb.AddRepository<SzUserGroup>();
                newDb.AddRepository<SzReportColumn>();
                newDb.AddRepository<SzUserStatistics>();

                newDb.AddRepository<SzDoc>();
                newDb.AddRepository<SzMicroDoc>();
                newDb.AddRepository<SzSmallDoc>();
                newDb.AddRepository<SzLargeDoc>();
                newDb.AddRepository<SzDrawingDoc>();
                newDb.AddRepository<SzReportDoc>();

                newDb.AddRepository<SzAttachmentFile>();
                newDb.AddRepository<SzImageFile>();
                newDb.AddRepository<NetDataPkg.LibManager.SzBlobMgr>();
                newDb.AddRepository<CacheIds>();

                newDb.AddRepository<SWire>();
                newDb.AddRepository<SConnector>();
                newDb.AddRepository<DWire>();
                newDb.AddRepository<DConnector>();


                newDb.AddRepository<ColorCodeElement>();
                
                newDb.AddRepository<NetDataPkg.LibManager.SzBlobMgr>();
                newDb.AddRepository<OpenDiagramList>();

                newDb.AddRepository<NetDataPkg.LibBaseData.ElectricalData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.ETCData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.LibraryBasis>();
                newDb.AddRepository<NetDataPkg.LibBaseData.PhysicalData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.CavityData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.RelationData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.WorkLog>();
                newDb.AddRepository<NetDataPkg.LibBaseData.PinData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.BookMark>();


                _dbs.Add(connectionString, newDb);
                return newDb;
            }
        }

        public MongoRepositoryWrapper GetLogDatabase(string domainName) {
            lock (_lockObj) {
                if (string.IsNullOrEmpty(domainName)) return null;
                // Example: domain "d1" gives ".../d1_log", holding only the update, delete and
                // request-time log types.
                var dbName = domainName + "_log";
                var connectionString = _baseAddress + _domainSep + dbName;
                if (_dbs.ContainsKey(connectionString)) return _dbs[connectionString];

                var newDb = new MongoRepositoryWrapper(connectionString);
                newDb.AddRepository<UpdateLog>();
                newDb.AddRepository<DeleteLog>();
                newDb.AddRepository<UpdateDrawingLog>();
                newDb.AddRepository<DeleteDrawingLog>();
                newDb.AddRepository<UserLogRequestTime>();
                
                _dbs.Add(connectionString, newDb);
                return newDb;
            }
        }

        public MongoRepositoryWrapper GetRevDatabase(string domainName) {
            lock (_lockObj) {
                if (string.IsNullOrEmpty(domainName)) return null;
                // Example: domain "d1" gives ".../d1_revision". It holds the revision types and
                // also wire, connector and library data types, so those types are stored apart
                // from the application database's copies.
                var dbName = domainName + "_revision";
                var connectionString = _baseAddress + _domainSep + dbName;
                if (_dbs.ContainsKey(connectionString)) return _dbs[connectionString];

                var newDb = new MongoRepositoryWrapper(connectionString);
                newDb.AddRepository<Revision>();
                newDb.AddRepository<DrawingRevision>();

                newDb.AddRepository<SWire>();
                newDb.AddRepository<SConnector>();
                newDb.AddRepository<DWire>();
                newDb.AddRepository<DConnector>();

                newDb.AddRepository<NetDataPkg.LibBaseData.LibraryBasis>();
                newDb.AddRepository<NetDataPkg.LibBaseData.PhysicalData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.ElectricalData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.ETCData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.RelationData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.CavityData>();
                newDb.AddRepository<NetDataPkg.LibBaseData.PinData>();

                _dbs.Add(connectionString, newDb);
                return newDb;
            }
        }
    }
}
