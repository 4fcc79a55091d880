/*
 * Fetches documents from the server by putting queries into a NetMessage, sending it through
 * MessageSender and turning the returned BSON into typed objects. FindBsonDocuments is the single
 * network path for the generic finders. The many FindDocuments and FindDocument overloads only
 * build an IMongoQuery from ids, a relation id or a category name, pass it there, and then decode
 * each result either with MsgPack (for collections in MsgPackDocumentTypes) or with
 * DocumentAsWritten. The design, diagram, project and cache loaders instead send a prepared load
 * message and sort the returned documents by collection name into dictionaries keyed in advance by
 * manager id, then assign those managers to the object they return. The symbol and drawing helpers
 * unzip stored bytes and import them as a BasicFigureContainer; most readers pick their database
 * from the configured domain plus an app name.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Gui.Symbol;
using CircuitDesignPresentor.IO;
using CommPackage;
using Lemonade;
using ZenbeNex;
using LocalizationPackage;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoRepository;
using NetDataAccess;
using NetDataPkg;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetDataPkg.NewLibData;
using Report = CircuitDesignPackage.Report;

namespace CircuitDesignPresentor.Network
{
    /// <summary>
    /// Reads documents from the server over MessageSender and rebuilds design, project, symbol and
    /// setting objects. Documents in the MsgPack collections are wrapped in an SzDoc and their
    /// Content is unpacked with MsgPack; all others are read in the form they were written (an
    /// SzDoc wrapper is unpacked, a plain document read straight from BSON).
    /// </summary>
    public static partial class NetObjGetter
    {
        /// <summary>
        /// Size in bytes of the working buffer handed to IOHelper.Unzip together with its length: 5
        /// * 1024 = 5120.
        /// </summary>
        private const int BUFF_SIZE = 5 * 1024;
        /// <summary>
        /// Used as a set: only ContainsKey is ever asked, so the int values carry no meaning. A
        /// collection listed here has every document read as an SzDoc whose Content is
        /// MsgPack-unpacked.
        /// </summary>
        private static Dictionary<CollectionNames, int> MsgPackDocumentTypes;

        /// <summary>
        /// The static constructor runs once before any member is used, so every finder sees the
        /// four MsgPack collections already registered.
        /// </summary>
        static NetObjGetter()
        {
            MsgPackDocumentTypes = new Dictionary<CollectionNames, int>();
            MsgPackDocumentTypes.Add(CollectionNames.DesignPin, 0);
            MsgPackDocumentTypes.Add(CollectionNames.DesignSheet, 0);
            MsgPackDocumentTypes.Add(CollectionNames.DesignEntity, 0);
            MsgPackDocumentTypes.Add(CollectionNames.DesignReport, 0);
        }

        /// <summary>
        /// Sends one FIND_DOCS query and returns the raw documents. On a null reply or a negative
        /// Handshake it sets netError and returns an empty list, so callers must check netError to
        /// tell a failed request from a query that matched nothing.
        /// </summary>
        public static List<BsonDocument> FindBsonDocuments(string dbName, CollectionNames collectionName
            , IMongoQuery query, out bool netError, IMongoFields fields = null)    
        {
            netError = false;
            // The check happens before any message is built, so an empty database name never
            // reaches the server.
            if (string.IsNullOrEmpty(dbName)) throw new ArgumentException("Please setting a database name!");
            List<BsonDocument> bsons = new List<BsonDocument>();

            // The message is stamped with the current user from AccessConfigService, as every
            // request in this class is.
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery nq = new NetQuery(Operations.FIND_DOCS, dbName, collectionName.ToString());
            nq.SetMongoQuery(query);
            nq.SetMongoFields(fields);
            nm.Queries.Add(nq);

            MessageSender sender = new MessageSender(nm);
            NetMessage r = sender.Send(true);
            // A null reply and a negative Handshake are treated the same way: both count as a
            // network error.
            if (r == null || r.Handshake < 0)
            {
                netError = true;
                return bsons;
            }

            // The reply can carry several queries, and the documents of all of them are
            // concatenated in reply order.
            foreach (NetQuery n in r.Queries)
            {
                bsons.AddRange(n.BsonDocuments);
            }

            return bsons;
        }

        /// <summary>
        /// Only the first matching document is kept and any others are discarded. Null comes back
        /// both on a network error and on no match, and netError tells the two apart.
        /// </summary>
        public static BsonDocument FindBsonDocument(string dbName, CollectionNames collectionName
            , IMongoQuery query, out bool netError, IMongoFields fields = null)
        {
            var docs = FindBsonDocuments(dbName, collectionName, query, out netError, fields);
            if (netError || docs.Count == 0) return null;
            return docs[0];
        }

        /// <summary>
        /// Core decoding overload: it decodes each document as T and keys the result by IEntity.Id.
        /// When two documents decode to the same Id, the first one wins and later ones are dropped.
        /// Documents that decode to null are skipped, so the dictionary can hold fewer entries than
        /// the server returned.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
            , IMongoQuery query, out bool netError, IMongoFields fields = null)
                where T : class, IEntity
        {
            var dic = new Dictionary<string, T>();

            var docs = FindBsonDocuments(dbName, collectionName, query, out netError, fields);
            if (netError || docs.Count == 0) return dic;

            // The collection decides the decoding once for the whole batch, because every document
            // in one collection is stored the same way.
            bool msgPackDocumentType = MsgPackDocumentTypes.ContainsKey(collectionName);
            foreach (var doc in docs)
            {
                if (msgPackDocumentType)
                {
                    // The BSON is read as the SzDoc wrapper first, and only its Content byte array
                    // is unpacked into T.
                    var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                    if (szDoc != null)
                    {
                        var obj = MsgPackSzrUtil.Unpack<T>(szDoc.Content);
                        if (obj != null)
                            if (!dic.ContainsKey(obj.Id)) dic.Add(obj.Id, obj);
                    }
                }
                else
                {
                    // Documents from collections not listed in MsgPackDocumentTypes go through
                    // DocumentAsWritten, with the same null-skipping and first-Id-wins rule as the
                    // MsgPack branch.
                    var obj = DocumentAsWritten<T>(doc);
                    if (obj != null)
                    {
                        if (!dic.ContainsKey(obj.Id)) dic.Add(obj.Id, obj);
                    }
                }
            }
            return dic;
        }

        /// <summary>
        /// Convenience overload that discards netError, so a caller cannot tell a network failure
        /// from an empty result: both give an empty dictionary.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
            , IMongoQuery query, IMongoFields fields = null)
               where T : class, IEntity
        {
            bool netError = false;
            return FindDocuments<T>(dbName, collectionName, query, out netError, fields);
        }

        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName, out bool netError, MongoDB.Driver.IMongoFields fields = null)
                where T : class, IEntity
        {
            // Query.Null in the legacy driver builders means no filter, so every document in the
            // collection is requested.
            IMongoQuery query = Query.Null;
            return FindDocuments<T>(dbName, collectionName, query, out netError, fields);
        }

        /// <summary>
        /// Reads the whole collection and hides the network error flag.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName, IMongoFields fields = null)
               where T : class, IEntity
        {
            bool netError = false;
            return FindDocuments<T>(dbName, collectionName, out netError, fields);
        }


        /// <summary>
        /// Looks documents up by _id. A null or empty id sequence returns an empty dictionary
        /// without any request and with netError left false.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
           , IEnumerable<string> ids, out bool netError, IMongoFields fields = null)
                where T : class, IEntity
        {
            netError = false;
            if (ids == null || ids.Count() == 0)
                return new Dictionary<string, T>();

            // Each string id becomes a BsonValue through the driver's implicit conversion. For ids
            // "a" and "b" the filter is {_id: {$in: ["a", "b"]}}.
            List<BsonValue> vals = new List<BsonValue>();
            foreach (string str in ids)
            {
                vals.Add(str);
            }

            IMongoQuery query;
            query = Query.In("_id", vals);

            return FindDocuments<T>(dbName, collectionName, query, out netError, fields);
        }

        /// <summary>
        /// Id lookup that discards netError.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
            , IEnumerable<string> ids, IMongoFields fields = null)
               where T : class, IEntity
        {
            bool netError = false;
            return FindDocuments<T>(dbName, collectionName, ids, out netError, fields);
        }

        /// <summary>
        /// Combines an optional _id list with an optional CategoryName match. Each part is used
        /// only when it is given, and with neither part there is no request at all. For example,
        /// with empty ids and category "X" the filter is just {CategoryName: "X"}; with both parts
        /// it is an AND of the two.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
            , IEnumerable<string> ids, string categoryName
            , out bool netError, IMongoFields fields = null)
                where T : class, IEntity
        {

            IMongoQuery queryIds = null;
            if (ids != null && ids.Count() > 0)
            {
                List<BsonValue> vals = new List<BsonValue>();
                foreach (string str in ids)
                {
                    vals.Add(str);
                }
                queryIds = Query.In("_id", vals);
            }

            IMongoQuery queryCn = null;
            if (!string.IsNullOrEmpty(categoryName))
                queryCn = Query.EQ("CategoryName", categoryName);

            IMongoQuery query = null;
            // Both parts present: the document must satisfy both the $in and the equality.
            if (queryIds != null && queryCn != null)
            {
                query = Query.And(queryIds, queryCn);
            }
            else
            {
                // At this point at most one of the two parts is non-null, so the order of these
                // two assignments does not matter.
                if (queryIds != null) query = queryIds;
                if (queryCn != null) query = queryCn;
            }

            // netError must be assigned before the early return, because the out parameter is not
            // yet set on that path.
            netError = false;
            if (query == null)
                return new Dictionary<string, T>();

            return FindDocuments<T>(dbName, collectionName, query, out netError, fields);
        }

        /// <summary>
        /// Ids-plus-category lookup that discards netError.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
           , IEnumerable<string> ids, string categoryName
           , IMongoFields fields = null)
               where T : class, IEntity
        {
            bool netError = false;
            return FindDocuments<T>(dbName, collectionName, ids, categoryName, out netError, fields);

        }

        /// <summary>
        /// Same combining rule as the ids-plus-category overload, but on the RelationId field. An
        /// empty relationId and an empty categoryName give an empty dictionary without any request.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
            , string relationId, string categoryName, out bool netError, MongoDB.Driver.IMongoFields fields = null)
                where T : class, IEntity
        {
            IMongoQuery queryRd = null;
            if (!string.IsNullOrEmpty(relationId))
                queryRd = Query.EQ("RelationId", relationId);

            IMongoQuery queryCn = null;
            if (!string.IsNullOrEmpty(categoryName))
                queryCn = Query.EQ("CategoryName", categoryName);

            IMongoQuery query = null;
            if (queryRd != null && queryCn != null)
            {
                query = Query.And(queryRd, queryCn);
            }
            else
            {
                if (queryRd != null) query = queryRd;
                if (queryCn != null) query = queryCn;
            }

            netError = false;
            if (query == null)
                return new Dictionary<string, T>();

            return FindDocuments<T>(dbName, collectionName, query, out netError, fields);
        }

        /// <summary>
        /// Relation-plus-category lookup that discards netError.
        /// </summary>
        public static Dictionary<string, T> FindDocuments<T>(string dbName, CollectionNames collectionName
           , string relationId, string categoryName, MongoDB.Driver.IMongoFields fields = null)
               where T : class, IEntity
        {
            bool netError = false;
            return FindDocuments<T>(dbName, collectionName, relationId, categoryName, out netError, fields);
        }

        /// <summary>
        /// Single-object reader. T only needs to be a class, because nothing here keys by Id. It
        /// decodes the first match with the same collection-based choice as FindDocuments.
        /// </summary>
        public static T FindDocument<T>(string dbName, CollectionNames collectionName
            , IMongoQuery query, out bool netError, IMongoFields fields = null)
            where T : class
        {
            var doc = FindBsonDocument(dbName, collectionName, query, out netError, fields);
            if (netError || doc == null) return null;

            if (MsgPackDocumentTypes.ContainsKey(collectionName))
            {
                var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                // A document that does not deserialize into an SzDoc yields null rather than an
                // attempt to unpack missing content.
                if (szDoc == null) return null;
                return MsgPackSzrUtil.Unpack<T>(szDoc.Content);
            }
            else
            {
                return DocumentAsWritten<T>(doc);
            }
        }

        public static T FindDocument<T>(string dbName, CollectionNames collectionName
            , IMongoQuery query, IMongoFields fields = null)
               where T : class
        {
            bool netError = false;
            return FindDocument<T>(dbName, collectionName, query, out netError, fields);
        }

        /// <summary>
        /// Looks a document up by _id. An empty or null id returns null immediately, with netError
        /// false and no request.
        /// </summary>
        public static T FindDocument<T>(string dbName, CollectionNames collectionName
            , string id, out bool netError, IMongoFields fields = null)
                where T : class
        {
            netError = false;
            if (string.IsNullOrEmpty(id)) return null;
            
            IMongoQuery query = Query.EQ("_id", id);
            return FindDocument<T>(dbName, collectionName, query, out netError, fields);
        }

        /// <summary>
        /// Id lookup that discards netError.
        /// </summary>
        public static T FindDocument<T>(string dbName, CollectionNames collectionName
            , string id, IMongoFields fields = null)
               where T : class
        {
            bool netError = false;
            return FindDocument<T>(dbName, collectionName, id, out netError, fields);
        }
       
        /// <summary>
        /// Same fetch and decode as FindDocuments, but it shows FrmSymbolProgress while decoding.
        /// The form is created only after the documents have arrived, so it tracks decoding
        /// progress, not the network wait. A network error or an empty result returns before any
        /// form appears.
        /// </summary>
        public static Dictionary<string, T> FindDocumentsWithProgressbar<T>(string dbName
           , CollectionNames collectionName
           , IMongoQuery query
           , string progressbarComment
           , out bool netError, IMongoFields fields = null)
               where T : class, IEntity
        {
            var dic = new Dictionary<string, T>();

            var docs = FindBsonDocuments(dbName, collectionName, query, out netError, fields);
            if (netError || docs.Count == 0) return dic;


            // The form is shown modelessly and the loop runs on the calling thread, which is why
            // the explicit Update calls are needed to repaint it between documents.
            FrmSymbolProgress frmProgress = new FrmSymbolProgress();
            frmProgress.Show();
            frmProgress.pbc.Properties.Minimum = 0;
            // With Minimum 0, Maximum docs.Count and EditValue set to the 1-based counter, the bar
            // is full after the last document.
            frmProgress.pbc.Properties.Maximum = docs.Count;
            frmProgress.pbc.Properties.Step = 1;
            string cntStr = docs.Count.ToString();
            frmProgress.lblProgress.Text = "0" + "/" + cntStr;

            string comment = progressbarComment;
            // A null comment becomes empty, so the status label then shows only the dots.
            if (string.IsNullOrEmpty(comment)) comment = "";
            var commentList = new List<string>();
            // Five status texts ending in one to five dots are cycled through to animate the
            // label.
            commentList.Add(comment + ".");
            commentList.Add(comment + "..");
            commentList.Add(comment + "...");
            commentList.Add(comment + "....");
            commentList.Add(comment + ".....");
            int commentListCnt = commentList.Count;
            int commentListIdx = 0;

            int ii = 0;
            bool msgPackDocumentType = MsgPackDocumentTypes.ContainsKey(collectionName);
            foreach (var doc in docs)
            {
                ii++;
                // The index wraps after the fifth text. With seven documents the status shows ".",
                // "..", "...", "....", ".....", "." and then "..".
                if (commentListIdx >= commentListCnt) commentListIdx = 0;
                frmProgress.lblStatus.Text = commentList[commentListIdx];
                frmProgress.pbc.EditValue = ii;
                // The counter label reads, for example, "3/10" while the third of ten documents is
                // decoded.
                frmProgress.lblProgress.Text = ii + "/" + cntStr;
                frmProgress.Update();

                if (msgPackDocumentType)
                {
                    var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                    if (szDoc != null)
                    {
                        var obj = MsgPackSzrUtil.Unpack<T>(szDoc.Content);
                        if (obj != null)
                            if (!dic.ContainsKey(obj.Id)) dic.Add(obj.Id, obj);
                    }
                }
                else
                {
                    var obj = DocumentAsWritten<T>(doc);
                    if (obj != null)
                    {
                        if (!dic.ContainsKey(obj.Id)) dic.Add(obj.Id, obj);
                    }
                }
                // A second repaint after decoding, so the form stays responsive even when one
                // document takes long.
                frmProgress.Update();
                commentListIdx++;
            }

            // The progress form is closed only after every document has been processed.
            frmProgress.Close();

            return dic;
        }

        /// <summary>
        /// Builds the RelationId and CategoryName filter the same way as the plain overload, then
        /// hands it to the progress-bar reader. With neither value given it returns an empty
        /// dictionary without a request and without showing a form.
        /// </summary>
        public static Dictionary<string, T> FindDocumentsWithProgressbar<T>(string dbName, CollectionNames collectionName
            , string relationId, string categoryName, string progressbarComment
            , out bool netError, MongoDB.Driver.IMongoFields fields = null)
              where T : class, IEntity
        {
            IMongoQuery queryRd = null;
            if (!string.IsNullOrEmpty(relationId))
                queryRd = Query.EQ("RelationId", relationId);

            IMongoQuery queryCn = null;
            if (!string.IsNullOrEmpty(categoryName))
                queryCn = Query.EQ("CategoryName", categoryName);

            IMongoQuery query = null;
            if (queryRd != null && queryCn != null)
            {
                query = Query.And(queryRd, queryCn);
            }
            else
            {
                if (queryRd != null) query = queryRd;
                if (queryCn != null) query = queryCn;
            }

            netError = false;
            if (query == null)
                return new Dictionary<string, T>();

            return FindDocumentsWithProgressbar<T>(dbName, collectionName, query, progressbarComment, out netError, fields);
        }

        /// <summary>
        /// Progress-bar overload that discards netError.
        /// </summary>
        public static Dictionary<string, T> FindDocumentsWithProgressbar<T>(string dbName
            , CollectionNames collectionName, string relationId, string categoryName, string progressbarComment
            , MongoDB.Driver.IMongoFields fields = null)
              where T : class, IEntity
        {
            bool netError = false;
            return FindDocumentsWithProgressbar<T>(dbName, collectionName, relationId, categoryName, progressbarComment, out netError, fields);
        }

        /// <summary>
        /// Looks up the drawing SzDoc with id drawingId in the app's database and rebuilds its
        /// geometry from the stored bytes. A missing document gives null.
        /// </summary>
        public static ZenbeNex.BasicFigureContainer FindFigureContainer(CircuitDesignPackage.Document.IApp app
            , string drawingId, string appId)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            // Drawing is not among the MsgPack collections, so this SzDoc comes back through
            // DocumentAsWritten.
            NetDataPkg.SzDoc doc = FindDocument<NetDataPkg.SzDoc>(dbName, CollectionNames.Drawing, drawingId);
            if (doc == null) return null;

            return FindFigureContainerFromBinary(app, doc.Content);
        }

        /// <summary>
        /// Decodes zipped geometry bytes. It first tries the GeomFileImporter format and, when that
        /// yields nothing, unzips again and MsgPack-unpacks the stream with the geometry container
        /// serializer. Failures are reported through app.AppendOutputTxt and give null.
        /// </summary>
        public static ZenbeNex.BasicFigureContainer FindFigureContainerFromBinary(CircuitDesignPackage.Document.IApp app
            , byte[] content)
        {
            if (content == null) return null;

            ZenbeNex.BasicFigureContainer bfc1 = FindFigureContainerFromBinaryCustomFormat(app, content);
            // A non-null result from the first format ends the method, so the MsgPack path runs
            // only as a fallback.
            if (bfc1 != null) return bfc1;


            byte[] buffer = new byte[BUFF_SIZE];
            // Unzip takes the content and the buffer by ref. A null stream means decompression
            // failed; the failure is written to the app output and null is returned.
            MemoryStream mem = CircuitDesignPresentor.IO.IOHelper.Unzip(app, ref content, ref buffer, BUFF_SIZE);
            if (mem == null) { app.AppendOutputTxt(MenuStrings.ERRORMESSAGE_UNZIP_FAIL); return null; }

            // The stream is rewound so Unpack starts reading from the first decompressed byte.
            mem.Position = 0;

            ZenbeNex.BasicFigureContainer bfc = null;
            var szrBFC = MsgPackSzrUtil.GetGeomContainerSzr();
            // Every exception type ends up in one of these handlers, each of which writes the
            // message plus the open-failure text. bfc then stays null, so the caller only ever
            // sees null, never an exception from unpacking.
            try
            {
                bfc = szrBFC.Unpack(mem);
            }
            catch (ArgumentException ae)
            {
                app.AppendOutputTxt("[Error : " + ae.Message + "]");
                app.AppendOutputTxt(MenuStrings.ERRORMESSAGE_OPEN_FAIL);
            }
            catch (System.Runtime.Serialization.SerializationException se)
            {
                app.AppendOutputTxt("[Error : " + se.Message + "]");
                app.AppendOutputTxt(MenuStrings.ERRORMESSAGE_OPEN_FAIL);
            }
            catch (Exception ex)
            {
                app.AppendOutputTxt("[Error : " + ex.Message + "]");
                app.AppendOutputTxt(MenuStrings.ERRORMESSAGE_OPEN_FAIL);
            }

            // Because no handler rethrows, the stream is closed on both the success and the
            // failure path.
            mem.Close();
            mem = null;
            return bfc;
        }

        /// <summary>
        /// Unzips the content and feeds the raw bytes to GeomFileImporter. An unzip failure is
        /// reported and gives null; exceptions thrown by the importer are not caught here and reach
        /// the caller.
        /// </summary>
        private static ZenbeNex.BasicFigureContainer FindFigureContainerFromBinaryCustomFormat(CircuitDesignPackage.Document.IApp app
            , byte[] content)
        {
            if (content == null) return null;

            byte[] buffer = new byte[BUFF_SIZE];
            MemoryStream mem = IOHelper.Unzip(app, ref content, ref buffer, BUFF_SIZE);
            if (mem == null) { app.AppendOutputTxt(MenuStrings.ERRORMESSAGE_UNZIP_FAIL); return null; }

            // ToArray copies the whole stream regardless of its Position, so no rewind is needed
            // here.
            byte[] buff = mem.ToArray();
            GeomFileImporter gfi = new GeomFileImporter(buff);
            ZenbeNex.BasicFigureContainer bfc = gfi.ToBFC();
            return bfc;
        }

        /// <summary>
        /// Only _id is projected, so the decoded objects matter only for their keys. The result is
        /// the distinct image ids of the SymbolImage collection, and netError reports a failed
        /// request.
        /// </summary>
        public static List<string> FindSzImageFileIds(string appId, out bool netError)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);

            var ids = FindDocuments<SzImageFile>(dbName, CollectionNames.SymbolImage, Query.Null, out netError, MongoDB.Driver.Builders.Fields.Include("_id"));
            return new List<string>(ids.Keys);
        }

        /// <summary>
        /// Id-list lookup of image file records in the given collection; network errors are hidden.
        /// </summary>
        public static Dictionary<string, SzImageFile> FindSzImageFiles(string dbName
            , CollectionNames collectionName, IEnumerable<string> ids)
        {
            Dictionary<string, SzImageFile> imgFiles = FindDocuments<SzImageFile>(dbName, collectionName, ids);
            return imgFiles;
        }

        /// <summary>
        /// Single image record by id in the given collection, or null.
        /// </summary>
        public static SzImageFile FindSzImageFile(string dbName, CollectionNames collectionName, string id)
        {
            var imgFile = FindDocument<SzImageFile>(dbName, collectionName, id);
            return imgFile;
        }

        /// <summary>
        /// Resolves the app's database and reads the record from the SymbolImage collection.
        /// </summary>
        public static SzImageFile FindSzImageFile(string id, string appId)
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            return FindSzImageFile(dbName, CollectionNames.SymbolImage, id);
        }

        /// <summary>
        /// Converts each stored image record to an Image. Records whose bytes do not convert are
        /// left out, so the result can have fewer keys than the requested ids.
        /// </summary>
        public static Dictionary<string, Image> FindImageFiles(string dbName, CollectionNames collectionName, IEnumerable<string> ids)
        {
            Dictionary<string, SzImageFile> imgFiles = FindDocuments<SzImageFile>(dbName, collectionName, ids);

            Dictionary<string, Image> imgs = new Dictionary<string, Image>();
            foreach (var imgFile in imgFiles)
            {
                var byteArray = imgFile.Value.Content;
                var img = Lemonade.ImageUtil.ByteArrayToImage(byteArray);
                if (img == null)
                {
                    continue;
                }

                imgs.Add(imgFile.Key, img);
            }

            return imgs;
        }

        /// <summary>
        /// Null when the record is missing or its bytes do not convert to an Image.
        /// </summary>
        public static Image FindImageFile(string dbName, CollectionNames collectionName, string id)
        {
            var imgFile = FindDocument<SzImageFile>(dbName, collectionName, id);
            if (imgFile == null) return null;
            var img = Lemonade.ImageUtil.ByteArrayToImage(imgFile.Content);
            return img;
        }

        /// <summary>
        /// Same conversion for a record in the app's SymbolImage collection.
        /// </summary>
        public static Image FindImageFile(string id, string appId)
        {
            var imgFile = FindSzImageFile(id, appId);
            if (imgFile == null) return null;
            var img = Lemonade.ImageUtil.ByteArrayToImage(imgFile.Content);
            return img;
        }

        /// <summary>
        /// Sends an NMCDiagramLoad message without a lock request and without geometry, then builds
        /// the Design from the reply. A network failure gives null.
        /// </summary>
        public static Design GetDesign(CircuitDesignPackage.Document.DesignDB ddb)
        {
            NMCDiagramLoad nmc = new NMCDiagramLoad(ddb, false, false);
            NetMessage nm = nmc.Create();

            MessageSender sender = new MessageSender(nm);
            NetMessage r = sender.Send(true);
            if (r == null || r.Handshake < 0)
                return null;

            var dgm = NetObjGetter.GetDesign(ddb, r);
            return dgm;
        }

        /// <summary>
        /// Assembles a Design from an already received reply. The five manager ids are keyed in
        /// advance, and only an EntityManager document whose Id matches one of them is unpacked
        /// into its slot; a slot with no matching document stays null. The five ids must be
        /// distinct, since Dictionary.Add throws ArgumentException on a duplicate key.
        /// </summary>
        public static Design GetDesign(CircuitDesignPackage.Document.DesignDB ddb, NetMessage nm)
        {
            CircuitDesignPackage.Document.Design dgn = new CircuitDesignPackage.Document.Design(ddb);
            Dictionary<string, EntityManager> emgrs = new Dictionary<string, EntityManager>();

            emgrs.Add(ddb.EntityMgrId, null);
            emgrs.Add(ddb.EntityConnMgrId, null);
            emgrs.Add(ddb.SchematicConnMgrId, null);
            emgrs.Add(ddb.DesignUsageMgrId, null);
            emgrs.Add(ddb.UnitRequestMgrId, null);

            foreach (NetQuery nq in nm.Queries)
            {
                foreach (var doc in nq.BsonDocuments)
                {
                    // NetQuery keeps its collection as a string, so it is compared with the enum
                    // name. Each document is checked against every branch, and one document can
                    // match only the branch of its query's collection.
                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.EntityManager.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        if (emgrs.ContainsKey(szDoc.Id))
                        {
                            EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                            emgrs[szDoc.Id] = em;
                        }
                    }

                    // Project documents here are sheets. If the reply carries several, each
                    // overwrites dgn.Sheet and the last one wins.
                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.Project.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        CircuitSheet sheet = MsgPackSzrUtil.Unpack<CircuitSheet>(szDoc.Content);
                        dgn.Sheet = sheet;
                    }

                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.Report.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;

                        // The report's CategoryName decides which report manager it fills.
                        // SetLinkIds then ties that manager to the matching id on ddb and to ddb
                        // itself.
                        if (szDoc.CategoryName == Report.ReportType.Wire.ToString())
                        {
                            dgn.WireListMgr = MsgPackSzrUtil.Unpack<Report.ReportManager>(szDoc.Content);
                            dgn.WireListMgr.SetLinkIds(ddb.WireListMgrId, ddb);
                        }

                        if (szDoc.CategoryName == Report.ReportType.Connector.ToString())
                        {
                            dgn.ConnectorListMgr = MsgPackSzrUtil.Unpack<Report.ReportManager>(szDoc.Content);
                            dgn.ConnectorListMgr.SetLinkIds(ddb.ConnectorListMgrId, ddb);
                        }

                        if (szDoc.CategoryName == Report.ReportType.Option.ToString())
                        {
                            dgn.OptionListMgr = MsgPackSzrUtil.Unpack<Report.ReportManager>(szDoc.Content);
                            dgn.OptionListMgr.SetLinkIds(ddb.OptionListMgrId, ddb);
                        }

                        if (szDoc.CategoryName == Report.ReportType.Partnumber.ToString())
                        {
                            dgn.PartnumberListMgr = MsgPackSzrUtil.Unpack<Report.ReportManager>(szDoc.Content);
                            dgn.PartnumberListMgr.SetLinkIds(ddb.PartnumberListMgrId, ddb);
                        }

                        // Figure reports are stored as zipped JSON rather than MsgPack. The output
                        // buffer is sized to the compressed length, and the unzipped bytes are
                        // deserialized as a ReportFigureManager.
                        if (szDoc.CategoryName == Report.ReportType.Figure.ToString())
                        {
                            int byteCnt = szDoc.Content.Length;
                            byte[] buff1 = new byte[byteCnt];
                            byte[] content = szDoc.Content;

                            var rst = IOHelper.UnzipByte(ref content, ref buff1, byteCnt);
                            dgn.SymbolListMgr = IOHelper.DszJsonFromBytes<Report.ReportFigureManager>(null, ref rst, null);
                            dgn.SymbolListMgr.SetLinkIds(ddb.SymbolListMgrId, ddb);
                        }
                    }
                }
            }

            // These indexer lookups cannot miss, because every key was added above; the values are
            // whatever the reply filled in, possibly null.
            dgn.EntityMgr = emgrs[ddb.EntityMgrId];
            dgn.EntityConnMgr = emgrs[ddb.EntityConnMgrId];
            dgn.SchematicConnMgr = emgrs[ddb.SchematicConnMgrId];
            dgn.UsageMgr = emgrs[ddb.DesignUsageMgrId];
            dgn.UnitRequestMgr = emgrs[ddb.UnitRequestMgrId];

            return dgn;
        }

        /// <summary>
        /// Like GetDesign but with the lock and geometry flags passed to NMCDiagramLoad. The
        /// geometry stays as packed bytes on the returned FileDiagramMem. On a network failure both
        /// the result and dgn are null.
        /// </summary>
        public static FileDiagramMem GetDiagramMem(CircuitDesignPackage.Document.DesignDB ddb, bool requestLock, bool loadGeometry, out Design dgn)
        {
            dgn = null;

            NMCDiagramLoad nmc = new NMCDiagramLoad(ddb, requestLock, loadGeometry);
            NetMessage nm = nmc.Create();

            MessageSender sender = new MessageSender(nm);
            NetMessage r = sender.Send(true);
            if (r == null || r.Handshake < 0)
                return null;

            byte[] geomItems = null;
            
            // Drawing documents are scanned only when geometry was requested, and the last one in
            // the reply wins. Without it PackedGeometry stays null.
            if (loadGeometry)
            {
                foreach (NetQuery nq in r.Queries)
                {
                    foreach (var doc in nq.BsonDocuments)
                    {
                        if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.Drawing.ToString()))
                        {
                            var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                            if (szDoc == null) continue;
                            geomItems = szDoc.Content;
                        }
                    }
                }
            }
            
            // The same reply is reused to build the Design, so the managers, sheet and reports
            // come from this single round trip.
            dgn = GetDesign(ddb, r);
            FileDiagramMem fdm = new FileDiagramMem(dgn, ddb) { PackedGeometry = geomItems};
            return fdm;
        }

        /// <summary>
        /// Batch version of the design assembly. First every design gets empty slots for its
        /// managers, sheet and geometry; then reply documents are matched by Id into those slots;
        /// then each design collects its own. Report documents are not read here. The four required
        /// manager ids and the sheet ids must be unique across all designs, because they are added
        /// with Add.
        /// </summary>
        private static Dictionary<string, FileDiagramMem> GetDiagramMems(IEnumerable<DesignDB> ddbs, NetMessage nm)
        {
            var dgns = new Dictionary<string, Design>();
            var fdms = new Dictionary<string, FileDiagramMem>();
            Dictionary<string, CircuitDesignPackage.Document.EntityManager> emgrs = new Dictionary<string, CircuitDesignPackage.Document.EntityManager>();
            Dictionary<string, CircuitSheet> sheets = new Dictionary<string, CircuitSheet>();
            Dictionary<string, byte[]> geometries = new Dictionary<string, byte[]>();

            foreach (DesignDB ddb in ddbs)
            {
                emgrs.Add(ddb.EntityMgrId, null);
                emgrs.Add(ddb.EntityConnMgrId, null);
                emgrs.Add(ddb.SchematicConnMgrId, null);
                emgrs.Add(ddb.DesignUsageMgrId, null);

                sheets.Add(ddb.SheetInfoId, null);

                geometries.Add(ddb.Id, null);

                dgns.Add(ddb.Id, new Design(ddb));
                // UnitRequestMgrId is optional and may be shared between designs, so it is added
                // only when present and not yet keyed.
                if( !string.IsNullOrEmpty(ddb.UnitRequestMgrId) && !emgrs.ContainsKey(ddb.UnitRequestMgrId))
                    emgrs.Add(ddb.UnitRequestMgrId, null);
            }

            foreach (NetQuery nq in nm.Queries)
            {
                foreach (var doc in nq.BsonDocuments)
                {
                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.EntityManager.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        // Documents whose Id has no slot are ignored, so a manager belonging to
                        // nothing in ddbs cannot attach to any design.
                        if (emgrs.ContainsKey(szDoc.Id))
                        {
                            EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                            emgrs[szDoc.Id] = em;
                        }
                    }

                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.Project.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        if (sheets.ContainsKey(szDoc.Id))
                        {
                            CircuitSheet sheet = MsgPackSzrUtil.Unpack<CircuitSheet>(szDoc.Content);
                            sheets[szDoc.Id] = sheet;
                        }
                    }

                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.Drawing.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        // Geometry is keyed by design Id, which matches the Drawing read issued
                        // with ddb.Id in the public GetDiagramMems.
                        if (geometries.ContainsKey(szDoc.Id))
                        {
                            geometries[szDoc.Id] = szDoc.Content;
                        }
                    }
                }
            }

            // ddbs is enumerated a second time and must yield the same designs as the first pass,
            // otherwise the dgns and geometries lookups throw KeyNotFoundException.
            foreach (DesignDB ddb in ddbs)
            {
                var dgn = dgns[ddb.Id];
                dgn.EntityMgr = emgrs[ddb.EntityMgrId];
                dgn.EntityConnMgr = emgrs[ddb.EntityConnMgrId];
                dgn.SchematicConnMgr = emgrs[ddb.SchematicConnMgrId];
                dgn.UsageMgr = emgrs[ddb.DesignUsageMgrId];
                dgn.Sheet = sheets[ddb.SheetInfoId];
                // A design without a unit request manager id keeps whatever UnitRequestMgr its
                // constructor gave it.
                if( !string.IsNullOrEmpty(ddb.UnitRequestMgrId) && emgrs.ContainsKey(ddb.UnitRequestMgrId))
                        dgn.UnitRequestMgr = emgrs[ddb.UnitRequestMgrId];

                // PackedGeometry is null for designs whose Drawing was not requested or not
                // returned.
                FileDiagramMem fdm = new FileDiagramMem(dgn, ddb) { PackedGeometry = geometries[ddb.Id] };
                fdms.Add(ddb.Id, fdm);
            }

            return fdms;
        }

        /// <summary>
        /// loads serves as a set of categories, since only ContainsKey is used. For each design one
        /// read per requested category is added to a single message, all against the ActiveModule
        /// database. Null comes back when NetObjBool.ProperMsg rejects the reply.
        /// </summary>
        public static Dictionary<string, FileDiagramMem> GetDiagramMems(IEnumerable<DesignDB> ddbs, 
            Dictionary<DocumentCategory, int> loads)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain
                , AccessConfigService.AccessConfiguration.ActiveModule);

            foreach (DesignDB ddb in ddbs)
            {
                // For example, loads holding Entity and Sheet adds two reads per design: the
                // EntityManager document with id EntityMgrId and the Project document with id
                // SheetInfoId.
                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.Entity))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.EntityManager, ddb.EntityMgrId);

                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.EntityConnectivity))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.EntityManager, ddb.EntityConnMgrId);

                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.SchematicConnectivity))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.EntityManager, ddb.SchematicConnMgrId);

                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.DesignUsage))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.EntityManager, ddb.DesignUsageMgrId);

                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.UnitRequest))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.EntityManager, ddb.UnitRequestMgrId);


                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.Sheet))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.Project, ddb.SheetInfoId);

                // The Drawing read uses the design's own Id, which is the key GetDiagramMems later
                // uses to match the geometry.
                if (loads.ContainsKey(CircuitDesignPackage.Document.DocumentCategory.Geometry))
                    NetObjAdder.AddReadDoc(nm, dbName, NetDataPkg.CollectionNames.Drawing, ddb.Id);
            }

            MessageSender sender = new MessageSender(nm);
            var r = sender.Send(true);
            if (!NetObjBool.ProperMsg(r)) return null;

            // Slots for categories that were not requested stay null on the resulting designs.
            var fdms = GetDiagramMems(ddbs, r);

            return fdms;
        }

        /// <summary>
        /// Two round trips: the main EntityManager is fetched first because NMCProjectLoad is built
        /// from it, then the project load message is sent. If that manager is missing or either
        /// request fails, null is returned. The setting and user constraint are read afterwards
        /// only when their flags are set.
        /// </summary>
        public static FileProjectMem GetProjectMem(CircuitDesignPackage.Document.ProjectDB project
            , string originalProjectId, bool loadSetting = false, bool loadUserConstraint = false)
        {
            var tag = AccessConfigService.AccessConfiguration.ActiveModule;

            Apps apps = Apps.WiringSystem;
            // Parsed case-insensitively from the ActiveModule name; apps later picks which default
            // project setting is used.
            Enum.TryParse<Apps>(tag, true, out apps);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);
            EntityManager emgr = FindDocument<EntityManager>(dbName, NetDataPkg.CollectionNames.EntityManager, project.EntityMgrId);
            if (emgr == null) return null;

            FileProjectMem fpm = new FileProjectMem(project, originalProjectId) {Tag = tag};
            NMCProjectLoad nmc = new NMCProjectLoad(project, emgr);
            NetMessage nm = nmc.Create();

            MessageSender sender = new MessageSender(nm);
            NetMessage r = sender.Send(true);
            if (r == null || r.Handshake < 0)
                return null;

            Dictionary<string, CircuitDesignPackage.Document.EntityManager> emgrs = new Dictionary<string, CircuitDesignPackage.Document.EntityManager>();
            emgrs.Add(project.ShareConnMgrId, null);
            emgrs.Add(project.OptionMgrId, null);
            emgrs.Add(project.HarnessCodeMgrId, null);
            // The folder slot is pre-filled with an empty manager carrying that id, so FolderMgr
            // is non-null even when no folder document comes back; the other three slots can end
            // up null.
            emgrs.Add(project.FolderMgrId, new CircuitDesignPackage.Document.EntityManager() { Id = project.FolderMgrId });

            // Pin managers from every PinMgr document are gathered into this one new EntityManager
            // and become PinNumberMgr.
            EntityManager pinMgr = new EntityManager();
            foreach (NetQuery nq in r.Queries)
            {
                foreach (var doc in nq.BsonDocuments)
                {
                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.EntityManager.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;

                        if (emgrs.ContainsKey(szDoc.Id))
                        {
                            EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                            emgrs[szDoc.Id] = em;
                        }

                        // One EntityManager document can both fill a manager slot and be the
                        // object-creation manager when the ids match.
                        if (project.ObjectCreationMgrId.Equals(szDoc.Id))
                        {
                            ObjectCreationManager ocm = MsgPackSzrUtil.Unpack<ObjectCreationManager>(szDoc.Content);
                            fpm.ObjCreationMgr = ocm;
                        }

                    }
                    // Every Project document in this reply is a BuildListDB, appended in reply
                    // order.
                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.Project.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        BuildListDB sheet = MsgPackSzrUtil.Unpack<BuildListDB>(szDoc.Content);
                        fpm.BuildLists.Add(sheet);
                    }

                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.PinMgr.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        PinManager pm = MsgPackSzrUtil.Unpack<PinManager>(szDoc.Content);
                        pinMgr.Add(pm);
                    }
                }
            }

            fpm.ShareConnMgr = emgrs[project.ShareConnMgrId];
            fpm.OptionMgr = emgrs[project.OptionMgrId];
            fpm.HarnessMgr = emgrs[project.HarnessCodeMgrId];
            fpm.FolderMgr = emgrs[project.FolderMgrId];
            fpm.EntityMgr = emgr;
            fpm.PinNumberMgr = pinMgr;
            bool exist = true;
            if(loadSetting)
            {
                // The setting is read without saving a project copy (addIfNotExist false), but a
                // missing default may still be written back (addDefaultIfNotExist true).
                fpm.Setting = GetProjectSetting(project.Id, out exist, false, apps.ToString(), true);
            }

            if(loadUserConstraint)
            {
                // Reading the user constraint creates it on the server when it is missing.
                fpm.UserCst = GetUserConstraint(project.Id, out exist, true);
            }

            // The hierarchy is added last because it appends nodes to the FolderMgr set just
            // above.
            AddProjectHierarchy(fpm, project.Id);

            return fpm;
        }

        /// <summary>
        /// Adds tree nodes for the project only in the DataManagement module and only when
        /// FolderMgr exists. It reads the "MfgTree" tree and, if the project is one of its nodes,
        /// adds a root node at level 0 named after the project's MetaData, followed by the child
        /// nodes from FindTreeNodes.ChildNodes. Any failure returns silently and leaves FolderMgr
        /// unchanged.
        /// </summary>
        private static void AddProjectHierarchy(FileProjectMem fpm, string projectId)
        {
            if (fpm.FolderMgr == null) return;
            var tag = AccessConfigService.AccessConfiguration.ActiveModule;
            if (!tag.Equals(CommPackage.Apps.DataManagement.ToString())) return;

            bool netError = false;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, tag);
            CVTreeStructure tsp = FindDocument<CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "MfgTree", out netError);
            if (netError || tsp == null) return;

            if (!tsp.Nodes.ContainsKey(projectId)) return;
            fpm.FolderMgr.Add(new CVTreeNode { Id = projectId, Name = fpm.MetaData.Name, Level = 0 });

            var lst = CircuitDesignPackage.FindTreeNodes.ChildNodes(tsp, projectId);
            foreach (var tn in lst)
            {
                fpm.FolderMgr.Add(tn);
            }
        }

        /// <summary>
        /// Loads the project's EntityMgr and ShareConnMgr plus its ObjectCreationManager in one
        /// round trip, then clears each ShareConn's UnusedSchemCountPerDesignMap so those
        /// per-design counts start empty in the cache. A network failure gives null.
        /// </summary>
        public static CacheProjectManager GetCacheProjectManager(CircuitDesignPackage.Document.IProject project)
        {
            ProjectDB pdb = project.PDB;
            NMCProjectCacheMgrsLoad nmc = new NMCProjectCacheMgrsLoad(pdb);
            NetMessage nm = nmc.Create();

            MessageSender sender = new MessageSender(nm);
            NetMessage r = sender.Send(true);
            if (r == null || r.Handshake < 0)
                return null;

            CacheProjectManager cpm = new CacheProjectManager();
            Dictionary<string, CircuitDesignPackage.Document.EntityManager> emgrs = new Dictionary<string, CircuitDesignPackage.Document.EntityManager>();

            emgrs.Add(pdb.EntityMgrId, null);
            emgrs.Add(pdb.ShareConnMgrId, null);

            foreach (NetQuery nq in r.Queries)
            {
                foreach (var doc in nq.BsonDocuments)
                {
                    if (nq.CollectionName.Equals(NetDataPkg.CollectionNames.EntityManager.ToString()))
                    {
                        var szDoc = BsonSerializer.Deserialize<SzDoc>(doc);
                        if (szDoc == null) continue;
                        if (emgrs.ContainsKey(szDoc.Id))
                        {
                            EntityManager em = MsgPackSzrUtil.Unpack<EntityManager>(szDoc.Content);
                            emgrs[szDoc.Id] = em;
                        }

                        // The creation manager is matched by id independently of the slots, as in
                        // GetProjectMem.
                        if (pdb.ObjectCreationMgrId.Equals(szDoc.Id))
                        {
                            ObjectCreationManager ocm = MsgPackSzrUtil.Unpack<ObjectCreationManager>(szDoc.Content);
                            cpm.ObjectCreationMgr = ocm;
                        }
                    }
                }
            }

            cpm.EntityMgr = emgrs[pdb.EntityMgrId];
            cpm.ShareConnMgr = emgrs[pdb.ShareConnMgrId];

            // Entities that are not ShareConn are skipped by the as-cast.
            foreach (var v in cpm.ShareConnMgr.Entities.Values)
            {
                var conn = v as ShareConn;
                if (conn != null) conn.UnusedSchemCountPerDesignMap.Clear();
            }

            return cpm;
        }

        /// <summary>
        /// Asks the server for its time with a query tagged "ServerTime" and returns the reply's
        /// Time string, or an empty string on failure.
        /// </summary>
        public static string GetServerTime()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            NetQuery nq = new NetQuery() {Tag = "ServerTime"};
            nm.Queries.Add(nq);

            MessageSender sender = new MessageSender(nm);
            NetMessage r = sender.Send(true);
            if (r == null || r.Handshake < 0)
                return "";

            return r.Time;
        }

        /// <summary>
        /// Proposes a name not yet used for a new object of the given main and sub type. Only the
        /// Logic and Mfg apps are handled; any other appId gets an empty string. The stored
        /// ObjectCreationManager and the project's in-memory one are both consulted, and without a
        /// parentName the shared entity names from database and memory are consulted as well. A
        /// missing stored manager gives an empty string.
        /// </summary>
        public static string GetObjectName(CircuitDesignPackage.Document.ICircuitDesign design
            , string creationMgrId, int mainType, int subType, string parentName, string appId)
        {
            string result = "";
            if (appId != CommPackage.Apps.Logic.ToString()
                && appId != CommPackage.Apps.Mfg.ToString()) return result;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            ObjectCreationManager objMgr = FindDocument<ObjectCreationManager>(dbName, CollectionNames.EntityManager, creationMgrId);
            if (objMgr == null) return result;

            ObjectCreationInfo info = objMgr.CreationInfo(mainType, subType);
            ObjectCreationInfo infoConn = design.Project.ObjectCreationMgrFromMemory.CreationInfo(mainType, subType);
            var map = new Dictionary<int, List<string>>();

            var emDb = design.Project.ShareEntityMgrFromDB;
            var emMe = design.Project.ShareEntityMgrFromMemory;

            // Shared entity names are grouped by Type, each name listed once, first from the
            // database manager and then from memory.
            foreach (var ent in emDb.Entities)
            {
                var pack = ent.Value as EntityPack;
                int type = pack.Type;
                if (!map.ContainsKey(type)) map.Add(type, new List<string>());
                if (!map[type].Contains(pack.Name))
                {
                    map[type].Add(pack.Name);
                }
            }

            foreach (var ent in emMe.Entities)
            {
                var pack = ent.Value as EntityPack;
                int type = pack.Type;
                if (!map.ContainsKey(type)) map.Add(type, new List<string>());
                if (!map[type].Contains(pack.Name))
                {
                    map[type].Add(pack.Name);
                }
            }


            int idx = 0;
            // With a parent name the suffix counts up from 1 until neither creation map knows the
            // name. For example, with J1 and J2 taken, parentName "J" gives "J3". Shared entity
            // names are not checked in this branch.
            if (!string.IsNullOrEmpty(parentName))
            {
                do
                {
                    idx++;
                    result = parentName + idx;
                }
                while (infoConn.NameToEntityInfoMap.ContainsKey(result) || info.NameToEntityInfoMap.ContainsKey(result));
            }
            else
            {
                // Without a parent name the creation info's PrefixName is used, and shared entity
                // names of mainType are checked as well. For example, prefix "W" with W1 in a
                // creation map and W2 among shared names gives "W3".
                do
                {
                    idx++;
                    result = info.PrefixName + idx;
                }
                while (infoConn.NameToEntityInfoMap.ContainsKey(result) || info.NameToEntityInfoMap.ContainsKey(result) ||
                       (map.ContainsKey(mainType) && map[mainType].Contains(result)));
            }

            return result;
        }

        /// <summary>
        /// Null on a network error. When nothing is stored for projectId, a new OpenDiagramList for
        /// it is returned instead of null.
        /// </summary>
        public static NetDataPkg.OpenDiagramList GetOpenDiagramList(string projectId, string appId)
        {
            bool netError = false;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            var dgmList = FindDocument<OpenDiagramList>(dbName, CollectionNames.OpenDiagramList, projectId, out netError);
            if (netError) return null;

            if (dgmList == null) dgmList = new OpenDiagramList(projectId);
            return dgmList;
        }

        /// <summary>
        /// Stored lists come first, then a new OpenDiagramList for each requested project id with
        /// no stored document, in the order of projectIds. Null on a network error; an empty
        /// projectIds sequence gives an empty list without a request.
        /// </summary>
        public static List<OpenDiagramList> GetOpenDiagramLists(IEnumerable<string> projectIds, string appId)
        {
            bool netError = false;
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            var dgmLists = FindDocuments<OpenDiagramList>(dbName, CollectionNames.OpenDiagramList, projectIds, out netError);
            if (netError) return null;

            var lst = new List<OpenDiagramList>(dgmLists.Values);

            foreach (var v in projectIds)
            {
                if (dgmLists.ContainsKey(v)) continue;
                lst.Add( new OpenDiagramList(v));
            }

            return lst;
        }

        /// <summary>
        /// Reads every user in the "auth" database and returns each distinct Domain once. The int
        /// dictionary serves only as a set.
        /// </summary>
        public static List<string> GetDomainNames()
        {
            var szUsers = FindDocuments<SzUser>("auth", CollectionNames.SzUser);
            Dictionary<string, int> dic = new Dictionary<string, int>();
            foreach (var user in szUsers)
            {
                if (dic.ContainsKey(user.Value.Domain)) continue;
                dic.Add(user.Value.Domain, 0);
            }
            return new List<string>(dic.Keys);
        }

        /// <summary>
        /// Users of the "auth" database whose Domain equals the given value; network errors give an
        /// empty list.
        /// </summary>
        public static List<SzUser> GetSzUsers(string domain)
        {
            IMongoQuery qry = Query.EQ("Domain", domain);
            var szUsers = FindDocuments<SzUser>("auth", CollectionNames.SzUser, qry);
            List<SzUser> lst = new List<SzUser>(szUsers.Values);
            return lst;
        }

        /// <summary>
        /// All users of the "auth" database.
        /// </summary>
        public static List<SzUser> GetSzUsers()
        {
            var szUsers = FindDocuments<SzUser>("auth", CollectionNames.SzUser);
            List<SzUser> lst = new List<SzUser>(szUsers.Values);
            return lst;
        }

        /// <summary>
        /// First usage record matching both UserId and Date in the Common database, or null.
        /// </summary>
        public static SzUserStatistics GetSzUserStatistics(string userId, string date)
        {
            IMongoQuery qry = Query.And(Query.EQ("UserId", userId), Query.EQ("Date", date));
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Common.ToString());
            var sus = FindDocument<SzUserStatistics>(dbName,CollectionNames.SzUsage, qry);
            return sus;
        }

        /// <summary>
        /// Reads the project's constraint from the Common database. When none exists it builds a
        /// new one with Id projectId, sets exist to false and, if addIfNotExist, saves it to the
        /// server. Null is returned on a read error or when the save gets no reply. An empty
        /// projectId skips both the read and the save, but still returns a new object.
        /// </summary>
        public static CircuitDesignPackage.Setting.UserConstraint GetUserConstraint(string projectId, out bool exist, bool addIfNotExist = true)
        {
            exist = true;
            CircuitDesignPackage.Setting.UserConstraint cst = null;
            bool netError = false;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Common.ToString());
            if (!string.IsNullOrEmpty(projectId))
                cst = FindDocument<CircuitDesignPackage.Setting.UserConstraint>(dbName, CollectionNames.UserConstraint, projectId, out netError);
            if (netError) return null;

            if (cst == null)
            {
                exist = false;
                cst = new CircuitDesignPackage.Setting.UserConstraint() {Id = projectId};
            }

            if (!string.IsNullOrEmpty(projectId) && !exist && addIfNotExist)
            {
                NetMessage toServer = new NetMessage(AccessConfigService.AccessConfiguration.User);
                // Saved as an SzDoc with category "UserConstraint" and id projectId, so the next
                // read finds it.
                NetObjAdder.AddSaveSzDoc(toServer, dbName, CollectionNames.UserConstraint, cst, "UserConstraint", projectId);
                bool success = false;
                NetMessage msg = NetObjUtil.Send(toServer, false, out success);
                if (msg == null) return null;
            }

            return cst;
        }

        /// <summary>
        /// Empty string when the constraint cannot be read or has no entry for userId. The read
        /// uses the default addIfNotExist, so asking for a key can create the constraint on the
        /// server.
        /// </summary>
        public static string GetUserCanvasColorKey(string projectId, string userId)
        {
            bool exist = true;
            CircuitDesignPackage.Setting.UserConstraint uc = GetUserConstraint(projectId, out exist);
            if (uc == null) return string.Empty;
            if (!uc.CanvasColorKeyPerUsers.ContainsKey(userId)) return string.Empty;
            return uc.CanvasColorKeyPerUsers[userId];
        }

        /// <summary>
        /// Falls back to the setting's DefaultColorSetKey when the user has no key of their own; a
        /// null setting gives an empty string.
        /// </summary>
        public static string GetUserCanvasColorKey(ProjectSetting ps, string userId)
        {
            if (ps == null) return string.Empty;
            string key = GetUserCanvasColorKey(ps.Id, userId);
            if (string.IsNullOrEmpty(key))
                key = ps.DefaultColorSetKey;
            return key;
        }

        /// <summary>
        /// Reads the project's setting and the app default "default" + app from the Common
        /// database. When both exist, the default is merged in and the project setting returned.
        /// Otherwise a missing default is loaded from a JSON file beside the executable and may be
        /// saved, a missing project setting may be saved as a copy of the default, and all queued
        /// saves go out in one message. Null comes back on any network failure.
        /// </summary>
        public static ProjectSetting GetProjectSetting(string projectId, out bool exist, bool addIfNotExist, string app, bool addDefaultIfNotExist = true)
        {
            exist = false;
            bool netError = false;
            ProjectSetting ps = null;

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Common.ToString());
            if (!string.IsNullOrEmpty(projectId)) 
                ps = FindDocument<ProjectSetting>(dbName, CollectionNames.ProjectSetting, projectId, out netError);
            if (netError) return null;
            if (ps != null)
            {
                exist = true;
            }
            // The default is read even when projectId is empty. netError is reused, and an error
            // from the first read has already returned.
            ProjectSetting dftPs = FindDocument<ProjectSetting>(dbName, CollectionNames.ProjectSetting, "default" + app, out netError);
            // ProjectSetting.Merge combines the default with ps, and ps is the object returned.
            if (ps != null && dftPs != null)
            {

                ProjectSetting.Merge(dftPs, ps);
                return ps;
            }

            if (netError) return null;


            NetMessage toServer = new NetMessage() {User = AccessConfigService.AccessConfiguration.User};
            bool toSend = false;
            if (dftPs == null)
            {
                // For app "Logic" this reads StartupPath + "\default_Logic.psf". A missing file
                // makes File.ReadAllText throw instead of returning null.
                string resPath = @"\default_" + app + ".psf";
                string fileName = Application.StartupPath + resPath;
                string content = System.IO.File.ReadAllText(fileName);
                dftPs = JsonConvert.DeserializeObject<ProjectSetting>(content);
                dftPs.Id = "default" + app;

                if (addDefaultIfNotExist)
                {
                    toSend = true;
                    // Stored with category app + "Common", for example "LogicCommon", under the id
                    // "default" + app.
                    NetObjAdder.AddSaveSzDoc(toServer, dbName, CollectionNames.ProjectSetting, dftPs, app + CommPackage.Apps.Common.ToString(), dftPs.Id);
                }
            }
            
            if (!string.IsNullOrEmpty(projectId) && !exist && dftPs != null && addIfNotExist)
            {
                toSend = true;
                // The copy is saved under projectId; only when projectId is literally "default"
                // does it keep the id "default" + app.
                if (projectId != "default")
                    dftPs.Id = projectId;
                NetObjAdder.AddSaveSzDoc(toServer, dbName, CollectionNames.ProjectSetting, dftPs, app + CommPackage.Apps.Common.ToString(), dftPs.Id);
            }

            if (toSend)
            {
                bool result = true;
                // One send carries the default and the project copy together; an unsuccessful send
                // returns null.
                NetObjUtil.Send(toServer, true, out result);
                if (!result) return null;
            }

            // ps and dftPs can both be set here only when the default came from the file, so the
            // merge uses that freshly loaded default.
            if (ps != null && dftPs != null)
            {
                ProjectSetting.Merge(dftPs, ps);
                return ps;
            }

            // With no stored project setting the default object itself is returned, renamed to
            // projectId.
            if (ps == null && dftPs != null) ps = dftPs;
            ps.Id = projectId;
            return ps;
        }

        /// <summary>
        /// Library id to geometry: the SymbolManager stored under libraryId in SymbolAndLibraryPair
        /// gives the main symbol id for viewType, and that symbol's Drawing is imported. Null when
        /// any step finds nothing.
        /// </summary>
        public static ZenbeNex.BasicFigureContainer GetMainSymbolFcByLibraryId(string libraryId, SymbolViewType viewType)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
            CircuitDesignPackage.Manager.SymbolManager sm = NetObjGetter.FindDocument<CircuitDesignPackage.Manager.SymbolManager>(dbName, CollectionNames.SymbolAndLibraryPair, libraryId);
            if (sm == null) return null;

            string symbolId = sm.GetMainSymbolId(viewType);
            if (string.IsNullOrEmpty(symbolId)) return null;

            return GetSymbolFcBySymbolId(symbolId);
        }

        /// <summary>
        /// Same as the overload taking a SymbolManager, with none supplied, so it is read from the
        /// server.
        /// </summary>
        public static Dictionary<string, ZenbeNex.BasicFigureContainer> GetMainSymbolFcMapByLibraryId(string libraryId
            , SymbolViewType viewType, ZenbeNex.View.IView view=null)
        {
            return GetMainSymbolFcMapByLibraryId(libraryId, viewType, null, view);
        }

        /// <summary>
        /// A supplied SymbolManager skips the server lookup. The map holds at most one entry, keyed
        /// by symbol id rather than library id, and is empty when any step finds nothing.
        /// </summary>
        public static Dictionary<string, ZenbeNex.BasicFigureContainer> GetMainSymbolFcMapByLibraryId(string libraryId
            , SymbolViewType viewType, CircuitDesignPackage.Manager.SymbolManager sbm, ZenbeNex.View.IView view = null)
        {
            Dictionary<string, ZenbeNex.BasicFigureContainer> keyToBfcMap = new Dictionary<string, ZenbeNex.BasicFigureContainer>();

            if (string.IsNullOrEmpty(libraryId)) return keyToBfcMap;

            if (sbm == null)
            {
                string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
                sbm = NetObjGetter.FindDocument<CircuitDesignPackage.Manager.SymbolManager>(dbName, CollectionNames.SymbolAndLibraryPair, libraryId);
                if (sbm == null) return keyToBfcMap;
            }

            string symbolId = sbm.GetMainSymbolId(viewType);
            if (string.IsNullOrEmpty(symbolId)) return keyToBfcMap;

            var bfc = GetSymbolFcBySymbolId(symbolId, view);
            if (bfc == null) return keyToBfcMap;

            keyToBfcMap.Add(symbolId, bfc);

            return keyToBfcMap;
        }

        /// <summary>
        /// Reads the Drawing documents for all symbolIds from the SymbolEditor database in one
        /// request. It unzips and imports each one, then rebuilds its unique-name map. Documents
        /// that fail to unzip or import are skipped, so missing keys mean failed or absent symbols.
        /// </summary>
        public static Dictionary<string, ZenbeNex.BasicFigureContainer> GetSymbolFcMapBySymbolIds(IEnumerable<string> symbolIds, ZenbeNex.View.IView view = null)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
            var szDocs = FindDocuments<SzDoc>(dbName, CollectionNames.Drawing, symbolIds);

            Dictionary<string, ZenbeNex.BasicFigureContainer> keyToBfcMap = new Dictionary<string, ZenbeNex.BasicFigureContainer>();
            foreach (var szDoc in szDocs)
            {
                string fileName = szDoc.Value.Id;
                byte[] res = szDoc.Value.Content;
                byte[] buffer = new byte[BUFF_SIZE];
                MemoryStream mem = CircuitDesignPresentor.IO.IOHelper.Unzip(null, ref res, ref buffer, BUFF_SIZE);
                if (mem == null) continue;

                byte[] buff = mem.ToArray();
                GeomFileImporter gfi = new GeomFileImporter(buff);
                ZenbeNex.BasicFigureContainer bfc = gfi.ToBFC(view);
                if (bfc != null)
                {
                    // RestoreUniqueNameToFigureMap runs right after import and before the
                    // container is handed out, as in GetSymbolFcBySymbolId.
                    bfc.RestoreUniqueNameToFigureMap();
                    if (!keyToBfcMap.ContainsKey(fileName)) keyToBfcMap.Add(fileName, bfc);
                }
            }
            
            return keyToBfcMap;
        }

        /// <summary>
        /// Turns library ids into main symbol ids, each distinct symbol loaded once even when
        /// several libraries share it. The returned map is keyed by symbol id. When
        /// LibraryToSymbolPair is given, each library without an entry is recorded there with its
        /// symbol id; an existing entry is left as it is.
        /// </summary>
        public static Dictionary<string, ZenbeNex.BasicFigureContainer> GetMainSymbolFcMapByLibraryIds(IEnumerable<string> libraryIds
            , SymbolViewType viewType, Dictionary<string, List<string>> LibraryToSymbolPair = null)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
            Dictionary<string, CircuitDesignPackage.Manager.SymbolManager> sbms = NetObjGetter.FindDocuments<CircuitDesignPackage.Manager.SymbolManager>(dbName, CollectionNames.SymbolAndLibraryPair, libraryIds);
            Dictionary<string, int> symbolIdExistence = new Dictionary<string, int>();

            foreach (var sm in sbms)
            {
                string symbolId = sm.Value.GetMainSymbolId(viewType);
                if (string.IsNullOrEmpty(symbolId)) continue;

                if (!symbolIdExistence.ContainsKey(symbolId)) symbolIdExistence.Add(symbolId, 0);
                if (LibraryToSymbolPair != null)
                {
                    if (!LibraryToSymbolPair.ContainsKey(sm.Key)) LibraryToSymbolPair.Add(sm.Key, new List<string>() { symbolId });
                }
            }

            var fcMap = GetSymbolFcMapBySymbolIds(symbolIdExistence.Keys);
            return fcMap;
        }

        /// <summary>
        /// Every color code element from the Library database, in no particular order.
        /// </summary>
        public static List<ColorCodeElement> GetColorCodeElements()
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Library.ToString());
            var ccMap = FindDocuments<ColorCodeElement>(dbName, CollectionNames.ColorCodeElements);
            return new List<ColorCodeElement>(ccMap.Values);
        }

        /// <summary>
        /// Loads one symbol's zipped Drawing from the SymbolEditor database and imports it through
        /// GeomFileImporter, optionally against a view. Null when the document is missing, unzip
        /// fails or import gives nothing.
        /// </summary>
        public static BasicFigureContainer GetSymbolFcBySymbolId(string symbolId, ZenbeNex.View.IView view = null)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
            var szDoc = FindDocument<SzDoc>(dbName, CollectionNames.Drawing, symbolId);
            if (szDoc == null) return null;

            byte[] res = szDoc.Content;
            byte[] buffer = new byte[BUFF_SIZE];
            MemoryStream mem = CircuitDesignPresentor.IO.IOHelper.Unzip(null, ref res, ref buffer, BUFF_SIZE);
            if (mem == null) return null;

            byte[] buff = mem.ToArray();
            GeomFileImporter gfi = new GeomFileImporter(buff);
            ZenbeNex.BasicFigureContainer bfc = gfi.ToBFC(view);
            if (bfc != null)
            {
                bfc.RestoreUniqueNameToFigureMap();
                return bfc;
            }

            return null;
        }

        /// <summary>
        /// Reads every ETC document in the Library database, keyed by Id; the type argument does
        /// not narrow the query.
        /// </summary>
        public static Dictionary<string, ETC> GetETCMapThatWantToBringByType(string type)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Library.ToString());

            var etcMap = FindDocuments<ETC>(dbName, CollectionNames.ETC);
            return etcMap;
        }

        /// <summary>
        /// Reads every Device document in the Library database, keyed by Id; the type argument does
        /// not narrow the query.
        /// </summary>
        public static Dictionary<string, Device> GetDeviceMapThatWantToBringByType(string type)
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Library.ToString());

            var deviceMap = FindDocuments<Device>(dbName, CollectionNames.Device);
            return deviceMap;
        }

        /// <summary>
        /// Reads every Cable document in the Library database, keyed by Id.
        /// </summary>
        public static Dictionary<string, Cable> GetCableMapThatWantToBringByType()
        {
            NetMessage nm = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain,
                CommPackage.Apps.Library.ToString());

            var cableMap = FindDocuments<Cable>(dbName, CollectionNames.Cable);
            return cableMap;
        }

        /// <summary>
        /// keyType must be exactly "Abbreviation" or "Name"; any other value gives an empty map. On
        /// duplicate keys the first element read wins.
        /// </summary>
        public static Dictionary<string, ColorCodeElement> GetColorCodeElementMap(string keyType = "Abbreviation")
        {
            Dictionary<string, ColorCodeElement> mp = new Dictionary<string, ColorCodeElement>();

            List<ColorCodeElement> ccs = GetColorCodeElements();

            foreach (ColorCodeElement cc in ccs)
            {
                if (keyType == "Abbreviation")
                {
                    if (mp.ContainsKey(cc.Abbreviation)) continue;
                    mp.Add(cc.Abbreviation, cc);
                }

                if( keyType == "Name")
                {
                    if (mp.ContainsKey(cc.Name)) continue;
                    mp.Add(cc.Name, cc);
                }
            }

            return mp;
        }

        /// <summary>
        /// Symbols are the level-2 nodes of the "SymbolTree" whose Catg equals symbolNodeCatg.
        /// Their geometry is loaded in one batch, and an empty map is returned when the tree is
        /// missing.
        /// </summary>
        public static Dictionary<string, ZenbeNex.BasicFigureContainer> GetSymbolFcMapBySymbolNodeCategory(int symbolNodeCatg)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.SymbolEditor.ToString());
            CircuitDesignPackage.Misc.CVTreeStructure tsp = FindDocument<CircuitDesignPackage.Misc.CVTreeStructure>(dbName, CollectionNames.CVTreeStructure, "SymbolTree");
            if (tsp == null) return new Dictionary<string, BasicFigureContainer>();

            List<string> symbolIds = new List<string>();

            foreach (CVTreeNode tnode in tsp.Nodes.Values)
            {
                if (tnode.Level != 2) continue;
                if (tnode.Catg != symbolNodeCatg) continue;
                symbolIds.Add(tnode.Id);

            }

            return GetSymbolFcMapBySymbolIds(symbolIds);
        }

        /// <summary>
        /// The call fills csm.LibToSymbolIds as a side effect while loading symbols. Revisions are
        /// then looked up only for symbols whose geometry actually loaded.
        /// </summary>
        public static CacheSymbolLinkManagers GetCacheSymbolLinkManager(IEnumerable<string> libraryIds, SymbolViewType viewType)
        {
            CacheSymbolLinkManagers csm = new CacheSymbolLinkManagers();
            csm.SymbolMap = GetMainSymbolFcMapByLibraryIds(libraryIds, viewType, csm.LibToSymbolIds);
            csm.SymbolRevisionMap = GetDrawingRevMap(csm.SymbolMap.Keys);

            return csm;
        }

        /// <summary>
        /// DrawingRevision records from the LibraryManagement database, keyed by diagram id.
        /// </summary>
        public static Dictionary<string, DrawingRevision> GetDrawingRevMap(IEnumerable<string> diagramIds)
        {
            string dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.LibraryManagement.ToString());
            var drwRevMap = FindDocuments<DrawingRevision>(dbName, CollectionNames.DrawingRevision, diagramIds);
            return drwRevMap;
        }

        /// <summary>
        /// The license manager is stored in the "license" database with the domain as its id; null
        /// when absent or on a network error.
        /// </summary>
        public static LicensePackage.LicenseManager GetLicenseManager(string domain)
        {
            string dbName = "license";
            var lm = FindDocument<LicensePackage.LicenseManager>(dbName, CollectionNames.LicenseManager, domain);
            return lm;
        }
    }
}
