using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Diagnostics;
using MongoDB.Driver.Builders;

namespace MongoAccess
{
    /// <summary>
    /// Outcome code handed back through every out parameter in place of a thrown exception; Ok is
    /// set first and is only replaced inside a catch.
    /// </summary>
#if DUPLICATE_COPY // QueryResponse builds from 066_MongoAccess/src/MongoRepositoryWrapper.cs
    public enum QueryResponse
    {
        Ok,
        Fail,
        DBConnectionError,
        NoneClassifyError
    }
#endif

    /// <summary>
    /// Wraps one database of the legacy driver; every method catches its own failures and reports
    /// them through QueryResponse, so callers must check the code as well as the return value.
    /// </summary>
    public class MongoDriverWrapper
    {
        private readonly string _connectionString;
        private readonly MongoDatabase _database;

        public MongoDriverWrapper(string connectionString)
        {
            _connectionString = connectionString;
            // The database handle is resolved once here, and a malformed connection string throws
            // from this constructor, not from any later call.
            _database = GetDatabaseFromUrl(new MongoUrl(connectionString));
        }

        private static MongoDatabase GetDatabaseFromUrl(MongoUrl url)
        {
            #region URL

            string userName = url.Username;
            string password = url.Password;
            // With both a user name and a password the client is built from a new string holding
            // only credentials, servers and database, so other options in the original URL are
            // not passed on; otherwise the parsed URL is used as is.
            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password))
            {
                var urlStr = "mongodb://" + Uri.EscapeDataString(userName) + ":" + Uri.EscapeDataString(password) + "@" + string.Join(",", url.Servers.Select(s => s.ToString())) + "/" + url.DatabaseName;
                var client = new MongoClient(urlStr);
                var server = client.GetServer();
                return server.GetDatabase(url.DatabaseName);
            }
            else
            {
                var client = new MongoClient(url);
                var server = client.GetServer();
                return server.GetDatabase(url.DatabaseName);
            }

