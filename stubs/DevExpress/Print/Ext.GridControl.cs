// Stand-in for DevExpress XtraGrid (not the real library): the printing and export members of
// GridControl that the project calls (xlsx with options, PDF, HTML, RTF, print preview), built on the
// printing part of this stand-in, written from the calls this project makes.
using System.Collections.Generic;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        /// <summary>True when the grid has a view whose rows can be printed.</summary>
        public bool IsPrintingAvailable
        {
            get { return MainView != null; }
        }

        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            MainView?.ExportToXlsx(filePath, options);
        }

        /// <summary>Writes the rows the main view shows as a PDF table.</summary>
        public void ExportToPdf(string filePath)
        {
            MainView?.ExportToPdf(filePath);
        }

        /// <summary>Writes the rows the main view shows as an HTML table.</summary>
        public void ExportToHtml(string filePath)
        {
            MainView?.ExportToHtml(filePath);
        }

        /// <summary>Writes the rows the main view shows as an RTF table.</summary>
        public void ExportToRtf(string filePath)
        {
            MainView?.ExportToRtf(filePath);
        }

        public void ShowPrintPreview()
        {
            MainView?.ShowPrintPreview();
        }
    }
}
