using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Library;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraEditors;
using Lemonade;
using ZenbeNex;
using ZenbeNex.View;
using LicensePackage;
using Localization;
using LocalizationPackage;
using NetDataPkg;
using NetDataAccess;
using NetDataPkg.LibBaseData;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;


namespace CircuitDesignPresentor.Helper.Library
{
    /// <summary>
    /// Holds no fields: each method builds its own NetMessage from
    /// AccessConfigService.AccessConfiguration.User and sends it at once, so calls carry nothing
    /// between them and need no set order. The only shared state touched is PersistentNetwork's
    /// connection flags, which GetExistLibraryInfo reads and Reconnect resets.
    /// </summary>
    public static class DBCommand
    {
        #region 저장 위치 DATABASES AND REPLIES
        /// <summary>
        /// Database of the older library records (basis, physical, electrical, ETC, relation,
        /// cavity, pin, work-log, bookmark and image records): the domain's database of the app
        /// that reads them, or, where their revision copies are asked for, the revision database
        /// in which MongoPool keeps those copies ("&lt;domain&gt;_revision").
        /// </summary>
        private static string LibDbName(Apps app, bool findRevision = false)
        {
            // The second argument is either the literal "revision" or the app's enum name, so for
            // Apps.DataViewer the name is built from the domain and "DataViewer".
            // DatabaseNames.GetName decides the final format, and most readers and writers of part
            // records reach their database through this helper.
            return DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, findRevision ? "revision" : app.ToString());
        }

