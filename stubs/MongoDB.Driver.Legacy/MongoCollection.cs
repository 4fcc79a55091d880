// Stand-in for the legacy MongoDB C# driver (not the real library): MongoCollection<T> (find,
// insert, save, update, remove over the file store) and MongoCursor<T>, written from the calls
// this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.IdGenerators;

namespace MongoDB.Driver
{
    /// <summary>
    /// A collection whose documents are deserialised as TDefaultDocument unless another type is
    /// asked for (FindAs, FindOneByIdAs).
    /// </summary>
    public class MongoCollection<TDefaultDocument>
    {
        private readonly CollectionStore _store;

        internal MongoCollection(CollectionStore store)
        {
            _store = store;
        }

        public MongoCursor<TDefaultDocument> Find(IMongoQuery query)
        {
            return new MongoCursor<TDefaultDocument>(_store, query);
        }

        public MongoCursor<TDocument> FindAs<TDocument>(IMongoQuery query)
        {
            return new MongoCursor<TDocument>(_store, query);
        }

        public MongoCursor<TDefaultDocument> FindAll()
        {
            return new MongoCursor<TDefaultDocument>(_store, null);
        }

        /// <summary>
        /// The first matching document, or null when none matches.
        /// </summary>
        public TDefaultDocument FindOne(IMongoQuery query)
        {
            foreach (TDefaultDocument document in Find(query))
                return document;
            return default(TDefaultDocument);
        }

        public TDefaultDocument FindOneById(BsonValue id)
        {
            return FindOneByIdAs<TDefaultDocument>(id);
        }

        /// <summary>
        /// The document with this _id, or null. The id must have the stored BSON type: a string
        /// does not find an ObjectId _id.
        /// </summary>
        public TDocument FindOneByIdAs<TDocument>(BsonValue id)
        {
            BsonDocument document = _store.ReadById(id ?? BsonNull.Value);
            if (document == null)
                return default(TDocument);
            return DocumentConverter.FromBson<TDocument>(document);
        }

        /// <summary>
        /// Adds a new document; fails when one with the same _id exists. A missing id is generated
        /// first and written back into the document.
        /// </summary>
        public void Insert(TDefaultDocument document)
        {
            InsertBatch(new[] { document }, new MongoInsertOptions());
        }

        public void InsertBatch(IEnumerable<TDefaultDocument> documents)
        {
            InsertBatch(documents, new MongoInsertOptions());
        }

        /// <summary>
        /// Inserts in order. Without ContinueOnError the first failure stops the batch; with it
        /// the rest are still inserted. Either way the failure is then thrown.
        /// </summary>
        public void InsertBatch(IEnumerable<TDefaultDocument> documents, MongoInsertOptions options)
        {
            if (documents == null)
                throw new ArgumentNullException("documents");
            bool continueOnError = options != null && (options.Flags & InsertFlags.ContinueOnError) != 0;

            var converted = new List<BsonDocument>();
            foreach (TDefaultDocument document in documents)
                converted.Add(DocumentConverter.ToBsonWithId(document));

            Exception firstError = null;
            using (_store.AcquireWriteLock())
            {
                foreach (BsonDocument document in converted)
                {
                    BsonValue id = document["_id"];
                    if (_store.Contains(id))
                    {
                        if (firstError == null)
                            firstError = new InvalidOperationException("E11000 duplicate key error: a document with _id " + id + " already exists.");
                        if (!continueOnError)
                            break;
                        continue;
                    }
                    _store.Write(document);
                }
            }
            if (firstError != null)
                throw firstError;
        }

        /// <summary>
        /// Replaces the document with the same _id, or inserts it; a missing id is generated.
        /// </summary>
        public void Save(TDefaultDocument document)
        {
            BsonDocument converted = DocumentConverter.ToBsonWithId(document);
            using (_store.AcquireWriteLock())
                _store.Write(converted);
        }

        /// <summary>
        /// Updates the first matching document, or all of them with UpdateFlags.Multi.
        /// </summary>
        public void Update(IMongoQuery query, IMongoUpdate update)
        {
            Update(query, update, UpdateFlags.None);
        }

