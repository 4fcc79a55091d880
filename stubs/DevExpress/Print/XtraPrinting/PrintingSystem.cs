// Stand-in for DevExpress.XtraPrinting (not the real library): the printing system, its document of
// pages (each page holds the table its link built from a component) and the xlsx export of that
// document through NPOI, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraPrinting.Export;

namespace DevExpress.XtraPrinting
{
    public partial class PrintingSystemBase : Component
    {
        public PrintingSystemBase()
        {
            Document = new Document(this);
        }

        public Document Document { get; }

        internal ExportOptions ExportOptions { get; } = new ExportOptions();

        /// <summary>Raised before an xlsx file is written; handlers may rename its sheets.</summary>
        public event XlsxDocumentCreatedEventHandler XlsxDocumentCreated;

        /// <summary>Raised as each sheet of an xlsx export is created; handlers may rename the sheet.</summary>
        public event XlSheetCreatedEventHandler XlSheetCreated;

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                ExportToXlsx(stream, options);
            }
        }

        /// <summary>Writes the document as xlsx: one sheet per page, or all pages on one sheet.</summary>
        public virtual void ExportToXlsx(Stream stream, XlsxExportOptions options)
        {
            options = options ?? ExportOptions.Xlsx;
            using (var provider = new XlsxPageExportProvider(stream, new XlsExportContext(this, options)))
            {
                if (options.ExportMode == XlsxExportMode.SingleFile)
                    provider.CreateSingleSheetDocument(Document, options.SheetName);
                else
                    provider.CreateDocument(Document);
            }
        }

        internal void RaiseXlsxDocumentCreated(XlsxDocumentCreatedEventArgs e)
        {
            XlsxDocumentCreated?.Invoke(this, e);
        }

        internal void RaiseXlSheetCreated(XlSheetCreatedEventArgs e)
        {
            XlSheetCreated?.Invoke(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Document.Pages.Clear();
            base.Dispose(disposing);
        }
    }

    public partial class PrintingSystem : PrintingSystemBase
    {
        public PrintingSystem()
        {
        }
    }

    /// <summary>The pages a link created in its printing system.</summary>
    public partial class Document
    {
        internal Document(PrintingSystemBase printingSystem)
        {
            PrintingSystem = printingSystem;
        }

        internal PrintingSystemBase PrintingSystem { get; }

        public PageList Pages { get; } = new PageList();

        public int PageCount
        {
            get { return Pages.Count; }
        }
    }

    public partial class PageList : IEnumerable<Page>
    {
        private readonly List<Page> pages = new List<Page>();

        public int Count
        {
            get { return pages.Count; }
        }

        public Page this[int index]
        {
            get { return pages[index]; }
        }

        internal void Add(Page page)
        {
            pages.Add(page);
        }

        internal void Clear()
        {
            pages.Clear();
        }

        public IEnumerator<Page> GetEnumerator()
        {
            return pages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One page of a document: a table of texts (the first row is the column headers) and its page settings.</summary>
    public partial class Page
    {
        internal Page(List<string[]> rows, PageSetup settings)
        {
            Rows = rows;
            Settings = settings;
        }

        internal List<string[]> Rows { get; }

        internal PageSetup Settings { get; }

        internal int Index { get; set; }
    }

    /// <summary>Paper, orientation, margins and header/footer a page is printed with.</summary>
    internal sealed class PageSetup
    {
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;

        public bool Landscape { get; set; }

        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        public PageHeaderFooter HeaderFooter { get; set; }
    }
}
