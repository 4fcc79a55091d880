/*
 * Keeps one MongoRepository per entity type, keyed by the type's short name, and runs each
 * operation on it inside a try. A MongoConnectionException becomes DBConnectionError, and any
 * other exception becomes NoneClassifyError. AddRepository<T> must be called before any other
 * method for that T. Without it GetRepository returns null, the first member call on that null
 * throws inside the try, and the caller sees NoneClassifyError. Failures differ by method: some
 * return null, some return an empty list, and some return false, so qr must be read alongside the
 * result.
 */
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace MongoAccess
{
    public class MongoRepositoryWrapper
    {
        private readonly string _connectionString;
        private readonly Dictionary<string, object> _repositoryMap;

        public MongoRepositoryWrapper(string connectionString)
        {
            _connectionString = connectionString;
            _repositoryMap = new Dictionary<string, object>();
        }

        /// <summary>
        /// The key is Type.Name, not the full name. Returns true when a repository is created and
        /// false when the name is already taken, in which case the existing repository is kept.
        /// </summary>
        public Boolean AddRepository<T>() where T : MongoRepository.IEntity
        {
            var type = typeof(T);
            var name = type.Name;
            if (!_repositoryMap.ContainsKey(name))
            {
                // Every repository gets the connection string given to this wrapper's constructor.
                var repository = new MongoRepository<T>(_connectionString);
                _repositoryMap.Add(name, repository);
                return true;
            }
            return false;
        }

        /// <summary>
        /// On failure the result is default(T) and qr names the kind of failure.
        /// </summary>
        public T Find<T>(string id, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();
            try
            {
                var result = repository.GetById(id);
                return result;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Single throws when zero or more than one entity match, so both cases come back as
        /// default(T) with NoneClassifyError, not Ok.
        /// </summary>
        public T Find<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                var result = repository.Single(criteria);
                return result;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return default(T);
            }
        }

        /// <summary>
        /// Returns null on failure, unlike Items without criteria, which returns an empty list. It
        /// also writes the message to the console. An empty list here means nothing matched and qr
        /// stays Ok.
        /// </summary>
        public IList<T> Finds<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                var queryable = repository.Where(criteria);
                // Building the list runs the query inside the try, so translation and server
                // errors are caught here.
                return new List<T>(queryable);
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                return null;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                Console.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// False covers both an absent id and a failed lookup; only qr tells them apart.
        /// </summary>
        public bool Exists<T>(string id, out QueryResponse qr) where T : IEntity
        {
            var result = this.Find<T>(id, out qr);
            return result != null;
        }

        /// <summary>
        /// Goes through Finds rather than Find, so several matches still give true. The null check
        /// covers the failure case, where Finds returns null.
        /// </summary>
        public Boolean Exists<T>(Expression<Func<T, Boolean>> criteria, out QueryResponse qr) where T : IEntity
        {
            var result = this.Finds<T>(criteria, out qr);
            return result != null && result.Count > 0;
        }

        /// <summary>
        /// Success means Add returned a non-null value and did not throw.
        /// </summary>
        public Boolean Create<T>(T item, out QueryResponse qr) where T : class, IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                var result = repository.Add(item);
                return result != null;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// True only means no exception was thrown; no count of inserted items is returned.
        /// </summary>
        public bool Creates<T>(IEnumerable<T> items, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                repository.Add(items);
                return true;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Success means Update returned a non-null value; a thrown error gives false and a failure
        /// code.
        /// </summary>
        public Boolean Update<T>(T item, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                var result = repository.Update(item);
                return result != null;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// True only means the whole call ran without throwing.
        /// </summary>
        public Boolean Updates<T>(IEnumerable<T> items, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                repository.Update(items);
                return true;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// True means Delete did not throw. It does not show whether an entity with that id
        /// existed.
        /// </summary>
        public Boolean Delete<T>(string id, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();

            try
            {
                repository.Delete(id);
                return true;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Removes everything the repository for T holds; true only means no exception.
        /// </summary>
        public Boolean DeleteAll<T>(out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();
            try
            {
                repository.DeleteAll();
                return true;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return false;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Enumerating the repository reads every stored entity into memory. On failure an empty
        /// list comes back, so an empty result alone does not show a failure.
        /// </summary>
        public IList<T> Items<T>(out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();
            try
            {
                var result = new List<T>(repository);
                return result;
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return new List<T>();
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return new List<T>();
            }
        }

        /// <summary>
        /// Same query as Finds but without console output; it returns null on failure.
        /// </summary>
        public IList<T> Items<T>(Expression<Func<T, bool>> criteria, out QueryResponse qr) where T : IEntity
        {
            qr = QueryResponse.Ok;
            var repository = this.GetRepository<T>();
            try
            {
                var queryable = repository.Where(criteria);
                return new List<T>(queryable);
            }
            catch (MongoDB.Driver.MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return null;
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Looks up by Type.Name and casts with as. It returns null when T was never added, or when
        /// the name was registered by a different type with the same short name. In that case the
        /// cast fails and the caller fails inside its try.
        /// </summary>
        public MongoRepository<T> GetRepository<T>() where T : IEntity
        {
            var type = typeof(T);

            if (_repositoryMap.ContainsKey(type.Name))
            {
                var result = _repositoryMap[type.Name] as MongoRepository<T>;
                return result;
            }
            return null;
        }
    }
}
