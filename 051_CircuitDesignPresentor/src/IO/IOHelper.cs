/*
 * Turns program objects into JSON text and DotNetZip-compressed bytes and back, writes JSON
 * fault-recovery files, and attaches stored image data to image figures in a diagram.
 * Serialization flows one way through SzJson, then SzJsonAndToBytes or ZipFromJsonSz. The reverse
 * path runs through Unzip, UnzipString or UnzipByte and then DszJson, which only binds types that
 * ProgramTypeBinder allows. The image loaders first group image figures by resource ID, then fetch
 * those resources from the database in one query, decode each to an Image and hand it to every
 * figure that shares its ID.
 */
namespace CircuitDesignPresentor.IO
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Spreadsheet;
    using Ionic.Zip;
    using LocalizationPackage;
    using Lemonade;
    using ZenbeNex;
    using NetDataPkg;
    using Newtonsoft.Json;
    using Formatting = Newtonsoft.Json.Formatting;
    using CircuitDesignPresentor.Network;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Data;
    using System.IO;
    using MongoDB.Driver;
    using AccessConfigService;
    using CommPackage;
    using System.Text;

    /// <summary>
    /// Stateless helpers; every method works only on its arguments and on static application or
    /// configuration values, so calls may come in any order.
    /// </summary>
    public static class IOHelper
    {
        //JSON 데이터를 압축하고 바이트 배열로 반환합니다.
        public static byte[] ZipFromJsonSz(IApp app, object obj, ref byte[] buff, int buffSize, string errorMsg)
        {
            // SzJson returns an empty string when serialization fails, so a failure ends here with
            // null rather than an empty archive.
            string szData = SzJson(app, obj, errorMsg);

            if (string.IsNullOrEmpty(szData))
                return null;

            int offset = 0;
            byte[] dataBytes = Encoding.UTF8.GetBytes(szData);
            int bufflen = dataBytes.Length;
            // The payload is split into whole buffSize chunks plus a tail: for 10,000 bytes and
            // buffSize 4096 the remainder is 1808 and bufflen becomes 8192, so chunks are written
            // at offsets 0 and 4096 and the last 1808 bytes at 8192.
            int bytesRemainder = bufflen % buffSize;
            bufflen -= bytesRemainder;

            //압축대상 데이터를 MemoryStream으로 준비
            byte[] bb;
            // The second ZipOutputStream argument keeps streamZip open when the zip stream closes,
            // so its bytes can still be copied out afterwards.
            using (MemoryStream streamZip = new MemoryStream())
            {
                //DotNetZip 압축기 설정
                using (ZipOutputStream zos = new ZipOutputStream(streamZip, true))
                {
                    // Everything goes into a single entry; Unzip reads only the first entry and
                    // ignores its name.
                    zos.PutNextEntry("DOC"); //압축 엔트리명
                    // Each pass writes exactly buffSize bytes; the loop stops at bufflen, which is
                    // a multiple of buffSize, so no write runs past the array.
                    while (offset < bufflen)
                    {
                        zos.Write(dataBytes, offset, buffSize);
                        offset += buffSize;
                    }
                    // Covers the tail left by the modulo, and the whole payload when it is shorter
                    // than one buffer.
                    if (bytesRemainder > 0)
                    {
                        zos.Write(dataBytes, offset, bytesRemainder);
                    }
                    zos.Flush();
                    zos.Close();
                }
                // Closing zos first completes the archive, so this copy holds a full zip that
                // Unzip can read.
                bb = streamZip.ToArray();
            }
            szData = null;

            return bb;
        }


        /// <summary>
        /// Compresses the given bytes as they are into one entry, without chunking; the result can
        /// be read back with UnzipByte.
        /// </summary>
        public static byte[] Zip(ref byte[] bytes)
        {
            byte[] ret;
            using (MemoryStream streamZip = new MemoryStream())
            {
                //DotNetZip 압축기 설정
                using (ZipOutputStream zos = new ZipOutputStream(streamZip, true))
                {
                    zos.PutNextEntry("CircuitDiagram"); //압축 엔트리명
                    zos.Write(bytes, 0, bytes.Length);
                    zos.Flush();
                    zos.Close();
                }
                ret = streamZip.ToArray();
            }
            return ret;
        }

        // 압축된 바이트 배열을 압축해제하여 문자열 데이터로 반환합니다.
        // 원본 압축 데이터의 바이트 배열이 매우 큰 경우로 한정합니다. (버퍼크기보다 큰 경우)
        // buffSize 의 버퍼를 이용하여 압축을 해제하면서 데이터를 가져옵니다.
        // 하나의 버퍼사용
        public static string UnzipString(IApp app, ref byte[] zipped, ref byte[] buff, int buffSize)
        {
            string szData = null;
            // Unzip gives null only when writing to the output stream failed; an archive with no
            // entries yields an empty stream and so an empty string here.
            MemoryStream streamUnzipped = Unzip(app, ref zipped, ref buff, buffSize);
            if (streamUnzipped == null)
                return null;
            // The whole decompressed content is decoded as UTF-8, which matches the encoding that
            // ZipFromJsonSz and SzJsonAndToBytes use.
            byte[] b = streamUnzipped.ToArray();
            szData = Encoding.UTF8.GetString(b, 0, b.Length);
            streamUnzipped.Position = 0;
            streamUnzipped.Close();
            streamUnzipped = null;
            return szData;
        }

        //압축된 바이트 배열을 압축해제하여 바이트 배열로 반환합니다.
        public static byte[] UnzipByte(ref byte[] zipped, ref byte[] buff, int buffSize)
        {
            // A null app means write errors are not reported to the output window; the method
            // simply returns null.
            MemoryStream streamUnzipped = Unzip(null, ref zipped, ref buff, buffSize);
            if (streamUnzipped == null)
                return null;
            byte[] b = streamUnzipped.ToArray();
            return b;
        }

        /// <summary>
        /// Decompresses only the first entry of the archive into a new MemoryStream, using buff as
        /// the copy buffer, and returns null if any write fails. On success the caller owns the
        /// returned stream and must close it.
        /// </summary>
        public static MemoryStream Unzip(IApp app, ref byte[] zipped, ref byte[] buff, int buffSize)
        {
            MemoryStream streamUnzipped = new MemoryStream();
            bool zipSucceed = true;
            using (MemoryStream streamZip = new MemoryStream())
            {
                streamZip.Position = 0;
                // The zipped bytes are copied into a stream because ZipInputStream reads from a
                // stream, not from an array.
                streamZip.Write(zipped, 0, zipped.Length);
                streamZip.Flush();
                using (ZipInputStream zis = new ZipInputStream(streamZip, true))
                {
                    // Writing left the position at the end of the data; it is reset so reading
                    // starts at the first byte of the archive.
                    zis.Position = 0;
                    ZipEntry zipEntry = zis.GetNextEntry();

                    if (zipEntry != null)
                    {
                        // The entry's recorded uncompressed size picks the path: below buffSize it
                        // is read in one call into buff; at buffSize or above it is copied buffer
                        // by buffer.
                        int streamLen = (int)zipEntry.UncompressedSize;

                        //압축해제 용량이 buffSize 보다 작으면 buff 를 이용하여 한번에 압축을 푼다
                        if (streamLen < buffSize)
                        {
                            zis.Read(buff, 0, streamLen);
                            if (!WriteStream(app, streamUnzipped, ref buff, 0, streamLen))
                            {
                                zipSucceed = false;
                            }
                        }
                        else
                        {
                            // With reads that fill the buffer, a 10,000-byte entry and buffSize
                            // 4096 read 4096, 4096 and 1808 bytes; totalRead then reaches 10,000
                            // and the loop stops.
                            int cnt = 0;
                            long totalRead = 0;
                            while (true)
                            {
                                cnt = zis.Read(buff, 0, buffSize);
                                totalRead += cnt;
                                if (!WriteStream(app, streamUnzipped, ref buff, 0, cnt))
                                {
                                    zipSucceed = false;
                                    break;
                                }
                                // The loop ends once the byte count reaches the size the entry
                                // header recorded, not when a read returns zero.
                                if (totalRead >= streamLen)
                                    break;
                            }
                        }
                    }
                    zis.Close();
                }
                streamZip.Close();
            }
            // On a failed write the partial output is dropped, so callers never receive
            // half-decompressed data.
            if (!zipSucceed)
            {
                if (streamUnzipped != null)
                {
                    streamUnzipped.Close();
                    streamUnzipped.Dispose();
                }
                return null;
            }
            return streamUnzipped;
        }

        /// <summary>
        /// Serializes obj to JSON. On failure it logs the error, reports errorMsg to app when one
        /// is given, and returns an empty string, which callers check for.
        /// </summary>
        public static string SzJson(IApp app, object obj, string errorMsg, TypeNameHandling tnh = TypeNameHandling.Objects)
        {
            string json = "";
            Formatting f = Formatting.None;

            // With the default TypeNameHandling.Objects the JSON is compact and carries type names
            // that DszJson needs; with None it is indented and has no type names.
            if (tnh == TypeNameHandling.None)
                f = Formatting.Indented;

            try
            {
                // Reference loops are skipped instead of throwing, and null properties are left
                // out, so a property missing from the JSON deserializes to its default value.
                json = JsonConvert.SerializeObject(obj,
                    new JsonSerializerSettings()
                    {
                        TypeNameHandling = tnh,
                        Formatting = f,
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                        NullValueHandling = NullValueHandling.Ignore
                    });
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                if (app != null) app.AppendOutputTxt("Error : " + errorMsg);
            }
            return json;
        }

        /// <summary>
        /// Gives the UTF-8 bytes of the JSON, or null when serialization failed or produced
        /// nothing.
        /// </summary>
        public static byte[] SzJsonAndToBytes(IApp app, object obj, string errorMsg)
        {
            string szData = SzJson(app, obj, errorMsg);

            if (string.IsNullOrEmpty(szData))
                return null;

            byte[] bb = Encoding.UTF8.GetBytes(szData);
            szData = null;
            return bb;
        }

        /// <summary>
        /// Deserializes szData to T, resolving type names only through ProgramTypeBinder. Any
        /// failure, including a type the binder refuses, is logged and gives default(T), which is
        /// null for reference types.
        /// </summary>
        public static T DszJson<T>(IApp app, ref string szData, string errorMsg)
        {
            T obj = default(T);
            try
            {
                // TypeNameHandling.Objects reads back the type names written by SzJson's default
                // setting, so derived objects come back as their own classes.
                obj = JsonConvert.DeserializeObject<T>(szData,
                    new JsonSerializerSettings()
                    {
                        TypeNameHandling = TypeNameHandling.Objects,
                        SerializationBinder = new ProgramTypeBinder(),
                        ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                    });
            }
            catch (Exception e)
            {
                Debug.WriteLine(e.Message);
                if (app != null) app.AppendOutputTxt("Error : " + errorMsg);
            }
            return obj;
        }

        /// <summary>
        /// Decodes the bytes as UTF-8 and passes them to DszJson, so the errors and the default(T)
        /// result are the same.
        /// </summary>
        public static T DszJsonFromBytes<T>(IApp app, ref byte[] bytes, string errorMsg)
        {
            string szData = Encoding.UTF8.GetString(bytes);
            return DszJson<T>(app, ref szData, errorMsg);
        }

        /// <summary>
        /// File.ReadAllBytes is outside the try in DszJson, so a missing or unreadable file throws
        /// to the caller instead of giving default(T).
        /// </summary>
        public static T DszJsonFromFile<T>(IApp app, string path, string errorMsg)
        {
            byte[] bytes = File.ReadAllBytes(path);
            return DszJsonFromBytes<T>(app, ref bytes, errorMsg);
        }

        /// <summary>
        /// Joins the fault folder, the name and the extension; the extension is appended as given,
        /// so it must carry its own leading dot if the file name needs one.
        /// </summary>
        public static string FaultFileName(string fileName, string extension)
        {
            string path = FaultFilePath();
            return path + "\\" + fileName + extension;
        }

        public static string FaultFilePath()
        {
            // Fault files sit in a FaultRecovery folder under the executable's startup directory.
            return Application.StartupPath + "\\FaultRecovery";
        }

        /// <summary>
        /// Writes obj as JSON to the fault file for name and fileExt, and returns false only when
        /// serialization gave no data.
        /// </summary>
        public static bool WriteFaultFile(IApp app, object obj, string name, string fileExt, string errorMsg)
        {
            byte[] bytes = SzJsonAndToBytes(app, obj, errorMsg);
            if (bytes != null)
            {
                string path;
                path = FaultFileName(name, fileExt);
                // FileMode.Create replaces any earlier fault file of the same name. FileStream
                // does not create folders, so FaultRecovery must already exist.
                using (FileStream fs = new FileStream(path, FileMode.Create))
                {
                    fs.Write(bytes, 0, bytes.Length);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gives the fault file path through the out parameter even when the file does not exist,
        /// so the caller can create it there.
        /// </summary>
        public static bool ExistFailFile(string name, string ext, out string path)
        {
            path = "";

            path = FaultFileName(name, ext);
            return File.Exists(path);
        }

        //이미지리소스의 스트림에 대해 이미지 객체들을 리소스별로 추출
        public static Dictionary<string, List<ImageFigure>> ExtractImageFiguresForLoad(IFigureContainer fc)
        {
            // Maps each image resource ID to every image figure that uses it, at the top level and
            // inside nested compound figures, so one decoded image can be shared by all of them.
            // Figures that are neither images nor compounds are ignored.
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = new Dictionary<string, List<ImageFigure>>();

            foreach (IFigure fig in fc.AllFigures)
            {
                ImageFigure imf;
                CompoundFigure cf;
                imf = fig as ImageFigure;

                if (imf != null)
                {
                    // The list for a resource ID is created the first time the ID is seen; later
                    // figures with the same ID are appended to it.
                    if (!imgResourcePerImagesMap.ContainsKey(imf.ImgResourceID))
                        imgResourcePerImagesMap.Add(imf.ImgResourceID, new List<ImageFigure>());

                    imgResourcePerImagesMap[imf.ImgResourceID].Add(imf);
                }
                else
                {
                    cf = fig as CompoundFigure;
                    if (cf != null)
                    {
                        // Compound figures are walked recursively, so images at any depth are
                        // collected into the same map.
                        AddImgsFromBlockForLoad(imgResourcePerImagesMap, cf);
                    }
                }
            }
            return imgResourcePerImagesMap;
        }

        /// <summary>
        /// Stores a project-deletion fault under the fault's Id with the deletion-fault extension;
        /// a null fault or failed serialization gives false and writes nothing.
        /// </summary>
        public static bool WriteProjectDeletionFault(IApp app, FileProjectDeletionFault fpdf)
        {
            if (fpdf == null) return false;
            byte[] bytes = SzJsonAndToBytes(app, fpdf, fpdf.Name + " 프로젝트 삭제 오류 파일 저장 실패!");
            if (bytes == null) return false;
            string path;
            // The file is named by Id, not by Name, so two faults with the same project Id
            // overwrite each other.
            path = FaultFileName(fpdf.Id, FileExtensions.ProjectDeletionFaultFile);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
            return true;
        }

        /// <summary>
        /// Same as WriteProjectDeletionFault, but for copy faults; pa only changes the wording of
        /// the error message.
        /// </summary>
        public static bool WriteProjectCopyFault(IApp app, FileProjectCopyFault fpcf, ProjectActions pa)
        {
            if (fpcf == null) return false;
            // Actions other than Copy, Revise and Import give an empty label, and the message is
            // built without an action word.
            string projectAction = ProjectCopyFaultString(pa);
            byte[] bytes = SzJsonAndToBytes(app, fpcf, fpcf.Name + " 프로젝트" + projectAction + " 오류 파일 저장 실패!");
            if (bytes == null) return false;
            string path;
            path = FaultFileName(fpcf.Id, FileExtensions.ProjectCopyFaultFile);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                fs.Write(bytes, 0, bytes.Length);
            }
            return true;
        }

        /// <summary>
        /// Maps a project action to the Korean word used in the copy-fault error message, or to an
        /// empty string for any other action.
        /// </summary>
        private static string ProjectCopyFaultString(ProjectActions pa)
        {
            string rtnstr = "";

            switch (pa)
            {
                case ProjectActions.Copy: rtnstr = "복사"; break;
                case ProjectActions.Revise: rtnstr = "리비전"; break;
                case ProjectActions.Import: rtnstr = "임포트"; break;
            }

            return rtnstr;
        }

        /// <summary>
        /// Writes to the stream and turns any exception into a false result. When app is given, the
        /// exception message and a model-reading-failed notice go to its output.
        /// </summary>
        private static bool WriteStream(IApp app, MemoryStream stream, ref byte[] buffer, int offset, int count)
        {
            string errMsg = "";
            try
            {
                stream.Write(buffer, offset, count);
            }
            catch (ArgumentNullException argEx)
            {
                errMsg = argEx.Message;
            }
            catch (NotSupportedException supEx)
            {
                errMsg = supEx.Message;
            }
            catch (ArgumentOutOfRangeException rangeEx)
            {
                errMsg = rangeEx.Message;
            }
            catch (IOException ioEx)
            {
                errMsg = ioEx.Message;
            }
            catch (ObjectDisposedException objEx)
            {
                errMsg = objEx.Message;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
            }
            // Success is judged by whether a message was recorded, not by a separate flag.
            if (!string.IsNullOrEmpty(errMsg))
            {
                if (app != null)
                {
                    app.AppendOutputTxt("[Error : " + errMsg + "]");
                    app.AppendOutputTxt(MenuStrings.NOTI_ModelReadingFailed);
                }
                return false;
            }
            return true;
        }

        //이미지리소스의 스트림에 대해 이미지 객체들을 리소스별로 추출
        private static void AddImgsFromBlockForLoad(Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap, CompoundFigure cf)
        {
            // Adds every image figure inside cf, at any depth, to the resource-ID map; it shares
            // the map with ExtractImageFiguresForLoad.
            foreach (IFigure fig in cf.Figures)
            {
                ImageFigure imf;
                CompoundFigure childCf;
                imf = fig as ImageFigure;

                //ImageFigure 일 경우
                if (imf != null)
                {
                    if (!imgResourcePerImagesMap.ContainsKey(imf.ImgResourceID))
                        imgResourcePerImagesMap.Add(imf.ImgResourceID, new List<ImageFigure>());

                    imgResourcePerImagesMap[imf.ImgResourceID].Add(imf);
                }
                else //Compound 일 경우 재귀호출
                {
                    childCf = fig as CompoundFigure;
                    if (childCf != null) AddImgsFromBlockForLoad(imgResourcePerImagesMap, childCf);
                }
            }
        }

        //이미지 스트림에서 이미지데이터를 가져오기위해 이미지파일을 검색
        public static List<ImageFigure> ExtractImageFiguresForSave(IFigureContainer fc)
        {
            // Keeps only the first image figure for each resource ID, including those in nested
            // compound figures, so each resource appears once in the save list. The dictionary is
            // used only for its keys; the stored 0 has no meaning.
            Dictionary<string, int> resourceMap = new Dictionary<string, int>();
            List<ImageFigure> imfs = new List<ImageFigure>();
            ImageFigure imf;
            CompoundFigure cf;

            foreach (IFigure fig in fc.AllFigures)
            {
                imf = fig as ImageFigure;
                if (imf != null)
                {
                    if (resourceMap.ContainsKey(imf.ImgResourceID))
                        continue;

                    // Registering the ID before the figure is added makes later figures with the
                    // same ID, at this or any deeper level, be skipped.
                    resourceMap.Add(imf.ImgResourceID, 0);
                    imfs.Add(imf);
                }
                else
                {
                    cf = fig as CompoundFigure;
                    if (cf != null)
                    {
                        AddImgsFromBlock(imfs, resourceMap, cf);
                    }
                }
            }

            return imfs;
        }

        //이미지리소스의 스트림에 대해 이미지 객체들을 리소스별로 추출
        private static void AddImgsFromBlock(List<ImageFigure> imfs, Dictionary<string, int> resourceMap, CompoundFigure cf)
        {
            // Uses the same list and ID set as ExtractImageFiguresForSave, so the first-seen rule
            // holds across the whole figure tree.
            foreach (IFigure fig in cf.Figures)
            {
                ImageFigure imf;
                CompoundFigure childCf;
                imf = fig as ImageFigure;

                if (imf != null)
                {
                    if (resourceMap.ContainsKey(imf.ImgResourceID))
                        continue;

                    resourceMap.Add(imf.ImgResourceID, 0);
                    imfs.Add(imf);
                }
                else
                {
                    childCf = fig as CompoundFigure;
                    if (childCf != null) AddImgsFromBlock(imfs, resourceMap, childCf);
                }
            }
        }

        // 설계 도면에서 이미지데이터를 즉 바이트배열을 로드해서 이미지 figure객체를 생성
        public static bool SetImages(ICircuitDesign diagram)
        {
            // Collects the diagram's image figures, loads the resources they name from the active
            // module's file collection, and gives each figure its decoded image. It returns false
            // only when the query finds no documents at all; images that cannot be decoded or are
            // not found leave their figures unchanged, and the result is still true.
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = ExtractImageFiguresForLoad(diagram.Presentor.FigureContainer);


            Dictionary<string, Image> imgPerResourceIdMap = new Dictionary<string, Image>();
            List<string> imgIds = new List<string>(imgResourcePerImagesMap.Keys);

            // The database name comes from the configured domain and the active module, so the
            // same diagram read under another module looks in another database.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, AccessConfigService.AccessConfiguration.ActiveModule);

            // All resource IDs are fetched in a single query; the result is keyed by resource ID,
            // which the second loop relies on to match the figures.
            Dictionary<string, SzAttachmentFile> resourceContainerPerResIdMap = NetObjGetter.FindDocuments<SzAttachmentFile>(dbName, CollectionNames.File, imgIds);
            // An empty result, which includes a diagram with no image figures, ends here with
            // false before any figure is changed.
            if (resourceContainerPerResIdMap.Count == 0) return false;

            foreach (KeyValuePair<string, SzAttachmentFile> p in resourceContainerPerResIdMap)
            {
                string resId = p.Key;
                byte[] bytes = p.Value.Content;

                // A resource whose bytes cannot be turned into an image is logged and skipped, so
                // one bad image does not stop the others from loading.
                try
                {
                    Image img = ImageUtil.ByteArrayToImage(bytes);
                    imgPerResourceIdMap.Add(resId, img);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Image IO Error:" + e.Message);
                    continue;
                }
            }

            // Every figure that shares a resource ID receives the same Image instance.
            foreach (KeyValuePair<string, List<ImageFigure>> p in imgResourcePerImagesMap)
            {
                string resId = p.Key;
                if (!imgPerResourceIdMap.ContainsKey(resId))
                {
                    continue;
                }

                Image img = imgPerResourceIdMap[resId];

                foreach (ImageFigure imf in p.Value)
                {
                    imf.SetImgSrc(img, resId);
                }
            }

            // True means the query found at least one document, not that every image figure
            // received an image.
            return true;
        }

        // 심볼 생성기의 도면에서 이미지데이터를 즉 바이트배열을 로드해서 이미지 figure객체를 생성
        public static bool SetImagesForSymbol(ICircuitDesign diagram)
        {
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = ExtractImageFiguresForLoad(diagram.Presentor.FigureContainer);


            Dictionary<string, Image> imgPerResourceIdMap = new Dictionary<string, Image>();
            List<string> imgIds = new List<string>(imgResourcePerImagesMap.Keys);

            // Same steps as SetImages, but the database is the symbol generator's, whatever module
            // is active.
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolGenerator.ToString());

            Dictionary<string, SzAttachmentFile> resourceContainerPerResIdMap = NetObjGetter.FindDocuments<SzAttachmentFile>(dbName, CollectionNames.File, imgIds);
            if (resourceContainerPerResIdMap.Count == 0) return false;

            foreach (KeyValuePair<string, SzAttachmentFile> p in resourceContainerPerResIdMap)
            {
                string resId = p.Key;
                byte[] bytes = p.Value.Content;

                try
                {
                    Image img = ImageUtil.ByteArrayToImage(bytes);
                    imgPerResourceIdMap.Add(resId, img);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Image IO Error:" + e.Message);
                    continue;
                }
            }

            foreach (KeyValuePair<string, List<ImageFigure>> p in imgResourcePerImagesMap)
            {
                string resId = p.Key;
                if (!imgPerResourceIdMap.ContainsKey(resId))
                {
                    continue;
                }

                Image img = imgPerResourceIdMap[resId];

                foreach (ImageFigure imf in p.Value)
                {
                    imf.SetImgSrc(img, resId);
                }
            }

            return true;
        }

        // 심볼 에디터의 도면에서 이미지데이터를 즉 바이트배열을 로드해서 이미지 figure객체를 생성
        public static bool SetImagesForSymbol(CadControl cadControl)
        {
            // Same steps as the diagram version, but the figures come straight from a CAD
            // control's figure container; images are still read from the symbol generator's
            // database.
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = ExtractImageFiguresForLoad(cadControl.FigureContainer);


            Dictionary<string, Image> imgPerResourceIdMap = new Dictionary<string, Image>();
            List<string> imgIds = new List<string>(imgResourcePerImagesMap.Keys);

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolGenerator.ToString());

            Dictionary<string, SzAttachmentFile> resourceContainerPerResIdMap = NetObjGetter.FindDocuments<SzAttachmentFile>(dbName, CollectionNames.File, imgIds);
            if (resourceContainerPerResIdMap.Count == 0) return false;

            foreach (KeyValuePair<string, SzAttachmentFile> p in resourceContainerPerResIdMap)
            {
                string resId = p.Key;
                byte[] bytes = p.Value.Content;

                try
                {
                    Image img = ImageUtil.ByteArrayToImage(bytes);
                    imgPerResourceIdMap.Add(resId, img);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Image IO Error:" + e.Message);
                    continue;
                }
            }

            foreach (KeyValuePair<string, List<ImageFigure>> p in imgResourcePerImagesMap)
            {
                string resId = p.Key;
                if (!imgPerResourceIdMap.ContainsKey(resId))
                {
                    continue;
                }

                Image img = imgPerResourceIdMap[resId];

                foreach (ImageFigure imf in p.Value)
                {
                    imf.SetImgSrc(img, resId);
                }
            }

            return true;
        }

        // The JSON names the types it holds; a name is bound only to the program's own types and
        // the collections and values that hold them, so the data cannot have any other type created.
        private sealed class ProgramTypeBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
        {
            /// <summary>
            /// A type is allowed if its namespace equals one of these names or starts with one of
            /// them followed by a dot, so sub-namespaces count but a namespace that only shares the
            /// text does not.
            /// </summary>
            private static readonly string[] ProgramNamespaces = { "CircuitDesignPackage", "CircuitDesignPresentor", "ZenbeNex", "Lemonade", "WiringSystem", "NetDataPkg" };

            /// <summary>
            /// The default binder resolves the name first, and the type is then checked; a refused
            /// type raises JsonSerializationException, which DszJson catches, so the result becomes
            /// default(T).
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException("Type not allowed in JSON content: " + typeName);
                return type;
            }

            /// <summary>
            /// Checks a resolved type recursively: a null type, from a name that could not be
            /// resolved, is refused.
            /// </summary>
            private static bool IsAllowed(Type t)
            {
                if (t == null) return false;
                // An array is judged by its element type, so an array of a program class is
                // allowed and an array of any other class is not.
                if (t.IsArray) return IsAllowed(t.GetElementType());
                // A closed generic type is allowed only when every type argument passes; for
                // example, List of a program class passes, while a dictionary with a value type
                // from outside the listed namespaces fails.
                if (t.IsGenericType && !t.IsGenericTypeDefinition)
                {
                    foreach (Type arg in t.GetGenericArguments())
                        if (!IsAllowed(arg)) return false;
                    // After its arguments pass, the generic type itself is judged by its open
                    // definition, which carries its namespace.
                    t = t.GetGenericTypeDefinition();
                }
                // All value types, from any assembly, and string pass without a namespace check.
                if (t.IsValueType || t == typeof(string)) return true;
                string ns = t.Namespace ?? "";
                // The generic collection namespaces are allowed as containers; their contents were
                // checked above through the generic arguments.
                if (ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel") return true;
                // Any other type passes only when it lies in one of the program namespaces.
                foreach (string programNs in ProgramNamespaces)
                    if (ns == programNs || ns.StartsWith(programNs + ".")) return true;
                return false;
            }
        }
    }
}
