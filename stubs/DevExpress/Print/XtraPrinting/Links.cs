// Stand-in for DevExpress.XtraPrinting links (not the real library): links that build a printing
// system's document from a component (a grid's rows as shown) or from several links, with their page
// settings and xlsx export, written from the calls this project makes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraPrintingLinks;

namespace DevExpress.XtraPrinting
{
    public partial class LinkBase : Component
    {
        private PrintingSystemBase printingSystem;

        public LinkBase()
        {
        }

        public LinkBase(PrintingSystemBase printingSystem)
        {
            this.printingSystem = printingSystem;
        }

        /// <summary>The printing system the document is created in (a new one if none was given).</summary>
        public PrintingSystemBase PrintingSystemBase
        {
            get { return printingSystem ?? (printingSystem = new PrintingSystem()); }
            set { printingSystem = value; }
        }

        public PrintingSystemBase PrintingSystem
        {
            get { return PrintingSystemBase; }
            set { PrintingSystemBase = value; }
        }

        public PaperKind PaperKind { get; set; } = PaperKind.Letter;

        public bool Landscape { get; set; }

        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);

        /// <summary>Header and footer printed on every page (a <see cref="XtraPrinting.PageHeaderFooter"/>).</summary>
        public object PageHeaderFooter { get; set; }

        /// <summary>Builds this link's pages into its printing system's document, replacing what was there.</summary>
        public virtual void CreateDocument()
        {
            Document document = PrintingSystemBase.Document;
            document.Pages.Clear();
            foreach (Page page in BuildPages()) AddPage(document, page);
        }

        public void ClearDocument()
        {
            PrintingSystemBase.Document.Pages.Clear();
        }

        public void ExportToXlsx(string filePath)
        {
            ExportToXlsx(filePath, PrintingSystemBase.ExportOptions.Xlsx);
        }

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            if (PrintingSystemBase.Document.PageCount == 0) CreateDocument();
            PrintingSystemBase.ExportToXlsx(filePath, options);
        }

        /// <summary>The pages this link contributes.</summary>
        internal virtual List<Page> BuildPages()
        {
            return new List<Page>();
        }

        internal PageSetup CreateSettings()
        {
            return new PageSetup
            {
                PaperKind = PaperKind,
                Landscape = Landscape,
                Margins = Margins,
                HeaderFooter = PageHeaderFooter as PageHeaderFooter
            };
        }

        internal static void AddPage(Document document, Page page)
        {
            page.Index = document.Pages.Count;
            document.Pages.Add(page);
        }
    }

    public partial class PrintableComponentLink : PrintableComponentLinkBase
    {
        public PrintableComponentLink()
        {
        }

        public PrintableComponentLink(PrintingSystemBase printingSystem)
            : base(printingSystem)
        {
        }
    }
}

namespace DevExpress.XtraPrintingLinks
{
    using DevExpress.XtraPrinting;

    /// <summary>A link that prints one component: a grid control prints the rows its view shows.</summary>
    public partial class PrintableComponentLinkBase : LinkBase
    {
        public PrintableComponentLinkBase()
        {
        }

        public PrintableComponentLinkBase(PrintingSystemBase printingSystem)
            : base(printingSystem)
        {
        }

        public IComponent Component { get; set; }

        internal override List<Page> BuildPages()
        {
            return new List<Page> { new Page(ComponentTable(), CreateSettings()) };
        }

        /// <summary>The component's content as rows of texts, the column headers first.</summary>
        internal List<string[]> ComponentTable()
        {
            var grid = Component as DevExpress.XtraGrid.GridControl;
            if (grid != null && grid.MainView != null) return grid.MainView.GetExportTable();
            var table = new List<string[]>();
            var control = Component as System.Windows.Forms.Control;
            if (control != null && !string.IsNullOrEmpty(control.Text)) table.Add(new[] { control.Text });
            return table;
        }
    }

    /// <summary>A link made of other links, printed one after the other.</summary>
    public partial class CompositeLinkBase : LinkBase
    {
        public CompositeLinkBase()
        {
        }

        public CompositeLinkBase(PrintingSystemBase printingSystem)
            : base(printingSystem)
        {
        }

        public LinkCollection Links { get; } = new LinkCollection();

        /// <summary>Creates the document with every link starting on its own page.</summary>
        public void CreatePageForEachLink()
        {
            Document document = PrintingSystemBase.Document;
            document.Pages.Clear();
            foreach (LinkBase link in Links)
            {
                foreach (Page page in link.BuildPages()) AddPage(document, new Page(page.Rows, CreateSettings()));
            }
        }

        /// <summary>The links' tables one below the other on continuous pages.</summary>
        internal override List<Page> BuildPages()
        {
            var rows = new List<string[]>();
            foreach (LinkBase link in Links)
            {
                foreach (Page page in link.BuildPages())
                {
                    if (rows.Count > 0) rows.Add(new string[0]);
                    rows.AddRange(page.Rows);
                }
            }
            return new List<Page> { new Page(rows, CreateSettings()) };
        }
    }

    public partial class CompositeLink : CompositeLinkBase
    {
        public CompositeLink(PrintingSystemBase printingSystem)
            : base(printingSystem)
        {
        }
    }

    public partial class LinkCollection : IEnumerable<LinkBase>
    {
        private readonly List<LinkBase> links = new List<LinkBase>();

        public int Count
        {
            get { return links.Count; }
        }

        public int Add(LinkBase link)
        {
            links.Add(link);
            return links.Count - 1;
        }

        public IEnumerator<LinkBase> GetEnumerator()
        {
            return links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
