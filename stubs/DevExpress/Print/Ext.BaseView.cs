// Stand-in for DevExpress XtraGrid (not the real library): the printing and export members of views
// that the project calls (xlsx with options, PDF, HTML, RTF, print preview), built on the printing part of
// this stand-in, written from the calls this project makes.
using System.Collections.Generic;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Native;

namespace DevExpress.XtraGrid.Views.Base
{
    public partial class BaseView
    {
        /// <summary>Writes the rows the view shows as xlsx, following the options (sheet name, values or texts, grid lines).</summary>
        public void ExportToXlsx(string filePath, XlsxExportOptions options)
        {
            using (var printingSystem = new PrintingSystem())
            {
                LinkBase.AddPage(printingSystem.Document, new Page(GetExportTable(), new XtraPrinting.PageSetup()));
                printingSystem.ExportToXlsx(filePath, options);
            }
        }

        public void ExportToPdf(string filePath)
        {
            using (var stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                PdfTableWriter.Write(stream, new[] { ViewCaption ?? string.Empty }, new[] { GetExportTable().ToArray() });
            }
        }

        public void ExportToHtml(string filePath)
        {
            HtmlTableWriter.Write(filePath, ViewCaption, GetExportTable());
        }

        public void ExportToRtf(string filePath)
        {
            RtfTableWriter.Write(filePath, ViewCaption, GetExportTable());
        }

        /// <summary>Shows the rows the view shows as pages in a print preview window.</summary>
        public void ShowPrintPreview()
        {
            using (var printingSystem = new PrintingSystem())
            {
                LinkBase.AddPage(printingSystem.Document, new Page(GetExportTable(), new XtraPrinting.PageSetup()));
                new PrintTool(printingSystem).ShowPreviewDialog();
            }
        }
    }
}
