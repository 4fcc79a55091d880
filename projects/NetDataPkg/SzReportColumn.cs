// Written from its callers (066_MongoAccess MongoPool, 011_ReportResult PnlReportList) because no
// file of the tree declares it; members are those the callers use.
using System.Collections.Generic;
using MongoRepository;

namespace NetDataPkg
{
    /// <summary>
    /// The report column setting of a domain (table <see cref="Tables.ReportColumn"/>): the field
    /// names of the report columns that are shown, each with its caption.
    /// </summary>
    public class SzReportColumn : IEntity, IEntity<string>
    {
        public SzReportColumn()
        {
            Id = string.Empty;
            Columns = new Dictionary<string, string>();
        }

        public string Id { get; set; }

        /// <summary>Field name → caption of every column a report shows.</summary>
        public Dictionary<string, string> Columns { get; set; }
    }
}
