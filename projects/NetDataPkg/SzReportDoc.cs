// Written from its callers (066_MongoAccess MongoPool; 010 NetObjAdder, CVReportDBHelper and
// FrmReportResult) because no file of the tree declares it; it is a document like SzDrawingDoc.
namespace NetDataPkg
{
    /// <summary>
    /// A stored report document (table <see cref="Tables.ReportDocument"/>), held like the other
    /// <see cref="SzDoc"/> kinds.
    /// </summary>
    public class SzReportDoc : SzDoc
    {
        public SzReportDoc()
            : base()
        {
        }

        /// <summary>
        /// A report document carrying the cached document's record as it is: id, category,
        /// relation, dates and the already serialized content.
        /// </summary>
        public SzReportDoc(SzDoc doc)
            : base()
        {
            Id = doc.Id;
            CategoryName = doc.CategoryName;
            Tag = doc.Tag;
            RelationId = doc.RelationId;
            CreationDate = doc.CreationDate;
            LastUpdateDate = doc.LastUpdateDate;
            Content = doc.Content;
        }
    }
}
