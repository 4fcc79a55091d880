/*
 * Routes code lookups and edits to one MongoRepository per code type, all built on the same
 * connection string. GetRepository finds the repository by the generic type's class name and casts
 * it back from object. Every public call first resolves T that way and then delegates to that
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model.Codes;
using WiringSystem.Model;

namespace WiringSystem.Presentor
{
    public class MongoCodeContainer : BaseItem, ICodeContainer
    {
        readonly Dictionary<string, object> m_dicRepository;

        public MongoCodeContainer(string connectionString)
        {
            m_dicRepository = new Dictionary<string, object>();

            // Keys must equal the class names exactly, because GetRepository looks them up with
            // typeof(T).Name.
            m_dicRepository.Add("WireMaterialCode", new MongoRepository<WireMaterialCode>(connectionString));
            m_dicRepository.Add("MaterialCode", new MongoRepository<MaterialCode>(connectionString));
            m_dicRepository.Add("MethodCode", new MongoRepository<MethodCode>(connectionString));
            m_dicRepository.Add("ColorCode", new MongoRepository<ColorCode>(connectionString));
            m_dicRepository.Add("EtcPartCode", new MongoRepository<EtcPartCode>(connectionString));
            m_dicRepository.Add("WireProtectionCode", new MongoRepository<WireProtectionCode>(connectionString));
        }

        public void AddRepository(string key, object repository)
        {
            // Dictionary.Add throws on a key already present, and the object must be a
            // MongoRepository of the type whose name is the key, otherwise GetRepository's cast
            // returns null.
            m_dicRepository.Add(key, repository);
        }

        public T FindCode<T>(string id)
            where T : Code
        {
            var repo = GetRepository<T>();
            // GetRepository returns null for an unregistered type, so this and the other members
            // require T to be one of the registered code types.
            var ctner = repo.GetById(id);
            return ctner;
        } 

        public T FindCode<T>(Expression<Func<T, bool>> criteria) 
            where T : Code
        {
            var repo = GetRepository<T>();
            var ctner = repo.GetSingle(criteria);
            return ctner;
        } 

        public bool CreateCode<T>(T part)
            where T : Code
        {
            var repo = GetRepository<T>();
            var ret = repo.Add(part);
            // Success is judged only by the repository returning a non-null entity.
            return ret != null;        
        }

        public bool CreateCodes<T>(IEnumerable<T> codes)
            where T : Code
        {
            var repo = GetRepository<T>();
            repo.Add(codes);
            return true;

        }

        public bool DeleteCode<T>(string id)
            where T : Code
        {
            var repo = GetRepository<T>();
            repo.Delete(id);
            return true;

        }

        public bool UpdateCode<T>(T part)
            where T : Code
        {
            var repo = GetRepository<T>();
            var ret = repo.Update(part);
            return ret != null;

        }

        public bool DeleteAll<T>()
            where T : Code
        {
            var repo = GetRepository<T>();
            repo.DeleteAll();
            return true;
        }

        public IList<T> Codes<T>()
            where T : Code
        {
            var repo = GetRepository<T>();
            // Copies the whole collection into a new list by enumerating the repository.
            return new List<T>(repo);
        }

        public IList<T> Codes<T>(Expression<Func<T, bool>> criteria) 
            where T : Code
        {
            var repo = GetRepository<T>();
            return repo.Where(criteria).ToList();
        }

        public MongoRepository<T> GetRepository<T>() 
            where T : Code
        {
            var type = typeof(T);
            if (m_dicRepository.ContainsKey(type.Name))
            {
                // The as cast yields null if the stored object is a repository of another type.
                return m_dicRepository[type.Name] as MongoRepository<T>;            
            }
            return null;
        }
    }
}
