/*
 * Exports a printing document to XLSX with one worksheet per page, using sheet names chosen by the
 * caller. MyPrintingSystem keeps a page index to sheet name map. Only in single-file page-by-page
 * mode does it hand the export to MyXlsxPageExportProvider along with that map; all other modes
 * use the base export. The provider walks the selected page indices and, for each, creates a named
 * sheet and lays out that page's controls into it. It then commits the workbook to the stream
 * once.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    using System.Collections.Generic;
    using System.IO;

    using DevExpress.XtraPrinting;
    using DevExpress.XtraPrinting.Export.XLS;
    using DevExpress.XtraPrinting.Export;
    using DevExpress.XtraPrinting.Native;

    public class MyPrintingSystem : PrintingSystemBase
    {
        /// <summary>
        /// The map's keys are the same page indices used to index document.Pages.
        /// </summary>
        private Dictionary<int, string> m_indexToSheetNameMap;

        public MyPrintingSystem(Dictionary<int, string> indexToSheetNameMap)
        {
            this.m_indexToSheetNameMap = indexToSheetNameMap;
        }

        public override void ExportToXlsx(Stream stream, XlsxExportOptions options)
        {
            if (options.ExportMode == XlsxExportMode.SingleFilePageByPage)
            {
                // The using block disposes the provider after CreateDocument has finished writing
                // and committing the workbook.
                using (MyXlsxPageExportProvider workbookExportProvider = new MyXlsxPageExportProvider(stream, new XlsExportContext(this, options), this.m_indexToSheetNameMap))
                {
                    workbookExportProvider.CreateDocument(base.Document);
                }
            }
            else
            {
                base.ExportToXlsx(stream, options);
            }
        }

    }

    public class MyXlsxPageExportProvider : XlsxPageExportProvider
    {
        private Dictionary<int, string> m_indexToSheetNameMap;

        public MyXlsxPageExportProvider(Stream stream, XlsExportContext exportContext, Dictionary<int, string> indexToSheetNameMap) : base(stream, exportContext)
        {
            this.m_indexToSheetNameMap = indexToSheetNameMap;
        }

        public override void CreateDocument(Document document)
        {
            // The indices come from the page range in the export options. Each index needs an
            // entry in the map; otherwise the dictionary indexer throws KeyNotFoundException and
            // the export stops partway.
            int[] pageIndices = ExportOptionsHelper.GetPageIndices(base.XlsExportContext.XlsExportOptions, document.PageCount);
            foreach (int num in pageIndices)
            {
                // The sheet is created first, then filled with the table built from this page's
                // layout.
                base.CreateSheet(this.m_indexToSheetNameMap[num]);
                using (XlsPageLayoutBuilder builder = new XlsPageLayoutBuilder(document.Pages[num], base.XlsExportContext))
                {
                    MegaTable sheetTable = base.CreateMegaTable(builder.BuildLayoutControls(), false);
                    this.SetCurrentSheetTable(sheetTable);
                }
            }
            // Commit runs once, after every selected page has its sheet.
            base.Commit();
        }
    }
}
