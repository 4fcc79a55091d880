/*
 * Provides a MongoRepository registry that starts empty and gains one repository per entity type
 * on demand through AddRepository<T>, all sharing the connection string given at construction.
 * Every data method resolves the repository from typeof(T).Name and delegates to it, so
 * AddRepository<T> must run for a type before any of its reads or writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model.Codes;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor
{
    public class MongoTableContainer 
    {
        /// <summary>
        /// Kept so that AddRepository&lt;T&gt; can create repositories lazily.
        /// </summary>
        readonly string m_connectionString;
        readonly Dictionary<string, object> m_dicRepository;
   
        public MongoTableContainer(string connectionString)
        {
            m_connectionString = connectionString;
            m_dicRepository = new Dictionary<string, object>();
            
        }

        public bool AddRepository<T>( )
            where T : IEntity
        {
            var type = typeof(T);
            var key = type.Name;
            // A second registration for the same type name keeps the existing repository and
            // returns false.
            if (!m_dicRepository.ContainsKey(key))
            {
                var repo = new MongoRepository<T>(m_connectionString);
                m_dicRepository.Add(key, repo);
                return true;
            }
            return false;        
        }

        public T Find<T>(string id)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            // With no registered repository this call throws; FindQuery is the only reader here
            // that checks for that.
            var ctner = repo.GetById(id);
            return ctner;
        }

        public List<T> FindQuery<T>(IMongoQuery query, IMongoFields fields = null)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            // An unregistered type yields an empty list instead of an exception.
            if (repo == null) return new List<T>();
            var ctner = repo.GetByQuery(query, fields);
            return ctner;
        }

        public T Find<T>(Expression<Func<T, bool>> criteria)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            var ctner = repo.GetSingle(criteria);
            return ctner;
        } 

        public List<T> Finds<T>(Expression<Func<T, bool>> criteria)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            // The expression is handed to the repository's LINQ provider and the results are
            // materialized immediately.
            return repo.Where(criteria).ToList();
        }

       

        /// <summary>
        /// ERROR발생할수있음
        /// </summary>

        public bool Create<T>(T part)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            var ret = repo.Add(part);
            // Success means the repository returned a non-null entity.
            return ret != null;
        }

        public bool Creates<T>(IEnumerable<T> parts)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            repo.Add(parts);
            // Returns true once the bulk add returns; there is no per-item result.
            return true;

        }

        public bool Delete<T>(string id)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            repo.Delete(id);
            // Returns true whenever Delete returns without throwing.
            return true;

        }

        public bool Update<T>(T part)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            var ret = repo.Update(part);
            return ret != null;

        }

        public bool Updates<T>(IEnumerable<T> parts)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            repo.Update(parts);
            return true;

        }

        public bool DeleteAll<T>()
            where T : IEntity
        {
            var repo = GetRepository<T>();
            // The repository stays registered, so T can be written again without calling
            // AddRepository<T>.
            repo.DeleteAll();
            return true;
        }

        public IList<T> Items<T>()
            where T : IEntity
        {
            var repo = GetRepository<T>();
            // Enumerating the repository loads the whole collection into memory.
            return new List<T>(repo);
        }

        public IList<T> Items<T>(Expression<Func<T, bool>> criteria)
            where T : IEntity
        {
            var repo = GetRepository<T>();
            return repo.Where(criteria).ToList();
        }

        public MongoRepository<T> GetRepository<T>()
            where T : IEntity
        {
            var type = typeof(T);
            if (m_dicRepository.ContainsKey(type.Name))
            {
                // The as cast gives null if another repository type was stored under this name,
                // which only two types sharing the same Name could cause.
                return m_dicRepository[type.Name] as MongoRepository<T>;
            }
            return null;
        }

    
    }
}
