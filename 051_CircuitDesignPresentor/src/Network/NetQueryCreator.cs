/*
 * Static factory for NetQuery objects aimed at a named database and collection: inserts, saves,
 * partial content updates, reads and deletes. Entities are stored either as their own BSON or
 * wrapped in SzDoc envelopes whose Content holds an object packed by MsgPackSzrUtil, a zipped
 * geometry export or zipped serialised JSON. Image figures are stored as SzImageFile documents.
 * Update, read and delete builders select documents by _id through a Mongo query, and the Update
 * builders set only the SzDoc Content field. A null single object or an empty payload yields a
 * query with no documents instead of an exception.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.IO;
using Lemonade;
using ZenbeNex;
using AccessConfigService;
using NetDataAccess;
using NetDataPkg;
using MongoRepository;
using MongoDB.Bson;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoDB.Bson.Serialization;

namespace CircuitDesignPresentor.Network
{
    public static class NetQueryCreator
    {
        /// <summary>
        /// The id is passed separately, so callers can supply either the entity's own Id or an
        /// external one.
        /// </summary>
        private static void SetSzDocProperties<T>(SzDoc d, T o, string id, string catgName, string relationId)
        {
            var content = MsgPackSzrUtil.Pack(o);
            d.Id = id;
            d.CategoryName = catgName;
            d.RelationId = relationId;
            d.Content = content;
        }

        #region Create
        /// <summary>
        /// szDocType chooses the stored form. With true the entity is wrapped in an SzDoc whose
        /// category is the type's short name, so a type Foo gets category "Foo", and whose relation
        /// id is empty. With false the entity's own BSON is inserted.
        /// </summary>
        public static NetQuery Create<T>(string dbName, CollectionNames collectionName, T o, bool szDocType) where T : class, IEntity
        {
            if (szDocType)
            {
                var type = typeof(T);
                var name = type.Name;

                return CreateSzDoc(dbName, collectionName, o, name, string.Empty);
            }
            else
            {
                var netQuery = new NetQuery(Operations.InsertOne, dbName, collectionName.ToString());
                // A null entity gives an insert query that carries no documents.
                if (o == null) return netQuery;
                netQuery.BsonDocuments.Add(o.ToBsonDocument<T>());
                return netQuery;
            }
        }

        /// <summary>
        /// Collection counterpart of the single-entity overload: each element adds one document to
        /// the same InsertOne query, and the sequence itself must not be null because it is
        /// enumerated directly.
        /// </summary>
        public static NetQuery Create<T>(string dbName, CollectionNames collectionName, System.Collections.Generic.IEnumerable<T> os, bool szDocType) where T : class, IEntity
        {
            if (szDocType)
            {
                var type = typeof(T);
                var name = type.Name;

                return CreateSzDoc(dbName, collectionName, os, name, string.Empty);
            }
            else
            {
                var netQuery = new NetQuery(Operations.InsertOne, dbName, collectionName.ToString());
                foreach (var o in os)
                {
                    netQuery.BsonDocuments.Add(o.ToBsonDocument<T>());
                }
                return netQuery;
            }
        }

        /// <summary>
        /// This overload has no IEntity constraint, so the caller must supply the envelope id.
        /// </summary>
        public static NetQuery CreateSzDoc<T>(string dbName, CollectionNames collectionName, T o, string id, string catgName, string relationId)
        {
            var netQuery = new NetQuery(Operations.InsertOne, dbName, collectionName.ToString());
            if (o == null) return netQuery;

            var szDoc = new SzDoc();
            SetSzDocProperties(szDoc, o, id, catgName, relationId);
            netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());

            return netQuery;
        }

        /// <summary>
        /// The envelope takes the entity's own Id, so the stored document and the entity share an
        /// identifier.
        /// </summary>
        public static NetQuery CreateSzDoc<T>(string dbName, CollectionNames collectionName, T o, string catgName, string relationId) where T : class, IEntity
        {
            var netQuery = new NetQuery(Operations.InsertOne, dbName, collectionName.ToString());
            if (o == null) return netQuery;
            
            var szDoc = new SzDoc();
            SetSzDocProperties(szDoc, o, o.Id, catgName, relationId);
            netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());
            
            return netQuery;
        }
        
        /// <summary>
        /// Each element gets its own envelope with the shared category and relation id; an empty
        /// sequence gives an insert query with no documents.
        /// </summary>
        public static NetQuery CreateSzDoc<T>(string dbName, CollectionNames collectionName, System.Collections.Generic.IEnumerable<T> os, string catgName, string relationId) where T : class, IEntity
        {
            var netQuery = new NetQuery(Operations.InsertOne, dbName, collectionName.ToString());
            foreach (var o in os)
            {
                var szDoc = new SzDoc();
                SetSzDocProperties(szDoc, o, o.Id, catgName, relationId);
                netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());
            }
            return netQuery;
        }
        #endregion

        #region Save(create or update)
        /// <summary>
        /// Mirrors Create but uses Operations.Save, and szDocType again picks envelope or plain
        /// BSON with the type name as category.
        /// </summary>
        public static NetQuery Save<T>(string dbName, CollectionNames collectionName, T o, bool szDocType) where T : class, IEntity
        {
            if (szDocType)
            {
                var type = typeof(T);
                var name = type.Name;
                return SaveSzDoc(dbName, collectionName, o, name, string.Empty);
            }
            else
            {
                var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
                if (o == null) return netQuery;
                netQuery.BsonDocuments.Add(o.ToBsonDocument<T>());
                return netQuery;
            }
        }
        
        /// <summary>
        /// Each element adds one document to a single Save query.
        /// </summary>
        public static NetQuery Save<T>(string dbName, CollectionNames collectionName, System.Collections.Generic.IEnumerable<T> os, bool szDocType) where T : class, IEntity
        {
            if (szDocType)
            {
                var type = typeof(T);
                var name = type.Name;
                return SaveSzDoc(dbName, collectionName, os, name, string.Empty);
            }
            else
            {
                var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
                foreach (var o in os)
                {
                    netQuery.BsonDocuments.Add(o.ToBsonDocument<T>());
                }
                return netQuery;
            }
        }

        /// <summary>
        /// Explicit-id variant for objects that are not IEntity; a null object gives an empty Save
        /// query.
        /// </summary>
        public static NetQuery SaveSzDoc<T>(string dbName, CollectionNames collectionName, T o, string id, string catgName, string relationId)
        {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
            if (o == null) return netQuery;

            var szDoc = new SzDoc();
            SetSzDocProperties(szDoc, o, id, catgName, relationId);
            netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());

            return netQuery;
        }
        
        /// <summary>
        /// The envelope id comes from o.Id, as in the matching CreateSzDoc.
        /// </summary>
        public static NetQuery SaveSzDoc<T>(string dbName, CollectionNames collectionName, T o, string catgName, string relationId) where T : class, IEntity
    {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
            if (o == null) return netQuery;
            
            var szDoc = new SzDoc();
            SetSzDocProperties(szDoc, o, o.Id, catgName, relationId);
            netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());
            
            return netQuery;
        }
        
        /// <summary>
        /// One envelope per element, all sharing the category and relation id.
        /// </summary>
        public static NetQuery SaveSzDoc<T>(string dbName, CollectionNames collectionName, System.Collections.Generic.IEnumerable<T> os, string catgName, string relationId) where T : class, IEntity
    {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
            foreach (var o in os)
            {
                var szDoc = new SzDoc();
                SetSzDocProperties(szDoc, o, o.Id, catgName, relationId);
                netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());
            }
            return netQuery;
        }
        
        /// <summary>
        /// Drawing envelopes hold a zipped geometry export instead of a packed object, and their
        /// relation id is not set. The app id derived from the database name configures the
        /// exporter, the container is exported to bytes, and those bytes are zipped.
        /// </summary>
        public static NetQuery SaveSzDrawingDoc(string dbName, CollectionNames collectionName, BasicFigureContainer o, string id, string catgName)
        {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
            // Without a container or an id there is nothing addressable to store, so the Save
            // query goes out empty.
            if (o == null || string.IsNullOrEmpty(id)) return netQuery;

            var appId = DatabaseNames.GetAppId(dbName);
            var exporter = new GeomFileExporter(null, appId);
            var packedGeometry = exporter.ToByteArray(o);
            // An empty export is neither zipped nor stored.
            if (packedGeometry == null || packedGeometry.Length == 0) return netQuery;
            // Zip takes the buffer by ref, so the call may replace packedGeometry; the variable is
            // not used afterwards.
            var zippedGeometry = IOHelper.Zip(ref packedGeometry);

            var szDrawingDoc = new SzDoc
            {
                Id = id,
                CategoryName = catgName,
                Content = zippedGeometry
            };
            netQuery.BsonDocuments.Add(szDrawingDoc.ToBsonDocument());

            return netQuery;
        }

        /// <summary>
        /// The caller prepares the bytes, and they are stored as Content unchanged, with no zipping
        /// here. Empty bytes or a missing id give an empty query.
        /// </summary>
        public static NetQuery SaveSzDrawingDoc(string dbName, CollectionNames collectionName, byte[] packedGeometry, string id, string catgName)
        {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
            if (packedGeometry == null || packedGeometry.Length == 0) return netQuery;
            if (string.IsNullOrEmpty(id)) return netQuery;

            var szDrawingDoc = new SzDoc
            {
                Id = id,
                CategoryName = catgName,
                Content = packedGeometry
            };
            netQuery.BsonDocuments.Add(szDrawingDoc.ToBsonDocument());

            return netQuery;
        }
        
        /// <summary>
        /// The report figure manager is serialised to JSON bytes, zipped, and wrapped with its own
        /// Id plus the given category and relation id.
        /// </summary>
        public static NetQuery SaveSzReportFigureDoc(string dbName, CollectionNames collectionName, ReportFigureManager o, string catgName, string relationId)
        {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());
            if (o == null) return netQuery;

            var szJsonBytes = IOHelper.SzJsonAndToBytes(null, o, string.Empty);
            if (szJsonBytes == null || szJsonBytes.Length == 0) return netQuery;
            // Empty serialised output returns the query before this point, so Zip only ever sees a
            // non-empty buffer.
            var packed = IOHelper.Zip(ref szJsonBytes);

            var szDoc = new SzDoc { Id = o.Id, CategoryName = catgName, RelationId = relationId, Content = packed };
            netQuery.BsonDocuments.Add(szDoc.ToBsonDocument());

            return netQuery;
        }
        #endregion

        #region Save(create or update) Item
        /// <summary>
        /// Pulls the image figures out of the container with IOHelper and hands them to the
        /// enumerable overload.
        /// </summary>
        public static NetQuery SaveSzImageFile(string dbName, CollectionNames collectionName, BasicFigureContainer o)
        {
            var imageFigures = IOHelper.ExtractImageFiguresForSave(o);
            return SaveSzImageFile(dbName,collectionName,imageFigures);
        }

        /// <summary>
        /// Each figure becomes one SzImageFile keyed by its image resource id, with its blob as
        /// Content and its file path. Extension is left unset here, unlike in the dictionary
        /// overload.
        /// </summary>
        public static NetQuery SaveSzImageFile(string dbName, CollectionNames collectionName,
            IEnumerable<ImageFigure> imageFigures)
        {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());

            foreach (var imageFigure in imageFigures)
            {
                var szImageFile = new SzImageFile
                {
                    Id = imageFigure.ImgResourceID,
                    Content = imageFigure.ImgBlob,
                    Path = imageFigure.FilePath
                };
                netQuery.BsonDocuments.Add(szImageFile.ToBsonDocument());
            }

            return netQuery;
        }

        /// <summary>
        /// Images are keyed by id, converted to byte arrays and tagged with Extension "Image".
        /// </summary>
        public static NetQuery SaveSzImageFile(string dbName, CollectionNames collectionName,
            Dictionary<string, Image> images, Dictionary<string, string> filePath)
        {
            var netQuery = new NetQuery(Operations.Save, dbName, collectionName.ToString());

            foreach (var image in images)
            {
                var imgId = image.Key;
                var szImageFile = new SzImageFile
                {
                    Id = imgId, Extension = "Image",
                    Content = ImageUtil.ImageToByteArray(image.Value)
                };
                // A path is set only when filePath has that id: images {a, b} with paths {a} store
                // a with a path and b without one.
                if (filePath.ContainsKey(imgId)) szImageFile.Path = filePath[imgId];
                netQuery.BsonDocuments.Add(szImageFile.ToBsonDocument());
            }
            return netQuery;
        }
        #endregion
        
        #region UpdateContent
        /// <summary>
        /// Partial update: the filter matches _id equal to the entity's Id, and only SzDoc Content
        /// is set to the newly packed entity, so the stored category and relation id stay as they
        /// are. A null entity gives an Update query with neither filter nor update.
        /// </summary>
        public static NetQuery UpdateSzDocContent<T>(string dbName, CollectionNames collectionName, T o) where T : class, IEntity
        {
            var netQuery = new NetQuery(Operations.Update, dbName, collectionName.ToString());
            if (o == null) return netQuery;
            var content = MsgPackSzrUtil.Pack<T>(o);
            netQuery.SetMongoQuery(MongoDB.Driver.Builders.Query.EQ("_id", o.Id));
            netQuery.SetMongoUpdate(MongoDB.Driver.Builders.Update<SzDoc>.Set(e => e.Content, content));
            return netQuery;
        }

        /// <summary>
        /// Each entity needs its own _id filter, so this returns separate queries, one per element;
        /// an empty sequence gives an empty list.
        /// </summary>
        public static List<NetQuery> UpdateSzDocContent<T>(string dbName, CollectionNames collectionName, IEnumerable<T> os) where T : class, IEntity
        {
            var netQueries = new List<NetQuery>();
            foreach (var o in os)
            {
                netQueries.Add(UpdateSzDocContent(dbName, collectionName, o));
            }
            return netQueries;
        }
        
        /// <summary>
        /// Uses the same export-then-zip path as SaveSzDrawingDoc, but only replaces Content of the
        /// document whose _id is id. An empty export leaves the query without a filter or an
        /// update.
        /// </summary>
        public static NetQuery UpdateSzDocFigureContainerContent(string dbName, CollectionNames collectionName, BasicFigureContainer o, string id)
        {
            var netQuery = new NetQuery(Operations.Update, dbName, collectionName.ToString());
            if (o == null || string.IsNullOrEmpty(id)) return netQuery;

            var appId = DatabaseNames.GetAppId(dbName);
            var exporter = new GeomFileExporter(null, appId);
            var packed = exporter.ToByteArray(o);
            if (packed == null || packed.Length == 0) return netQuery;
            var zipped = IOHelper.Zip(ref packed);
            netQuery.SetMongoQuery(MongoDB.Driver.Builders.Query.EQ("_id", id));
            netQuery.SetMongoUpdate(MongoDB.Driver.Builders.Update<SzDoc>.Set(e => e.Content, zipped));
            return netQuery;
        }
        
        /// <summary>
        /// Matches on the manager's Id and replaces Content with the same zipped JSON that
        /// SaveSzReportFigureDoc stores.
        /// </summary>
        public static NetQuery UpdateSzDocReportFigureManagerContent(string dbName, CollectionNames collectionName, ReportFigureManager o)
        {
            var netQuery = new NetQuery(Operations.Update, dbName, collectionName.ToString());
            if (o == null) return netQuery;

            var szJsonBytes = IOHelper.SzJsonAndToBytes(null, o, string.Empty);
            if (szJsonBytes == null || szJsonBytes.Length == 0) return netQuery;
            var zipped = IOHelper.Zip(ref szJsonBytes);
            netQuery.SetMongoQuery(MongoDB.Driver.Builders.Query.EQ("_id", o.Id));
            netQuery.SetMongoUpdate(MongoDB.Driver.Builders.Update<SzDoc>.Set(e => e.Content, zipped));
            return netQuery;
        }
        #endregion

        /// <summary>
        /// Every Read overload ends here: a FindAs query carrying the given filter.
        /// </summary>
        public static NetQuery Read(string dbName, CollectionNames collectionName, IMongoQuery query)
        {
            var netQuery = new NetQuery(Operations.FindAs, dbName, collectionName.ToString());
            netQuery.SetMongoQuery(query);
            return netQuery;
        }

        public static NetQuery Read(string dbName, CollectionNames collectionName, string id)
        {
            var query = MongoDB.Driver.Builders.Query.EQ("_id", id);
            return Read(dbName, collectionName, query);
        }

        /// <summary>
        /// Ids are turned into BsonValue strings for an $in filter, so ids {"a", "b"} match
        /// documents whose _id is "a" or "b". An empty sequence gives $in over no values, which
        /// matches nothing.
        /// </summary>
        public static NetQuery Read(string dbName, CollectionNames collectionName, IEnumerable<string> ids)
        {
            var values = new List<BsonValue>();
            foreach (var id in ids)
            {
                values.Add(id);
            }
            var query = MongoDB.Driver.Builders.Query.In("_id", values);
            return Read(dbName, collectionName, query);
        }
        
        /// <summary>
        /// Unlike Read, this sets no filter on the FindAs query.
        /// </summary>
        public static NetQuery ReadAll(string dbName, CollectionNames collectionName)
        {
            return new NetQuery(Operations.FindAs, dbName, collectionName.ToString());
        }

        /// <summary>
        /// Delete builders mirror the Read builders but use Operations.Delete.
        /// </summary>
        public static NetQuery Delete(string dbName, CollectionNames collectionName, IMongoQuery query)
        {
            var netQuery = new NetQuery(Operations.Delete, dbName, collectionName.ToString());
            netQuery.SetMongoQuery(query);
            return netQuery;
        }

        public static NetQuery Delete(string dbName, CollectionNames collectionName, string id)
        {
            var query = MongoDB.Driver.Builders.Query.EQ("_id", id);
            return Delete(dbName, collectionName, query);
        }

        /// <summary>
        /// Builds the same $in filter over _id as Read does for several ids.
        /// </summary>
        public static NetQuery Delete(string dbName, CollectionNames collectionName, IEnumerable<string> ids)
        {
            var values = new List<BsonValue>();
            foreach (var id in ids)
            {
                values.Add(id);
            }
            var query = MongoDB.Driver.Builders.Query.In("_id", values);
            return Delete(dbName, collectionName, query);
        }

        /// <summary>
        /// No filter is set, in contrast to the filtered Delete overloads above.
        /// </summary>
        public static NetQuery DeleteAll(string dbName, CollectionNames collectionName)
        {
            return new NetQuery(Operations.Delete, dbName, collectionName.ToString());
        }
    }
}
