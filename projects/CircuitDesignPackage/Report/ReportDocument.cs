// Written from its callers because no file of the tree holds these members of the report document:
// 009 AboveReport (LibraryForRevision), the report plug-ins 069/070/071 and 010 PnlMfgReport read
// them under these names; the rest of the class is 052_CircuitDesignPackage/src/Report/ReportDocument.cs.
using System.Collections.Generic;
using CircuitDesignPackage.Data;

namespace CircuitDesignPackage.Report
{
    public partial class ReportDocument
    {
        /// <summary>
        /// The report request: project, build list, designs, the part-number check count and which
        /// reports to run (<see cref="ReportInfo._rci"/>).
        /// </summary>
        public ReportInfo _ri { get; set; }

        /// <summary>
        /// True: every part is reported with its newest library record; false: with the record of
        /// the revision the part uses.
        /// </summary>
        public bool RecentData { get; set; }

        /// <summary>
        /// Newest library record of each library id the report's parts use; null when the
        /// libraries were not fetched, and the library look-ups then find nothing.
        /// </summary>
        public Dictionary<string, LibraryInfo> _libMap { get; set; }

        /// <summary>
        /// Older revisions of the libraries: library id → revision number → library record.
        /// </summary>
        public Dictionary<string, Dictionary<string, LibraryInfo>> _revLibMap { get; set; }
    }
}
