// Written from its callers because no file of the tree holds these members of the report document:
// 009 AboveReport (LibraryForRevision), the report plug-ins 069/070/071 and 010 PnlMfgReport read
// them under these names; the rest of the class is 052_CircuitDesignPackage/src/Report/ReportDocument.cs.
// The manufacturing members (_objMap, _objCircuitMap, JointSchms, _compressMap) are what the MFG
// tables of 069/070 (BomTable, WiringTable) read; ReportFindHelper.GetReportDocument(IApp,
// ReportInfo) fills them from the MFG designs.
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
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

        /// <summary>
        /// Every part of the manufacturing designs that the BOM counts, keyed by its id: the
        /// connectors, joints, clips, tubes, tapes and other attached parts (enty is the part, schm
        /// its schematic, parentEnties the bundles it lies on), and the two ends of each wire
        /// (see <see cref="_objCircuitMap"/>).
        /// </summary>
        public Dictionary<string, ObjectDocument> _objMap { get; set; } = new Dictionary<string, ObjectDocument>();

        /// <summary>
        /// The wire ends, keyed by id: enty is a WhpaContact named after its wire (cavity, material,
        /// cross-section, colour, adjusting length and wire library of that end), schm its contact
        /// schematic whose parent is the node the end lies on, and the first parent (entity and
        /// schematic) the connector or joint the end goes into.
        /// </summary>
        public Dictionary<string, ObjectDocument> _objCircuitMap { get; set; } = new Dictionary<string, ObjectDocument>();

        /// <summary>The schematics of the joints of the manufacturing designs.</summary>
        public List<SchmConn> JointSchms { get; set; } = new List<SchmConn>();

        /// <summary>
        /// The crimp records of the terminals, keyed by the terminal's library id; the wiring table
        /// fetches them when it runs.
        /// </summary>
        public Dictionary<string, CompressInfo> _compressMap { get; set; }
    }
}
