// Written from its caller (011_ReportResult PnlReportList) because no file of the tree holds it; the
// rest of the class is 051_CircuitDesignPresentor/src/Network/NetObjGetter.cs.
using NetDataPkg;

namespace CircuitDesignPresentor.Network
{
    public static partial class NetObjGetter
    {
        /// <summary>
        /// The report column setting of the signed-in domain, kept in the domain's common database
        /// (MongoPool registers SzReportColumn beside SzUserStatistics there); null when the
        /// domain has none or the server can't be reached.
        /// </summary>
        public static SzReportColumn GetSzReportColumn()
        {
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.Common.ToString());
            var columns = FindDocuments<SzReportColumn>(dbName, CollectionNames.SzReportColumn);
            foreach (var column in columns.Values) return column;
            return null;
        }
    }
}
