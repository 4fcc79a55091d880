/*
 * Wraps serialization of model objects into byte arrays: MessagePack or JSON output is packed into
 * a single-entry zip archive, and the reverse path unzips into a MemoryStream before
 * deserializing. Zip and Unzip are the shared core: SzZippedMsgPack and SzZippedJson produce
 * archives, while DszZippedMsgPack and DszZippedJson read them through Unzip or UnzipString.
 * Callers pass their own scratch buffer and its size for chunked copying. Failures are reported
 * through an errorMsg out parameter, with null or default(T) returned, instead of throwing. The
 * image helpers walk a figure container, recursing into compound figures, to collect ImageFigure
 * instances by ImgResourceID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MsgPack.Serialization;
using System.IO;
using System.Diagnostics;
using MsgPack.Serialization.CollectionSerializers;
using WiringSystem.Model;
using MsgPack.Serialization.ReflectionSerializers;
using Ionic.Zip;
using Newtonsoft.Json;
using System.Windows.Forms;
using ZenbeNex;
using WiringSystem.Model.Foundation;
using System.Drawing;
// using Lemonade.Geometry; (no file declares this namespace)


namespace WiringSystem.Presentor.IO
{
    /// <summary>
    /// 시리얼라이져를 지원하는 IO 클래스 : Using msgPack, Zip, Json
    /// </summary>
    static class StreamHelper
    {

        #region Public methods

        /// <summary>
        /// Reads until a buffer sized from the stream length is full or the stream ends; a single
        /// Read may return fewer bytes than asked for.
        /// </summary>
        public static byte[] ReadToLength(Stream stream)
        {
            // Sized from the total length, so reading starts at the current position; if the
            // stream ends first, the unfilled tail of the array stays zero.
            byte[] data = new byte[stream.Length];
            int total = 0, read;
            while (total < data.Length && (read = stream.Read(data, total, data.Length - total)) > 0)
                total += read;
            return data;
        }

        #region MsgPack
        public static T DszZippedMsgPack<T>(ref byte[] zippedGeomBytes,ref byte[] buff, 
            int buffSize, MessagePackSerializer<T> mpsz, out string errorMsg)
        {
            // errorMsg stays empty on success, so callers can test it with string.IsNullOrEmpty.
            errorMsg = "";
            T retVal = default(T);
            if (null == mpsz)
            {
                errorMsg = "None of MsgPack de-serializer!";
                return retVal;
            }

            // Unzip returns null when a chunk cannot be written to the output stream; an archive
            // with no entry gives an empty stream instead.
            MemoryStream strmUnzipped = Unzip(ref zippedGeomBytes, ref buff, buffSize);
            if (null == strmUnzipped )
            {
                errorMsg = "Getting failed un-zip stream!";
                return retVal;
            }

            // Unzip leaves the stream positioned at its end after writing, so without this rewind
            // Unpack would start reading past the data.
            strmUnzipped.Position = 0L;            
            try
            {
                // On any exception retVal keeps default(T) and only the message is passed back.
                retVal = mpsz.Unpack(strmUnzipped); // 바이너리 파일 저장했던 객체를 다시 객체생성
            }
            catch (ArgumentException e)
            {
                errorMsg = e.Message;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                errorMsg = e.Message;
            }
            catch (Exception e)
            {                
                errorMsg = e.Message;
            }

            strmUnzipped.Close();
            strmUnzipped = null;

            return retVal;
        }
        public static byte[] SzZippedMsgPack<T>(object obj, MessagePackSerializer<T> mpsz, out string errorMsg)
        {
            errorMsg = "";
            if (mpsz == null)
            {
                errorMsg = "MsgPack 시리얼라이즈 초기화 실패!";
                return null;
            }

            // The whole packed object is buffered in memory before zipping.
            MemoryStream stream = new MemoryStream();
            try
            {
                mpsz.Pack(stream, obj);
            }
            catch (ArgumentException e)
            {
                errorMsg = e.Message;
            }
            catch (System.Runtime.Serialization.SerializationException e)
            {
                errorMsg = e.Message;
            }
            catch (Exception e)
            {                
                errorMsg = e.Message;
            }

            // A non-empty message means Pack threw, so no partial data is zipped.
            if (!string.IsNullOrEmpty(errorMsg))
                return null;   
            
            byte[] szBytes = stream.ToArray();
            // The result is a zip archive with one entry named "ZipEntry", which is the form
            // DszZippedMsgPack expects.
            byte[] zippedSzBytes = Zip(ref szBytes);

            szBytes = null;
            
            return zippedSzBytes;
        }
        #endregion

        #region Zipped Json with bytes
        public static T DszZippedJson<T>(ref byte[] zippedGeomBytes, ref byte[] buff,
                    int buffSize, out string errorMsg)
        {
            // Zipped Bytes -> Json String
            string szJson = UnzipString(ref zippedGeomBytes, ref buff, buffSize);

            // If UnzipString returned null, the deserializer's exception is caught inside DszJson
            // and reported through errorMsg.
            T retVal = DszJson<T>(ref szJson, out errorMsg);
            // For a reference type T, a null result replaces DszJson's message with one giving the
            // input size, e.g. "Can't deserialize JSON![Zipped bytes : 120]"; for a value type T
            // this test is never true.
            if (null == retVal)
                errorMsg = "Can't deserialize JSON![Zipped bytes : "
                       + zippedGeomBytes.Length + "]";

            return retVal;            
        }
        public static byte[] SzZippedJson(object obj, ref byte[] buff, 
                    int buffSize, out string errorMsg)
        {
            // Json시리얼라이즈: Object --> json string
            string szJson = ToStringSzJson(obj, out errorMsg);

            // On serialization failure ToStringSzJson returns "" with errorMsg set, so the method
            // returns null here.
            if (string.IsNullOrEmpty(szJson)) return null;

            // json 문자열을 압축(zip) 준비
            int nCurIndex = 0;
            int nLength = szJson.Length;
            // buffSize must be positive. Example: 2500 characters with buffSize 1024 gives
            // nIndexShift 452 and nLength 2048, so the loop encodes characters 0–1023 and
            // 1024–2047, and the tail block encodes the last 452.
            int nIndexShift = nLength % buffSize; // nIndexShift < buffSize
            nLength -= nIndexShift; // nLength가 buffSize로 나누어 떨어지도록

            byte[] zippedSzBytes;
            using (var ms = new MemoryStream())
            {
                // The true argument leaves ms open after the zip stream is closed, so ms.ToArray
                // can still read the finished archive.
                using (ZipOutputStream zipstream = new ZipOutputStream(ms, true))
                {
                    zipstream.PutNextEntry("ZipEntry");
                    // 문자열을 buffSize 단위로 나누어 압축.
                    while (nCurIndex < nLength)
                    {
                        // 바이트 단위로 압축
                        int convertedBytes = System.Text.Encoding.UTF8.GetBytes(szJson, nCurIndex, buffSize, buff, 0);
                        // The count is in characters, but each character may take several UTF-8
                        // bytes, so buff must be large enough for the encoded bytes of a full
                        // buffSize-character chunk, or GetBytes throws.
                        zipstream.Write(buff, 0, convertedBytes);
                        nCurIndex += buffSize;
                    }
                    // 나머지 문자열 압축
                    if (nIndexShift > 0)
                    {
                        int convertedBytes = System.Text.Encoding.UTF8.GetBytes(szJson, nCurIndex, nIndexShift, buff, 0);
                        zipstream.Write(buff, 0, convertedBytes);
                    }
                    zipstream.Flush();
                    // Closing completes the archive, so the bytes are only read from ms after this
                    // point.
                    zipstream.Close();
                }// using

                // json 문자열 bytes를 메모리 스트림에 쓰기
                zippedSzBytes = ms.ToArray();
            }// using

            szJson = null;
            return zippedSzBytes;
        }
        #endregion

        #region zip Util
        /// <summary>
        /// 데이터를 압축
        /// </summary>
        /// <param name="bytes"></param>
        public static byte[] Zip(ref byte[] bytes)
        {
            using (var ms = new MemoryStream())
            {
                using (ZipOutputStream zipstream = new ZipOutputStream(ms, true))
                {                
                    // Only one entry is written, and Unzip reads only the first entry.
                    zipstream.PutNextEntry("ZipEntry");
                    zipstream.Write(bytes, 0, bytes.Length);
                    zipstream.Flush();
                    zipstream.Close();
                }
                // ToArray works after the using block closes zipstream because ms was left open by
                // the leaveOpen flag.
                return ms.ToArray();
            }
        }

        public static string UnzipString(ref byte[] zipped, ref byte[] buff, int buffSize)
        {
            MemoryStream stream = Unzip(ref zipped, ref buff, buffSize);
            if (null == stream)
                return null;
            byte[] szBytes = stream.ToArray();

            // Decodes the entire unzipped content as UTF-8 in one step, matching the encoding used
            // by SzZippedJson.
            string szJson = System.Text.Encoding.UTF8.GetString(szBytes,0, szBytes.Length);
            szBytes = null;

            stream.Position = 0L;
            stream.Close();
            stream = null;

            return szJson;
        }

        /// <summary>
        /// The caller owns the returned stream and must close it. The stream is positioned at its
        /// end, not at 0.
        /// </summary>
        public static MemoryStream Unzip(ref byte[] zipped, ref byte[] buff, int buffSize)
        {
            MemoryStream stream = new MemoryStream();
            bool bSuccess = true;
            
            using (var ms = new MemoryStream())
            {
                ms.Position = 0L;
                // The zipped bytes are copied into a seekable in-memory stream for ZipInputStream
                // to read.
                ms.Write(zipped, 0, zipped.Length);
                ms.Flush();
                using (var zipstream = new ZipInputStream(ms, true))
                {
                    zipstream.Position = 0L;
                    // Only the first entry is read. If the archive has none, the method returns an
                    // empty stream with bSuccess still true.
                    ZipEntry entry = zipstream.GetNextEntry();
                    if(entry!= null)
                    {
                        // UncompressedSize is a long and is cast to int here, so the entry size is
                        // limited to the int range.
                        int nUncompressedSize = (int)entry.UncompressedSize;
                        // An entry smaller than the buffer is copied in a single pass. Larger
                        // entries go through the chunked loop below.
                        if(nUncompressedSize < buffSize )
                        {
                            zipstream.Read(buff, 0, nUncompressedSize);
                            if (!WriteStream(stream, ref buff, 0, nUncompressedSize))
                                bSuccess = false;
                        }
                        else
                        {
                            int nCount = 0;
                            long lnDataSize = 0;
                            while (true)
                            {
                                // Each pass reads up to buffSize bytes and writes only the count
                                // actually returned. Example: 5000 bytes with buffSize 2048 is
                                // copied as 2048, 2048 and 904 when each Read returns as much as
                                // it can.
                                nCount = zipstream.Read(buff, 0, buffSize);
                                lnDataSize += nCount;
                                if (!WriteStream(stream, ref buff, 0, nCount))
                                {
                                    bSuccess = false;
                                    break;
                                }
                                    
                                // The loop stops once the running total reaches the size recorded
                                // in the entry header.
                                if (lnDataSize >= nUncompressedSize)
                                    break;
                            }// while
                        }// if-else
                        
                    } //if (entry != null)
                    zipstream.Close();
                }// using ZipInputStream
                ms.Close();
            }// using MemoryStream
            // A failed write discards the partial output, so callers see null rather than
            // truncated data.
            if (!bSuccess)
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                return null;
            }

            return stream;
        }
        /// <summary>
        /// Converts any exception from MemoryStream.Write into a false return. The message is kept
        /// only in a local variable and is not returned.
        /// </summary>
        private static bool WriteStream(MemoryStream stream, ref byte[] buffer, int offset, int count)
        {
            string errorMsg = "";
            try
            {
                stream.Write(buffer, offset, count);
            }
            catch (ArgumentNullException e)
            {
                errorMsg = e.Message;
            }
            catch (NotSupportedException e)
            {
                errorMsg = e.Message;
            }
            catch (ArgumentOutOfRangeException e)
            {
                errorMsg = e.Message;
            }
            catch (IOException e)
            {
                errorMsg = e.Message;
            }
            catch (ObjectDisposedException e)
            {
                errorMsg = e.Message;
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
            }
            if (!string.IsNullOrEmpty(errorMsg))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Json <-> Object(obj) <-> bytes"

        public static string ToStringSzJson(object obj, out string errorMsg)
        {
            string szJson = "";
            errorMsg = "";
            try
            {
                // TypeNameHandling.Objects writes $type names so DszJson can rebuild concrete
                // types behind interfaces or base classes. ReferenceLoopHandling.Ignore skips
                // properties that would loop back to an object already being serialized.
                szJson = Newtonsoft.Json.JsonConvert.SerializeObject(obj, Newtonsoft.Json.Formatting.Indented, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects, ReferenceLoopHandling = ReferenceLoopHandling.Ignore });                
            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                Debug.WriteLine(e.Message);
            }

            // Returns "" on failure, with the reason in errorMsg.
            return szJson;
        }
        public static byte[] ToBytesSzJson(object obj, out string errorMsg)
        {
            string szJson = ToStringSzJson(obj, out errorMsg);
            // After a serialization failure this encodes "", giving an empty array; callers must
            // check errorMsg.
            byte[] szBytes = System.Text.Encoding.UTF8.GetBytes(szJson);

            szJson = null;

            return szBytes;
        }

        public static T DszJson<T>(ref string szData, out string errorMsg)
        {
            errorMsg = "";
            T retVal = default(T);
            try
            {
                // Settings mirror ToStringSzJson, and $type names are resolved through the
                // DesignTypeBinder.
                retVal = Newtonsoft.Json.JsonConvert.DeserializeObject<T>(szData, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects, SerializationBinder = new Helper.DesignLoader.DesignTypeBinder(), ReferenceLoopHandling = ReferenceLoopHandling.Ignore });                

            }
            catch (Exception e)
            {
                errorMsg = e.Message;
                Debug.WriteLine(e.Message);
            }

            // Returns default(T) on any exception, including null input.
            return retVal;
        }
        public static T DszJsonFromBytes<T>(ref byte[] bytes, out string errorMsg)
        {
            // The bytes are assumed to be UTF-8 JSON, as ToBytesSzJson produces.
            string szData = System.Text.Encoding.UTF8.GetString(bytes);
            return DszJson<T>(ref szData, out errorMsg);
        }
        #endregion

        #region Image Helper
        public static Dictionary<string, List<ImageFigure>> ExtractImageFiguresForLoad(IFigureContainer fc)
        {
            // Maps each ImgResourceID to every figure using it. Example: top-level f1 and f2 with
            // "a", plus f3 with "b" inside a compound, give {"a":[f1,f2], "b":[f3]}.
            Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap = new Dictionary<string, List<ImageFigure>>();

            foreach (IFigure f in fc.AllFigures)
            {
                ImageFigure imf = f as ImageFigure;

                if (imf != null)
                {
                    if (imgResourcePerImagesMap.ContainsKey(imf.ImgResourceID) == false)
                        imgResourcePerImagesMap.Add(imf.ImgResourceID, new List<ImageFigure>());

                    imgResourcePerImagesMap[imf.ImgResourceID].Add(imf);
                    // A figure that is an ImageFigure is never also tested as a CompoundFigure.
                    continue;
                }

                CompoundFigure cf = f as CompoundFigure;

                // Nested compounds are walked depth-first by the recursive helper.
                if (cf != null) AddImgsFromBlockForLoad(imgResourcePerImagesMap, cf);
            }

            return imgResourcePerImagesMap;
        }

        /// <summary>
        /// Same grouping as the top-level loop, applied to cf.Figures and recursing into each
        /// nested CompoundFigure.
        /// </summary>
        private static void AddImgsFromBlockForLoad(Dictionary<string, List<ImageFigure>> imgResourcePerImagesMap, CompoundFigure cf)
        {
            foreach (IFigure f in cf.Figures)
            {
                ImageFigure imf = f as ImageFigure;

                if (imf != null)
                {
                    if (imgResourcePerImagesMap.ContainsKey(imf.ImgResourceID) == false)
                        imgResourcePerImagesMap.Add(imf.ImgResourceID, new List<ImageFigure>());

                    imgResourcePerImagesMap[imf.ImgResourceID].Add(imf);
                    continue;
                }

                CompoundFigure cf2 = f as CompoundFigure;

                if (cf2 != null) AddImgsFromBlockForLoad(imgResourcePerImagesMap, cf2);
            }
        }

        /// <summary>
        /// Returns one figure per distinct ImgResourceID. The first one met in depth-first order
        /// over AllFigures is kept.
        /// </summary>
        public static List<ImageFigure> ExtractImageFiguresForSave(IFigureContainer fc)
        {
            // Used only as a set of seen IDs; the stored int values are never read.
            Dictionary<string, int> resourceMap = new Dictionary<string, int>();
            List<ImageFigure> imfs = new List<ImageFigure>();

            foreach (IFigure f in fc.AllFigures)
            {
                ImageFigure imf = f as ImageFigure;

                if (imf != null)
                {
                    // A later figure with an already-seen ID is skipped, even when it is inside a
                    // compound.
                    if (resourceMap.ContainsKey(imf.ImgResourceID)) continue;

                    resourceMap.Add(imf.ImgResourceID, 0);
                    imfs.Add(imf);
                    continue;
                }

                CompoundFigure cf = f as CompoundFigure;
                if (cf != null)  AddImgsFromBlock(imfs, resourceMap, cf);                
            }

            return imfs;
        }

        /// <summary>
        /// Shares resourceMap with the caller, so duplicates are detected across all nesting
        /// levels, not only within one block.
        /// </summary>
        private static void AddImgsFromBlock(List<ImageFigure> imfs, Dictionary<string, int> resourceMap, CompoundFigure cf)
        {
            foreach (IFigure f in cf.Figures)
            {
                ImageFigure imf = f as ImageFigure;

                if (imf != null)
                {
                    if (resourceMap.ContainsKey(imf.ImgResourceID)) continue;

                    resourceMap.Add(imf.ImgResourceID, 0);
                    imfs.Add(imf);
                    continue;
                }

                CompoundFigure cf2 = f as CompoundFigure;
                // Recursion depth follows the nesting depth of the compound figures.
                if (cf2 != null)  AddImgsFromBlock(imfs, resourceMap, cf2);
            }
        }
        #endregion

        #endregion
    }
}
