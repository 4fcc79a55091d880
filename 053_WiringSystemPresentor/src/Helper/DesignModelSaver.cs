/*
 * Writes an edited harness design back to MongoDB. Save needs an existing SaveData record with the
 * design's id. When the action history has undo or redo steps, it uploads image blobs to GridFS
 * and builds a zipped JSON blob of the figures. The design is serialized to JSON and stored with
 * that blob in the SaveData record. The document and its topology, part assignment and
 * connectivity containers are then updated in their own repositories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using System.Diagnostics;
using System.IO;
using WiringSystem.Presentor.Management;
using MongoRepository;
// using WiringSystem.Model.Post; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using Lemonade.Mathmatics;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ZenbeNex;
using Ionic.Zip;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;

namespace WiringSystem.Presentor.Helper
{
    public class DesignModelSaver
    {
        WiringSystem.Presentor.Management.Design _designModel;
        IHarnessDesign _design;
        
        public DesignModelSaver(WiringSystem.Presentor.Management.Design designModel, IHarnessDesign design)
        {
            _designModel = designModel;
            _design = design;
        }
        /// <summary>
        /// Returns false with nothing written when no SaveData record exists for the design id.
        /// Otherwise it returns true, even if the figure blob could not be built.
        /// </summary>
        public bool Save()
        {
            var SaveDataRepo = new MongoRepository.MongoRepository<WiringSystem.Presentor.Management.SaveData>(HarnessAppSettings.ServerAddress);
            if (!SaveDataRepo.Exists(d => _design.Id.Equals(d.Id))) return false;

            SaveData swd = SaveDataRepo.GetById(_design.Id);
            if ( null == swd ) return false;

            // Blob으로 저장할 Binary Contents
            byte[] contents_blob = null;
            // With an empty history, the stored figures are left as they are. Images are uploaded
            // before the figures are serialized.
            if (_design.ActionManager.CanUndo || _design.ActionManager.CanRedo) 
            {
                SaveBlobImages(_design.Presentor.FigureContainer);
                contents_blob = SaveFigures();
            }

            string plain_contents = JsonConvert.SerializeObject(_design, Formatting.Indented, 
                                                new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto });
            // The design JSON goes in the first of two slots, and the second is set to an empty
            // string.
            swd.SerializeContents = new List<string>() { plain_contents, "" };
            // The blob takes the second slot, behind a one-byte array. With no blob, the stored
            // BlobContents are left unchanged.
            if (null != contents_blob) swd.BlobContents = new List<byte[]>() { new byte[1], contents_blob };
 
            var designRepo = new MongoRepository.MongoRepository<WiringSystem.Presentor.Management.Design>(HarnessAppSettings.ProjectAddress);
            var documentRepo = new MongoRepository<HarnessDocument>(HarnessAppSettings.ServerAddress);

            var topologyRepo = new MongoRepository<TopologyContainer>(HarnessAppSettings.ServerAddress);
            var partAssignRepo = new MongoRepository<PartAssignmentContainer>(HarnessAppSettings.ServerAddress);
            var connectivityRepo = new MongoRepository<ConnectivityContainer>(HarnessAppSettings.ServerAddress);


            swd.Id = _design.Id;
            SaveDataRepo.Update(swd);
            documentRepo.Update(_design.Document as HarnessDocument);
            topologyRepo.Update(_design.Document.Topologies as TopologyContainer);
            partAssignRepo.Update(_design.Document.PartAssignments as PartAssignmentContainer);
            connectivityRepo.Update(_design.Document.Connectivities as ConnectivityContainer);

            // Only an undoable history is cleared, so a history holding only redo steps survives
            // the save.
            if (_design.ActionManager.CanUndo) {
                _design.ActionManager.Clear();
            }

            return true;
        }

        /// <summary>
        /// Returns null after showing an error box when serialization or encoding fails, and Save
        /// then keeps the old blob. Reference loops are skipped, and type names are written where
        /// an object's type differs from its declared type.
        /// </summary>
        private byte[] SaveFigures()
        {
            string jsonFigures = "";
            try
            {
                jsonFigures = JsonConvert.SerializeObject( _design.Presentor.FigureContainer,
                                    Formatting.Indented,
                                    new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto,
                                                                ReferenceLoopHandling = ReferenceLoopHandling.Ignore }
                                );

            } catch ( System.Exception e ) {
                System.Diagnostics.Debug.WriteLine(e.Message);
                XtraMessageBox.Show("ERROR : 도면저장 실패");
                return null;
            }

            byte[] plain;
            try
            {
                plain = Encoding.UTF8.GetBytes( jsonFigures );
            }
            catch ( System.Exception e ) {
                System.Diagnostics.Debug.WriteLine(e.Message);
                XtraMessageBox.Show("ERROR : 도면저장 실패");
                return null;
            }

            int length1 = plain.Length / 1024;
            int length2 = length1 / 1024;

            byte[] compressed;

            using ( var outStream = new MemoryStream() ) {
                // The true argument keeps outStream open after the zip stream closes, so its bytes
                // can still be copied out. The archive holds one entry, named "CAD".
                using ( var zipOut = new ZipOutputStream(outStream, true) ) {
                    zipOut.PutNextEntry("CAD");
                    zipOut.Write( plain, 0, plain.Length );
                    zipOut.Flush();
                    zipOut.Close();
                }

                compressed = outStream.ToArray();
            }

            int length11 = compressed.Length / 1024;
            int length22 = length11 / 1024;

            return compressed;
        }

        /// <summary>
        /// Uploads each distinct image once. Figures are de-duplicated by ImgResourceID, keeping
        /// the first figure for each id. An id that already has a GridFileMatcher record is
        /// skipped, and so is a figure with no bytes.
        /// </summary>
        private void SaveBlobImages(IFigureContainer fc)
        {
            var ImageFigures = new List<ImageFigure>();
            var dc = new Dictionary<string, string>();

            foreach (IFigure fig in fc.AllFigures)
            {
                
                if (fig.Category != (int)FigureCategory.Image) continue;

                var imgFig = fig as ImageFigure;
                if ( null == imgFig) continue;

                string fileID = imgFig.ImgResourceID;
                if (dc.ContainsKey(fileID)) continue;
                
                dc.Add(fileID, fileID);
                ImageFigures.Add(imgFig);
            }

            foreach (var fig in ImageFigures)
            {
                /* 업로드된 BLOB 파일이 없다면, 업로드 수행. */
                var ezHash = fig.ImgResourceID;
                var theGridFileMatcher = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(ezHash);
                if (null != theGridFileMatcher) continue;
                
                byte[] buffer = fig.ImgBlob;
                if ( null == buffer ) continue;

                using ( MemoryStream ms = new MemoryStream(buffer) )
                {
                    // The GridFS file is named after the resource id. The matcher links that id to
                    // the uploaded file's ObjectId, so later saves skip the upload.
                    var fileInfo = HarnessAppSettings.BlobDB.GridFS.Upload(ms, fig.ImgResourceID);
                    string Original_ObjectID = fileInfo.Id.ToString();

                    //MongoDB에 이미지정보 저장 : (수정하면 안됨)
                    HarnessAppSettings.BlobManagerDB.Create<GridFileMatcher>(
                        new GridFileMatcher(ezHash, Original_ObjectID, "")
                    );
                }                
            }
        }


    }

}