        public void Update(IMongoQuery query, IMongoUpdate update, UpdateFlags flags)
        {
            if (update == null)
                throw new ArgumentNullException("update");
            BsonDocument queryDocument = query == null ? null : query.ToBsonDocument();
            BsonDocument updateDocument = update.ToBsonDocument();
            bool multi = (flags & UpdateFlags.Multi) != 0;

            using (_store.AcquireWriteLock())
            {
                foreach (BsonDocument document in _store.ReadAll())
                {
                    if (!DocumentMatcher.Matches(document, queryDocument))
                        continue;
                    _store.Write(DocumentUpdater.Apply(document, updateDocument));
                    if (!multi)
                        break;
                }
            }
        }

        /// <summary>
        /// Removes every matching document; a null query removes all.
        /// </summary>
        public void Remove(IMongoQuery query)
        {
            BsonDocument queryDocument = query == null ? null : query.ToBsonDocument();
            using (_store.AcquireWriteLock())
            {
                foreach (BsonDocument document in _store.ReadAll())
                {
                    if (DocumentMatcher.Matches(document, queryDocument))
                        _store.Delete(document["_id"]);
                }
            }
        }

        public void RemoveAll()
        {
            Remove(null);
        }
    }

    /// <summary>
    /// The result of a find; the query runs each time the cursor is enumerated or counted.
    /// </summary>
    public class MongoCursor<TDocument> : IEnumerable<TDocument>
    {
        private readonly CollectionStore _store;
        private readonly BsonDocument _query;
        private BsonDocument _fields;

        internal MongoCursor(CollectionStore store, IMongoQuery query)
        {
            _store = store;
            _query = query == null ? null : query.ToBsonDocument();
        }

        /// <summary>
        /// Returns only the given fields (and _id) of each document.
        /// </summary>
        public MongoCursor<TDocument> SetFields(IMongoFields fields)
        {
            _fields = fields == null ? null : fields.ToBsonDocument();
            return this;
        }

        public MongoCursor<TDocument> SetFields(params string[] fields)
        {
            return SetFields(Builders.Fields.Include(fields));
        }

        /// <summary>
        /// Number of matching documents.
        /// </summary>
        public long Count()
        {
            long count = 0;
            foreach (BsonDocument document in _store.ReadAll())
            {
                if (DocumentMatcher.Matches(document, _query))
                    count++;
            }
            return count;
        }

        public IEnumerator<TDocument> GetEnumerator()
        {
            var results = new List<TDocument>();
            foreach (BsonDocument document in _store.ReadAll())
            {
                if (DocumentMatcher.Matches(document, _query))
                    results.Add(DocumentConverter.FromBson<TDocument>(DocumentProjector.Project(document, _fields)));
            }
            return results.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Conversion between stored BSON documents and the caller's document types.
    /// </summary>
    internal static class DocumentConverter
    {
        internal static TDocument FromBson<TDocument>(BsonDocument document)
        {
            if (typeof(TDocument) == typeof(BsonDocument))
                return (TDocument)(object)document;
            return BsonSerializer.Deserialize<TDocument>(document);
        }

        /// <summary>
        /// Serialises the document with the serializer of TDocument. When its id is empty and the
        /// id member has a generator, a new id is generated and set on the caller's object first;
        /// a document that still has no _id gets a new ObjectId, as a server would add.
        /// </summary>
        internal static BsonDocument ToBsonWithId<TDocument>(TDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");

            IBsonSerializer serializer = BsonSerializer.LookupSerializer(typeof(TDocument));
            var idProvider = serializer as IBsonIdProvider;
            if (idProvider != null)
            {
                object id;
                Type idNominalType;
                IIdGenerator idGenerator;
                if (idProvider.GetDocumentId(document, out id, out idNominalType, out idGenerator)
                    && idGenerator != null && idGenerator.IsEmpty(id))
                {
                    idProvider.SetDocumentId(document, idGenerator.GenerateId(null, document));
                }
            }

            BsonDocument bson = document as BsonDocument;
            if (bson == null)
                bson = document.ToBsonDocument(typeof(TDocument));
            if (!bson.Contains("_id"))
                bson.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
            return bson;
        }
    }
}
