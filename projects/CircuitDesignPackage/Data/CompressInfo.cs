// Written from its caller because no file of the tree held it: the crimp (compress) records of one
// terminal, as the DRARIREL wiring table (070 WiringTable) reads them. The table fetches them as the
// library's "CompressDB" documents, keyed by the terminal's library id, and finds the record of a
// wire end by its material and cross-section (CompressData).
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class CompressInfo : MongoRepository.IEntity
    {
        public CompressInfo()
        {
            Id = string.Empty;
            Compresses = new List<CompressData>();
        }

        /// <summary>The library id of the terminal the records belong to.</summary>
        public string Id { get; set; }

        /// <summary>One record per wire material and cross-section the terminal takes.</summary>
        public List<CompressData> Compresses { get; set; }
    }
}
