// Stand-in for the legacy MongoDB C# driver (not the real library): MongoClient, MongoServer and
// MongoDatabase, which map a server and database onto a data folder, written from the calls this
// project makes.
using System;
using System.Collections.Generic;
using System.IO;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Bson.Serialization.Options;
using MongoDB.Bson.Serialization.Serializers;
using MongoDB.Driver.GridFS;

namespace MongoDB.Driver
{
    public class MongoClient
    {
        private readonly MongoUrl _url;

        static MongoClient()
        {
            BsonSerializer.RegisterSerializationProvider(new KeyedDictionaryProvider());
        }

        public MongoClient(string connectionString)
            : this(new MongoUrl(connectionString))
        {
        }

        public MongoClient(MongoUrl url)
        {
            if (url == null)
                throw new ArgumentNullException("url");
            _url = url;
        }

        public MongoServer GetServer()
        {
            return new MongoServer(_url.Server);
        }
    }

    /// <summary>
    /// One server; its data lives in the folder &lt;data root&gt;/&lt;host&gt;_&lt;port&gt;.
    /// </summary>
    public class MongoServer
    {
        private readonly string _directory;

        internal MongoServer(MongoServerAddress address)
        {
            string folder = CollectionStore.EscapeName(address.Host.ToLowerInvariant() + "_" + address.Port);
            _directory = Path.Combine(CollectionStore.DataRoot, folder);
        }

        public MongoDatabase GetDatabase(string databaseName)
        {
            if (string.IsNullOrEmpty(databaseName))
                throw new ArgumentNullException("databaseName");
            return new MongoDatabase(Path.Combine(_directory, CollectionStore.EscapeName(databaseName)));
        }
    }

    /// <summary>
    /// One database; each collection is a subfolder of the database folder.
    /// </summary>
    public class MongoDatabase
    {
        private readonly string _directory;

        internal MongoDatabase(string directory)
        {
            _directory = directory;
        }

        public MongoGridFS GridFS
        {
            get { return new MongoGridFS(this); }
        }

        public MongoCollection<BsonDocument> GetCollection(string collectionName)
        {
            return GetCollection<BsonDocument>(collectionName);
        }

        public MongoCollection<TDefaultDocument> GetCollection<TDefaultDocument>(string collectionName)
        {
            if (string.IsNullOrEmpty(collectionName))
                throw new ArgumentNullException("collectionName");
            return new MongoCollection<TDefaultDocument>(GetStore(collectionName));
        }

        internal CollectionStore GetStore(string collectionName)
        {
            return new CollectionStore(Path.Combine(_directory, CollectionStore.EscapeName(collectionName)));
        }
    }

    /// <summary>
    /// The legacy driver stores a dictionary whose keys are not strings as an array of [key,
    /// value] arrays; the BSON library of this build would refuse it as a document.
    /// </summary>
    internal sealed class KeyedDictionaryProvider : IBsonSerializationProvider
    {
        public IBsonSerializer GetSerializer(Type type)
        {
            if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(Dictionary<,>))
                return null;
            Type[] args = type.GetGenericArguments();
            if (args[0] == typeof(string))
                return null;
            Type serializer = typeof(DictionaryInterfaceImplementerSerializer<,,>).MakeGenericType(type, args[0], args[1]);
            return (IBsonSerializer)Activator.CreateInstance(serializer, DictionaryRepresentation.ArrayOfArrays);
        }
    }
}
