// Stand-in for the Middleware server (not the real server): the generic document store keyed by
// database, collection and _id, kept through the legacy-driver stand-in's file store.
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Driver;

namespace CADvizor.Servers
{
    /// <summary>
    /// Runs the data operations of Protocol B on any database and collection name the client
    /// sends. Query, field and update documents are passed on as they arrive.
    /// </summary>
    internal sealed class DocumentStore
    {
        private readonly MongoServer _server;

        public DocumentStore(string connectionString)
        {
            _server = new MongoClient(connectionString).GetServer();
        }

        /// <summary>Matching documents; a null query matches all, null fields return whole documents.</summary>
        public List<BsonDocument> Find(string dbName, string collectionName, BsonDocument query, BsonDocument fields)
        {
            MongoCursor<BsonDocument> cursor = Collection(dbName, collectionName).FindAs<BsonDocument>(AsQuery(query));
            if (fields != null)
                cursor.SetFields(new FieldsDocument(fields));
            return new List<BsonDocument>(cursor);
        }

        public BsonDocument FindById(string dbName, string collectionName, BsonValue id)
        {
            return Collection(dbName, collectionName).FindOneById(id);
        }

        /// <summary>Inserts every document it can; a duplicate _id is reported after the others are in.</summary>
        public void Insert(string dbName, string collectionName, IEnumerable<BsonDocument> documents)
        {
            MongoInsertOptions options = new MongoInsertOptions { Flags = InsertFlags.ContinueOnError };
            Collection(dbName, collectionName).InsertBatch(documents, options);
        }

        /// <summary>Replaces each document with the same _id, or inserts it.</summary>
        public void Save(string dbName, string collectionName, IEnumerable<BsonDocument> documents)
        {
            MongoCollection<BsonDocument> collection = Collection(dbName, collectionName);
            foreach (BsonDocument document in documents)
                collection.Save(document);
        }

        /// <summary>Applies the update to every matching document.</summary>
        public void Update(string dbName, string collectionName, BsonDocument query, BsonDocument update)
        {
            if (update == null)
                throw new ArgumentNullException("update", "The update query carries no MongoUpdate document.");
            Collection(dbName, collectionName).Update(AsQuery(query), new UpdateDocument(update), UpdateFlags.Multi);
        }

        /// <summary>Removes the matching documents; a null query empties the collection.</summary>
        public void Delete(string dbName, string collectionName, BsonDocument query)
        {
            Collection(dbName, collectionName).Remove(AsQuery(query));
        }

        private MongoCollection<BsonDocument> Collection(string dbName, string collectionName)
        {
            if (string.IsNullOrEmpty(dbName))
                throw new ArgumentNullException("DBName", "The query names no database.");
            if (string.IsNullOrEmpty(collectionName))
                throw new ArgumentNullException("CollectionName", "The query names no collection.");
            return _server.GetDatabase(dbName).GetCollection(collectionName);
        }

        private static IMongoQuery AsQuery(BsonDocument query)
        {
            return query == null ? null : new QueryDocument(query);
        }
    }
}
