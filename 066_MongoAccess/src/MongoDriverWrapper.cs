/*
 * Opens one MongoDB database from a connection string at construction and offers untyped
 * BsonDocument reads and writes against named collections in it. Each data method gets its
 * collection through GetCollection, runs the driver call inside a try, and reports the outcome
 * through an out QueryResponse: Ok on success, DBConnectionError for a MongoConnectionException,
 * and NoneClassifyError for any other exception, with the message written to debug output. Failed
 * reads return an empty list or null, and failed writes return false. Exist and FindToDictionary
 * are built on Find and Finds, so they inherit those outcomes.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson;
using MongoDB.Driver.Linq;

namespace MongoAccess {
    public class MongoDriverWrapper {
        private readonly string _connectionString;
        private readonly MongoDatabase _database;

        public MongoDriverWrapper(string connectionString) {
            _connectionString = connectionString;
            // The database handle is made once here and shared by every method; no try surrounds
            // it, so a string that MongoUrl cannot parse throws out of the constructor.
            _database = GetDatabaseFromUrl(new MongoUrl(connectionString));
        }

        /// <summary>
        /// When the URL carries both a user name and a password, the client is built from a rebuilt
        /// string holding only credentials and servers, so other options in the original URL are not
        /// passed to that client.
        /// </summary>
        private static MongoDatabase GetDatabaseFromUrl(MongoUrl url) {             
            var userName = url.Username;
            var password = url.Password;

            if (!string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(password)) {
                var authConnectionString = "mongodb://" + Uri.EscapeDataString(userName) + ":" + Uri.EscapeDataString(password) + "@" + string.Join(",", url.Servers.Select(s => s.ToString()));
                var authClient = new MongoClient(authConnectionString);
                var authServer = authClient.GetServer();
                return authServer.GetDatabase(url.DatabaseName);
            }
            else {
                // With a missing user name or password, the parsed URL is passed whole, so all of
                // its options reach the client.
                var client = new MongoClient(url);
                var server = client.GetServer();
                return server.GetDatabase(url.DatabaseName);
            }
        }

        public MongoCollection<BsonDocument> GetCollection(string collectionName) {
            // A null return is not checked by callers; they dereference it inside their try, so an
            // empty name ends up as NoneClassifyError with an empty or false result.
            if (string.IsNullOrEmpty(collectionName) || _database == null) return null;
            return _database.GetCollection(collectionName);
        }

        public Dictionary<string, BsonDocument> FindToDictionary(string collectionName, out QueryResponse qr) {
            // This runs outside any try: a document without _id, or two keys rendering the same,
            // throws to the caller. Each key is the whole element as text, not only the id value.
            return Finds(collectionName, out qr).ToDictionary(c => c.GetElement("_id").ToString());
        }

        public IList<BsonDocument> Finds(string collectionName, out QueryResponse qr) {
            // Query.Null applies no filter, so every document in the collection is read.
            return Finds(collectionName, Query.Null, null, out qr);
        }

        public IList<BsonDocument> Finds(string collectionName, IMongoQuery query, IMongoFields fields, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);

            try {
                // ToList enumerates the cursor inside the try, so network errors raised while
                // documents stream in are caught and classified here as well.
                if (fields != null)
                    return collection.FindAs<BsonDocument>(query).SetFields(fields).ToList();
                else
                    return collection.FindAs<BsonDocument>(query).ToList();
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
        }

        public IList<BsonDocument> Finds(string collectionName, System.Linq.Expressions.Expression<Func<BsonDocument, bool>> criteria, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // The criteria are translated and sent when the List constructor enumerates the
                // query; an expression the LINQ provider cannot translate throws then and is
                // reported as NoneClassifyError.
                var query = collection.AsQueryable<BsonDocument>().Where(criteria);
                return new List<BsonDocument>(query);
            }
            catch (MongoConnectionException e) {
                qr = QueryResponse.DBConnectionError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
            catch (Exception e) {
                qr = QueryResponse.NoneClassifyError;
                Debug.WriteLine(e.Message);
                return new List<BsonDocument>();
            }
        }

        public BsonDocument Find(string collectionName, string id, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // The driver returns null when no document has this _id, so a miss and a failure
                // both give null, and only qr tells them apart.
                return collection.FindOneByIdAs<BsonDocument>(id);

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

        public BsonDocument Find(string collectionName, System.Linq.Expressions.Expression<Func<BsonDocument, bool>> criteria, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // Single throws when zero documents match or when several do, so both cases return
                // null with NoneClassifyError rather than Ok.
                var query = collection.AsQueryable<BsonDocument>().Single(criteria);
                return query;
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

        public bool Exist(string collectionName, string id, out QueryResponse qr) {
            // True only when a document came back; on a connection error the result is false and
            // qr carries the reason.
            var item = Find(collectionName, id, out qr);
            return item != null;
        }

        public bool Exist(string collectionName, System.Linq.Expressions.Expression<Func<BsonDocument, bool>> criteria, out QueryResponse qr) {
            // Because Find uses Single, two matching documents give false here with
            // NoneClassifyError, not true.
            var item = Find(collectionName, criteria, out qr);
            return item != null;
        }


        public bool Creates(string collectionName, IEnumerable<BsonDocument> items, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // ContinueOnError lets the server keep inserting the remaining documents after one
                // fails, for example on a duplicate _id. The exception still reaches the catch, so
                // the result can be false even though some documents were written.
                var options = new MongoInsertOptions { Flags = InsertFlags.ContinueOnError };
                collection.InsertBatch(items, options);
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

        public bool Create(string collectionName, BsonDocument item, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                collection.Insert(item);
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

        public bool Updates(string collectionName, IEnumerable<BsonDocument> items, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // Save replaces the document with a matching _id or inserts it if none exists.
                // Documents are saved one by one, so a failure stops the loop and leaves the
                // earlier saves in place.
                foreach (var item in items) {
                    collection.Save(item);
                }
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

        public bool Update(string collectionName, BsonDocument item, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                collection.Save(item);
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

        public bool RemoveAll(string collectionName, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // Deletes every document in the collection with no filter, but keeps the
                // collection itself.
                collection.RemoveAll();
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

        public bool Remove(string collectionName, string id, out QueryResponse qr) {
            qr = QueryResponse.Ok;
            var collection = GetCollection(collectionName);
            try {
                // The id is wrapped as a BsonString, so it matches only string _id values. True is
                // returned whether or not any document was removed, because the result is not
                // inspected.
                collection.Remove(Query.EQ("_id", BsonValue.Create(id)));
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
    }
}
