/*
 * Fills outgoing network requests. Each Add method turns an object into a storage document and
 * appends it to the matching list on a NetQuery, or, for deletes, appends a new single-record
 * delete query to a NetMessage. Drawings are exported to bytes with GeomFileExporter and report
 * figure managers are serialized as JSON; both are zipped before being stored in Content. Cached
 * SzDoc instances pass their existing Content through unchanged. Nothing is sent from here, and
 * most methods skip a null input silently.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.IO;
using CommPackage;
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)
using MongoRepository;
using NetDataPkg;
using NetDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
namespace CircuitDesignPresentor.Network
{
    public static partial class NetObjAdder
    {
        public static void AddUpdate(SzDoc cacheDoc, Tables tableType, NetQuery nq)
        {
            if ((cacheDoc == null)) {
                return;
            }

            // The cached content is reused as is, with no re-serialization or zipping, and the
            // table enum is stored as its int value.
            var bdoc = new SzUpdateBinaryDoc() {Id = cacheDoc.Id, TableType = (int)tableType, Content = cacheDoc.Content};
            nq.UpdateDocs.Add(bdoc);
        }

        public static void AddUpdates<T>(IEnumerable<T> os, Tables tableType, NetQuery nq) where T : class, IEntity
        {
            // Each item goes through the single-item AddUpdate<T>, so an empty sequence adds
            // nothing.
            foreach (var o in os)
                AddUpdate<T>(o, tableType, nq);
        }

        public static void AddUpdateDrawingDocs(Dictionary<string, BasicFigureContainer> fcs, NetQuery nq)
        {
            // The dictionary key becomes the document id, so each container is stored under its
            // own key.
            foreach (var kv in fcs)
                AddUpdateDrawingDoc(kv.Value, kv.Key, nq);
        }

        public static void AddUpdateDrawingDoc(BasicFigureContainer fc, string id, NetQuery nq)
        {
            // Unlike the other Add methods, a null container throws here instead of being skipped.
            if ((fc == null)) {
                throw new ArgumentException("The type o not inheritance of IFigureContainer...");
            }

            var gfe = new GeomFileExporter(null);
            // The container is exported with no id mapping and then zipped; the resulting document
            // is an update for the drawing table.
            var blob = gfe.ToByteArray(fc, (Dictionary<int, int>)null);
            blob = IOHelper.Zip(ref blob);
            var drawDoc = new SzUpdateBinaryDoc() {Id = id, TableType = (int)Tables.DrawingTable, Content = blob};
            nq.UpdateDocs.Add(drawDoc);
        }

        public static void AddUpdateReportFigureMgr(ReportFigureManager rfm, NetQuery nq)
        {
            if ((rfm == null)) {
                return;
            }

            var cont = IOHelper.SzJsonAndToBytes(null, rfm, string.Empty);
            // Serialization that yields null or no bytes adds nothing, so an empty result never
            // produces an update.
            if (((cont == null)
                        || (cont.Length <= 0))) {
                return;
            }

            cont = IOHelper.Zip(ref cont);
            var doc = new SzUpdateBinaryDoc() {Id = rfm.Id, TableType = (int)Tables.ReportFigureTable, Content = cont};
            nq.UpdateDocs.Add(doc);
        }

        public static void AddCreateDrawingDoc(BasicFigureContainer bfc, string id, AppDrawingCatgs catg, NetQuery nq)
        {
            var gfe = new GeomFileExporter(null);
            var blob = gfe.ToByteArray(bfc, (Dictionary<int, int>)null);
            blob = IOHelper.Zip(ref blob);
            // The create variant goes into DrawingDocs and records the category's enum name, while
            // the update variant goes into UpdateDocs with a table type.
            var drawDoc = new SzDrawingDoc() {Id = id, CategoryName = catg.ToString(), Content = blob};
            nq.DrawingDocs.Add(drawDoc);
        }

        public static void AddImageDoc(BasicFigureContainer fc, IEnumerable<string> existImageIds, NetQuery nqc)
        {
            // ToDictionary throws on a repeated or null id, so existImageIds must hold distinct
            // ids; the dictionary serves only for lookup. For example, existing ids {a} with image
            // figures a and b adds only b.
            var ee = existImageIds.ToDictionary(e=>e);
            var imgFigs = IOHelper.ExtractImageFiguresForSave(fc);
            foreach (var iFig in imgFigs) {
                var rscId = iFig.ImgResourceID;
                if (ee.ContainsKey(rscId)) {
                        continue;
                }

                var ib = iFig.ImgBlob;
                nqc.ImageFiles.Add(new SzImageFile() {Id = rscId, Content = ib, Path = iFig.FilePath});
            }
        }

        /// <summary>
        /// The four create methods differ only in document class and target list (micro, small,
        /// large, report); SetCreatedDocProperties fills the same fields in each.
        /// </summary>
        public static void AddCreateMicroDoc<T>(T o, string catgName, string relationId, NetQuery nq) where T : class, IEntity
        {
            if ((o == null)) {
                return;
            }

            var c = new SzMicroDoc();
            SetCreatedDocProperties(o, c, catgName, relationId);
            nq.MicroDocs.Add(c);
        }

        public static void AddCreateSmallDoc<T>(T o, string catgName, string relationId, NetQuery nq) where T : class, IEntity
        {
            if ((o == null)) {
                return;
            }

            var c = new SzSmallDoc();
            SetCreatedDocProperties(o, c, catgName, relationId);
            nq.SmallDocs.Add(c);
        }

        public static void AddCreateLargeDoc<T>(T o, string catgName, string relationId, NetQuery nq) where T : class, IEntity
        {
            if ((o == null)) {
                return;
            }

            var c = new SzLargeDoc();
            SetCreatedDocProperties(o, c, catgName, relationId);
            nq.LargeDocs.Add(c);
        }

        public static void AddCreateReportMgr<T>(T o, string catgName, string relationId, NetQuery nq) where T : class, IEntity
        {
            if ((o == null)) {
                return;
            }

            var c = new SzReportDoc();
            SetCreatedDocProperties(o, c, catgName, relationId);
            nq.ReportDocs.Add(c);
        }

        public static void AddCreateReportMgr(SzDoc cacheDoc, NetQuery nq)
        {
            if ((cacheDoc == null)) {
                return;
            }

            // The cached document goes through SzReportDoc's constructor instead of being added
            // directly.
            var rdoc = new SzReportDoc(cacheDoc);
            nq.ReportDocs.Add(rdoc);
        }

        public static void AddCreateReportFigureMgr(ReportFigureManager rfm, string catgName, string relationId, NetQuery nq)
        {
            if ((rfm == null)) {
                return;
            }

            var cont = IOHelper.SzJsonAndToBytes(null, rfm, string.Empty);
            if (((cont == null)
                        || (cont.Length <= 0))) {
                return;
            }

            cont = IOHelper.Zip(ref cont);
            // Unlike the update variant, this also records the category and relation id and lands
            // in ReportDocs rather than UpdateDocs.
            var doc = new SzReportDoc() {Id = rfm.Id, CategoryName = catgName, RelationId = relationId, Content = cont};
            nq.ReportDocs.Add(doc);
        }

        public static void AddDeleteDrawingDoc(string id, NetMessage msg)
        {
            // Deletes bypass any NetQuery; each call adds its own DeleteOne query, so deleting n
            // ids adds n queries to the message.
            msg.Queries.Add(new NetQuery(Operations.DeleteOne) {RecordId = id, TableType = (int)Tables.DrawingTable});
        }

        public static void AddDeleteMicroDoc(string id, NetMessage msg)
        {
            msg.Queries.Add(new NetQuery(Operations.DeleteOne) {RecordId = id, TableType = (int)Tables.MicroTable});
        }

        public static void AddDeleteSmallDoc(string id, NetMessage msg)
        {
            msg.Queries.Add(new NetQuery(Operations.DeleteOne) {RecordId = id, TableType = (int)Tables.SmallTable});
        }

        public static void AddDeleteLargeDoc(string id, NetMessage msg)
        {
            msg.Queries.Add(new NetQuery(Operations.DeleteOne) {RecordId = id, TableType = (int)Tables.LargeTable});
        }

        /// <summary>
        /// Covers any table; the four delete methods above make the same call with the table fixed.
        /// </summary>
        public static void AddDelete(string id, Tables t, NetMessage msg)
        {
            msg.Queries.Add(new NetQuery(Operations.DeleteOne) {RecordId = id, TableType = (int)t});
        }
    }
}
