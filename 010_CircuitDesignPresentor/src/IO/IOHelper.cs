/*
 * Converts between program objects and bytes. Objects are serialized to JSON with Newtonsoft.Json
 * and can be packed as a single zip entry with Ionic.Zip. Zipped bytes are unpacked back through a
 * buffer that the caller supplies. Fault records are written as JSON files in a FaultRecovery
 * folder beside the executable. Image figures, including those nested in compound figures, are
 * collected either grouped by resource ID for loading or one per ID for saving, and SetImages
 * fetches each resource once and gives its image to every figure that uses it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using System.Text;

using Ionic.Zip;
using Newtonsoft.Json;

using ZenbeNex;
using System.Windows.Forms;
using Lemonade;
using System.Drawing;
using NetDataPkg;
using LocalizationPackage;
using CircuitDesignPackage.Document;
using CommPackage;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage.Data;
using AccessConfigService;

namespace CircuitDesignPresentor.IO
{
    public static class IOHelper
    {
        #region ZipJson

        /// <summary>
        /// Serializes obj with object type names and zips the UTF-8 bytes into one entry named DOC.
        /// It returns null when SzJson fails or yields an empty string.
        /// </summary>
        public static byte[] ZipFromJsonSz(IApp app, object obj, ref byte[] buff, Int32 buffSize, string errorMsg)
        {
            string szJson = SzJson(app, obj, errorMsg);
            if (string.IsNullOrEmpty(szJson))
                return null;

            int twiceNumCount = 0;
            byte[] jsonBytes = Encoding.UTF8.GetBytes(szJson);
            int totalCharCnt = jsonBytes.Length;
            // The bytes are written in whole chunks of buffSize and then a remainder. For 2500
            // bytes and a buffSize of 1024, the remainder is 452 and totalCharCnt becomes 2048.
            // The loop writes at offsets 0 and 1024, then the tail writes 452 bytes. A buffSize of
            // zero throws here.
            int largerBuffSize = totalCharCnt % buffSize;
            totalCharCnt -= largerBuffSize;

            byte[] zippedBytes;
            using (MemoryStream zStream = new MemoryStream())
            {
                // The second argument leaves zStream open when the zip stream closes, so the
                // finished archive can still be read from it below.
                using (ZipOutputStream zOutputStream = new ZipOutputStream(zStream, true))
                {
                    zOutputStream.PutNextEntry("DOC");

                    while (twiceNumCount < totalCharCnt)
                    {
                        zOutputStream.Write(jsonBytes, twiceNumCount, buffSize);
                        twiceNumCount += buffSize;
                    }
                    if (largerBuffSize > 0)
                    {
                        zOutputStream.Write(jsonBytes, twiceNumCount, largerBuffSize);
                    }

                    zOutputStream.Flush();
                    // Closing completes the archive, so ToArray has to come after this point and
                    // not inside the loop.
                    zOutputStream.Close();
                }
                zippedBytes = zStream.ToArray();
            }
            szJson = null;
            return zippedBytes;
        }

        /// <summary>
        /// Packs the given bytes unchanged as a single entry named CircuitDiagram, using the same
        /// stream handling as ZipFromJsonSz. A null array throws on its Length.
        /// </summary>
        public static byte[] Zip(ref byte[] bytes)
        {
            byte[] zippedBytes;
            using (MemoryStream zStream = new MemoryStream())
            {
                using (ZipOutputStream zOutputStream = new ZipOutputStream(zStream, true))
                {
                    zOutputStream.PutNextEntry("CircuitDiagram");
                    zOutputStream.Write(bytes, 0, bytes.Length);

                    zOutputStream.Flush();
                    zOutputStream.Close();
                }
                zippedBytes = zStream.ToArray();
            }
            return zippedBytes;
        }

        /// <summary>
        /// Decodes the first zip entry as UTF-8 text. It returns null when Unzip reports a failed
        /// write.
        /// </summary>
        public static string UnzipString(IApp app, ref byte[] zipped, ref byte[] buff, Int32 buffSize)
        {
            MemoryStream sr = Unzip(app, ref zipped, ref buff, buffSize);
            if (sr == null)
                return null;

            byte[] bs = sr.ToArray();
            string ret = Encoding.UTF8.GetString(bs, 0, bs.Length);
           
            sr.Position = 0;
            sr.Close();
            sr = null;
            
            return ret;
        }

        /// <summary>
        /// Does the same as UnzipString but without decoding. It passes no app, so write errors
        /// return null without any output message.
        /// </summary>
        public static byte[] UnzipByte(ref byte[] zipped, ref byte[] buff, Int32 buffSize)
        {
            MemoryStream sr = Unzip(null, ref zipped, ref buff, buffSize);
            if (sr == null)
                return null;

            byte[] bs = sr.ToArray();

            return bs;
        }

        /// <summary>
        /// Copies the zip bytes into a backing stream and reads only the first entry into a new
        /// MemoryStream, staging each read through buff. The returned stream belongs to the caller
        /// and is left positioned at its end. An archive with no entries gives an empty stream. A
        /// failed write disposes the output and returns null.
        /// </summary>
        public static MemoryStream Unzip(IApp app, ref byte[] zipped, ref byte[] buff, Int32 buffSize)
        {
            MemoryStream mstream = new MemoryStream();
            bool isOk = true;
            using (MemoryStream stream = new MemoryStream())
            {
                stream.Position = 0;
                stream.Write(zipped, 0, zipped.Length);
                stream.Flush();

                using (ZipInputStream s = new ZipInputStream(stream, true))
                {
                    // Writing left the backing stream at its end, so this rewinds to the start of
                    // the archive before the first entry is read.
                    s.Position = 0;
                    ZipEntry entry = s.GetNextEntry();

                    if (entry != null)
                    {
                        // The entry's uncompressed length decides both the read strategy and when
                        // the chunked loop stops.
                        Int32 size = (Int32)entry.UncompressedSize;
                        // An entry shorter than buffSize is taken with a single Read of its full
                        // size. A larger entry is read in chunks until the running total reaches
                        // the size. For a size of 3000 and a buffSize of 1024, the reads add up
                        // 1024, 2048 and then 3000. buff must hold at least buffSize bytes.
                        if (size < buffSize)
                        {
                            s.Read(buff, 0, size);
                            if (!WriteStream(app, mstream, ref buff, 0, size))
                            {
                                isOk = false;
                            }
                        }
                        else
                        {
                            int count = 0;
                            long totalCnt = 0;
                            while (true)
                            {
                                // Only the count actually returned is written, so a short final
                                // read adds just its own bytes.
                                count = s.Read(buff, 0, buffSize);
                                totalCnt += count;
                                if (!WriteStream(app, mstream, ref buff, 0, count))
                                {
                                    isOk = false;
                                    break;
                                }
                                if (totalCnt >= size) break;
                            }
                        }
                    }
                    s.Close();
                }

                stream.Close();
            }

            // A write failure discards the partial output. Null then reaches UnzipString and
            // UnzipByte, which pass it on.
            if (!isOk)
            {
                if (mstream != null)
                {
                    mstream.Close();
                    mstream.Dispose();
                }

                return null;
            }
            
            return mstream;
        }

        #endregion

        #region Misc

        /// <summary>
        /// Serializes obj with the given type-name handling and ignores reference loops.
        /// TypeNameHandling.None produces indented text; any other setting produces compact text.
        /// On an exception it writes to the debug output, reports errorMsg when app is given, and
        /// returns the empty string, which callers treat as failure. A null obj gives the text
        /// null, which is not treated as failure.
        /// </summary>
        public static string SzJson(IApp app, object obj, string errorMsg, TypeNameHandling tnh = TypeNameHandling.Objects)
        {
            string szJson = "";
            Formatting formatting = Formatting.None;
            if (tnh == TypeNameHandling.None)
                formatting = Formatting.Indented;
            try
            {
                szJson = JsonConvert.SerializeObject(obj, new JsonSerializerSettings()
                {
                    TypeNameHandling = tnh,
                    Formatting = formatting,
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                });
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.Message);
                if (app != null) app.AppendOutputTxt("Error : " + errorMsg);
            }
            return szJson;
        }

        /// <summary>
        /// Returns the UTF-8 bytes of SzJson's output with object type names, or null when that
        /// output is empty.
        /// </summary>
        public static byte[] SzJsonAndToBytes(IApp app, object obj, string errorMsg)
        {
            string szJson = SzJson(app, obj, errorMsg);
            if (string.IsNullOrEmpty(szJson))
                return null;

            byte[] contents = Encoding.UTF8.GetBytes(szJson);
            szJson = null;

            return contents;
        }

        /// <summary>
        /// Deserializes with type names taken from the JSON and checked by ProgramTypeBinder. Any
        /// exception, including a type the binder rejects, malformed JSON or a null szData, is
        /// logged and reported, and default(T) is returned.
        /// </summary>
        public static T DszJson<T>(IApp app, ref string szData, string errorMsg)
        {
            T obj = default(T);
            try
            {
                obj = JsonConvert.DeserializeObject<T>(szData, new JsonSerializerSettings()
                {
                    TypeNameHandling = TypeNameHandling.Objects,
                    SerializationBinder = new ProgramTypeBinder(),
                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                });
            }
            catch (Exception exc)
            {
                Debug.WriteLine(exc.Message);
                if (app != null) app.AppendOutputTxt("Error : " + errorMsg);
            }
            return obj;
        }

        public static T DszJsonFromBytes<T>(IApp app, ref byte[] bytes, string errorMsg)
        {
            // This decoding sits outside DszJson's try, so a null array throws to the caller
            // instead of giving default(T).
            string szJson = Encoding.UTF8.GetString(bytes);
            return DszJson<T>(app, ref szJson, errorMsg);
        }

        public static T DszJsonFromFile<T>(IApp app, string path, string errorMsg)
        {
            // File read errors are not caught here and propagate to the caller.
            byte[] contents = File.ReadAllBytes(path);
            return DszJsonFromBytes<T>(app, ref contents, errorMsg);
        }

        #endregion

        #region CircuitDesignPackage Only

        /// <summary>
        /// Appends the extension exactly as given, so it must include its own dot if one is wanted.
        /// A name "a" with ".x" gives the startup folder, then \FaultRecovery\a.x.
        /// </summary>
        public static string FaultFileName(string fileName, string extension)
        {
            string directory = FaultFilePath();
            string filePath = directory + "\\" + fileName + extension;
            return filePath;
        }

        /// <summary>
        /// Nothing here creates this folder, and the file writes below expect it to exist.
        /// </summary>
        public static String FaultFilePath()
        {
            string directory = Application.StartupPath + "\\FaultRecovery";
            return directory;
        }

        /// <summary>
        /// Serializes obj and creates or overwrites the named file in the fault folder. It returns
        /// false only when serialization fails; file errors throw.
        /// </summary>
        public static bool WriteFaultFile(IApp app, object obj, string name, string fileExt, string errorMsg)
        {
            byte[] contents = SzJsonAndToBytes(app, obj, errorMsg);

            if (contents == null)
                return false;

            // Create Path
            string filePath = FaultFileName(name, fileExt);

            // Write Some text into file
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                fs.Write(contents, 0, contents.Length);
            }
            return true;
        }

        /// <summary>
        /// path is set whether or not the file exists, so a caller can also use it as the place to
        /// write.
        /// </summary>
        public static Boolean ExistFailFile(string name, string ext, out string path)
        {
            path = "";
            path = FaultFileName(name, ext);
            return File.Exists(path);
        }

        /// <summary>
        /// Groups every ImageFigure in the container by ImgResourceID and recurses into compound
        /// figures. Figures that share a resource end up in one list, which SetImages fills with a
        /// single image.
        /// </summary>
        public static Dictionary<string, List<ImageFigure>> ExtractImageFiguresForLoad(IFigureContainer fc)
        {
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = new Dictionary<string, List<ImageFigure>>();
            foreach (IFigure f in fc.AllFigures)
            {
                ImageFigure imf = f as ImageFigure;
                if (imf != null)
                {
                    // The first figure with an ID creates that ID's list, and later figures with
                    // the same ID are appended to it.
                    if (!imgResourcePerImagesMap.ContainsKey(imf.ImgResourceID))
                        imgResourcePerImagesMap.Add(imf.ImgResourceID, new List<ImageFigure>());

                    imgResourcePerImagesMap[imf.ImgResourceID].Add(imf);
                }
                else
                {
                    CompoundFigure cf = f as CompoundFigure;
                    if (cf != null)
                    {
                        AddImgsFromBlockForLoad(imgResourcePerImagesMap, cf);
                    }
                }
            }
            return imgResourcePerImagesMap;
        }

        /// <summary>
        /// Writes a deletion fault record to a file named by its Id with the deletion-fault
        /// extension. The error message built for SzJson names the project. It returns false for a
        /// null record or failed serialization.
        /// </summary>
        public static bool WriteProjectDeletionFault(IApp app, FileProjectDeletionFault fpdf)
        {
            if (fpdf == null)
                return false;

            byte[] contents = SzJsonAndToBytes(app, fpdf, fpdf.Name + " 프로젝트 삭제 오류 파일 저장 실패!");
            if (contents == null)
                return false;

            string filePath = FaultFileName(fpdf.Id, FileExtensions.ProjectDeletionFaultFile);

            // Write Some text into file
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                fs.Write(contents, 0, contents.Length);
            }

            return true;
        }

        /// <summary>
        /// Works like WriteProjectDeletionFault, but the error message also carries a label for the
        /// action being recorded.
        /// </summary>
        public static bool WriteProjectCopyFault(IApp app, FileProjectCopyFault fpcf, ProjectActions pa)
        {
            if (fpcf == null)
                return false;

            string acton = ProjectCopyFaultString(pa);

            byte[] contents = SzJsonAndToBytes(app, fpcf, fpcf.Name + " 프로젝트" + acton + " 오류 파일 저장 실패!");
            if (contents == null)
                return false;

            string filePath = FaultFileName(fpcf.Id, FileExtensions.ProjectCopyFaultFile);

            // Write Some text into file
            using (FileStream fs = new FileStream(filePath, FileMode.Create))
            {
                fs.Write(contents, 0, contents.Length);
            }

            return true;
        }

        /// <summary>
        /// Maps Copy, Revise and Import to the label placed in the copy-fault error message. Any
        /// other action gives an empty string.
        /// </summary>
        private static string ProjectCopyFaultString(ProjectActions pa)
        {
            string action = "";
            switch (pa)
            {
                case ProjectActions.Copy:
                    action = "복사";
                    break;
                case ProjectActions.Revise:
                    action = "리비전";
                    break;
                case ProjectActions.Import:
                    action = "임포트";
                    break;
            }
            return action;
        }

        /// <summary>
        /// Appends count bytes of buffer to stream and turns any exception into a false result.
        /// Before returning false, it posts the exception message and a localized open-file error
        /// to app when one is given.
        /// </summary>
        private static bool WriteStream(IApp app, MemoryStream stream, ref byte[] buffer, int offset, int count)
        {
            String error = "";
            try
            {
                stream.Write(buffer, offset, count);
            }
            catch(ArgumentNullException ane)
            {
                error = ane.Message;
            }
            catch(NotSupportedException nse)
            {
                error = nse.Message;
            }
            catch(ArgumentOutOfRangeException aore)
            {
                error = aore.Message;
            }
            catch(IOException ioe)
            {
                error = ioe.Message;
            }
            catch(ObjectDisposedException ode)
            {
                error = ode.Message;
            }
            catch(Exception e)
            {
                error = e.Message;
            }

            if(!String.IsNullOrEmpty(error))
            {
                if (app != null)
                {
                    app.AppendOutputTxt("[Error : " + error + "]");
                    app.AppendOutputTxt(MenuStrings.CircuitDesignPresentor_Network_CircuitDesignViewer_Unpack_AnOpenFileError);
                }
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region private

        /// <summary>
        /// Handles the children of a compound figure for ExtractImageFiguresForLoad, to any depth
        /// of nesting.
        /// </summary>
        private static void AddImgsFromBlockForLoad(Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap, CompoundFigure cf)
        {
            foreach (IFigure f in cf.Figures)
            {
                ImageFigure imf = f as ImageFigure;
                if (imf != null)
                {
                    if (!imgResourcePerImagesMap.ContainsKey(imf.ImgResourceID))
                        imgResourcePerImagesMap.Add(imf.ImgResourceID, new List<ImageFigure>());

                    imgResourcePerImagesMap[imf.ImgResourceID].Add(imf);
                }
                else
                {
                    CompoundFigure cff = f as CompoundFigure;
                    if (cff != null)
                        AddImgsFromBlockForLoad(imgResourcePerImagesMap, cff);
                }
            }
        }

        /// <summary>
        /// Returns the first ImageFigure met for each ImgResourceID, in traversal order, so each
        /// resource is saved once. resourceMap works as a set of IDs already taken; only its keys
        /// are consulted.
        /// </summary>
        public static List<ImageFigure> ExtractImageFiguresForSave(IFigureContainer fc)
        {
            Dictionary<string, int> resourceMap = new Dictionary<string, int>();
            List<ImageFigure> imfs = new List<ImageFigure>();
            foreach (IFigure f in fc.AllFigures)
            {
                ImageFigure imf = f as ImageFigure;
                if (imf != null)
                {
                    if (resourceMap.ContainsKey(imf.ImgResourceID))
                        continue;
                    resourceMap.Add(imf.ImgResourceID, 0);

                    imfs.Add(imf);
                }
                else
                {
                    CompoundFigure cf = f as CompoundFigure;
                    if (cf != null)
                    {
                        AddImgsFromBlock(imfs, resourceMap, cf);
                    }
                }
            }
            return imfs;
        }

        /// <summary>
        /// Handles the children of a compound figure for ExtractImageFiguresForSave. It shares the
        /// same list and ID set, so an ID already found outside the block is skipped here too.
        /// </summary>
        private static void AddImgsFromBlock(List<ImageFigure> imfs, Dictionary<string, int> resourceMap, CompoundFigure cf)
        {
            foreach (IFigure f in cf.Figures)
            {
                ImageFigure imf = f as ImageFigure;
                if (imf != null)
                {
                    if (resourceMap.ContainsKey(imf.ImgResourceID))
                        continue;

                    resourceMap.Add(imf.ImgResourceID, 0);
                    imfs.Add(imf);
                }
                else
                {
                    CompoundFigure cff = f as CompoundFigure;
                    if (cff != null)
                        AddImgsFromBlock(imfs, resourceMap, cff);
                }
            }
        }

        /// <summary>
        /// Looks up every resource ID used in the diagram in the filebase table with one call,
        /// decodes each file, and gives the image to all figures with that ID. It returns false
        /// only when the lookup returns null. Files that fail to decode are logged, and their
        /// figures are left unchanged; IDs absent from the result are skipped in the same way.
        /// </summary>
        public static bool SetImages(ICircuitDesign diagram)
        {
            Dictionary<string, List<ImageFigure>> resourcePerImagesMap = ExtractImageFiguresForLoad(diagram.Presentor.FigureContainer);
            Dictionary<string, Image> imgResourceMap = new Dictionary<string, Image>();
            List<string> resIds = new List<string>(resourcePerImagesMap.Keys);
            Dictionary<string, SzAttachmentFile> files = NetObjGetter.FindFilebaseDocuments(Tables.Filebase, resIds, AccessConfigService.AccessConfiguration.ActiveModule);
            if (files == null)
                return false;

            foreach (var idfile in files)
            {
                string key = idfile.Key;
                byte[] file = idfile.Value.Content;
                try
                {
                    Image image = ImageUtil.ByteArrayToImage(file);
                    imgResourceMap.Add(key, image);
                }
                catch (Exception e)
                {
                    Debug.WriteLine("Image IO Error:" + e.Message);
                }
            }
            foreach (var rToims in resourcePerImagesMap)
            {
                string resId = rToims.Key;
                if (!imgResourceMap.ContainsKey(resId))
                    continue;

                Image image = imgResourceMap[resId];
                foreach (var im in rToims.Value)
                {
                    // Every figure that shares a resource receives the same Image instance.
                    im.SetImgSrc(image, resId);
                }
            }

            return true;
        }

        // The JSON names the types it holds; a name is bound only to the program's own types and
        // the collections and values that hold them, so the data cannot have any other type created.
        private sealed class ProgramTypeBinder : Newtonsoft.Json.Serialization.DefaultSerializationBinder
        {
            /// <summary>
            /// A namespace passes when it equals one of these or starts with one followed by a dot.
            /// CircuitDesignPackage.Data passes, but a namespace such as CircuitDesignPackageX does
            /// not.
            /// </summary>
            private static readonly string[] ProgramNamespaces = { "CircuitDesignPackage", "CircuitDesignPresentor", "ZenbeNex", "Lemonade", "WiringSystem", "NetDataPkg" };

            /// <summary>
            /// Resolves the name as the default binder does, then throws for a type that is not
            /// allowed. DszJson catches that exception and returns default(T).
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException("Type not allowed in JSON content: " + typeName);
                return type;
            }

            /// <summary>
            /// Arrays are judged by their element type. Closed generics are judged by every type
            /// argument and then by their definition. For example, List&lt;ImageFigure&gt; passes
            /// when ImageFigure's namespace is listed, but Dictionary&lt;string, object&gt; fails
            /// because object sits in System.
            /// </summary>
            private static bool IsAllowed(Type t)
            {
                // A name that resolves to no type is refused.
                if (t == null) return false;
                if (t.IsArray) return IsAllowed(t.GetElementType());
                if (t.IsGenericType && !t.IsGenericTypeDefinition)
                {
                    foreach (Type arg in t.GetGenericArguments())
                        if (!IsAllowed(arg)) return false;
                    t = t.GetGenericTypeDefinition();
                }
                // Any value type passes whatever its namespace, so enums and structs from any
                // assembly are accepted.
                if (t.IsValueType || t == typeof(string)) return true;
                string ns = t.Namespace ?? "";
                if (ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel") return true;
                foreach (string programNs in ProgramNamespaces)
                    if (ns == programNs || ns.StartsWith(programNs + ".")) return true;
                return false;
            }
        }

        #endregion
    }
}
