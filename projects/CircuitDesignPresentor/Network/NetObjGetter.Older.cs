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
        /// diagrams, sheets and build lists in Project and its managers in EntityManager, the pin
        /// managers in PinMgr as Project does, the report managers in Report, the open-project list
        /// in WireSys; NMCDiagramCreate keeps the history manager in CacheDocFolder; CVTreeStructureUpdate the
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
            { typeof(PinManager), CollectionNames.PinMgr },
            { typeof(HistoryManager), CollectionNames.CacheDocFolder },
            { typeof(CircuitDesignPackage.Report.ReportManager), CollectionNames.Report },
            { typeof(OpenProjectList), CollectionNames.WireSys },
            { typeof(CVTreeStructure), CollectionNames.CVTreeStructure },
            { typeof(SymbolDocument), CollectionNames.SymbolDocument },
            { typeof(SymbolManager), CollectionNames.SymbolManager },
            { typeof(SzUser), CollectionNames.SzUser },
            { typeof(SzUserDtl), CollectionNames.UserDtl },
        };

        private static CollectionNames OlderFormCollection<T>(Tables table)
        {
            return OlderFormCollection(typeof(T), table);
        }

        internal static CollectionNames OlderFormCollection(Type type, Tables table)
        {
            CollectionNames collection;
            if (type != null && OlderFormCollections.TryGetValue(type, out collection)) return collection;
            if (Enum.TryParse(table.ToString(), out collection)) return collection;
            throw new ArgumentException("No collection holds " + (type == null ? "" : type.Name + " of ") + "table " + table);
        }

        internal static string OlderFormDatabase(string app)
        {
            return DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, app);
        }

        /// <summary>
        /// The current writers keep most documents as an SzDoc whose Content is the object packed
        /// with MsgPack (NetObjAdder.AddSaveSzDoc), others as plain BSON (AddSaveDoc); each stored
        /// document is read in the form it was written (the current reads of NetObjGetter.cs use
        /// it too).
        /// </summary>
        private static T DocumentAsWritten<T>(BsonDocument doc) where T : class
        {
            if (doc == null) return null;
            if (!typeof(SzDoc).IsAssignableFrom(typeof(T)) && doc.Contains("Content") && doc.Contains("CategoryName"))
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
                T obj = DocumentAsWritten<T>(doc);
                if (obj != null && !dic.ContainsKey(obj.Id)) dic.Add(obj.Id, obj);
            }
            return dic;
        }

        public static T FindOneDocumentWithError<T>(Tables table, string id, string app, out bool netError)
            where T : class
        {
            netError = false;
            if (string.IsNullOrEmpty(id)) return null;
            return DocumentAsWritten<T>(FindBsonDocument(OlderFormDatabase(app), OlderFormCollection<T>(table), Query.EQ("_id", id), out netError));
        }

        public static T FindOneDocument<T>(Tables table, string id, string app)
            where T : class
        {
            bool netError;
            return FindOneDocumentWithError<T>(table, id, app, out netError);
        }

        /// <summary>The documents with the ids given; null when the request fails.</summary>
        public static Dictionary<string, T> FindDocuments<T>(Tables table, IEnumerable<string> ids, string app)
            where T : class, IEntity
        {
            var vals = ids == null ? new List<BsonValue>() : ids.Select(i => (BsonValue)i).ToList();
            if (vals.Count == 0) return new Dictionary<string, T>();
            return OlderFormDocuments<T>(OlderFormDatabase(app), OlderFormCollection<T>(table), Query.In("_id", vals));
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

        /// <summary>The canvas colour key of the signed-in user for one project.</summary>
        public static string GetUserCanvasColorKey(string projectId)
        {
            return GetUserCanvasColorKey(projectId, AccessConfigService.AccessConfiguration.User);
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

    public static partial class NetObjUtil
    {
        /// <summary>
        /// The older form of a write: deletes, updates and creates of records named by Tables, in
        /// one message to the active module's database. An update sets the packed content of the
        /// stored record (NetObjAdder.AddUpdateContent), replaces a record stored as plain BSON, and
        /// saves a record not stored yet (the older middleware created it), as NetObjAdder.AddSaveSzDoc
        /// saves new records.
        /// </summary>
        public static NetMessage Send(bool stopImmediately, NetDeleteInfo deletes, List<NetUpdateInfo> updates, List<NetCreateInfo> creates = null)
        {
            string dbName = NetObjGetter.OlderFormDatabase(AccessConfigService.AccessConfiguration.ActiveModule);
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            if (deletes != null && deletes.DelPairs != null)
                foreach (var pair in deletes.DelPairs)
                    NetObjAdder.AddDeleteDoc(nm, dbName, NetObjGetter.OlderFormCollection(null, pair.SecondItem), pair.FirstItem);
            if (updates != null)
                foreach (var update in updates)
                    OlderFormAdd(nm, dbName, update.Table, update.Doc, null, "", true);
            if (creates != null)
                foreach (var create in creates)
                    OlderFormAdd(nm, dbName, create.Table, create.Doc, create.CategoryName, create.RelationId, false);
            bool ok;
            return Send(nm, stopImmediately, out ok);
        }

        /// <summary>The older form of one update (as Send above does it) in the given application's database.</summary>
        public static bool SendUpdate<T>(Tables table, T obj, string app) where T : class, IEntity
        {
            return SendUpdates(table, new List<T> { obj }, app);
        }

        public static bool SendUpdates<T>(Tables table, IEnumerable<T> objs, string app) where T : class, IEntity
        {
            string dbName = NetObjGetter.OlderFormDatabase(app);
            var nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (var o in objs) OlderFormAdd(nm, dbName, o, table, null, "", true);
            bool ok;
            Send(nm, true, out ok);
            return ok;
        }

        /// <summary>
        /// The older form of one update added to a message the caller sends (010 NMCUpdate, NMCUpdates):
        /// the record named by Tables in the given application's database, as Send above updates it.
        /// </summary>
        public static void AddOlderFormUpdate(NetMessage nm, string app, Tables table, IEntity o)
        {
            OlderFormAdd(nm, NetObjGetter.OlderFormDatabase(app), o, table, null, "", true);
        }

        private static void OlderFormAdd(NetMessage nm, string dbName, IEntity o, Tables table, string categoryName, string relationId, bool update)
        {
            if (o == null) return;
            // The record is packed as its own type (MsgPackSzrUtil chooses the serializer by it).
            typeof(NetObjUtil).GetMethod("OlderFormAddAs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .MakeGenericMethod(o.GetType()).Invoke(null, new object[] { nm, dbName, o, table, categoryName, relationId, update });
        }

        private static void OlderFormAddAs<T>(NetMessage nm, string dbName, T o, Tables table, string categoryName, string relationId, bool update)
            where T : class, IEntity
        {
            var collection = NetObjGetter.OlderFormCollection(typeof(T), table);
            if (update)
            {
                bool netError;
                var stored = NetObjGetter.FindBsonDocument(dbName, collection, Query.EQ("_id", o.Id), out netError);
                if (stored != null && stored.Contains("Content") && stored.Contains("CategoryName"))
                {
                    NetObjAdder.AddUpdateContent(nm, dbName, collection, o);
                    return;
                }
                if (stored != null)
                {
                    NetObjAdder.AddSaveDoc(nm, dbName, collection, o);
                    return;
                }
            }
            NetObjAdder.AddSaveSzDoc(nm, dbName, collection, o, string.IsNullOrEmpty(categoryName) ? typeof(T).Name : categoryName, relationId ?? "");
        }
    }
}
