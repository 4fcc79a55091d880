// Stand-in for the legacy MongoDB C# driver (not the real library): the query, fields and update
// interfaces and their document forms (QueryDocument, FieldsDocument, UpdateDocument), written from
// the calls this project makes.
using System;
using MongoDB.Bson;

namespace MongoDB.Driver
{
    // The interfaces declare no members, so query.ToBsonDocument() binds to the BSON extension
    // method, which gives null for a null query (Query.Null) and the document otherwise.

    /// <summary>
    /// A query; ToBsonDocument() gives its BSON form, e.g. { Name: "x" }.
    /// </summary>
    public interface IMongoQuery
    {
    }

    /// <summary>
    /// A field projection; ToBsonDocument() gives its BSON form, e.g. { _id: 1 }.
    /// </summary>
    public interface IMongoFields
    {
    }

    /// <summary>
    /// An update; ToBsonDocument() gives its BSON form, e.g. { $set: { Content: ... } }.
    /// </summary>
    public interface IMongoUpdate
    {
    }

    /// <summary>
    /// A query given as a BSON document. ToBsonDocument() returns the wrapped document itself.
    /// </summary>
    public class QueryDocument : IMongoQuery, IConvertibleToBsonDocument
    {
        private readonly BsonDocument _document;

        public QueryDocument(BsonDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            _document = document;
        }

        public BsonDocument ToBsonDocument()
        {
            return _document;
        }

        public override string ToString()
        {
            return _document.ToString();
        }
    }

    /// <summary>
    /// A field projection given as a BSON document.
    /// </summary>
    public class FieldsDocument : IMongoFields, IConvertibleToBsonDocument
    {
        private readonly BsonDocument _document;

        public FieldsDocument(BsonDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            _document = document;
        }

        public BsonDocument ToBsonDocument()
        {
            return _document;
        }

        public override string ToString()
        {
            return _document.ToString();
        }
    }

    /// <summary>
    /// An update given as a BSON document.
    /// </summary>
    public class UpdateDocument : IMongoUpdate, IConvertibleToBsonDocument
    {
        private readonly BsonDocument _document;

        public UpdateDocument(BsonDocument document)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            _document = document;
        }

        public BsonDocument ToBsonDocument()
        {
            return _document;
        }

        public override string ToString()
        {
            return _document.ToString();
        }
    }

    [Flags]
    public enum UpdateFlags
    {
        None = 0,
        Multi = 2
    }

    [Flags]
    public enum InsertFlags
    {
        None = 0,
        ContinueOnError = 1
    }

    public class MongoInsertOptions
    {
        public InsertFlags Flags { get; set; }
    }

    /// <summary>
    /// Thrown when the data folder of a server cannot be reached (missing rights, disk errors,
    /// or a write lock that is never released).
    /// </summary>
    public class MongoConnectionException : Exception
    {
        public MongoConnectionException(string message)
            : base(message)
        {
        }

        public MongoConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
