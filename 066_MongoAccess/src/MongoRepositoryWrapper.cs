using System;
using System.Collections.Generic;
using System.Linq;
using MongoRepository;
using System.Linq.Expressions;
using System.Diagnostics;
using MongoDB.Driver;

namespace MongoAccess {
    /// <summary>
    /// Fail is not set by any method in these wrappers; they report only Ok, DBConnectionError or
    /// NoneClassifyError.
    /// </summary>
    public enum QueryResponse {
        Ok = 0,
        Fail,
        DBConnectionError,
        NoneClassifyError,
        // No answer yet: the value a caller starts an out parameter with before the query sets it.
        NONE,
    }

    /// <summary>
    /// Holds one MongoRepository per entity type for a single database; types must be added before
    /// use or lookups get no repository.
    /// </summary>
#if DUPLICATE_COPY // MongoRepositoryWrapper builds from 021_MongoAccess/src/MongoRepositoryWrapper.cs
    public class MongoRepositoryWrapper {
        private readonly string _connectionString;
        private readonly Dictionary<string, Object> _repositoryMap;

        public MongoRepositoryWrapper(string connectionString) {
            _connectionString = connectionString;
            _repositoryMap = new Dictionary<string, object>();
        }

        public bool AddRepository<T>() where T : IEntity {
            var type = typeof(T);
            var name = type.Name;
            // Repositories are keyed by the short type name, so two types with the same name in
            // different namespaces cannot both be registered; the second is ignored and false is
            // returned.
            if (!_repositoryMap.ContainsKey(name)) {
                var repository = new MongoRepository<T>(_connectionString);
                _repositoryMap.Add(name, repository);
                return true;
            }

            return false;
        }

        public T Find<T>(string id, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {                
                // Lookup of a type never added gives a null repository, and the resulting
                // exception is reported as NoneClassifyError.
                return repository.GetById(id);
            }
            catch(MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
            catch(Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
        }

        public T Find<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                // Single throws on zero or several matches, which reports NoneClassifyError and
                // returns default(T).
                return repository.Single(criteria);
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Unlike Items without criteria, failure here returns null rather than an empty list, so
        /// callers must check for null.
        /// </summary>
        public IList<T> Finds<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                var query = repository.Where(criteria);                
                return new List<T>(query);
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                return null;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// For value-type entities default(T) is never null, so these checks suit reference types
        /// only.
        /// </summary>
        public bool Exists<T>(string id, out QueryResponse qr) where T : IEntity {            
            var item = Find<T>(id, out qr);
            return item != null;
        }

        public bool Exists<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity {
            var items = Finds<T>(criteria, out qr);
            return items != null && items.Count > 0;
        }

        public bool Create<T>(T item, out QueryResponse qr) where T : class, IEntity{
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                var res = repository.Add(item);
                // Success is judged by Add returning a non-null result.
                return res != null;
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        public bool Creates<T>(IEnumerable<T> items, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                // The whole sequence is passed in one call; partial insertion on failure depends
                // on the repository.
                repository.Add(items);
                return true;
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        public bool Update<T>(T item, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                // Update replaces the stored entity matched by its id.
                var res = repository.Update(item);
                return res != null;
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        public bool Updates<T>(IEnumerable<T> items, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                repository.Update(items);
                return true;
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        public bool Delete<T>(string id, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                repository.Delete(id);
                return true;
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes every entity of this type from its collection.
        /// </summary>
        public bool DeleteAll<T>(out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                repository.DeleteAll();
                return true;
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        public IList<T> Items<T>(out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                // Copying enumerates the whole collection inside the try so connection errors are
                // caught here.
                return new List<T>(repository);
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return new List<T>();
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return new List<T>();
            }
        }

        public IList<T> Items<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity {
            qr = QueryResponse.Ok;
            var repository = GetRepository<T>();
            try {
                // Returns null on failure, unlike the parameterless Items, which returns an empty
                // list.
                var query = repository.Where(criteria);
                return new List<T>(query);
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return null;
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns null for types never registered through AddRepository; every operation above
        /// relies on this without its own check.
        /// </summary>
        public MongoRepository<T> GetRepository<T>() where T : IEntity {
            var type = typeof(T);
            if (_repositoryMap.ContainsKey(type.Name)) {
                return _repositoryMap[type.Name] as MongoRepository<T>;
            }

            return null;
        }
    }
#endif
}
