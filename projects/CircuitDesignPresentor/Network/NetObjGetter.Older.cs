// Written for this build because no file of the tree holds it: the older read forms of NetObjGetter
// (a Tables value, a record id and an application name, as the 007, 008, 010, 068, 073 and 074
// copies call them), each forwarding to the current method of
// 051_CircuitDesignPresentor/src/Network/NetObjGetter.cs on the BSON protocol.
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.IO;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoRepository;
using NetDataAccess;
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public static partial class NetObjGetter
    {
        /// <summary>
        /// The collection each document type is read from by the older forms: where the current
        /// messages write it (ProjectDAO's NMCProjectCreate/NMCProjectCopy keep the project, its
        /// diagrams, sheets and build lists in Project and its managers in EntityManager;
        /// NMCDiagramCreate keeps the history manager in CacheDocFolder; CVTreeStructureUpdate the
        /// trees in CVTreeStructure; the symbol editor its documents and managers in SymbolDocument and
        /// SymbolManager; the login and user registration the users in auth's SzUser and UserDtl).
        /// The older callers name one type under many Tables names (a project under Project, PROJECT,
        /// Projects, ProjectDB, ProjectDESC, Diagram ...), so the type decides; a type not listed is
        /// read from the collection its Tables name names (Tables.Symbol is CollectionNames.Symbol).
        /// </summary>
        private static readonly Dictionary<Type, CollectionNames> OlderFormCollections = new Dictionary<Type, CollectionNames>
        {
            { typeof(ProjectDB), CollectionNames.Project },
            { typeof(DesignDB), CollectionNames.Project },
            { typeof(CircuitSheet), CollectionNames.Project },
            { typeof(BuildListDB), CollectionNames.Project },
            { typeof(EntityManager), CollectionNames.EntityManager },
            { typeof(ObjectCreationManager), CollectionNames.EntityManager },
            { typeof(PinManager), CollectionNames.PinNumberMgr },
            { typeof(HistoryManager), CollectionNames.CacheDocFolder },
            { typeof(CVTreeStructure), CollectionNames.CVTreeStructure },
            { typeof(SymbolDocument), CollectionNames.SymbolDocument },
            { typeof(SymbolManager), CollectionNames.SymbolManager },
            { typeof(SzUser), CollectionNames.SzUser },
            { typeof(SzUserDtl), CollectionNames.UserDtl },
        };

        private static CollectionNames OlderFormCollection<T>(Tables table)
        {
            CollectionNames collection;
            if (OlderFormCollections.TryGetValue(typeof(T), out collection)) return collection;
            if (Enum.TryParse(table.ToString(), out collection)) return collection;
            throw new ArgumentException("No collection holds " + typeof(T).Name + " of table " + table);
        }

        private static string OlderFormDatabase(string app)
        {
            return DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, app);
        }

        /// <summary>
        /// The current writers keep most documents as an SzDoc whose Content is the object packed
        /// with MsgPack (NetObjAdder.AddSaveSzDoc), others as plain BSON (AddSaveDoc); each stored
        /// document is read in the form it was written.
        /// </summary>
        private static T OlderFormDocument<T>(BsonDocument doc) where T : class
        {
            if (doc == null) return null;
            if (typeof(T) != typeof(SzDoc) && doc.Contains("Content") && doc.Contains("CategoryName"))
                return MsgPackSzrUtil.Unpack<T>(BsonSerializer.Deserialize<SzDoc>(doc).Content);
            return BsonSerializer.Deserialize<T>(doc);
        }

        private static Dictionary<string, T> OlderFormDocuments<T>(string dbName, CollectionNames collection, IMongoQuery query)
            where T : class, IEntity
        {
            bool netError;
            var docs = FindBsonDocuments(dbName, collection, query, out netError);
            // The older forms answer null for a failed request, an empty map for no match.
            if (netError) return null;
            var dic = new Dictionary<string, T>();
            foreach (var doc in docs)
            {
                T obj = OlderFormDocument<T>(doc);
                if (obj != null && !dic.ContainsKey(obj.Id)) dic.Add(obj.Id, obj);
            }
            return dic;
        }

        public static T FindOneDocumentWithError<T>(Tables table, string id, string app, out bool netError)
            where T : class
        {
            netError = false;
            if (string.IsNullOrEmpty(id)) return null;
            return OlderFormDocument<T>(FindBsonDocument(OlderFormDatabase(app), OlderFormCollection<T>(table), Query.EQ("_id", id), out netError));
        }

        public static T FindOneDocument<T>(Tables table, string id, string app)
            where T : class
        {
            bool netError;
            return FindOneDocumentWithError<T>(table, id, app, out netError);
        }

        /// <summary>The documents of one kind (CategoryName) that belong to one record (RelationId).</summary>
        public static Dictionary<string, T> FindRelationDocuments<T>(Tables table, string relationId, string categoryName, string app)
            where T : class, IEntity
        {
            return OlderFormDocuments<T>(OlderFormDatabase(app), OlderFormCollection<T>(table),
                Query.And(Query.EQ("RelationId", relationId ?? ""), Query.EQ("CategoryName", categoryName ?? "")));
        }

        /// <summary>Every document of one kind (CategoryName).</summary>
        public static Dictionary<string, T> FindCategoryDocuments<T>(Tables table, string categoryName, string app)
            where T : class, IEntity
        {
            return OlderFormDocuments<T>(OlderFormDatabase(app), OlderFormCollection<T>(table), Query.EQ("CategoryName", categoryName ?? ""));
        }

        public static ZenbeNex.BasicFigureContainer GetFcFromBinary(CircuitDesignPackage.Document.IApp app, byte[] packedGeometry)
        {
            return FindFigureContainerFromBinary(app, packedGeometry);
        }

        public static ZenbeNex.BasicFigureContainer GetFcFromId(CircuitDesignPackage.Document.IApp app, string drawingId, string appId)
        {
            return FindFigureContainer(app, drawingId, appId);
        }

        public static CacheProjectManager GetProjectMgrs(IProject project)
        {
            return GetCacheProjectManager(project);
        }

        /// <summary>
        /// The locks held on one diagram, as NetObjUtil keeps them (auth, SzLock); null when the
        /// request fails.
        /// </summary>
        public static List<SzLock> Lock(string diagramId, string app, out Handshakes handshake)
        {
            bool netError;
            var locks = FindDocuments<SzLock>("auth", CollectionNames.SzLock, new[] { diagramId }, out netError);
            handshake = netError ? Handshakes.FailNetMessageSend : Handshakes.Success;
            return netError ? null : new List<SzLock>(locks.Values);
        }

        /// <summary>The report plug-in set the plug-in manager saves (auth, SzPlugin); null when there is none.</summary>
        public static SzPlugin GetPlugin()
        {
            return FindDocuments<SzPlugin>("auth", CollectionNames.SzPlugin).Values.FirstOrDefault();
        }

        /// <summary>One user record of the auth database (a user or a user's details) by its id.</summary>
        public static T GetSzInfoAsUserAuth<T>(Tables table, string id, string app = "")
            where T : class
        {
            return FindDocument<T>("auth", OlderFormCollection<T>(table), id);
        }

        /// <summary>
        /// The user records of one domain (all domains when none is given), or of the users given.
        /// </summary>
        public static List<T> GetSzInfosAsUserAuth<T>(Tables table, string domain, IEnumerable<SzUser> users = null)
            where T : class, IEntity
        {
            IMongoQuery query = string.IsNullOrEmpty(domain) ? Query.Null : Query.EQ("Domain", domain);
            if (users != null) query = Query.In("_id", users.Select(u => (BsonValue)u.Id));
            return new List<T>(FindDocuments<T>("auth", OlderFormCollection<T>(table), query).Values);
        }
    }
}
