// Written from its callers (009_CircuitDesignPackage LibraryInfo, 010 DBCommand, 066 MongoPool)
// because no file of the tree declares it; members are those the callers use.
using System.Collections.Generic;

namespace NetDataPkg.LibBaseData
{
    /// <summary>
    /// One work-log entry of the library store: the Id of the record it is about, the log text,
    /// and the result map a server job returns (for example "COUNT").
    /// </summary>
    public class WorkLog : MongoRepository.IEntity, MongoRepository.IEntity<string>
    {
        public WorkLog()
        {
            Id = string.Empty;
            Log = string.Empty;
            ResultMap = new Dictionary<string, string>();
        }

        public string Id { get; set; }
        public string Log { get; set; }
        public Dictionary<string, string> ResultMap { get; set; }
    }
}
