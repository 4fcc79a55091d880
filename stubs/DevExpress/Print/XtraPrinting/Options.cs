// Stand-in for DevExpress.XtraPrinting (not the real library): export options, padding, page header and
// footer areas and the export events' arguments, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public partial class XlsxExportOptions
    {
        public XlsxExportMode ExportMode { get; set; }

        public TextExportMode TextExportMode { get; set; }

        public bool ShowGridLines { get; set; }

        /// <summary>Name of the sheet (numbered when there are several).</summary>
        public string SheetName { get; set; } = "Sheet";
    }

    public partial class ExportOptions
    {
        public XlsxExportOptions Xlsx { get; } = new XlsxExportOptions();
    }

    /// <summary>Padding of a report element, in units of <see cref="Dpi"/>.</summary>
    public partial struct PaddingInfo
    {
        public PaddingInfo(int left, int right, int top, int bottom, float dpi)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
            Dpi = dpi;
        }

        public int Left { get; set; }

        public int Right { get; set; }

        public int Top { get; set; }

        public int Bottom { get; set; }

        public float Dpi { get; set; }
    }

    /// <summary>Texts of a page header or footer: the first is drawn on the left, the second centred, the third on the right.</summary>
    public partial class PageArea
    {
        public List<string> Content { get; } = new List<string>();

        public BrickAlignment LineAlignment { get; set; } = BrickAlignment.Near;

        public Font Font { get; set; } = new Font("Tahoma", 8f);
    }

    public partial class PageHeaderArea : PageArea
    {
    }

    public partial class PageFooterArea : PageArea
    {
    }

    public partial class PageHeaderFooter
    {
        public PageHeaderFooter(PageHeaderArea header, PageFooterArea footer)
        {
            Header = header ?? new PageHeaderArea();
            Footer = footer ?? new PageFooterArea();
        }

        public PageHeaderArea Header { get; }

        public PageFooterArea Footer { get; }
    }

    public delegate void XlsxDocumentCreatedEventHandler(object sender, XlsxDocumentCreatedEventArgs e);

    public partial class XlsxDocumentCreatedEventArgs : EventArgs
    {
        public XlsxDocumentCreatedEventArgs(string[] sheetNames)
        {
            SheetNames = sheetNames;
        }

        /// <summary>Names of the workbook's sheets; handlers may change the entries.</summary>
        public string[] SheetNames { get; }
    }

    public delegate void XlSheetCreatedEventHandler(object sender, XlSheetCreatedEventArgs e);

    public partial class XlSheetCreatedEventArgs : EventArgs
    {
        public XlSheetCreatedEventArgs(int index, string sheetName)
        {
            Index = index;
            SheetName = sheetName;
        }

        public int Index { get; }

        public string SheetName { get; set; }
    }
}
