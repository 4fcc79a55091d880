// Stand-in for the legacy MongoDB C# driver (not the real library): the file store behind each
// collection (one BSON file per document, atomic replace, a cross-process lock for writes),
// written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;

namespace MongoDB.Driver
{
    /// <summary>
    /// Keeps the documents of one collection as files in one folder. Each file holds the BSON bytes
    /// of one document and is named after a hash of its _id. Writes go to a temporary file that is
    /// then renamed over the old one, so a reader never sees half a document.
    /// </summary>
    internal sealed class CollectionStore
    {
        /// <summary>
        /// Stores each collection as a folder of BSON files on the local disk, one file per
        /// document, named by a SHA-1 hash of its _id; no server is involved. Reads go through
        /// ReadFile, which treats a missing file or folder as an absent document and retries other
        /// IO or access errors for up to 30 seconds in RunWithRetry before throwing
        /// MongoConnectionException. AcquireWriteLock first takes a Monitor on a per-folder object
        /// that all stores in the process share, matching folder paths without regard to case, and
        /// then an exclusive lock file. Disposing the returned WriteLock releases the file lock
        /// first and then the Monitor.
        /// </summary>
        private const string DocumentExtension = ".bson";
        private const string LockFileName = "collection.lock";
        private static readonly TimeSpan LockTimeout = TimeSpan.FromSeconds(30);
        private static readonly Dictionary<string, object> ProcessLocks = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        private readonly string _directory;

        internal CollectionStore(string directory)
        {
            _directory = directory;
        }

        internal string Directory
        {
            get { return _directory; }
        }