            #endregion
        }

        /// <summary>
        /// Returns null for an empty name; callers that go on to use the result then fail inside
        /// their try and report NoneClassifyError.
        /// </summary>
        public MongoCollection<BsonDocument> GetCollection(string collectionName)
        {
            if (string.IsNullOrEmpty(collectionName) || _database == null)
                return null;

            return _database.GetCollection(collectionName);
        }

        /// <summary>
        /// Keys are the string form of the whole _id element, not only its value; two documents
        /// with the same key make ToDictionary throw, and that throw is not caught here.
        /// </summary>
        public Dictionary<string, BsonDocument> FindToDic(string collectionName, out QueryResponse qr)
        {
            var list = Finds(collectionName, Query.Null, null, out qr);
            return list.ToDictionary(c => c.GetElement("_id").ToString());
        }

        public IList<BsonDocument> FindAll(string collectionName, out QueryResponse qr)
        {
            return Finds(collectionName, Query.Null, null, out qr);
        }

        /// <summary>
        /// A null query document becomes Query.Null, which matches every document; a null fields
        /// document returns all fields.
        /// </summary>
        public IList<BsonDocument> Finds(string collectionName, BsonDocument queryDocument, BsonDocument fieldsDocument, out QueryResponse qr)
        {
            IMongoQuery query = Query.Null;
            if (queryDocument != null)
                query = new QueryDocument(queryDocument);

            IMongoFields fields = null;
            if (fieldsDocument != null)
                fields = new FieldsDocument(fieldsDocument);

            return Finds(collectionName, query, fields, out qr);
        }

        /// <summary>
        /// On any failure this returns an empty list, so an empty result alone does not show
        /// whether the query matched nothing or failed; read qr.
        /// </summary>
        public IList<BsonDocument> Finds(string collectionName, IMongoQuery query, IMongoFields fields, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;

            var collection = GetCollection(collectionName);
            try
            {
                // The ToList call runs the query inside the try, so server errors are caught here
                // rather than in the caller's enumeration.
                if (fields != null)
                    return collection.FindAs<BsonDocument>(query).SetFields(fields).ToList();
                else
                    return collection.FindAs<BsonDocument>(query).ToList();
            }
            catch (MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
        }

        /// <summary>
        /// Each string id becomes a string BsonValue, so documents whose _id is stored as an
        /// ObjectId or another type do not match; an empty id list builds an $in over nothing.
        /// </summary>
        public IList<BsonDocument> Finds(string collectionName, IEnumerable<string> ids, out QueryResponse qr)
        {
            List<BsonValue> tempids = new List<BsonValue>();
            foreach (var item in ids)
            {
                tempids.Add(item);
            }
            var query = Query.In("_id", tempids);
            return Finds(collectionName, query, null, out qr);
        }

        /// <summary>
        /// The LINQ criteria are translated by the driver; an expression it cannot translate ends
        /// up as NoneClassifyError.
        /// </summary>
        public IList<BsonDocument> Finds(string collectionName, Expression<Func<BsonDocument, bool>> criteria, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                var queryable = collection.AsQueryable().Where(criteria);
                return new List<BsonDocument>(queryable);
            }
            catch (MongoConnectionException e)
            {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
            catch (Exception e)
            {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
        }

        /// <summary>
        /// The id is passed as a string, so it matches only string _id values; no match returns
        /// null with qr still Ok.
        /// </summary>
        public BsonDocument Find(string collectionName, string id, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                var result = collection.FindOneByIdAs<BsonDocument>(id);
                return result;
            }
            catch (MongoConnectionException e)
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
        /// Single throws when zero or more than one document match; both cases come back as null
        /// with NoneClassifyError, not as Ok.
        /// </summary>
        public BsonDocument Find(string collectionName, Expression<Func<BsonDocument, bool>> criteria, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                var result = collection.AsQueryable().Single(criteria);
                return result;
            }
            catch (MongoConnectionException e)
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
        /// False can mean absent or failed; qr tells them apart.
        /// </summary>
        public bool Exist(string collectionName, string id, out QueryResponse qr)
        {
            var result = Find(collectionName, id, out qr);
            return result != null;
        }

        /// <summary>
        /// Because Find uses Single, two matching documents also give false, with
        /// NoneClassifyError.
        /// </summary>
        public bool Exist(string collectionName, Expression<Func<BsonDocument, bool>> criteria, out QueryResponse qr)
        {
            var result = Find(collectionName, criteria, out qr);
            return result != null;
        }

        /// <summary>
        /// ContinueOnError lets the server keep inserting after a failed document, but any reported
        /// error still makes this return false.
        /// </summary>
        public bool Insert(string collectionName, IEnumerable<BsonDocument> items, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                MongoInsertOptions insertOptions = new MongoInsertOptions();
                insertOptions.Flags = InsertFlags.ContinueOnError;
                collection.InsertBatch(items, insertOptions);

                return true;
            }
            catch (MongoConnectionException e)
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
        /// Inserting a document whose _id already exists fails and is reported as
        /// NoneClassifyError.
        /// </summary>
        public bool Insert(string collectionName, BsonDocument item, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                collection.Insert(item);
                return true;
            }
            catch (MongoConnectionException e)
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
        /// Documents are saved one at a time; if one fails, the earlier ones stay saved and the
        /// rest are skipped, and no count is returned.
        /// </summary>
        public bool Save(string collectionName, IEnumerable<BsonDocument> items, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                foreach (var item in items)
                {
                    collection.Save(item);
                }
                return true;
            }
            catch (MongoConnectionException e)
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
        /// Save replaces a document with the same _id or inserts it when none exists.
        /// </summary>
        public bool Save(string collectionName, BsonDocument item, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                collection.Save(item);
                return true;
            }
            catch (MongoConnectionException e)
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
        /// A null query document matches every document; a null update document is passed on as a
        /// null update.
        /// </summary>
        public bool Update(string collectionName, BsonDocument queryDocument, BsonDocument updateDocument, out QueryResponse qr)
        {
            IMongoQuery query = Query.Null;
            if (queryDocument != null)
                query = new QueryDocument(queryDocument);

            IMongoUpdate update = null;
            if (updateDocument != null)
                update = new UpdateDocument(updateDocument);

            return Update(collectionName, query, update, out qr);
        }

        /// <summary>
        /// Multi applies the update to every matching document, not just the first; true only means
        /// no exception, not that anything matched.
        /// </summary>
        public bool Update(string collectionName, IMongoQuery query, IMongoUpdate update, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                collection.Update(query, update, UpdateFlags.Multi);
                return true;
            }
            catch (MongoConnectionException e)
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
        /// Deletes every document in the collection.
        /// </summary>
        public bool RemoveAll(string collectionName, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                collection.RemoveAll();
                return true;
            }
            catch (MongoConnectionException e)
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
        /// A null query document becomes Query.Null and so removes every document in the
        /// collection.
        /// </summary>
        public bool Remove(string collectionName, BsonDocument queryDocument, out QueryResponse qr)
        {
            IMongoQuery query = Query.Null;
            if (queryDocument != null)
                query = new QueryDocument(queryDocument);
            return Remove(collectionName, query, out qr);
        }

        public bool Remove(string collectionName, IMongoQuery query, out QueryResponse qr)
        {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try
            {
                collection.Remove(query);
                return true;
            }
            catch (MongoConnectionException e)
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
        /// Ids are matched as strings only, as in Finds by ids.
        /// </summary>
        public bool Remove(string collectionName, IEnumerable<string> ids, out QueryResponse qr)
        {
            List<BsonValue> tempids = new List<BsonValue>();
            foreach (var item in ids)
            {
                tempids.Add(item);
            }
            var query = Query.In("_id", tempids);
            return Remove(collectionName, query, out qr);
        }

        public bool Remove(string collectionName, string id, out QueryResponse qr)
        {
            return Remove(collectionName, Query.EQ("_id", BsonValue.Create(id)), out qr);
        }
    }
}
