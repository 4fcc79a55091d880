/*
 * Saves an open harness design to MongoDB. When the undo history shows changes, or a save is
 * forced, the current undo history is swapped for a fresh one. The drawing content is then
 * serialized to JSON text and the figure container to a zipped MsgPack blob. Images are uploaded
 * to GridFS once per resource id. A SaveData record holding both serializations is written
 * together with the document, topology, part assignment and connectivity containers. Each of these
 * is updated or added depending on whether SaveData already exists for the design Id, and finally
 * the Design record is updated. A serialization error shows a message box and returns false before
 * any database write.
 */
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using ZenbeNex;
// using Lemonade.Demension; (no file declares this namespace)
using MongoDB.Bson;
using MongoDB.Driver.GridFS;
using MongoRepository;
using MsgPack.Serialization;
using WiringSystem.Presentor.IO;
using WiringSystem.Presentor.Management;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Model.Foundation;
using GuiLabs.Undo;
// using ZenbeNex.CadAction; (no file declares this namespace)
using WiringSystem.Model.Parts;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace WiringSystem.Presentor.Helper
{
    public class DesignSaver
    {
        /// <summary>
        /// Design record that is updated at the end of every successful save.
        /// </summary>
        readonly Design m_designModel;
        /// <summary>
        /// Open drawing whose document, undo managers and figure container are saved.
        /// </summary>
        readonly IHarnessDesign m_design;

        public DesignSaver(Design designModel, IHarnessDesign design)
        {
            m_designModel = designModel;
            m_design = design;
        }

        /// <summary>
        /// Returns true only when every write was reached. Passing true for _fSave saves even when
        /// there is nothing to undo.
        /// </summary>
        public bool Save(bool _fSave = false)
        {
            // An empty undo stack is taken to mean there are no changes, so nothing is saved
            // unless forced.
            if (!m_design.ActionManager.CanUndo && !_fSave)
                return false;

            // The undo history is detached and a new empty manager is shared by the drawing and its
            // figure container. This happens before serialization, so the old history is not part
            // of what gets saved. The old history is cleared only once the content serializes.
            var oldActionManager = m_design.ActionManager;
            var oldFcActionManager = m_design.Presentor.SelectionService.FigureContainer.ActionManager;
            var actionManager = new ActionManager();
            m_design.ActionManager = null;
            m_design.Presentor.SelectionService.FigureContainer.ActionManager = null;
            m_design.ActionManager = actionManager;
            m_design.Presentor.SelectionService.FigureContainer.ActionManager = actionManager;

            string message;
            var szcon = StreamHelper.ToStringSzJson(m_design, out message);// 컨텐츠 Serialize
            // On content serialization failure both old undo managers are restored, so the user
            // keeps the history.
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show("MSG : " + message, "ERROR : 도면저장 실패(Serialize Document Content)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_design.ActionManager = oldActionManager;
                m_design.Presentor.SelectionService.FigureContainer.ActionManager = oldFcActionManager;
                return false;
            }
            // The old history is cleared only after the content serialized.
            oldActionManager.Clear();

            var zblob = GeomBlobByMsgPack();// Geom Serialize by MsgPack

            // A geometry serialization failure returns false before any image upload or record
            // write.
            if (zblob == null)
                return false;

            // Images are uploaded before the records are written.
            SaveBlobImages(m_design.Presentor.FigureContainer);

            string serverAddress = HarnessAppSettings.ServerAddress;
            string projectAddress = HarnessAppSettings.ProjectAddress;

            var dataRepository = new MongoRepository<SaveData>(serverAddress);
            var designRepository = new MongoRepository<Design>(projectAddress);
            var docRepository = new MongoRepository<HarnessDocument>(serverAddress);
            var topoRepository = new MongoRepository<TopologyContainer>(serverAddress);
            var assignRepository = new MongoRepository<PartAssignmentContainer>(serverAddress);
            var connectRepository = new MongoRepository<ConnectivityContainer>(serverAddress);

            // SaveData holds the content JSON at index 0 of SerializeContents and the geometry
            // bytes at index 1 of BlobContents; Tag names the geometry format.
            var data = new SaveData
            {
                SerializeContents = new List<string> {
                 szcon
                ,""
                },
                BlobContents = new List<byte[]>{
                 new byte[1]
                ,zblob
                },
                Tag = "MsgPack"
            };

            // Only the SaveData record is checked. Its presence decides update versus add for all
            // five records, and the containers are not checked one by one.
            if (dataRepository.Exists(saved => m_design.Id.Equals(saved.Id)))
            {
                data.Id = m_design.Id;
                dataRepository.Update(data);

                docRepository.Update(m_design.Document as HarnessDocument);
                topoRepository.Update(m_design.Document.Topologies as TopologyContainer);
                assignRepository.Update(m_design.Document.PartAssignments as PartAssignmentContainer);
                connectRepository.Update(m_design.Document.Connectivities as ConnectivityContainer);
            }
            else
            {
                // In both branches SaveData takes the design's Id, so it shares its key with the
                // document containers.
                data.Id = m_design.Id;
                dataRepository.Add(data);

                // The containers are cast with as, so a document whose parts are of other types
                // passes null to the repository.
                docRepository.Add(m_design.Document as HarnessDocument);
                topoRepository.Add(m_design.Document.Topologies as TopologyContainer);
                assignRepository.Add(m_design.Document.PartAssignments as PartAssignmentContainer);
                connectRepository.Add(m_design.Document.Connectivities as ConnectivityContainer);
            }

            // The Design record is updated in both branches, after all content writes.
            designRepository.Update(m_designModel);
            return true;
        }

        /// <summary>
        /// Serializes the figure container with the geometry serializer into zipped MsgPack bytes,
        /// or shows the error and returns null.
        /// </summary>
        byte[] GeomBlobByMsgPack()
        {
            var message = "";
            var szr = Szr.GetGeomContainerSzr();
            var bytes = StreamHelper.SzZippedMsgPack<BasicFigureContainer>(
                m_design.Presentor.FigureContainer as BasicFigureContainer, szr, out message);

            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show("MSG : " + message, "ERROR : 도면저장 실패(Serialize Geometry)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return bytes;
        }

        /// <summary>
        /// Alternative geometry serializer producing zipped JSON. It reports errors the same way as
        /// the MsgPack one, with a message box and a null return.
        /// </summary>
        byte[] GeomBlobByJson()
        {
            string message;
            // The zipped JSON serializer encodes 5 K characters at a time; the buffer holds their
            // UTF-8 bytes even when the text is not ASCII.
            var buffSize = 5 * 1024;
            byte[] buff = new byte[System.Text.Encoding.UTF8.GetMaxByteCount(buffSize)];
            var zblob = StreamHelper.SzZippedJson(m_design.Presentor.FigureContainer, ref buff, buffSize, out message);
            // The buffer reference is dropped right after serialization.
            buff = null;
            if (!string.IsNullOrEmpty(message))
            {
                XtraMessageBox.Show("MSG : " + message, "ERROR : 도면저장 실패(Serialize Geometry)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }

            return zblob;
        }

        /// <summary>
        /// Uploads each image figure's bytes to GridFS unless a GridFileMatcher already exists for
        /// its resource id. After an upload it records a matcher linking the resource id to the new
        /// GridFS file id.
        /// </summary>
        void SaveBlobImages(IFigureContainer fc)
        {
            var imageFs = StreamHelper.ExtractImageFiguresForSave(fc);
            foreach (var imageF in imageFs)
            {
                var blobName = imageF.ImgResourceID;

                // upload된 적이 있는지 없는지 blob 검색 -> upload image blob
                var gfm = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(blobName);
                // A matcher already existing for this resource id means the bytes were uploaded
                // earlier, so no duplicate is stored.
                if (gfm != null)
                {
                    continue; // 이미 업로드 되어 있음
                }

                var imgBlob = imageF.ImgBlob;
                // A figure without image bytes is skipped and gets no matcher, so it is retried on
                // the next save.
                if(imgBlob == null)
                {
                    continue;
                }
                using (var msg = new MemoryStream(imgBlob))
                {
                    // The file is uploaded under its resource id as name. The returned GridFS id
                    // is stored in the matcher with an empty third field.
                    var uploaded = HarnessAppSettings.BlobDB.GridFS.Upload(msg, imageF.ImgResourceID);
                    var newID = uploaded.Id.ToString();
                    HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(
                        new GridFileMatcher(
                            blobName,
                            newID,
                            ""
                            ));
                }
            }
        }
    }
}