        /// <summary>
        /// Root of all stored data: CADVIZOR_MONGO_DATA if set, otherwise a folder under the
        /// user's local application data.
        /// </summary>
        internal static string DataRoot
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("CADVIZOR_MONGO_DATA");
                if (string.IsNullOrEmpty(root))
                    root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "CADVizor", "MongoData");
                return root;
            }
        }

        /// <summary>
        /// Turns a server, database or collection name into a safe folder name; characters that
        /// are not letters, digits, '.', '-' or '_' become %XX.
        /// </summary>
        internal static string EscapeName(string name)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                char c = (char)b;
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '.' || c == '-' || c == '_')
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            string result = sb.ToString();
            if (result == "." || result == "..")
                result = result.Replace(".", "%2E");
            return result;
        }

        internal List<BsonDocument> ReadAll()
        {
            var documents = new List<BsonDocument>();
            string[] files;
            try
            {
                if (!System.IO.Directory.Exists(_directory))
                    return documents;
                files = System.IO.Directory.GetFiles(_directory, "*" + DocumentExtension);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                throw new MongoConnectionException("Unable to read the data folder " + _directory + ": " + e.Message, e);
            }

            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
            {
                BsonDocument document = ReadFile(file);
                if (document != null)
                    documents.Add(document);
            }
            return documents;
        }

        internal BsonDocument ReadById(BsonValue id)
        {
            BsonDocument document = ReadFile(PathFor(id));
            if (document == null)
                return null;
            BsonValue storedId;
            // The file is found by hash, so the stored _id is checked again before the document
            // counts as found; a file holding some other _id gives null.
            if (!document.TryGetValue("_id", out storedId) || !BsonValueComparer.ValuesEqual(storedId, id))
                return null;
            return document;
        }

        internal bool Contains(BsonValue id)
        {
            return ReadById(id) != null;
        }

        /// <summary>
        /// Stores the document under its _id, replacing any document with the same _id.
        /// </summary>
        internal void Write(BsonDocument document)
        {
            BsonValue id = document["_id"];
            byte[] bytes = document.ToBson();
            string target = PathFor(id);
            string temp = target + "." + Guid.NewGuid().ToString("N") + ".tmp";

            try
            {
                RunWithRetry(() =>
                {
                    System.IO.Directory.CreateDirectory(_directory);
                    File.WriteAllBytes(temp, bytes);
                    if (File.Exists(target))
                        File.Replace(temp, target, null);
                    else
                        File.Move(temp, target);
                });
            }
            finally
            {
                if (File.Exists(temp))
                    File.Delete(temp);
            }
        }

        internal bool Delete(BsonValue id)
        {
            string target = PathFor(id);
            bool deleted = false;
            RunWithRetry(() =>
            {
                if (File.Exists(target))
                {
                    File.Delete(target);
                    deleted = true;
                }
            });
            return deleted;
        }

        /// <summary>
        /// Takes the write lock of this collection, both inside this process and across
        /// processes; dispose the result to release it.
        /// </summary>
        internal IDisposable AcquireWriteLock()
        {
            object processLock;
            lock (ProcessLocks)
            {
                if (!ProcessLocks.TryGetValue(_directory, out processLock))
                {
                    processLock = new object();
                    ProcessLocks.Add(_directory, processLock);
                }
            }

            // A busy lock gives MongoConnectionException after 30 seconds instead of waiting
            // without limit.
            if (!Monitor.TryEnter(processLock, LockTimeout))
                throw new MongoConnectionException("Timed out waiting for the write lock of " + _directory + ".");

            try
            {
                System.IO.Directory.CreateDirectory(_directory);
                string lockPath = Path.Combine(_directory, LockFileName);
                DateTime deadline = DateTime.UtcNow + LockTimeout;
                while (true)
                {
                    FileStream stream = null;
                    try
                    {
                        stream = new FileStream(lockPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
                        stream.Lock(0, 1);
                        return new WriteLock(processLock, stream);
                    }
                    catch (IOException)
                    {
                        if (stream != null)
                            stream.Dispose();
                        if (DateTime.UtcNow > deadline)
                            throw new MongoConnectionException("Timed out waiting for the write lock of " + _directory + ".");
                        Thread.Sleep(20);
                    }
                }
            }
            catch (Exception e) when (e is UnauthorizedAccessException || e is IOException)
            {
                Monitor.Exit(processLock);
                throw new MongoConnectionException("Unable to lock the data folder " + _directory + ": " + e.Message, e);
            }
            catch
            {
                Monitor.Exit(processLock);
                throw;
            }
        }

        private string PathFor(BsonValue id)
        {
            // Numbers of different BSON types that are equal in value share one _id key, as on
            // a real server.
            BsonValue key = id.IsNumeric ? new BsonDouble(id.ToDouble()) : id;
            byte[] keyBytes = new BsonDocument("_id", key).ToBson();
            byte[] hash;
            using (var sha = SHA1.Create())
                hash = sha.ComputeHash(keyBytes);
            var sb = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
                sb.Append(b.ToString("x2"));
            return Path.Combine(_directory, sb + DocumentExtension);
        }

        private static BsonDocument ReadFile(string path)
        {
            byte[] bytes = null;
            RunWithRetry(() =>
            {
                try
                {
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        bytes = new byte[stream.Length];
                        int offset = 0;
                        while (offset < bytes.Length)
                        {
                            int read = stream.Read(bytes, offset, bytes.Length - offset);
                            if (read == 0)
                                throw new EndOfStreamException("Unexpected end of " + path);
                            offset += read;
                        }
                    }
                }
                catch (FileNotFoundException)
                {
                    bytes = null;
                }
                catch (DirectoryNotFoundException)
                {
                    bytes = null;
                }
            });
            if (bytes == null)
                return null;
            return BsonSerializer.Deserialize<BsonDocument>(bytes);
        }

        /// <summary>
        /// Runs a file operation, retrying for a while when another process holds the file.
        /// </summary>
        private static void RunWithRetry(Action action)
        {
            DateTime deadline = DateTime.UtcNow + LockTimeout;
            while (true)
            {
                try
                {
                    action();
                    return;
                }
                catch (Exception e) when ((e is IOException || e is UnauthorizedAccessException) && !(e is FileNotFoundException) && !(e is DirectoryNotFoundException))
                {
                    if (DateTime.UtcNow > deadline)
                        throw new MongoConnectionException("Data file access failed: " + e.Message, e);
                    Thread.Sleep(20);
                }
            }
        }

        private sealed class WriteLock : IDisposable
        {
            private object _processLock;
            private FileStream _stream;

            internal WriteLock(object processLock, FileStream stream)
            {
                _processLock = processLock;
                _stream = stream;
            }

            public void Dispose()
            {
                if (_stream == null)
                    return;
                try
                {
                    _stream.Unlock(0, 1);
                }
                catch (IOException)
                {
                }
                _stream.Dispose();
                _stream = null;
                Monitor.Exit(_processLock);
                _processLock = null;
            }
        }
    }
}
