/*
 * Wraps NetQueryCreator: each method builds queries for a database name and collection and appends
 * them to the given message's Queries list in call order. Overloads cover plain and serialized
 * saves, drawing, report-figure and image saves, content updates, reads and deletes. They take one
 * object or id, many, a Mongo query, or a whole collection. Only AddSaveSzImageDoc looks up the
 * database while building, to skip images that are already stored.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.IO;
using CircuitDesignPackage.Report;
using ZenbeNex;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using NetDataAccess;
using NetDataPkg;
using MongoRepository;

namespace CircuitDesignPresentor.Network
{
    public static partial class NetObjAdder
    {
        public static void AddSaveDoc<T>(NetMessage nm, string dbName, CollectionNames collectionName, T o) where T : class, IEntity
        {
            var query = NetQueryCreator.Save(dbName, collectionName, o, false);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// All objects go into one query, not one query per object.
        /// </summary>
        public static void AddSaveDoc<T>(NetMessage nm, string dbName, CollectionNames collectionName, IEnumerable<T> os) where T : class, IEntity
        {
            var query = NetQueryCreator.Save(dbName, collectionName, os, false);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// This overload passes an explicit document id; the one below has no id parameter and
        /// requires T to be an IEntity.
        /// </summary>
        public static void AddSaveSzDoc<T>(NetMessage nm, string dbName, CollectionNames collectionName, T o, string id, string catgName, string relationId)
        {
            var query = NetQueryCreator.SaveSzDoc(dbName, collectionName, o, id, catgName, relationId);
            nm.Queries.Add(query);
        }

        public static void AddSaveSzDoc<T>(NetMessage nm, string dbName, CollectionNames collectionName, T o, string catgName, string relationId) where T : class, IEntity
        {
            var query = NetQueryCreator.SaveSzDoc(dbName, collectionName, o, catgName, relationId);
            nm.Queries.Add(query);
        }

        public static void AddSaveSzDoc<T>(NetMessage nm, string dbName, CollectionNames collectionName, IEnumerable<T> os, string catgName, string relationId) where T : class, IEntity
        {
            var query = NetQueryCreator.SaveSzDoc(dbName, collectionName, os, catgName, relationId);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// There are two drawing forms: one takes a figure container, the other takes geometry
        /// already packed into bytes, which is the form the diagram copy uses.
        /// </summary>
        public static void AddSaveSzDrawingDoc(NetMessage nm, string dbName, CollectionNames collectionName, BasicFigureContainer o, string id, string catgName)
        {
            var query = NetQueryCreator.SaveSzDrawingDoc(dbName, collectionName, o, id, catgName);
            nm.Queries.Add(query);
        }

        public static void AddSaveSzDrawingDoc(NetMessage nm, string dbName, CollectionNames collectionName, byte[] packedGeometry, string id, string catgName)
        {
            var query = NetQueryCreator.SaveSzDrawingDoc(dbName, collectionName, packedGeometry, id, catgName);
            nm.Queries.Add(query);
        }

        public static void AddSaveSzReportFigureDoc(NetMessage nm, string dbName, CollectionNames collectionName, ReportFigureManager o, string catgName, string relationId)
        {
            NetDataAccess.NetQuery query = NetQueryCreator.SaveSzReportFigureDoc(dbName, collectionName, o, catgName, relationId);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// Gathers the resource ids of the container's image figures, fetches only the _id field of
        /// matching documents in the same collection, and keeps just the figures whose id was not
        /// found.
        /// </summary>
        public static void AddSaveSzImageDoc(NetMessage nm, string dbName, CollectionNames collectionName, BasicFigureContainer o)
        {
            List<ImageFigure> imgs = IOHelper.ExtractImageFiguresForSave(o);
            List<string> imgIds = new List<string>();

            foreach (ImageFigure i in imgs)
                imgIds.Add(i.ImgResourceID);
            // Distinct only shortens the lookup; the loop below walks all figures, so two figures
            // that share a new id are both kept.
            IEnumerable<string> distinctIds = imgIds.Distinct<string>();

            // The result is used as a map keyed by image id; this lookup runs now, while the
            // message is built, and is not a queued query.
            var imgFiles = NetObjGetter.FindDocuments<SzImageFile>(dbName, collectionName, distinctIds, Fields.Include("_id"));
            List<ImageFigure> notExistingImg = new List<ImageFigure>();
            foreach (ImageFigure imgFigure in imgs)
            {
                if (imgFiles.ContainsKey(imgFigure.ImgResourceID))
                    continue;
                else
                    notExistingImg.Add(imgFigure);
            }

            // The save query is added even when every image already exists and the list is empty.
            var query = NetQueryCreator.SaveSzImageFile(dbName, collectionName, notExistingImg);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// Updates a stored serialized document's content from the object; the project and setting
        /// messages use this form.
        /// </summary>
        public static void AddUpdateContent<T>(NetMessage nm, string dbName, CollectionNames collectionName, T o) where T : class, IEntity
        {
            var query = NetQueryCreator.UpdateSzDocContent(dbName, collectionName, o);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// For a sequence the creator returns several queries, so they are appended as a range.
        /// </summary>
        public static void AddUpdateContent<T>(NetMessage nm, string dbName, CollectionNames collectionName, IEnumerable<T> os) where T : class, IEntity
        {
            var query = NetQueryCreator.UpdateSzDocContent(dbName, collectionName, os);
            nm.Queries.AddRange(query);
        }

        /// <summary>
        /// Queues one update per entry, using the dictionary key as the document id, in enumeration
        /// order.
        /// </summary>
        public static void AddUpdateFigureContainerContent(NetMessage nm, string dbName, CollectionNames collectionName, Dictionary<string, BasicFigureContainer> os)
        {
            foreach (var item in os)
            {
                var query = NetQueryCreator.UpdateSzDocFigureContainerContent(dbName, collectionName, item.Value, item.Key);
                nm.Queries.Add(query);
            }
        }

        public static void AddUpdateFigureContainerContent(NetMessage nm, string dbName, CollectionNames collectionName, BasicFigureContainer o, string id)
        {
            var query = NetQueryCreator.UpdateSzDocFigureContainerContent(dbName, collectionName, o, id);
            nm.Queries.Add(query);
        }

        public static void AddUpdateReportFigureManagerContent(NetMessage nm, string dbName, CollectionNames collectionName, ReportFigureManager o)
        {
            NetDataAccess.NetQuery query = NetQueryCreator.UpdateSzDocReportFigureManagerContent(dbName, collectionName, o);
            nm.Queries.Add(query);
        }

        /// <summary>
        /// Reads come in four forms: by Mongo query, by one id, by many ids in a single query, or
        /// the whole collection through AddReadDocAll.
        /// </summary>
        public static void AddReadDoc(NetMessage nm, string dbName, CollectionNames collectionName, IMongoQuery query)
        {
            var qry = NetQueryCreator.Read(dbName, collectionName, query);
            nm.Queries.Add(qry);
        }

        public static void AddReadDoc(NetMessage nm, string dbName, CollectionNames collectionName, string id)
        {
            var qry = NetQueryCreator.Read(dbName, collectionName, id);
            nm.Queries.Add(qry);
        }

        public static void AddReadDoc(NetMessage nm, string dbName, CollectionNames collectionName, IEnumerable<string> ids)
        {
            var qry = NetQueryCreator.Read(dbName, collectionName, ids);
            nm.Queries.Add(qry);
        }

        public static void AddReadDocAll(NetMessage nm, string dbName, CollectionNames collectionName)
        {
            var qry = NetQueryCreator.ReadAll(dbName, collectionName);
            nm.Queries.Add(qry);
        }

        /// <summary>
        /// Deletes mirror the reads; AddDeleteDocAll queues a delete over the whole collection.
        /// </summary>
        public static void AddDeleteDoc(NetMessage nm, string dbName, CollectionNames collectionName, IMongoQuery query)
        {
            var qry = NetQueryCreator.Delete(dbName, collectionName, query);
            nm.Queries.Add(qry);
        }

        public static void AddDeleteDoc(NetMessage nm, string dbName, CollectionNames collectionName, string id)
        {
            var qry = NetQueryCreator.Delete(dbName, collectionName, id);
            nm.Queries.Add(qry);
        }

        public static void AddDeleteDoc(NetMessage nm, string dbName, CollectionNames collectionName, IEnumerable<string> ids)
        {
            var qry = NetQueryCreator.Delete(dbName, collectionName, ids);
            nm.Queries.Add(qry);
        }

        public static void AddDeleteDocAll(NetMessage nm, string dbName, CollectionNames collectionName)
        {
            var qry = NetQueryCreator.DeleteAll(dbName, collectionName);
            nm.Queries.Add(qry);
        }
    }
}