        /// <summary>
        /// The library's database, where the library keeps its revisions and colour codes
        /// (NewLibrary's RevisionManager, NetObjGetter.GetColorCodeElements).
        /// </summary>
        private static string LibraryDbName()
        {
            // Gives the same name as LibDbName(Apps.Library) without the revision switch.
            // Colour-code and revision methods use it, while part records use LibDbName, so the
            // two groups live in different databases of the same domain.
            return DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Library.ToString());
        }

        /// <summary>
        /// The records of one collection that a reply query carries; the reply query of another
        /// collection carries none of them.
        /// </summary>
        private static List<T> Docs<T>(NetQuery query, CollectionNames collectionName)
        {
            // Never returns null: a missing query, a query without documents or a query of another
            // collection gives an empty list, which is why callers can loop over every reply query
            // and call Docs for each record type in turn. Each call deserialises the documents
            // again, so two calls on the same query yield two separate lists of separate objects.
            List<T> docs = new List<T>();
            if (query == null || query.BsonDocuments == null) { return docs; }
            // The match compares the query's CollectionName with the string form of the
            // CollectionNames value, so a reply query of the physical collection yields records to
            // Docs<PhysicalData> with CollectionNames.PhysicalData and an empty list to
            // Docs<LibraryBasis> on the same query.
            if (query.CollectionName != collectionName.ToString()) { return docs; }
            foreach (BsonDocument doc in query.BsonDocuments)
                docs.Add(BsonSerializer.Deserialize<T>(doc));
            return docs;
        }

        /// <summary>
        /// Records of the given Type and, where a sub-type is given, of that SubType.
        /// </summary>
        private static IMongoQuery TypeQuery(string type, string subType = null)
        {
            // A null type is turned into an empty string, so TypeQuery(null) matches records whose
            // Type equals "" rather than building a comparison against null.
            IMongoQuery query = MongoDB.Driver.Builders.Query.EQ("Type", type ?? string.Empty);
            // Only a null subType skips the SubType test; an empty string still adds one, so
            // TypeQuery("A", "") matches records with Type "A" and SubType "" only.
            if (subType == null) { return query; }
            return MongoDB.Driver.Builders.Query.And(query, MongoDB.Driver.Builders.Query.EQ("SubType", subType));
        }

        /// <summary>
        /// Records that hold, in the field each key of the references names, one of the values
        /// listed under that key.
        /// </summary>
        private static IMongoQuery ReferenceQuery(Dictionary<string, List<string>> references)
        {
            List<IMongoQuery> queries = new List<IMongoQuery>();
            foreach (KeyValuePair<string, List<string>> pair in references)
                queries.Add(MongoDB.Driver.Builders.Query.In(pair.Key, pair.Value.Select(v => (BsonValue)v)));
            // With no keys there is nothing to join, so the builder's Query.Null is returned
            // instead of an And of zero clauses.
            if (queries.Count == 0) { return MongoDB.Driver.Builders.Query.Null; }
            return MongoDB.Driver.Builders.Query.And(queries.ToArray());
        }

        /// <summary>
        /// Reads the physical, electrical, ETC and relation records of the given library ids and,
        /// when asked, their cavities and pins, in one message; the reply's queries come back in
        /// that order, or none when the reply is not proper.
        /// </summary>
        private static List<NetQuery> ReadOtherRecords(List<string> ids, bool withCavitiesAndPins)
        {
            // All six reads go to the DataViewer database of the configured domain; revision
            // copies are never read through this helper.
            string db = LibDbName(Apps.DataViewer);
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            nm.Queries.Add(NetQueryCreator.Read(db, CollectionNames.PhysicalData, ids));
            nm.Queries.Add(NetQueryCreator.Read(db, CollectionNames.ElectricalData, ids));
            nm.Queries.Add(NetQueryCreator.Read(db, CollectionNames.ETCData, ids));
            nm.Queries.Add(NetQueryCreator.Read(db, CollectionNames.RelationData, ids));
            if (withCavitiesAndPins)
            {
                // Cavities and pins are found through their ParentId rather than their own ids,
                // with one In query per collection covering all given part ids, so a single cavity
                // query and a single pin query serve every part in the list.
                List<BsonValue> parents = ids.Select(id => (BsonValue)id).ToList();
                nm.Queries.Add(NetQueryCreator.Read(db, CollectionNames.CavityData, MongoDB.Driver.Builders.Query.In("ParentId", parents)));
                nm.Queries.Add(NetQueryCreator.Read(db, CollectionNames.PinData, MongoDB.Driver.Builders.Query.In("ParentId", parents)));
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            // A rejected reply gives an empty list, so a caller that appends the result to its own
            // reply queries just gets no further records and keeps what its first read produced.
            if (NetObjBool.ProperMsg(msg) == false) { return new List<NetQuery>(); }
            // GetLibraryInfoByReference reads RelationData.CavityIds and PinIds while merging the
            // cavity and pin replies, so it depends on the relation reply being merged before
            // them, which holds while the reply keeps the send order built above.
            return msg.Queries;
        }
        #endregion

        #region 기본정보 검색 BASE INFORMATION

        /// <summary>
        /// Loads every basis record of the DataViewer database and keys it by PARTNo. When several
        /// records share a PARTNo, the first in reply order is kept and the later ones are dropped,
        /// so the map can hold fewer entries than the collection. A failed or empty reply gives an
        /// empty map, never null.
        /// </summary>
        public static Dictionary<string, LibraryBasis> GetAllLibraryBasisToMap()
        {
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.ReadAll(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis);
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            // Docs yields nothing when the first reply query belongs to another collection, so a
            // mismatched reply also gives an empty map.
            List<LibraryBasis> lbList = Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);
            foreach (LibraryBasis lb in lbList)
            {
                if (retVal.ContainsKey(lb.PARTNo)) { continue; }
                retVal.Add(lb.PARTNo, lb);
            }
            return retVal;
        }


        /// <summary>
        /// Reads the whole basis collection just to collect ids, in reply order. An empty list
        /// means either no records or a rejected reply, and the caller cannot tell the two apart.
        /// Ids are added as they arrive, including null or empty ones, unlike
        /// GetLibraryIdsBySpecialTag, which skips those.
        /// </summary>
        public static List<string> GetLibraryIds()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.ReadAll(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis);
            nm.Queries.Add(query);

            List<string> retVal = new List<string>();
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            List<LibraryBasis> lbList = Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);

            foreach (LibraryBasis lb in lbList)
            {
                retVal.Add(lb.Id);
            }

            return retVal;
        }


        /// <summary>
        /// Fetches one part's full record set with seven separate messages, one per collection. All
        /// seven replies must pass ProperMsg, otherwise the whole result is null even if some
        /// records arrived. Missing single records are replaced by stubs carrying the given id, and
        /// all but the relation stub also carry the given type, so on success LibBase,
        /// PhysicalData, ElectricalData, EtcData and RelationData are never null.
        /// </summary>
        public static LibraryInfo GetAllDataById(string id, string type)
        {
            NetMessage libraryBasisMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMessage physicalDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMessage electricalDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMessage etcDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMessage relationDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMessage cavityDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetMessage pinDataMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery libraryBasisQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, id);
            NetQuery physicalQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PhysicalData, id);
            NetQuery electricalQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.ElectricalData, id);
            NetQuery etcQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.ETCData, id);
            NetQuery relationQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.RelationData, id);
            // Cavities and pins are looked up by ParentId equal to the part id, not by their own
            // ids; the relation record's id lists filter them further down.
            NetQuery cavityQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.CavityData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
            NetQuery pinQuery = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PinData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
            libraryBasisMsg.Queries.Add(libraryBasisQuery);
            physicalDataMsg.Queries.Add(physicalQuery);
            electricalDataMsg.Queries.Add(electricalQuery);
            etcDataMsg.Queries.Add(etcQuery);
            relationDataMsg.Queries.Add(relationQuery);
            cavityDataMsg.Queries.Add(cavityQuery);
            pinDataMsg.Queries.Add(pinQuery);

            // Every message is sent and answered before any reply is checked, so one failing
            // collection still costs all seven round trips before null is returned.
            NetMessage retLibraryBasisMsg = PersistentNetwork.SendToMiddleware(libraryBasisMsg);
            NetMessage retPhysicalDataMsg = PersistentNetwork.SendToMiddleware(physicalDataMsg);
            NetMessage retElectricalDataMsg = PersistentNetwork.SendToMiddleware(electricalDataMsg);
            NetMessage retEtcDataMsg = PersistentNetwork.SendToMiddleware(etcDataMsg);
            NetMessage retRelationDataMsg = PersistentNetwork.SendToMiddleware(relationDataMsg);
            NetMessage retCavityDataMsg = PersistentNetwork.SendToMiddleware(cavityDataMsg);
            NetMessage retPinDataMsg = PersistentNetwork.SendToMiddleware(pinDataMsg);
            if (NetObjBool.ProperMsg(retLibraryBasisMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retPhysicalDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retElectricalDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retEtcDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retRelationDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retCavityDataMsg) == false) { return null; }
            if (NetObjBool.ProperMsg(retPinDataMsg) == false) { return null; }
            if (retLibraryBasisMsg.Queries.Count == 0) { return null; }

            LibraryInfo retInfo = new LibraryInfo();
            // A part with no stored basis record still yields a LibraryInfo, whose LibBase holds
            // just the given id and type.
            if (Docs<LibraryBasis>(retLibraryBasisMsg.Queries[0], CollectionNames.LibraryBasis).Count == 0)
            {
                retInfo.LibBase = new LibraryBasis() { Id = id, Type = type };
            }
            else
            {
                retInfo.LibBase = Docs<LibraryBasis>(retLibraryBasisMsg.Queries[0], CollectionNames.LibraryBasis).First();
                // A stored record with an empty Type takes the caller's type, so the returned Type
                // is filled whenever the caller passes one. The physical, electrical and ETC
                // records below follow the same rule; the relation record does not.
                if (String.IsNullOrEmpty(retInfo.LibBase.Type)) { retInfo.LibBase.Type = type; }
            }


            if (Docs<PhysicalData>(retPhysicalDataMsg.Queries[0], CollectionNames.PhysicalData).Count == 0)
            {
                retInfo.PhysicalData = new PhysicalData() { Id = id, Type = type };
            }
            else
            {
                retInfo.PhysicalData = Docs<PhysicalData>(retPhysicalDataMsg.Queries[0], CollectionNames.PhysicalData).First();
                if (String.IsNullOrEmpty(retInfo.PhysicalData.Type))
                {
                    retInfo.PhysicalData.Type = type;
                }
            }

            if (Docs<ElectricalData>(retElectricalDataMsg.Queries[0], CollectionNames.ElectricalData).Count == 0)
            {
                retInfo.ElectricalData = new ElectricalData() { Id = id, Type = type };
            }
            else
            {
                retInfo.ElectricalData = Docs<ElectricalData>(retElectricalDataMsg.Queries[0], CollectionNames.ElectricalData).First();
                if (String.IsNullOrEmpty(retInfo.ElectricalData.Type))
                {
                    retInfo.ElectricalData.Type = type;
                }
            }


            if (Docs<ETCData>(retEtcDataMsg.Queries[0], CollectionNames.ETCData).Count == 0)
            {
                retInfo.EtcData = new ETCData() { Id = id, Type = type };
            }
            else
            {
                retInfo.EtcData = Docs<ETCData>(retEtcDataMsg.Queries[0], CollectionNames.ETCData).First();
                if (String.IsNullOrEmpty(retInfo.EtcData.Type))
                {
                    retInfo.EtcData.Type = type;
                }
            }

            // A missing relation record becomes a stub with only the id; no Type is copied into it
            // because this branch sets none.
            if (Docs<RelationData>(retRelationDataMsg.Queries[0], CollectionNames.RelationData).Count == 0)
            {
                retInfo.RelationData = new RelationData() { Id = id };
            }
            else
            {
                retInfo.RelationData = Docs<RelationData>(retRelationDataMsg.Queries[0], CollectionNames.RelationData).First();
            }

            // Cavities are kept only when the relation record lists their id in CavityIds, and
            // when no cavity record exists at all CavityDatas is set to null. For example,
            // cavities c1 and c2 stored under the part with CavityIds [c1] leave only c1 in
            // CavityDatas.
            if (Docs<CavityData>(retCavityDataMsg.Queries[0], CollectionNames.CavityData).Count == 0)
            {
                retInfo.CavityDatas = null;
            }
            else
            {
                foreach (CavityData cav in Docs<CavityData>(retCavityDataMsg.Queries[0], CollectionNames.CavityData))
                {
                    if (!retInfo.RelationData.CavityIds.Contains(cav.Id)) { continue; }
                    retInfo.CavityDatas.Add(cav);
                }
            }

            // Pins follow the same rule through RelationData.PinIds, and a part with no pin
            // records gets PinDatas set to null.
            if (Docs<PinData>(retPinDataMsg.Queries[0], CollectionNames.PinData).Count == 0)
            {
                retInfo.PinDatas = null;
            }
            else
            {
                foreach (PinData pin in Docs<PinData>(retPinDataMsg.Queries[0], CollectionNames.PinData))
                {
                    if (!retInfo.RelationData.PinIds.Contains(pin.Id)) { continue; }
                    retInfo.PinDatas.Add(pin);
                }
            }

            return retInfo;
        }
        #endregion

        #region 색상 정보 COLOR CODE

        /// <summary>
        /// Reads every colour code from the library database, not the DataViewer one. Each failure
        /// path, whether a rejected reply, a reply without a first query or no records, returns a
        /// new empty list, so callers never receive null.
        /// </summary>
        public static List<ColorCodeElement> GetColors()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.ReadAll(LibraryDbName(), CollectionNames.ColorCodeElements);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return new List<ColorCodeElement>(); }
            if (!msg.Queries.IsValidIndex(0)) { return new List<ColorCodeElement>(); }
            if (Docs<ColorCodeElement>(msg.Queries[0], CollectionNames.ColorCodeElements) == null) { return new List<ColorCodeElement>(); }
            if (Docs<ColorCodeElement>(msg.Queries[0], CollectionNames.ColorCodeElements).Count == 0) { return new List<ColorCodeElement>(); }
            return Docs<ColorCodeElement>(msg.Queries[0], CollectionNames.ColorCodeElements);
        }

        /// <summary>
        /// Builds a colour-code map keyed by Abbreviation or by Name, chosen by keyType; any other
        /// keyType string matches neither branch and gives an empty map. A rejected reply returns
        /// null, unlike GetColors, so callers must check for null. Duplicate keys keep the first
        /// record, e.g. two codes with Abbreviation "R" leave only the first one in the map.
        /// </summary>
        public static Dictionary<string, ColorCodeElement> GetColorMap(string keyType = "Abbreviation")
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.ReadAll(LibraryDbName(), CollectionNames.ColorCodeElements);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            Dictionary<String, ColorCodeElement> retVal = new Dictionary<string, ColorCodeElement>();
            if (!msg.Queries.IsValidIndex(0)) { return retVal; }
            if (Docs<ColorCodeElement>(msg.Queries[0], CollectionNames.ColorCodeElements) == null) { return retVal; }
            if (Docs<ColorCodeElement>(msg.Queries[0], CollectionNames.ColorCodeElements).Count == 0) { return retVal; }
            foreach (ColorCodeElement cce in Docs<ColorCodeElement>(msg.Queries[0], CollectionNames.ColorCodeElements))
            {
                if (keyType == "Abbreviation")
                {
                    if (retVal.ContainsKey(cce.Abbreviation)) { continue; }
                    retVal.Add(cce.Abbreviation, cce);
                }
                // Both tests run for every record, but keyType can equal only one of the two
                // strings, so each record is added under one key at most.
                if (keyType == "Name")
                {
                    if (retVal.ContainsKey(cce.Name)) { continue; }
                    retVal.Add(cce.Name, cce);
                }
            }
            return retVal;
        }
        #endregion

        #region GetLibraryLoader

        /// <summary>
        /// Reads one revision record by id from the library database. Null comes back both when the
        /// reply is rejected and when no revision exists, so null does not tell those cases apart.
        /// </summary>
        public static Revision FindRevision(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibraryDbName(), CollectionNames.Revision, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<Revision>(msg.Queries[0], CollectionNames.Revision).Count == 0) { return null; }
            return Docs<Revision>(msg.Queries[0], CollectionNames.Revision).First();
        }

        /// <summary>
        /// Returns null for a null or empty id without sending anything, and null for a rejected
        /// reply. When the reply is fine but holds no record, a new LibraryBasis carrying only the
        /// id is returned, which differs from FindBaseData below.
        /// </summary>
        public static LibraryBasis GetBaseData(string id)
        {
            if (String.IsNullOrEmpty(id)) { return null; }
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).Count == 0) { return new LibraryBasis() { Id = id }; }
            return Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).First();
        }

        /// <summary>
        /// Same read as GetBaseData, but a missing record gives null instead of a stub and an empty
        /// id is sent to the middleware unchanged, so only this form lets a caller detect that a
        /// part has no basis record.
        /// </summary>
        public static LibraryBasis FindBaseData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).Count == 0) { return null; }
            return Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).First();
        }


        /// <summary>
        /// Loads full record sets for many ids in a single message, seven queries per id with the
        /// basis query first, so three ids make twenty-one queries. The result is keyed by library
        /// id, and only ids whose basis record came back get an entry; a rejected reply gives an
        /// empty map, never null.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosByIds(IEnumerable<string> ids, Apps app)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // Any app other than DataViewer sets findRevision, which changes both the database
            // read and, further down, how cavities and pins are matched to their part.
            bool findRevision = app == Apps.DataViewer ? false : true;
            foreach (string id in ids)
            {
                NetQuery libraryBasisQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.LibraryBasis, id);
                NetQuery physicalQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.PhysicalData, id);
                NetQuery electricalQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.ElectricalData, id);
                NetQuery etcQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.ETCData, id);
                NetQuery relationQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.RelationData, id);
                NetQuery cavityQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.CavityData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
                NetQuery pinQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.PinData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
                nm.Queries.AddRange(new List<NetQuery>() { libraryBasisQuery, physicalQuery, electricalQuery, etcQuery, relationQuery, cavityQuery, pinQuery });
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }


            // Each reply query yields records only through the Docs call of its own collection, so
            // this loop visits every query once and, for each query, every Docs call but one
            // returns an empty list.
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(query, CollectionNames.LibraryBasis))
                {
                    // Only a basis record creates an entry; physical, electrical, ETC and relation
                    // records whose id has no entry yet are dropped, which is why each id's basis
                    // query is queued before its other queries.
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in Docs<PhysicalData>(query, CollectionNames.PhysicalData))
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        retVal[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in Docs<ElectricalData>(query, CollectionNames.ElectricalData))
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        retVal[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in Docs<ETCData>(query, CollectionNames.ETCData))
                {
                    if (retVal.ContainsKey(etc.Id))
                    {
                        retVal[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in Docs<RelationData>(query, CollectionNames.RelationData))
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        retVal[rd.Id].RelationData = rd;
                    }
                }



                // Each cavity query was built for one ParentId, so the first cavity's ParentId
                // names the part for every cavity in that reply. An empty reply leaves parentId
                // empty, and the block is skipped.
                if (Docs<CavityData>(query, CollectionNames.CavityData) != null)
                {
                    string parentId = String.Empty;
                    if (Docs<CavityData>(query, CollectionNames.CavityData).Count != 0)
                    {
                        parentId = Docs<CavityData>(query, CollectionNames.CavityData)[0].ParentId;
                    }

                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId];
                        // Revision copies are matched by ParentId equal to the relation record's
                        // id, while live records are matched against RelationData.CavityIds. For
                        // example, in live mode cavities c1 and c2 under part L1 with CavityIds
                        // [c2] add only c2.
                        if (findRevision)
                        {
                            foreach (CavityData cav in Docs<CavityData>(query, CollectionNames.CavityData))
                            {
                                if (cav.ParentId != info.RelationData.Id) { continue; }
                                info.CavityDatas.Add(cav);
                            }
                        }
                        else
                        {
                            foreach (CavityData cav in Docs<CavityData>(query, CollectionNames.CavityData))
                            {
                                if (!info.RelationData.CavityIds.Contains(cav.Id)) { continue; }
                                info.CavityDatas.Add(cav);
                            }
                        }
                    }
                }


                // Pins use the same two matching rules as cavities: RelationData.Id in revision
                // mode and RelationData.PinIds otherwise.
                if (Docs<PinData>(query, CollectionNames.PinData) != null)
                {
                    string parentId = String.Empty;
                    if (Docs<PinData>(query, CollectionNames.PinData).Count != 0)
                    {
                        parentId = Docs<PinData>(query, CollectionNames.PinData)[0].ParentId;
                    }

                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId];
                        if (findRevision)
                        {
                            foreach (PinData pin in Docs<PinData>(query, CollectionNames.PinData))
                            {
                                if (pin.ParentId != info.RelationData.Id) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                        else
                        {
                            foreach (PinData pin in Docs<PinData>(query, CollectionNames.PinData))
                            {
                                if (!info.RelationData.PinIds.Contains(pin.Id)) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Works like GetLibraryInfosByIds but queues only the collections whose flag is set. With
        /// every flag false it returns an empty map without sending a message, and otherwise the
        /// basis read is always included, because entries in the result are created only from basis
        /// records.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosThatWantToBringByIds(IEnumerable<string> ids, Apps app, bool Librarybasis, bool Physical, bool Electrical, bool Etc, bool Relation)
        {
            if (!Librarybasis && !Physical && !Electrical && !Etc && !Relation) { return new Dictionary<string, LibraryInfo>(); }
            Librarybasis = true; //테이블 별로 각각 모으므로 LibraryBasis는 필수적임
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            bool findRevision = app == Apps.DataViewer ? false : true;
            foreach (string id in ids)
            {
                if (Librarybasis)
                {
                    NetQuery libraryBasisQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.LibraryBasis, id);
                    nm.Queries.Add(libraryBasisQuery);  //우선 수집(중간작업 없음)
                }
                if (Physical)
                {
                    NetQuery physicalQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.PhysicalData, id);
                    nm.Queries.Add(physicalQuery);
                }
                if (Electrical)
                {
                    NetQuery electricalQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.ElectricalData, id);
                    nm.Queries.Add(electricalQuery);
                }
                if (Etc)
                {
                    NetQuery etcQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.ETCData, id);
                    nm.Queries.Add(etcQuery);
                }
                // Cavities and pins are read only together with the relation record, because their
                // filtering needs RelationData; with Relation false, the result carries no cavity
                // or pin data.
                if (Relation)
                {
                    NetQuery relationQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.RelationData, id);
                    NetQuery cavityQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.CavityData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
                    NetQuery pinQuery = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.PinData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
                    nm.Queries.Add(relationQuery); //관계정보에 CavityId, PinId 등을 가지고 있으니 우선 저장
                    nm.Queries.Add(cavityQuery);   //캐비티 쿼리순서상 관계보다 먼저 처리하는 부분이 없음
                    nm.Queries.Add(pinQuery);      //핀 쿼리순서상 관계보다 먼저 처리하는 부분이 없음
                }
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            // The merge is the same as in GetLibraryInfosByIds: basis records create entries,
            // other records attach by id, and cavity and pin replies attach to the part named by
            // their first record's ParentId.
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(query, CollectionNames.LibraryBasis))
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in Docs<PhysicalData>(query, CollectionNames.PhysicalData))
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        retVal[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in Docs<ElectricalData>(query, CollectionNames.ElectricalData))
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        retVal[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in Docs<ETCData>(query, CollectionNames.ETCData))
                {
                    if (retVal.ContainsKey(etc.Id))
                    {
                        retVal[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in Docs<RelationData>(query, CollectionNames.RelationData))
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        retVal[rd.Id].RelationData = rd;
                    }
                }
                if (Docs<CavityData>(query, CollectionNames.CavityData) != null)
                {
                    string parentId = String.Empty;
                    if (Docs<CavityData>(query, CollectionNames.CavityData).Count != 0) //루프를 돌리기 전에 부모 ID부터 가지고 있어야함
                    {
                        parentId = Docs<CavityData>(query, CollectionNames.CavityData)[0].ParentId; //CavityData.ParentId = RelationData.Id
                    }

                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId]; //info에 ParentId(RelationData.Id)를 키로 갖는 LibraryInfo담고
                        if (findRevision)
                        {
                            foreach (CavityData cav in Docs<CavityData>(query, CollectionNames.CavityData))
                            {
                                if (cav.ParentId != info.RelationData.Id) { continue; }
                                info.CavityDatas.Add(cav); //CavityData(중 ParentId가 info.RelationData.Id인 Data) 담기
                            }
                        }
                        else
                        {
                            foreach (CavityData cav in Docs<CavityData>(query, CollectionNames.CavityData))
                            {
                                if (!info.RelationData.CavityIds.Contains(cav.Id)) { continue; }
                                info.CavityDatas.Add(cav);//CavityData(중 info.RelationData.CavityIds에 있는 Id 인 Data) 담기
                            }
                        }
                    }
                }
                if (Docs<PinData>(query, CollectionNames.PinData) != null)
                {
                    string parentId = String.Empty;
                    if (Docs<PinData>(query, CollectionNames.PinData).Count != 0)
                    {
                        parentId = Docs<PinData>(query, CollectionNames.PinData)[0].ParentId;
                    }

                    if (!String.IsNullOrEmpty(parentId) && retVal.ContainsKey(parentId))
                    {
                        LibraryInfo info = retVal[parentId];
                        if (findRevision)
                        {
                            foreach (PinData pin in Docs<PinData>(query, CollectionNames.PinData))
                            {
                                if (pin.ParentId != info.RelationData.Id) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                        else
                        {
                            foreach (PinData pin in Docs<PinData>(query, CollectionNames.PinData))
                            {
                                if (!info.RelationData.PinIds.Contains(pin.Id)) { continue; }
                                info.PinDatas.Add(pin);
                            }
                        }
                    }
                }
            }
            return retVal;
        }


        /// <summary>
        /// Reads work-log records whose Domain is "DATAPORTAL" and whose Type is the given part
        /// type, with the query's Tag set to "FindDataRelatedtotheParttype". The result maps each
        /// work-log id to the Log texts of all records with that id, in reply order; two records
        /// with id W1 and logs "a" and "b" give W1 → ["a", "b"]. Any failure gives an empty map.
        /// </summary>
        public static Dictionary<String, List<String>> GetDataRelatedtotheParttypeBySpecialTag(String type)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            Dictionary<string, List<string>> references = new Dictionary<string, List<string>>();
            references.Add("Domain", new List<String>() { "DATAPORTAL" });
            references.Add("Type", new List<String>() { type });
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.WorkLog, ReferenceQuery(references));
            query.Tag = "FindDataRelatedtotheParttype";
            nm.Queries.Add(query);
            Dictionary<String, List<String>> retVal = new Dictionary<string, List<string>>();
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            foreach (NetQuery queryVal in msg.Queries)
            {
                foreach (WorkLog log in Docs<WorkLog>(queryVal, CollectionNames.WorkLog))
                {
                    if (!retVal.ContainsKey(log.Id)) { retVal.Add(log.Id, new List<string>()); }
                    retVal[log.Id].Add(log.Log);
                }
            }

            return retVal;
        }

        #endregion

        #region Search
        /// <summary>
        /// Finds part ids with the "FindLibraryIdsFromSerialNumber" tag, groups them under the int
        /// keys that LibraryGetter.GetIdMap returns for divisionValue, and loads each group with
        /// its own GetLibraryInfosByIds call in the DataViewer database. The result is keyed by
        /// SerialNo, and the first part met with a given SerialNo is kept.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetExistLibraryInfo(Dictionary<string, List<string>> references, int divisionValue)
        {

            List<string> ids = GetLibraryIdsBySpecialTag(references, "FindLibraryIdsFromSerialNumber");

            // A null result, as opposed to an empty map, tells the caller that PersistentNetwork
            // reported DelayOrDisconnected, checked after the id search and again after each
            // group.
            if (PersistentNetwork.DelayOrDisconnected) { return null; }

            Dictionary<int, List<string>> seperateIds = LibraryGetter.GetIdMap(ids, divisionValue);

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();

            foreach (int key in seperateIds.Keys)
            {
                List<string> libIds = seperateIds[key];
                Dictionary<string, LibraryInfo> libMap = GetLibraryInfosByIds(libIds, Apps.DataViewer);
                if (libMap == null)
                {
                    continue;
                }
                if (PersistentNetwork.DelayOrDisconnected) { return null; }

                foreach (KeyValuePair<string, LibraryInfo> info in libMap)
                {
                    if (info.Value == null) { continue; }
                    // LibBase is never null here, because GetLibraryInfosByIds creates an entry
                    // only when a basis record arrives and sets LibBase at the same time.
                    string serial = info.Value.LibBase.SerialNo;
                    if (!retVal.ContainsKey(serial))
                        retVal.Add(serial, info.Value);
                }
            }

            return retVal;
        }


        /// <summary>
        /// Loads the basis records that match the references (tag "FindLibraryDataFromNumber"),
        /// then the other records of those parts. The result is keyed by "PARTNo/SerialNo".
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfoByReference(Dictionary<string, List<string>> references)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, ReferenceQuery(references));
            query.Tag = "FindLibraryDataFromNumber";
            nm.Queries.Add(query);

            Dictionary<string, LibraryInfo> libMap = new Dictionary<string, LibraryInfo>();

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return libMap; }
            if (msg.Queries == null) { return libMap; }
            if (msg.Queries.Count == 0) { return libMap; }

            // The other records come from a second round trip, and their reply queries are
            // appended after the basis query so that one loop below merges both messages; true
            // asks for cavities and pins as well.
            msg.Queries.AddRange(ReadOtherRecords(Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).Select(lb => lb.Id).ToList(), true));
            if (msg.Queries == null) { return libMap; }
            if (msg.Queries.Count == 0) { return libMap; }

            foreach (NetQuery rq in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(rq, CollectionNames.LibraryBasis))
                {
                    if (!libMap.ContainsKey(lb.Id)) { libMap.Add(lb.Id, new LibraryInfo()); }
                    libMap[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in Docs<PhysicalData>(rq, CollectionNames.PhysicalData))
                {
                    if (libMap.ContainsKey(pd.Id))
                    {
                        libMap[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in Docs<ElectricalData>(rq, CollectionNames.ElectricalData))
                {
                    if (libMap.ContainsKey(ed.Id))
                    {
                        libMap[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in Docs<ETCData>(rq, CollectionNames.ETCData))
                {
                    if (libMap.ContainsKey(etc.Id))
                    {
                        libMap[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in Docs<RelationData>(rq, CollectionNames.RelationData))
                {
                    if (libMap.ContainsKey(rd.Id))
                    {
                        libMap[rd.Id].RelationData = rd;
                    }
                }

                // For every known part, the cavities of this reply query that name it as ParentId
                // are kept when the part's relation record lists their id. Only the cavity reply
                // holds cavity records, and it follows the relation reply in ReadOtherRecords, so
                // RelationData is already attached here as long as the reply keeps that order.
                foreach (string id in libMap.Keys)
                {
                    List<CavityData> cavities = Docs<CavityData>(rq, CollectionNames.CavityData).FindAll(cav => cav.ParentId == id);
                    if (cavities == null) { continue; }
                    foreach (CavityData cav in cavities)
                    {
                        if (!libMap[id].RelationData.CavityIds.Contains(cav.Id)) { continue; }
                        libMap[id].CavityDatas.Add(cav);
                    }
                }

                foreach (string id in libMap.Keys)
                {
                    List<PinData> pins = Docs<PinData>(rq, CollectionNames.PinData).FindAll(pin => pin.ParentId == id);
                    if (pins == null) { continue; }
                    foreach (PinData pin in pins)
                    {
                        if (!libMap[id].RelationData.PinIds.Contains(pin.Id)) { continue; }
                        libMap[id].PinDatas.Add(pin);
                    }
                }
            }

            // The parts are re-keyed by PARTNo and SerialNo; PARTNo "P100" with SerialNo "S1"
            // gives "P100/S1", and two parts with the same pair keep only the first.
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            foreach (LibraryInfo info in libMap.Values)
            {
                string key = info.LibBase.PARTNo + "/" + info.LibBase.SerialNo;
                if (retVal.ContainsKey(key))
                {
                    continue;
                }
                retVal.Add(key, info);
            }
            return retVal;
        }

        /// <summary>
        /// Reads work-log records matching the references with the given Tag and uses only the
        /// first one's ResultMap: every value except those under "FIND_EXCEPTION_00001" and "COUNT"
        /// is added in the map's order, and the COUNT value is appended last. For example {"A":
        /// "x", "B": "y", "COUNT": "2"} gives ["x", "y", "2"]; a failure or no record gives an
        /// empty list.
        /// </summary>
        public static List<string> GetLibraryDataBySpecialTag(Dictionary<string, List<string>> references, string specialTag)
        {
            List<string> retVal = new List<string>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.WorkLog, ReferenceQuery(references));
            query.Tag = specialTag;
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            if (Docs<WorkLog>(msg.Queries[0], CollectionNames.WorkLog).Count == 0) { return retVal; }
            WorkLog wl = Docs<WorkLog>(msg.Queries[0], CollectionNames.WorkLog)[0];

            foreach (var pair in wl.ResultMap)
            {
                if (pair.Key == "FIND_EXCEPTION_00001") { continue; }
                if (pair.Key == "COUNT") { continue; }
                retVal.Add(pair.Value);
            }
            retVal.Add(wl.ResultMap["COUNT"]);
            return retVal;
        }

        /// <summary>
        /// Returns the ids of the basis records that match the references, in reply order.
        /// </summary>
        public static List<string> GetLibraryIdsBySpecialTag(Dictionary<string, List<string>> references, string specialTag)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, ReferenceQuery(references));
            query.Tag = specialTag;
            nm.Queries.Add(query);
            List<String> retVal = new List<string>();
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            List<LibraryBasis> retBases = Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);

            foreach (LibraryBasis lb in retBases)
            {
                // Basis records without an id are skipped, so the list can be shorter than the
                // reply.
                if (String.IsNullOrEmpty(lb.Id)) { continue; }
                retVal.Add(lb.Id);
            }
            return retVal;
        }

        /// <summary>
        /// Loads matching basis records with the given Tag, then their physical, electrical, ETC
        /// and relation records in a second message without cavities or pins. Unlike
        /// GetLibraryInfoByReference, the result is keyed by library id, and CavityDatas and
        /// PinDatas are left as a new LibraryInfo holds them.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfoBySpecialTag(Dictionary<string, List<string>> references, string specialTag)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, ReferenceQuery(references));
            query.Tag = specialTag;
            nm.Queries.Add(query);

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            // ReadOtherRecords returns an empty list on a rejected reply, so a failed second read
            // still returns entries that carry only their basis record rather than an empty map.
            msg.Queries.AddRange(ReadOtherRecords(Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).Select(lb => lb.Id).ToList(), false));

            foreach (NetQuery rq in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(rq, CollectionNames.LibraryBasis))
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData pd in Docs<PhysicalData>(rq, CollectionNames.PhysicalData))
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        retVal[pd.Id].PhysicalData = pd;
                    }
                }
                foreach (ElectricalData ed in Docs<ElectricalData>(rq, CollectionNames.ElectricalData))
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        retVal[ed.Id].ElectricalData = ed;
                    }
                }
                foreach (ETCData etc in Docs<ETCData>(rq, CollectionNames.ETCData))
                {
                    if (retVal.ContainsKey(etc.Id))
                    {
                        retVal[etc.Id].EtcData = etc;
                    }
                }
                foreach (RelationData rd in Docs<RelationData>(rq, CollectionNames.RelationData))
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        retVal[rd.Id].RelationData = rd;
                    }
                }
            }

            return retVal;
        }
        #endregion
        #region Get Queries (1)
        /// <summary>
        /// 특정 type에 해당하는 LibraryBasis를 PARTNo 키의 Map으로 받아온다.
        /// </summary>
        /// <param name="type"></param>
        public static Dictionary<string, LibraryBasis> GetLibraryBasisThatHavePartNumberKeyByType(string type)
        {
            // Duplicate part numbers keep the first record, and a failed reply gives an empty map;
            // GetLibraryBasisByType below performs the same read keyed by id.
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, TypeQuery(type));
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            List<LibraryBasis> lbList = Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);
            foreach (LibraryBasis lb in lbList)
            {
                if (retVal.ContainsKey(lb.PARTNo))
                {
                    continue;
                }
                retVal.Add(lb.PARTNo, lb);
            }
            return retVal;
        }

        /// <summary>
        /// Same type query as above but keyed by record id, so parts that share a PARTNo all stay
        /// in the map.
        /// </summary>
        public static Dictionary<string, LibraryBasis> GetLibraryBasisByType(string type)
        {
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, TypeQuery(type));
            nm.Queries.Add(query);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            List<LibraryBasis> lbList = Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);
            foreach (LibraryBasis lb in lbList)
            {
                if (retVal.ContainsKey(lb.Id))
                {
                    continue;
                }
                retVal.Add(lb.Id, lb);
            }
            return retVal;
        }

        /// <summary>
        /// The type search runs in LibDbName(app) without the revision switch, while the follow-up
        /// GetLibraryInfosByIds(ids, app) reads the revision database whenever app is not
        /// DataViewer; for DataViewer both steps use the same database. The method makes two round
        /// trips in all.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosByType(string pt, Apps app = Apps.DataViewer)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(app), CollectionNames.LibraryBasis, TypeQuery(pt));
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            if (msg.Queries.IsValidIndex(0) == false) { return retVal; }
            List<LibraryBasis> lbList = Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);

            List<string> ids = new List<string>();
            foreach (LibraryBasis lb in lbList) ids.Add(lb.Id);

            retVal = GetLibraryInfosByIds(ids, app);
            return retVal;
        }

        /// <summary>
        /// Reads each requested collection by Type in a single message and merges the replies by
        /// id, so physical, electrical and ETC records are found only when they carry the same Type
        /// as the searched part. With Librarybasis false nothing is sent and an empty map is
        /// returned.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryInfosThatWantToBringByType(string pt,
           bool Librarybasis, bool Physical, bool Electrical, bool Etc, Apps app = Apps.DataViewer)
        {

            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            if (!Librarybasis) { return retVal; }
            // Librarybasis 는 필수 값임(아직 테이블 별로 모아서 밀어주지 않기 때문)
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

            if (Librarybasis)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(app), CollectionNames.LibraryBasis, TypeQuery(pt));
                nm.Queries.Add(query);
            }
            if (Physical)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(app), CollectionNames.PhysicalData, TypeQuery(pt));
                nm.Queries.Add(query);
            }
            if (Electrical)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(app), CollectionNames.ElectricalData, TypeQuery(pt));
                nm.Queries.Add(query);
            }
            if (Etc)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(app), CollectionNames.ETCData, TypeQuery(pt));
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }

            // Physical, electrical and ETC records attach only to parts whose basis record arrived
            // in this reply; records of the type whose part has no basis record are dropped.
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(query, CollectionNames.LibraryBasis))
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData p in Docs<PhysicalData>(query, CollectionNames.PhysicalData))
                {
                    if (retVal.ContainsKey(p.Id)) retVal[p.Id].PhysicalData = p;
                }
                foreach (ElectricalData e in Docs<ElectricalData>(query, CollectionNames.ElectricalData))
                {
                    if (retVal.ContainsKey(e.Id)) retVal[e.Id].ElectricalData = e;
                }
                foreach (ETCData et in Docs<ETCData>(query, CollectionNames.ETCData))
                {
                    if (retVal.ContainsKey(et.Id)) retVal[et.Id].EtcData = et;
                }
            }
            return retVal; //최초 검색에서는 RelationData의 필요성이 없음
        }

        /// <summary>
        /// A fixed variant of the method above that reads basis, physical and ETC records of one
        /// type in one message. The reply must pass IsValidIndex for indices 0, 1 and 2, otherwise
        /// an empty map is returned even if the basis query came back.
        /// </summary>
        public static Dictionary<string, LibraryInfo> GetLibraryPartialInfosByType(string pt, Apps app = Apps.DataViewer)
        {
            Dictionary<string, LibraryInfo> retVal = new Dictionary<string, LibraryInfo>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query1 = NetQueryCreator.Read(LibDbName(app), CollectionNames.LibraryBasis, TypeQuery(pt));      //저장한 types값(ex. Org=LOC, Wid=L_600) 으로 원하는 값 찾기
            NetQuery query2 = NetQueryCreator.Read(LibDbName(app), CollectionNames.PhysicalData, TypeQuery(pt));
            NetQuery query3 = NetQueryCreator.Read(LibDbName(app), CollectionNames.ETCData, TypeQuery(pt));
            nm.Queries.Add(query1);
            nm.Queries.Add(query2);
            nm.Queries.Add(query3);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            if (msg.Queries.IsValidIndex(0) == false) { return retVal; }
            if (msg.Queries.IsValidIndex(1) == false) { return retVal; }
            if (msg.Queries.IsValidIndex(2) == false) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(query, CollectionNames.LibraryBasis))
                {
                    if (!retVal.ContainsKey(lb.Id)) { retVal.Add(lb.Id, new LibraryInfo()); }
                    retVal[lb.Id].LibBase = lb;
                }
                foreach (PhysicalData p in Docs<PhysicalData>(query, CollectionNames.PhysicalData))
                {
                    if (retVal.ContainsKey(p.Id)) retVal[p.Id].PhysicalData = p;
                }
                foreach (ETCData et in Docs<ETCData>(query, CollectionNames.ETCData))
                {
                    if (retVal.ContainsKey(et.Id)) retVal[et.Id].EtcData = et;
                }

            }
            return retVal;
        }

        #endregion

        #region Get Queries (2)

        /// <summary>
        /// Map {id : LibraryBasis} 형태의 데이터를 가져옴
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, LibraryBasis> GetBaseDatas(IEnumerable<string> ids)
        {
            // Sends one read query per id, all in one message. Ids without a record are simply
            // absent from the map, repeated ids collapse to one entry, and a rejected reply gives
            // an empty map, never null.
            Dictionary<string, LibraryBasis> retVal = new Dictionary<string, LibraryBasis>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (LibraryBasis lb in Docs<LibraryBasis>(query, CollectionNames.LibraryBasis))
                {
                    if (retVal.ContainsKey(lb.Id))
                    {
                        continue;
                    }
                    retVal.Add(lb.Id, lb);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads revision records with one query per id from the library database and joins them in
        /// reply order; no de-duplication is done, so a repeated id yields its revision twice.
        /// </summary>
        public static List<Revision> GetRevisionDatasByIds(List<string> ids)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibraryDbName(), CollectionNames.Revision, id);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            List<Revision> retVal = new List<Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                retVal.AddRange(Docs<Revision>(query, CollectionNames.Revision));
            }
            return retVal;
        }

        /// <summary>
        /// Same read as GetRevisionDatasByIds, but the result is keyed by revision id and the first
        /// record is kept on duplicates.
        /// </summary>
        public static Dictionary<string, Revision> GetRevisionDataMapByIds(List<string> ids)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibraryDbName(), CollectionNames.Revision, id);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            Dictionary<string, Revision> retVal = new Dictionary<string, Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (Revision rev in Docs<Revision>(query, CollectionNames.Revision))
                {
                    if (retVal.ContainsKey(rev.Id))
                    {
                        continue;
                    }
                    retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Loads every revision of the library database into a map keyed by id; a rejected reply
        /// gives an empty map.
        /// </summary>
        public static Dictionary<string, Revision> GetRevisionDataMap()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.ReadAll(LibraryDbName(), CollectionNames.Revision);
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            Dictionary<string, Revision> retVal = new Dictionary<string, Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery q in msg.Queries)
            {
                foreach (Revision rev in Docs<Revision>(q, CollectionNames.Revision))
                {
                    if (retVal.ContainsKey(rev.Id))
                    {
                        continue;
                    }
                    retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Filters with TypeQuery(type, subType) on the server and again by Type in the loop below.
        /// Because the default subType is "" and not null, a call with only a type also requires
        /// SubType to be empty, e.g. GetRevisionDataMap("A") finds revisions with Type "A" and
        /// SubType "" only.
        /// </summary>
        public static Dictionary<string, Revision> GetRevisionDataMap(string type, string subType = "")
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibraryDbName(), CollectionNames.Revision, TypeQuery(type, subType));
            nm.Queries.Add(query);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            Dictionary<string, Revision> retVal = new Dictionary<string, Revision>();
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            foreach (NetQuery q in msg.Queries)
            {
                foreach (Revision rev in Docs<Revision>(q, CollectionNames.Revision))
                {
                    if (rev.Type != type) { continue; }
                    if (retVal.ContainsKey(rev.Id))
                    {
                        continue;
                    }
                    retVal.Add(rev.Id, rev);
                }
            }
            return retVal;
        }

        /// <summary>
        /// type(Org,Wid,Dep,h,UL ,EXT_THRO 등)에 부합하는 LibraryBasis 데이터를 받아옴
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static List<LibraryBasis> GetBaseDatas(string pt)
        {
            // Returns null instead of an empty list when no record has the type, so callers must
            // test for null in both the failure case and the empty case.
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, TypeQuery(pt));
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).Count == 0) { return null; }

            return Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);
        }

        /// <summary>
        /// Same as the one-argument form but also matches SubType st; a null st drops the SubType
        /// test, while an empty string keeps it.
        /// </summary>
        public static List<LibraryBasis> GetBaseDatas(string mt, string st)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, TypeQuery(mt, st));
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }  //그 전에 0번에 해당하는 값이 없는 것부터 체크가 필요
            if (Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis).Count == 0) { return null; }
            return Docs<LibraryBasis>(msg.Queries[0], CollectionNames.LibraryBasis);
        }

        /// <summary>
        /// Saves the whole list with one AddSaveDoc call to the library database; true only means
        /// that the reply passed ProperMsg.
        /// </summary>
        public static bool UpdateColors(List<ColorCodeElement> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(nm, LibraryDbName(), CollectionNames.ColorCodeElements, data);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Sent through MessageSender.Send(true) rather than PersistentNetwork.SendToMiddleware,
        /// unlike UpdateColors; the result is true when the reply passes ProperMsg.
        /// </summary>
        public static bool DeleteColor(string delId)
        {
            NetQuery q = NetQueryCreator.Delete(LibraryDbName(), CollectionNames.ColorCodeElements, delId);
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            msg.Queries.Add(q);
            MessageSender mes = new MessageSender(msg);

            NetMessage retVal = mes.Send(true);
            if (NetObjBool.ProperMsg(retVal) == false) { return false; }
            return true;
        }
        #endregion

        #region Update Queries

        /// <summary>
        /// Checks that a part's cavities and pins agree with its relation record. When the relation
        /// lists ids, the matching list must exist and have the same count, and every entry must
        /// name the relation id as ParentId and appear in the id list. For example, CavityIds [c1,
        /// c2] with CavityDatas [c1] fails on the count. RelationData must not be null, because it
        /// is read on every path.
        /// </summary>
        public static bool ValidDataBeforeSaving(LibraryInfo li)
        {
            // Every check runs even after a failure; the flag only collects the outcome.
            bool isValid = true;
            if (li.RelationData.CavityIds.Count != 0 && li.CavityDatas == null)
            {
                isValid = false;
            }

            if (li.RelationData.PinIds.Count != 0 && li.PinDatas == null)
            {
                isValid = false;
            }

            if (li.CavityDatas != null)
            {
                if (li.RelationData.CavityIds.Count != li.CavityDatas.Count) { isValid = false; }
                foreach (CavityData cav in li.CavityDatas)
                {
                    if (cav.ParentId != li.RelationData.Id) { isValid = false; }
                    if (!li.RelationData.CavityIds.Contains(cav.Id)) { isValid = false; }
                }
            }
            if (li.PinDatas != null)
            {
                if (li.RelationData.PinIds.Count != li.PinDatas.Count) { isValid = false; }
                foreach (PinData pin in li.PinDatas)
                {
                    if (pin.ParentId != li.RelationData.Id) { isValid = false; }
                    if (!li.RelationData.PinIds.Contains(pin.Id)) { isValid = false; }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Validates every non-null LibraryInfo first and returns false before anything is sent if
        /// any one fails, so a single bad part blocks the whole batch; null parts are skipped. The
        /// parts' records are then grouped per collection and passed on as seven lists.
        /// </summary>
        public static bool UpdateBaseDatasDesignatedDomain(List<LibraryInfo> lis, string domain)
        {
            List<LibraryBasis> lbList = new List<LibraryBasis>();
            List<PhysicalData> pList = new List<PhysicalData>();
            List<ElectricalData> eList = new List<ElectricalData>();
            List<ETCData> etcList = new List<ETCData>();
            List<RelationData> rList = new List<RelationData>();
            List<CavityData> cavList = new List<CavityData>();
            List<PinData> pinList = new List<PinData>();
            foreach (LibraryInfo info in lis)
            {
                if (info == null) { continue; }
                if (ValidDataBeforeSaving(info) == false) { return false; }
                if (info.LibBase != null) { lbList.Add(info.LibBase); }
                if (info.PhysicalData != null) { pList.Add(info.PhysicalData); }
                if (info.ElectricalData != null) { eList.Add(info.ElectricalData); }
                if (info.EtcData != null) { etcList.Add(info.EtcData); }
                if (info.RelationData != null) { rList.Add(info.RelationData); }
                if (info.CavityDatas != null) { cavList.AddRange(info.CavityDatas); }
                if (info.PinDatas != null) { pinList.AddRange(info.PinDatas); }
            }
            bool retVal = UpdateBaseDatasDesignatedDomain(lbList, etcList, pList, eList, rList, cavList, pinList, domain);
            return retVal;
        }
        /// <summary>
        /// 결국 여기로 넘어가게 됨
        /// </summary>
        /// <param name="data"></param>
        /// <param name="etcs"></param>
        /// <param name="phys"></param>
        /// <param name="elecs"></param>
        /// <param name="rels"></param>
        /// <param name="cavities"></param>
        /// <param name="pins"></param>
        /// <param name="domain"></param>
        /// <returns></returns>
        public static bool UpdateBaseDatasDesignatedDomain(List<LibraryBasis> data, List<ETCData> etcs,
            List<PhysicalData> phys, List<ElectricalData> elecs, List<RelationData> rels,
            List<CavityData> cavities, List<PinData> pins, string domain)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // The records go into the given domain's database. Otherwise this matches
            // UpdataBaseDatas.
            nm.Name = domain;
            // The message's user still comes from AccessConfiguration.User, while the database
            // name follows the domain argument.
            string db = DatabaseNames.GetName(domain, Apps.DataViewer.ToString());
            // Every table for all entries is saved in a single message.
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.LibraryBasis, data);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ETCData, etcs);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PhysicalData, phys);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ElectricalData, elecs);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.RelationData, rels);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.CavityData, cavities);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PinData, pins);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdataBaseDatas(List<LibraryBasis> data, List<ETCData> etcs,
            List<PhysicalData> phys, List<ElectricalData> elecs, List<RelationData> rels,
            List<CavityData> cavities, List<PinData> pins)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // Writes the seven lists to the configured domain's DataViewer database in one
            // message, each list through its own AddSaveDoc call; success only means that the
            // reply passed ProperMsg.
            string db = LibDbName(Apps.DataViewer);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.LibraryBasis, data);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ETCData, etcs);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PhysicalData, phys);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ElectricalData, elecs);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.RelationData, rels);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.CavityData, cavities);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PinData, pins);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Uses the same validation and grouping as the list overload of
        /// UpdateBaseDatasDesignatedDomain but writes to the configured domain through
        /// UpdataBaseDatas; one invalid part stops the whole save before any message is sent.
        /// </summary>
        public static bool UpdateDatas(List<LibraryInfo> lis)
        {
            List<LibraryBasis> lbList = new List<LibraryBasis>();
            List<PhysicalData> pList = new List<PhysicalData>();
            List<ElectricalData> eList = new List<ElectricalData>();
            List<ETCData> etcList = new List<ETCData>();
            List<RelationData> rList = new List<RelationData>();
            List<CavityData> cavList = new List<CavityData>();
            List<PinData> pinList = new List<PinData>();
            foreach (LibraryInfo info in lis)
            {
                if (info == null) { continue; }
                if (ValidDataBeforeSaving(info) == false) { return false; }
                if (info.LibBase != null) { lbList.Add(info.LibBase); }
                if (info.PhysicalData != null) { pList.Add(info.PhysicalData); }
                if (info.ElectricalData != null) { eList.Add(info.ElectricalData); }
                if (info.EtcData != null) { etcList.Add(info.EtcData); }
                if (info.RelationData != null) { rList.Add(info.RelationData); }
                if (info.CavityDatas != null) { cavList.AddRange(info.CavityDatas); }
                if (info.PinDatas != null) { pinList.AddRange(info.PinDatas); }
            }
            bool retVal = UpdataBaseDatas(lbList, etcList, pList, eList, rList, cavList, pinList);
            return retVal;
        }

        /// <summary>
        /// The delete lists are passed to AddDeleteDoc even when empty, whereas UpdateData below
        /// adds them only when they hold ids.
        /// </summary>
        public static bool UpdateDatas(List<LibraryBasis> data, List<ETCData> etcs,
            List<PhysicalData> phys, List<ElectricalData> elecs, List<RelationData> rels,
            List<CavityData> cavitys, List<PinData> pins, List<string> delCavityIds, List<string> delPinIds)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string db = LibDbName(Apps.DataViewer);

            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.LibraryBasis, data);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ETCData, etcs);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PhysicalData, phys);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ElectricalData, elecs);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.RelationData, rels);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.CavityData, cavitys);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PinData, pins);
            // Deletions of cavity and pin ids ride in the same message as the saves.
            NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.CavityData, delCavityIds);
            NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.PinData, delPinIds);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Saves one part's records and deletes the listed cavity and pin ids in one message. Both
        /// delete lists must be non-null because their Count is read, and an empty list adds no
        /// delete.
        /// </summary>
        public static bool UpdateData(LibraryBasis lib, PhysicalData physical, ElectricalData electrical, ETCData etc,
            RelationData relation, List<CavityData> cavities, List<PinData> pins, List<string> delCavityIds, List<string> delPinIds)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string db = LibDbName(Apps.DataViewer);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.LibraryBasis, lib);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PhysicalData, physical);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ElectricalData, electrical);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ETCData, etc);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.RelationData, relation);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.CavityData, cavities);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PinData, pins);

            if (delCavityIds.Count != 0) NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.CavityData, delCavityIds);
            if (delPinIds.Count != 0) NetObjAdder.AddDeleteDoc(nm, db, CollectionNames.PinData, delPinIds);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Saves one part's records to the DataViewer database in one message, with no deletions.
        /// </summary>
        public static bool UpdateBaseData(LibraryBasis lb, PhysicalData phy, ElectricalData elec, ETCData etc,
        RelationData rel, List<CavityData> cavities, List<PinData> pins)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string db = LibDbName(Apps.DataViewer);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.LibraryBasis, lb);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PhysicalData, phy);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ElectricalData, elec);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.ETCData, etc);
            NetObjAdder.AddSaveDoc(nm, db, CollectionNames.RelationData, rel);
            // Null cavity or pin lists are allowed here, and a null single record is sent as a
            // save query with no record.
            if (cavities != null) NetObjAdder.AddSaveDoc(nm, db, CollectionNames.CavityData, cavities);
            if (pins != null) NetObjAdder.AddSaveDoc(nm, db, CollectionNames.PinData, pins);

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        #endregion
        #region Delete Queries
        /// <summary>
        /// Collects the basis records' ids in list order and hands them to the id overload.
        /// </summary>
        public static void DeleteBaseDatas(List<LibraryBasis> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

            List<string> ids = new List<string>();
            foreach (LibraryBasis lb in data)
            {
                ids.Add(lb.Id);
            }
            DeleteBaseDatas(ids);
        }

        /// <summary>
        /// Deletes parts and their dependent records in one message. It first reads the basis
        /// records, to attach each one to its delete query, and the relation records, to learn the
        /// cavity and pin ids, and it returns false when the relation read is rejected. For a part
        /// L1 whose relation lists pin p1 and cavity c1, the queue gets deletes of basis, physical,
        /// electrical, ETC and relation L1, then relation deletes for the ids in L1's common list,
        /// then pin p1, then cavity c1.
        /// </summary>
        public static bool DeleteBaseDatas(List<string> ids)
        {
            Dictionary<string, LibraryBasis> deleteLibrary = GetBaseDatas(ids);
            if (deleteLibrary == null) { return false; }

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            Dictionary<string, List<string>> CategoryToCavityIds = new Dictionary<string, List<string>>();
            Dictionary<String, List<string>> CategoryToPinIds = new Dictionary<string, List<string>>();
            Dictionary<String, List<string>> CategoryToCommonIds = new Dictionary<string, List<string>>();
            Dictionary<string, RelationData> DeleteRelations = GetRelationDatas(ids);
            if (DeleteRelations == null) { return false; }

            foreach (string key in DeleteRelations.Keys)
            {
                string id = key;
                RelationData rd = DeleteRelations[key];
                // Parts without a relation record get no dependent deletes, only the five per-part
                // deletes queued below.
                if (rd == null) { continue; }
                if (!CategoryToPinIds.ContainsKey(id))
                    CategoryToPinIds.Add(id, rd.PinIds);
                if (!CategoryToCavityIds.ContainsKey(id))
                    CategoryToCavityIds.Add(id, rd.CavityIds);
                if (!CategoryToCommonIds.ContainsKey(id))
                {
                    CategoryToCommonIds.Add(id, new List<string>());
                    if (CategoryToCavityIds.ContainsKey(id))
                    {
                        ListUtil.Copy(CategoryToCavityIds[id], CategoryToCommonIds[id]);
                    }
                }
            }

            foreach (string id in ids)
            {
                NetQuery query1 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.LibraryBasis, id);
                NetQuery query2 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.PhysicalData, id);
                NetQuery query3 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.ElectricalData, id);
                NetQuery query4 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.ETCData, id);
                NetQuery query5 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.RelationData, id);


                if (deleteLibrary.ContainsKey(id))
                {
                    LibraryBasis lb = deleteLibrary[id];
                    // The basis document goes into its delete query's documents; parts that the
                    // read did not find are still deleted by id, just without an attached
                    // document.
                    if (lb != null && lb != null)
                        query1.BsonDocuments.Add(lb.ToBsonDocument());
                }
                nm.Queries.Add(query1);
                nm.Queries.Add(query2);
                nm.Queries.Add(query3);
                nm.Queries.Add(query4);
                nm.Queries.Add(query5);
                if (CategoryToCommonIds.ContainsKey(id))
                {
                    foreach (string selectedId in CategoryToCommonIds[id])
                    {
                        NetQuery query7 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.RelationData, selectedId);
                        nm.Queries.Add(query7);
                    }
                }
                if (CategoryToPinIds.ContainsKey(id))
                {
                    foreach (string selectedId in CategoryToPinIds[id])
                    {
                        NetQuery query8 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.PinData, selectedId);
                        nm.Queries.Add(query8);
                    }
                }
                if (CategoryToCavityIds.ContainsKey(id))
                {
                    foreach (string selectedId in CategoryToCavityIds[id])
                    {
                        NetQuery query9 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.CavityData, selectedId);
                        nm.Queries.Add(query9);
                    }
                }
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }
        /// <summary>
        /// 라이브러리Symbol링크를 삭제합니다.
        /// </summary>
        /// <param name="libraryIds">연결된 Symbol을 지우는 라이브러리id 리스트 </param>
        /// <returns></returns>
        public static bool DeleteLibraryToSymbolLinkIds(List<string> libraryIds)
        {


            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // Symbol links are kept in the CircuitDesign database of the domain, not in the
            // library databases used above.
            string db = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CircuitDesign.ToString());

            // 라이브러리ID로 가진 통합매니저를 찾는다.

            Dictionary<string, List<string>> SymbolToLibraryIds = new Dictionary<string, List<string>>();

            // The loop below takes each returned SymbolManager's Id as the library id and inverts
            // the managers' SymbolIds into symbol id → library ids. For example, managers L1 and
            // L2 that both list symbol S1 give S1 → [L1, L2].
            Dictionary<string, SymbolManager> sbmMap = NetObjGetter.FindDocuments<SymbolManager>(db, CollectionNames.Library, libraryIds);

            if (sbmMap != null)
            {

                foreach (string key in sbmMap.Keys)
                {
                    SymbolManager sbm = sbmMap[key];
                    if (sbm == null) { continue; }
                    foreach (KeyValuePair<String, String> pair in sbm.SymbolIds)
                    {
                        if (!SymbolToLibraryIds.ContainsKey(pair.Key))
                            SymbolToLibraryIds.Add(pair.Key, new List<string>() { sbm.Id });
                        else
                            SymbolToLibraryIds[pair.Key].Add(sbm.Id);
                    }
                }
            }

            List<SymbolDocument> updateDocs = new List<SymbolDocument>();
            // Each symbol document found has the library ids collected for it removed and is
            // queued for a content update, and all updates go in one AddUpdateContent call.
            Dictionary<string, SymbolDocument> sbMap = NetObjGetter.FindDocuments<SymbolDocument>(db, CollectionNames.Symbol, SymbolToLibraryIds.Keys);
            if (sbMap != null)
            {
                foreach (KeyValuePair<string, SymbolDocument> pair in sbMap)
                {
                    SymbolDocument sbd = pair.Value;

                    List<string> tmpLbs = SymbolToLibraryIds[sbd.Id];
                    sbd.RemoveLibraryIds(tmpLbs);
                    updateDocs.Add(sbd);
                }

                NetObjAdder.AddUpdateContent(nm, db, CollectionNames.Symbol, updateDocs);
            }

            // The message is sent even when no symbol documents were found.

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }
        /// <summary>
        /// 라이브러리ID를 가져와 symbol들을 연결시킵니다.
        /// </summary>
        /// <param name="libraryId">심볼들을 연결시킬 라이브러리ID</param>
        /// <param name="uptSymbolIds">연결시킬 심볼ID 리스트</param>
        /// <returns></returns>
        public static bool UpdateLibraryToSymbolLinkIds(string libraryId, List<string> uptSymbolIds)
        {
            if (uptSymbolIds.Count != 0)
            {
                //ViewType이 필요하다
                XtraMessageBox.Show("DBCommand의 UpdateLibraryToSymbolLinkIds 함수입니다.\r\nViewType이 필요합니다.");
            }
            return false;
        }
        #endregion
        #region Etc Data
        /// <summary>
        /// Reads electrical records by id in one message and keeps the first record per id; a
        /// rejected reply gives null, while a reply without queries gives an empty map.
        /// </summary>
        public static Dictionary<string, ElectricalData> GetElectricalDatas(List<string> ids)
        {
            Dictionary<string, ElectricalData> retVal = new Dictionary<string, ElectricalData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.ElectricalData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (ElectricalData ed in Docs<ElectricalData>(query, CollectionNames.ElectricalData))
                {
                    if (retVal.ContainsKey(ed.Id))
                    {
                        continue;
                    }
                    retVal.Add(ed.Id, ed);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns null both when the reply fails and when no ETC record exists, unlike
        /// GetPhysicalData, which returns a stub.
        /// </summary>
        public static ETCData FindETCData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.ETCData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<ETCData>(msg.Queries[0], CollectionNames.ETCData).Count == 0) { return null; }
            return Docs<ETCData>(msg.Queries[0], CollectionNames.ETCData).First();
        }

        /// <summary>
        /// Returns the ETC records of one type keyed by id: null on failure and an empty map when
        /// none match. ToDictionary requires distinct Ids and throws on a repeated one, because it
        /// does not skip duplicates the way the id-list overload does.
        /// </summary>
        public static Dictionary<string, ETCData> GetETCDatas(string pt)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.ETCData, TypeQuery(pt));
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<ETCData>(msg.Queries[0], CollectionNames.ETCData).Count == 0) { return new Dictionary<string, ETCData>(); }
            return Docs<ETCData>(msg.Queries[0], CollectionNames.ETCData).ToDictionary(d => d.Id);
        }

        /// <summary>
        /// Sends one query per id and keeps the first record per id; a rejected reply gives null,
        /// and any other outcome gives a map, possibly empty.
        /// </summary>
        public static Dictionary<string, ETCData> GetETCDatas(List<string> ids)
        {
            Dictionary<string, ETCData> retVal = new Dictionary<string, ETCData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.ETCData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return retVal; }
            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (ETCData d in Docs<ETCData>(query, CollectionNames.ETCData))
                {
                    if (retVal.ContainsKey(d.Id))
                    {
                        continue;
                    }
                    retVal.Add(d.Id, d);
                }
            }
            return retVal;
        }

        /// <summary>
        /// A missing physical record is replaced by a stub that carries only the id, so a proper
        /// reply never returns null here.
        /// </summary>
        public static PhysicalData GetPhysicalData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PhysicalData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<PhysicalData>(msg.Queries[0], CollectionNames.PhysicalData).Count == 0)
            {
                return new PhysicalData() { Id = id };
            }

            return Docs<PhysicalData>(msg.Queries[0], CollectionNames.PhysicalData).First();
        }

        /// <summary>
        /// Returns the physical records of one type keyed by id. Unlike GetETCDatas(type), no match
        /// gives null rather than an empty map, and repeated ids make ToDictionary throw.
        /// </summary>
        public static Dictionary<string, PhysicalData> GetPhysicalDatas(string pt)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PhysicalData, TypeQuery(pt));
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<PhysicalData>(msg.Queries[0], CollectionNames.PhysicalData).Count == 0) { return null; }

            return Docs<PhysicalData>(msg.Queries[0], CollectionNames.PhysicalData).ToDictionary(d => d.Id);
        }

        /// <summary>
        /// Follows the same pattern as GetETCDatas(List&lt;string&gt;), but for physical records.
        /// </summary>
        public static Dictionary<string, PhysicalData> GetPhysicalDatas(List<string> ids)
        {
            Dictionary<string, PhysicalData> retVal = new Dictionary<string, PhysicalData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PhysicalData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (PhysicalData pd in Docs<PhysicalData>(query, CollectionNames.PhysicalData))
                {
                    if (retVal.ContainsKey(pd.Id))
                    {
                        continue;
                    }
                    retVal.Add(pd.Id, pd);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns null when the reply fails or holds no relation record.
        /// </summary>
        public static RelationData FindRelationData(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.RelationData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries.Count == 0) { return null; }
            if (Docs<RelationData>(msg.Queries[0], CollectionNames.RelationData).Count == 0) { return null; }
            return Docs<RelationData>(msg.Queries[0], CollectionNames.RelationData).First();
        }

        /// <summary>
        /// Returns relation records keyed by id. DeleteBaseDatas tests for the null returned on a
        /// rejected reply and stops there.
        /// </summary>
        public static Dictionary<string, RelationData> GetRelationDatas(List<string> ids)
        {
            Dictionary<string, RelationData> retVal = new Dictionary<string, RelationData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.RelationData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }

            if (msg.Queries.Count == 0) { return retVal; }
            foreach (NetQuery query in msg.Queries)
            {
                foreach (RelationData rd in Docs<RelationData>(query, CollectionNames.RelationData))
                {
                    if (retVal.ContainsKey(rd.Id))
                    {
                        continue;
                    }
                    retVal.Add(rd.Id, rd);
                }
            }
            return retVal;
        }
        /// <summary>
        /// Reads cavities by their own ids, from the revision database when app is not DataViewer.
        /// The result is null when the reply fails or holds no queries, and otherwise a map keyed
        /// by cavity id that keeps the first record.
        /// </summary>
        public static Dictionary<string, CavityData> GetCavities(List<string> ids, Apps app)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            bool findRevision = app == Apps.DataViewer ? false : true;

            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.CavityData, id);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            Dictionary<string, CavityData> retVal = new Dictionary<string, CavityData>();

            foreach (NetQuery query in msg.Queries)
            {
                foreach (CavityData cav in Docs<CavityData>(query, CollectionNames.CavityData))
                {
                    if (retVal.ContainsKey(cav.Id))
                    {
                        continue;
                    }
                    retVal.Add(cav.Id, cav);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Finds the cavities whose ParentId is the given id, sent through
        /// MessageSender.Send(true). Only a null reply counts as failure here, with no ProperMsg
        /// test, and no match returns null.
        /// </summary>
        public static List<CavityData> GetCavitys(string ParentId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.CavityData, MongoDB.Driver.Builders.Query.EQ("ParentId", ParentId));

            nm.Queries.Add(query);
            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (msg == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (Docs<CavityData>(msg.Queries[0], CollectionNames.CavityData).Count == 0) { return null; }
            return Docs<CavityData>(msg.Queries[0], CollectionNames.CavityData);
        }

        /// <summary>
        /// Reads the bookmark record whose id is the user id and returns the first record found, or
        /// null when none exists.
        /// </summary>
        public static BookMark FindBookmark(string userId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.BookMark, userId);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (!msg.Queries.IsValidIndex(0)) { return null; }
            if (Docs<BookMark>(msg.Queries[0], CollectionNames.BookMark).Count == 0) { return null; }
            return Docs<BookMark>(msg.Queries[0], CollectionNames.BookMark)[0];
        }

        /// <summary>
        /// A null bookmark returns false without sending anything; otherwise the bookmark is saved
        /// to the DataViewer database.
        /// </summary>
        public static bool UpdateBookmark(BookMark bookmark)
        {
            if (bookmark == null) { return false; }
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(nm, LibDbName(Apps.DataViewer), CollectionNames.BookMark, bookmark);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// 핀 검색 FindOneFromDB
        /// </summary>
        /// <param name="id"></param>
        public static PinData GetPin(string id)
        {
            // Reads one pin by its own id and returns null on failure or no match; FindPin below
            // sends the same query and returns the same result.
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PinData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (Docs<PinData>(msg.Queries[0], CollectionNames.PinData).Count == 0) { return null; }
            return Docs<PinData>(msg.Queries[0], CollectionNames.PinData).First();
        }

        public static PinData FindPin(string id)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PinData, id);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (Docs<PinData>(msg.Queries[0], CollectionNames.PinData).Count == 0) { return null; }
            return Docs<PinData>(msg.Queries[0], CollectionNames.PinData).First();
        }



        /// <summary>
        /// Sends one ParentId query per parent in one message through MessageSender. The pins of
        /// all parents merge into one map keyed by pin id, so the grouping by parent is not kept.
        /// </summary>
        public static Dictionary<string, PinData> GetPinsUsingParentId(List<string> ParentIds)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in ParentIds)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PinData, MongoDB.Driver.Builders.Query.EQ("ParentId", id));
                nm.Queries.Add(query);
            }
            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (msg == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            Dictionary<string, PinData> retVal = new Dictionary<string, PinData>();
            foreach (NetQuery query in msg.Queries)
            {
                foreach (PinData pin in Docs<PinData>(query, CollectionNames.PinData))
                {
                    if (retVal.ContainsKey(pin.Id))
                    {
                        continue;
                    }
                    retVal.Add(pin.Id, pin);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Pin 가져오는 Query
        /// </summary>
        /// <param name="ParentId"></param>
        /// <returns></returns>
        public static List<PinData> GetPins(string ParentId)
        {
            // Returns the pins of one parent as a list; null when the reply is null, holds no
            // queries or has no pins.
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PinData, MongoDB.Driver.Builders.Query.EQ("ParentId", ParentId));

            nm.Queries.Add(query);
            MessageSender ms = new MessageSender(nm);
            NetMessage msg = ms.Send(true);
            if (msg == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (Docs<PinData>(msg.Queries[0], CollectionNames.PinData).Count == 0) { return null; }
            return Docs<PinData>(msg.Queries[0], CollectionNames.PinData);
        }

        /// <summary>
        /// Reads pins by their own ids into a map keyed by id that keeps the first record; null on
        /// failure or a reply without queries.
        /// </summary>
        public static Dictionary<string, PinData> GetPins(List<string> Ids)
        {
            Dictionary<string, PinData> retVal = new Dictionary<string, PinData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (string id in Ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.PinData, id);
                nm.Queries.AddRange(new List<NetQuery>() { query });
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            foreach (NetQuery query in msg.Queries)
            {
                foreach (PinData pin in Docs<PinData>(query, CollectionNames.PinData))
                {
                    if (retVal.ContainsKey(pin.Id))
                    {
                        continue;
                    }
                    retVal.Add(pin.Id, pin);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reads pins by id into a flat list, from the revision database when app is not
        /// DataViewer; repeated ids give repeated pins.
        /// </summary>
        public static List<PinData> GetPins(List<string> ids, Apps app)
        {
            List<PinData> retVal = new List<PinData>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            bool findRevision = app == Apps.DataViewer ? false : true;

            foreach (string id in ids)
            {
                NetQuery query = NetQueryCreator.Read(LibDbName(app, findRevision), CollectionNames.PinData, id);
                nm.Queries.Add(query);
            }

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries == null) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            foreach (NetQuery query in msg.Queries)
            {
                if (Docs<PinData>(query, CollectionNames.PinData) != null)
                    retVal.AddRange(Docs<PinData>(query, CollectionNames.PinData));
            }

            return retVal;
        }

        /// <summary>
        /// Pin Data를 등록하는 Query를 작성하여 전송
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool AddPin(PinData data)
        {
            // Saves one pin to the DataViewer database. AddPins, UpdataPin and UpdataPins below
            // send the same kind of save query, so adding and updating a pin take the same path
            // here.
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(nm, LibDbName(Apps.DataViewer), CollectionNames.PinData, data);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool AddPins(List<PinData> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(nm, LibDbName(Apps.DataViewer), CollectionNames.PinData, data);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }


        public static bool UpdataPin(PinData data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(nm, LibDbName(Apps.DataViewer), CollectionNames.PinData, data);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static bool UpdataPins(List<PinData> data)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetObjAdder.AddSaveDoc(nm, LibDbName(Apps.DataViewer), CollectionNames.PinData, data);
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }
        #endregion
        #region 이미지 Query
        public static List<String> GetImageIds(String libraryId)
        {
            List<string> retVal = new List<string>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);

            // Image files are linked to a part through their Tag field, which holds the library
            // id, not through the part's own records.
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, MongoDB.Driver.Builders.Query.EQ("Tag", libraryId));
            nm.Queries.Add(query);


            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return retVal; }
            if (msg.Queries == null || msg.Queries.Count == 0) { return retVal; }
            if (!msg.Queries.IsValidIndex(0)) { return retVal; }
            // The image ids are those of the files the first query found.
            retVal.AddRange(Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile).Select(f => f.Id));
            return retVal;
        }

        /// <summary>
        /// Reads one image file by id and turns its Content bytes into an Image with
        /// ImageUtil.ByteArrayToImage; null when the reply fails or no file exists.
        /// </summary>
        public static Image GetImage(String imageId)
        {
            Image retVal = null;

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, imageId);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile) == null) { return null; }
            if (Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile).Count == 0) { return null; }
            SzImageFile img = Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile)[0];
            if (img == null) { return null; }
            retVal = ImageUtil.ByteArrayToImage(img.Content);


            return retVal;
        }

        /// <summary>
        /// Returns the stored file record itself, with bytes and metadata, without converting it to
        /// an Image.
        /// </summary>
        public static SzImageFile GetSzImage(String imageId)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, imageId);
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }
            if (Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile) == null) { return null; }
            if (Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile).Count == 0) { return null; }

            return Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile)[0];
        }

        /// <summary>
        /// Converts every file tagged with the id to an Image in reply order. The result is null on
        /// a rejected reply or a reply without queries, and an empty list when no file carries the
        /// tag.
        /// </summary>
        public static List<Image> GetImageFiles(String Id)
        {
            List<Image> retVal = new List<Image>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, MongoDB.Driver.Builders.Query.EQ("Tag", Id));
            nm.Queries.AddRange(new List<NetQuery>() { query });

            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return null; }
            if (msg.Queries.Count == 0) { return null; }

            List<string> res = new List<string>();

            foreach (SzImageFile images in Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile))
            {
                if (images == null) { continue; }
                retVal.Add(ImageUtil.ByteArrayToImage(images.Content));
            }

            return retVal;
        }

        /// <summary>
        /// Wraps each image in a new SzImageFile tagged with the id, with Extension "Image", the
        /// local time as text and the image bytes, then sends all of them in one Create query;
        /// nothing is split by size here, unlike AddImages.
        /// </summary>
        public static Boolean AddImageFiles(List<Image> files, String Id)
        {
            List<SzImageFile> sifs = new List<SzImageFile>();
            foreach (Image img in files)
            {
                SzImageFile sif = new SzImageFile();
                sif.Tag = Id;
                sif.Extension = "Image";
                sif.CreationDate = DateTime.Now.ToString();
                sif.Content = ImageUtil.ImageToByteArray(img);
                sifs.Add(sif);
            }
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            nm.Queries.Add(NetQueryCreator.Create(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, sifs, false));
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }

            return true;
        }

        /// <summary>
        /// Deleting comes before adding so that the new files survive: in the reverse order the
        /// delete would remove the files just added under the same tag.
        /// </summary>
        public static void UpdateImageFiles(List<Image> files, String id)
        {
            DeleteImageFiles(id);
            AddImageFiles(files, id);
        }

        /// <summary>
        /// Replaces the images of every key in the map: the keys form the delete set, all files
        /// tagged with them are removed, and the given files are then saved in size-limited
        /// batches. The result is the AND of both steps, and AddImageMap returns true in every
        /// case, so a false result can only come from the delete step.
        /// </summary>
        public static Boolean UpdateImages(Dictionary<String, List<SzImageFile>> imageMap)
        {
            Boolean deleteResult = false;
            Boolean addResult = false;

            Dictionary<String, String> imageIds = new Dictionary<string, string>();

            foreach (String key in imageMap.Keys)
            {
                // The key set is copied into a string-to-string map because DeleteImage takes its
                // ids from a dictionary's keys.
                if (imageIds.ContainsKey(key)) { continue; }
                imageIds.Add(key, key);
            }

            deleteResult = DeleteImage(imageIds); //파일 삭제
            addResult = AddImageMap(imageMap); //파일 추가

            Boolean retVal = deleteResult && addResult;

            return retVal;
        }

        /// <summary>
        /// Deletes in two round trips: the first reads every file tagged with each key, the second
        /// deletes the files found by their own id in one message. A null or empty map returns true
        /// without sending anything.
        /// </summary>
        public static Boolean DeleteImage(Dictionary<String, String> deleteIds)
        {
            if (deleteIds == null) { return true; }
            if (deleteIds.Count == 0) { return true; }

            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query;
            foreach (String id in deleteIds.Keys)
            {
                query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, MongoDB.Driver.Builders.Query.EQ("Tag", id));
                nm.Queries.Add(query);
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            // The request message is reused for the delete round trip, so its queries are replaced
            // instead of being added after the read queries.
            nm.Queries = new List<NetQuery>();

            foreach (NetQuery q in msg.Queries)
            {
                foreach (SzImageFile f in Docs<SzImageFile>(q, CollectionNames.SzImageFile))
                {
                    if (f == null) { continue; }
                    query = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, f.Id);
                    nm.Queries.Add(query);
                }
            }

            msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        public static Boolean AddImageMap(Dictionary<String, List<SzImageFile>> imageMap)
        {
            // Splits the files into batches whose byte total stays within 524288 unless one image
            // alone is larger, and hands them to RecursiveSendImage.
            Dictionary<int, List<SzImageFile>> addMap = GetPartitionImage(imageMap);
            RecursiveSendImage(addMap);

            return true;
        }

        /// <summary>
        /// Batches are keyed by a running index: each image's Content length is added to the
        /// running total, and when the total passes 524288 the index moves on and the total
        /// restarts at this image's size. Sizes 300000, 300000 and 100000 bytes put the first image
        /// in batch 0 and the other two in batch 1, totalling 400000. An image larger than the
        /// limit always ends up alone in its batch, and a first image that large leaves batch 0
        /// unused.
        /// </summary>
        private static Dictionary<int, List<SzImageFile>> GetPartitionImage(Dictionary<String, List<SzImageFile>> imageMap)
        {
            int totalSize = 0;
            int index = 0;

            Dictionary<int, List<SzImageFile>> retMap = new Dictionary<int, List<SzImageFile>>();
            foreach (String key in imageMap.Keys)
            {
                foreach (SzImageFile szImage in imageMap[key])
                {
                    totalSize = totalSize + szImage.Content.Length;
                    if (totalSize > 524288)
                    {
                        index = index + 1;
                        totalSize = szImage.Content.Length;
                    }
                    if (!retMap.ContainsKey(index))
                        retMap.Add(index, new List<SzImageFile>());


                    retMap[index].Add(szImage);
                }
            }

            return retMap;
        }

        /// <summary>
        /// Sends each batch as its own update message. If a batch fails, it tries to reconnect and
        /// later re-queues that batch's images one per new key, then calls itself again with the
        /// batches not yet sent. Only the index of the last failing batch with more than one image
        /// in a pass is kept in errorIndex.
        /// </summary>
        private static Boolean RecursiveSendImage(Dictionary<int, List<SzImageFile>> szImageMap)
        {
            Boolean retVal = false;
            int errorIndex = -1;
            List<int> sentIndexes = new List<int>();
            // Each batch is sent as its own save message through MessageSender; a rejected reply
            // is recorded but does not stop the loop, so later batches are still tried.
            foreach (int index in szImageMap.Keys)
            {
                List<SzImageFile> imgFile = szImageMap[index];
                int totalFileSize = imgFile.Sum(v => v.Content.Length);
                Debug.WriteLine("파일 크기 (Byte):" + totalFileSize);
                if (imgFile == null) { continue; }
                if (imgFile.Count == 0) { continue; }
                NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddSaveDoc(nm, LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, imgFile);
                MessageSender ms = new MessageSender(nm);
                NetMessage msg = ms.Send(true);
                if (NetObjBool.ProperMsg(msg) == false)
                {
                    retVal = true;
                    if (imgFile.Count > 1) errorIndex = index;
                    // Reconnect acts only when PersistentNetwork reports DelayOrDisconnected, so a
                    // rejected reply on a live connection just moves on to the next batch.
                    Reconnect();
                }
                else
                {
                    sentIndexes.Add(index);
                }
            }

            // Sent batches are removed only after the loop, because removing keys while
            // enumerating the dictionary's Keys would throw InvalidOperationException. Failed
            // batches stay in the map, so a recursive pass sends them again.
            foreach (int sentIndex in sentIndexes)
            {
                szImageMap.Remove(sentIndex);
            }

            // A new pass starts only when some failed batch held more than one image; otherwise
            // the method ends after this single pass.
            if (retVal && errorIndex != -1)
            {
                // New keys continue after the highest key. Each image from the
                // failed batch gets its own key, so on the next pass it is sent alone. For
                // example, with keys 0..3 where only batch 2 (two images) fails, the sent keys 0, 1
                // and 3 are removed, keys 3 and 4 are added and key 2 is removed.
                int newIndex = szImageMap.Keys.Max() + 1;
                List<SzImageFile> errorImage = new List<SzImageFile>();
                foreach (SzImageFile szImg in szImageMap[errorIndex])
                {
                    szImageMap.Add(newIndex, new List<SzImageFile>());
                    szImageMap[newIndex].Add(szImg);
                    newIndex = newIndex + 1;
                }
                szImageMap.Remove(errorIndex);
                RecursiveSendImage(szImageMap);
            }

            return true;
        }

        /// <summary>
        /// When PersistentNetwork reports DelayOrDisconnected, clears AccessDeny and
        /// DelayOrDisconnected first, then disconnects, connects and reconnects with "NetConnMw"
        /// and "NetConnAuth" both set to 0 in the interval map; otherwise it does nothing.
        /// </summary>
        public static void Reconnect()
        {
            if (PersistentNetwork.DelayOrDisconnected)
            {
                Dictionary<String, int> interval = new Dictionary<string, int>();
                interval.Add("NetConnMw", 0);
                interval.Add("NetConnAuth", 0);
                PersistentNetwork.AccessDeny = false;
                PersistentNetwork.DelayOrDisconnected = false;
                PersistentNetwork.Disconnects();
                PersistentNetwork.Connects(interval);
                PersistentNetwork.Reconnect(interval);
            }
        }

        /// <summary>
        /// Deletes every file tagged with the map's keys, then converts and saves the given images;
        /// the result is true only when both steps report success.
        /// </summary>
        public static Boolean UpdateImages(Dictionary<String, List<Image>> imageMap)
        {
            Boolean deleteResult = false;
            Boolean addResult = false;

            deleteResult = DeleteImages(imageMap); //파일 삭제
            addResult = AddImages(imageMap); //파일 추가

            Boolean retVal = deleteResult && addResult;

            return retVal;
        }

        /// <summary>
        /// Uses the same two-round-trip delete as DeleteImage, but with no early exit, so an empty
        /// map still sends a message with no queries.
        /// </summary>
        private static Boolean DeleteImages(Dictionary<String, List<Image>> imageMap)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query;
            foreach (String id in imageMap.Keys)
            {
                query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, MongoDB.Driver.Builders.Query.EQ("Tag", id));
                nm.Queries.Add(query);
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }

            nm.Queries = new List<NetQuery>();

            foreach (NetQuery q in msg.Queries)
            {
                foreach (SzImageFile f in Docs<SzImageFile>(q, CollectionNames.SzImageFile))
                {
                    if (f == null) { continue; }
                    query = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, f.Id);
                    nm.Queries.Add(query);
                }
            }

            msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }
            return true;
        }

        /// <summary>
        /// Converts each image to bytes, skipping any that ImageUtil returns as null, and batches
        /// them with the same 524288-byte running total as GetPartitionImage, tagging each file
        /// with its map key. Batches are sent one by one, and the method returns false at the first
        /// rejected one, leaving earlier batches saved and later ones unsent.
        /// </summary>
        private static Boolean AddImages(Dictionary<String, List<Image>> imageMap)
        {
            int totalSize = 0;
            int index = 0;

            Dictionary<int, List<SzImageFile>> retMap = new Dictionary<int, List<SzImageFile>>();
            foreach (String key in imageMap.Keys)
            {
                foreach (Image image in imageMap[key])
                {
                    byte[] imageByteArr = ImageUtil.ImageToByteArray(image);
                    if (imageByteArr == null) { continue; }
                    totalSize = totalSize + imageByteArr.Length;
                    if (totalSize > 524288)
                    {
                        index = index + 1;
                        totalSize = imageByteArr.Length;
                    }


                    SzImageFile sif = new SzImageFile();
                    sif.Tag = key;
                    sif.Extension = "Image";
                    sif.CreationDate = DateTime.Now.ToString();
                    sif.Content = imageByteArr;
                    if (retMap.ContainsKey(index))
                    {
                        retMap[index].Add(sif);
                    }
                    else
                    {
                        retMap.Add(index, new List<SzImageFile>());
                        retMap[index].Add(sif);
                    }

                }
            }

            foreach (int key in retMap.Keys)
            {
                List<SzImageFile> imgFile = retMap[key];
                int totalFileSize = imgFile.Sum(v => v.Content.Length);
                Debug.WriteLine("파일 크기 (KB):" + totalFileSize);
                if (imgFile == null) { continue; }
                if (imgFile.Count == 0) { continue; }
                NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
                nm.Queries.Add(NetQueryCreator.Create(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, imgFile, false));
                NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
                if (NetObjBool.ProperMsg(msg) == false) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Finds every file tagged with the id and deletes each one by its own id; a rejected read
        /// returns false at once.
        /// </summary>
        public static Boolean DeleteImageFiles(String id)
        {
            Boolean retVal = true;
            List<Image> ims = new List<Image>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery query = NetQueryCreator.Read(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, MongoDB.Driver.Builders.Query.EQ("Tag", id));
            nm.Queries.AddRange(new List<NetQuery>() { query });
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg) == false) { return false; }

            foreach (SzImageFile rr in Docs<SzImageFile>(msg.Queries[0], CollectionNames.SzImageFile))
            {
                if (rr == null) { continue; }
                NetQuery query2 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, rr.Id);
                nm.Queries.AddRange(new List<NetQuery>() { query2 });
                msg = PersistentNetwork.SendToMiddleware(nm);
                if (NetObjBool.ProperMsg(msg) == false) retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Deletes each given file by its id; the result turns false when any reply is rejected.
        /// </summary>
        public static Boolean DeleteImageFiles(List<SzImageFile> Files)
        {
            Boolean retVal = true;
            List<Image> ims = new List<Image>();
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            foreach (SzImageFile rr in Files)
            {
                NetQuery query2 = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, rr.Id);
                nm.Queries.AddRange(new List<NetQuery>() { query2 });
                NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
                if (NetObjBool.ProperMsg(msg) == false) retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// All deletes go in one message, and the outcome is shown to the user as a localized
        /// success or failure message box instead of being returned.
        /// </summary>
        public static void DeleteImageFile(List<SzImageFile> files)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            nm.Queries = new List<NetQuery>();
            foreach (SzImageFile img in files)
            {
                NetQuery query = NetQueryCreator.Delete(LibDbName(Apps.DataViewer), CollectionNames.SzImageFile, img.Id);
                nm.Queries.Add(query);
            }
            NetMessage msg = PersistentNetwork.SendToMiddleware(nm);
            if (NetObjBool.ProperMsg(msg))
            {
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Image_TypeDeleteSucces));
            }
            else
                XtraMessageBox.Show(LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Image_TypeDeleteFail));
        }
        #endregion

        #region 라이센스 데이터 GetLicenseDatas

        /// <summary>
        /// The domain is used directly as the record id of the licence manager (NetObjGetter reads
        /// it from the licence database).
        /// </summary>
        public static LicenseManager GetLicenseManager(string domain)
        {
            return NetObjGetter.GetLicenseManager(domain); //현재 도메인의 라이센스 매니저를 가져옴
        }

        /// <summary>
        /// Maps each licence key to the last entry of its Contents. Keys with a null licence or
        /// null Contents stay in the map with a null value, and empty keys are left out. For
        /// example, licences A with contents c1 and c2 and B with null give A → c2 and B → null.
        /// Null is returned when no licence manager is found.
        /// </summary>
        public static Dictionary<string, LicenseContent> GetLicenseContentMap(string domain)
        {
            Dictionary<string, LicenseContent> retVal = new Dictionary<string, LicenseContent>();
            LicenseManager manager = GetLicenseManager(AccessConfigService.AccessConfiguration.Domain);
            if (manager == null) { return null; }

            foreach (KeyValuePair<string, License> pair in manager.Licenses)
            {
                string key = pair.Key;
                if (String.IsNullOrEmpty(key)) { continue; }
                License license = pair.Value;
                if (!retVal.ContainsKey(key))
                    retVal.Add(key, null);
                if (license == null) { continue; }
                if (license.Contents == null) { continue; }
                LicenseContent content = license.Contents.Last(); //컨테이너 리스트의 가장 마지막 컨테이너가 최신의 컨테이너임. 최신 컨테이너를 가져오기.
                if (content == null) { continue; }
                retVal[key] = content;
            }

            return retVal;
        }

        /// <summary>
        /// Looks up the licence stored under appId and returns the last entry of its Contents, or
        /// null when any step finds nothing.
        /// </summary>
        public static LicenseContent GetLicenseContent(string domain, String appId)
        {
            LicenseManager manager = GetLicenseManager(AccessConfigService.AccessConfiguration.Domain);
            if (manager == null) { return null; }
            License license = manager.Licenses.ContainsKey(appId) ? manager.Licenses[appId] : null;
            if (license == null) { return null; }
            if (license.Contents == null) { return null; }
            LicenseContent content = license.Contents.Last();
            if (content == null) { return null; }
            return content;
        }

        public static List<SzUser> GetUsers()
        {
            // The users are read where the login reads them (NetObjGetter.GetSzUsers).
            return NetObjGetter.GetSzUsers();
        }


        #endregion

        #region 도면/심볼 특화 DBCmd

        /// <summary>
        /// LibraryId에 연결된 main심볼 리스트를 다이어그램Id 기준으로 반환
        /// </summary>
        /// <param name="libraryIds"></param>
        /// <param name="viewType"></param>
        /// <param name="LibraryToSymbolPair"></param>
        /// <returns></returns>
        public static Dictionary<string, BasicFigureContainer> GetMainSymbolFcMapByLibraryIds(IEnumerable<string> libraryIds, SymbolViewType viewType, Dictionary<string, List<string>> LibraryToSymbolPair = null)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetMainSymbolFcMapByLibraryIds(libraryIds, viewType, LibraryToSymbolPair);
        }

        /// <summary>
        /// LibraryId에 연결된 main심볼 리스트를 다이어그램Id 기준으로 반환
        /// </summary>
        /// <param name="libraryId"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static Dictionary<string, BasicFigureContainer> GetMainSymbolFcMapByLibraryId(string libraryId, SymbolViewType viewType, IView view = null)
        {
            // Forwards to the overload below with a null SymbolManager.
            return GetMainSymbolFcMapByLibraryId(libraryId, viewType, null, view);
        }

        /// <summary>
        /// LibraryId에 연결된 main심볼 리스트를 다이어그램Id 기준으로 반환
        /// </summary>
        /// <param name="libraryId"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static Dictionary<string, BasicFigureContainer> GetMainSymbolFcMapByLibraryId(string libraryId, SymbolViewType viewType
            , SymbolManager sbm, IView view = null)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetMainSymbolFcMapByLibraryId(libraryId, viewType, sbm, view);
        }

        public static BasicFigureContainer GetMainSymbolFcByLibraryId(string libraryId, SymbolViewType viewType)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetMainSymbolFcByLibraryId(libraryId, viewType);
        }


        public static Dictionary<string, BasicFigureContainer> GetSymbolFcMapBySymbolIds(IEnumerable<string> symbolIds, IView view = null)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetSymbolFcMapBySymbolIds(symbolIds, view);
        }

        public static BasicFigureContainer GetSymbolFcBySymbolId(string symbolId, IView view = null)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetSymbolFcBySymbolId(symbolId, view);
        }

        // CadTreeView의 Node Catg가 SymbolNodeCategory 인 경우, 하부 Node들을 찾아 해당하는 Symbol Map을 얻는다.
        public static Dictionary<string, BasicFigureContainer> GetSymbolFcMapBySymbolNodeCategory(int symbolNodeCatg)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetSymbolFcMapBySymbolNodeCategory(symbolNodeCatg);
        }

        /// <summary>
        /// Inverts the library's SymbolManager, read from the SymbolEditor database's
        /// SymbolAndLibraryPair collection, so that each non-empty main symbol id maps to its view
        /// type. When two view types share one main symbol id, the first in the manager's order is
        /// kept. An empty library id or a missing manager gives an empty map.
        /// </summary>
        public static Dictionary<string, SymbolViewType> GetSymbolIdToViewTypes(string libraryId)
        {
            Dictionary<string, SymbolViewType> retVal = new Dictionary<string, SymbolViewType>();

            if (String.IsNullOrEmpty(libraryId)) { return retVal; }

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            SymbolManager sbm = NetObjGetter.FindDocument<SymbolManager>(dbName, CollectionNames.SymbolAndLibraryPair, libraryId);

            if (sbm == null) { return retVal; }

            foreach (KeyValuePair<SymbolViewType, String> pair in sbm.ViewTypeToMainSymbolId)
            {
                if (String.IsNullOrEmpty(pair.Value)) { continue; }
                if (retVal.ContainsKey(pair.Value)) { continue; }
                retVal.Add(pair.Value, pair.Key);
            }

            return retVal;
        }

        /// <summary>
        /// 라이브러리 Id에 해당하는 통합 VIew가 존재하는지 확인합니다.
        /// </summary>
        /// <param name="libraryId">라이브러리Id</param>
        /// <param name="viewType">확인할 View타입</param>
        /// <returns>존재하면 true</returns>
        public static bool ExistSymbol(string libraryId, SymbolViewType viewType, out SymbolManager sbm)
        {
            // The out manager is set whatever the result, so a caller can get a manager back
            // together with false when the view type has no main symbol.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            sbm = NetObjGetter.FindDocument<SymbolManager>(dbName, CollectionNames.SymbolAndLibraryPair, libraryId);

            if (sbm == null) { return false; }
            if (sbm.IsEmptyMainSymbolId(viewType)) { return false; }
            return true;
        }

        /// <summary>
        /// cache를 쌓아둘 클래스를 반환
        /// </summary>
        /// <param name="libraryIds"></param>
        /// <param name="viewType"></param>
        /// <returns></returns>
        public static CacheSymbolLinkManagers GetCacheSymbolLinkManager(IEnumerable<string> libraryIds,
                                                               SymbolViewType viewType)
        {
            // The same cache as NetObjGetter's: symbols by library, and the revisions of the symbols
            // that actually loaded.
            return NetObjGetter.GetCacheSymbolLinkManager(libraryIds, viewType);
        }

        public static Dictionary<string, DrawingRevision> GetDrawingRevMap(IEnumerable<string> diagramIds)
        {
            // The same read as NetObjGetter's, which keeps the symbols where the symbol editor saves them.
            return NetObjGetter.GetDrawingRevMap(diagramIds);
        }
        #endregion
    }
}
