// Stand-in for MongoRepository (not the real library): MongoRepository<T>, a typed repository
// over one collection of the legacy-driver stand-in, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Driver.Linq;

namespace MongoRepository
{
    /// <summary>
    /// Entities of type T kept in the collection named after the class (typeof(T).Name), or the
    /// name its CollectionName attribute gives, of the database named in the connection string.
    /// The repository is itself queryable with LINQ; each query reads the current contents of the
    /// collection.
    /// </summary>
    public class MongoRepository<T> : IQueryable<T>
        where T : IEntity<string>
    {
        private readonly MongoCollection<T> _collection;
        private readonly IQueryable<T> _queryable;

        public MongoRepository(string connectionString)
        {
            var url = new MongoUrl(connectionString);
            MongoDatabase database = new MongoClient(url).GetServer().GetDatabase(url.DatabaseName);
            var named = (CollectionName)Attribute.GetCustomAttribute(typeof(T), typeof(CollectionName));
            _collection = database.GetCollection<T>(named != null ? named.Name : typeof(T).Name);
            _queryable = _collection.AsQueryable();
        }

        public MongoCollection<T> Collection
        {
            get { return _collection; }
        }

        /// <summary>
        /// The entity with this id, or null.
        /// </summary>
        public T GetById(string id)
        {
            return _collection.FindOneById(id);
        }

        /// <summary>
        /// The first entity matching the predicate, or null.
        /// </summary>
        public T GetSingle(Expression<Func<T, bool>> predicate)
        {
            return _queryable.FirstOrDefault(predicate);
        }

        /// <summary>
        /// All entities matching the predicate, read at once.
        /// </summary>
        public IEnumerable<T> GetByIdToEnum(Expression<Func<T, bool>> predicate)
        {
            return _queryable.Where(predicate).ToList();
        }

        /// <summary>
        /// Entities matching a driver query; with fields, only those fields (and Id) are filled.
        /// </summary>
        public List<T> GetByQuery(IMongoQuery query, IMongoFields fields)
        {
            MongoCursor<T> cursor = _collection.Find(query);
            if (fields != null)
                cursor.SetFields(fields);
            return cursor.ToList();
        }

        /// <summary>
        /// Inserts a new entity (an empty Entity id is generated) and returns it; an entity
        /// whose id is already stored makes this throw.
        /// </summary>
        public T Add(T entity)
        {
            _collection.Insert(entity);
            return entity;
        }

        public void Add(IEnumerable<T> entities)
        {
            _collection.InsertBatch(entities);
        }

        /// <summary>
        /// Stores the entity, replacing the stored one with the same id or adding it.
        /// </summary>
        public T Update(T entity)
        {
            _collection.Save(entity);
            return entity;
        }

        public void Update(IEnumerable<T> entities)
        {
            foreach (T entity in entities)
                _collection.Save(entity);
        }

        public void Delete(string id)
        {
            _collection.Remove(Query.EQ("_id", id));
        }

        public void DeleteAll()
        {
            _collection.RemoveAll();
        }

        public bool Exists(Expression<Func<T, bool>> predicate)
        {
            return _queryable.Any(predicate);
        }

        public Type ElementType
        {
            get { return _queryable.ElementType; }
        }

        public Expression Expression
        {
            get { return _queryable.Expression; }
        }

        public IQueryProvider Provider
        {
            get { return _queryable.Provider; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _queryable.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
