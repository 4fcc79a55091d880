/*
 * Writes a list of grids into one xlsx file, one worksheet per grid, and names those worksheets
 * from an index-to-name map. ExportToMutliSheetExcel wraps each grid in a printable link inside
 * one composite link, gives each link its own page and exports page by page. During that export
 * the printing system raises XlsxDocumentCreated, and the handler renames sheet i to the map entry
 * under key i. The map's keys must therefore run from 0 to Count-1 in the same order as the grids.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CircuitDesignPackage.Report;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System.Diagnostics;

namespace ReportResult
{
    public class ExcelHepler
    {
        Dictionary<int, string> _sheetNameMap;
        List<GridControl> _grids;
        string _path;
        public ExcelHepler(Dictionary<int, string> sheetNameMap, List<GridControl> grids,string path)
        {
            _sheetNameMap = sheetNameMap;
            _grids = grids;
            _path = path;
                
        }

        public void ExportToExcel()
        {
        }


        /// <summary>
        ///  탭 별로  탭 시트에 일람표 출력시 
        /// </summary>
        public void ExportToMutliSheetExcel()
        {
            PrintingSystem ps = new PrintingSystem();
            ps.XlsxDocumentCreated += new XlsxDocumentCreatedEventHandler(PrintingSystem_XlsxDocumentCreated);
            CompositeLink compositeLink = new CompositeLink(ps);
            XlsxExportOptions options = new XlsxExportOptions();
            // Page-by-page mode puts each page on its own worksheet, so one page per grid yields
            // one sheet per grid.
            options.ExportMode = XlsxExportMode.SingleFilePageByPage;

            compositeLink.PrintingSystem = ps;
            compositeLink.PrintingSystemBase = ps;

            foreach (GridControl gc in this._grids)
            {
                PrintableComponentLink pcLink = new PrintableComponentLink(ps);
                pcLink.Component = gc;
                compositeLink.Links.Add(pcLink);

            }

            try
            {
                compositeLink.CreateDocument();
                // Runs after CreateDocument so that each grid link starts on a fresh page, and so
                // on its own sheet.
                compositeLink.CreatePageForEachLink();
                compositeLink.ExportToXlsx(_path, options);
                compositeLink.ClearDocument();

            }
            catch (Exception ex)
            {
                // The message is logged and the exception is rethrown to the caller, while the
                // finally block still disposes the link and the printing system.
                System.Diagnostics.Debug.WriteLine("CreatePageForEachLink():" + ex.Message);
                throw;
            }
            finally
            {
                compositeLink.Dispose();
                ps.Dispose();
            }
        }

        private void PrintingSystem_XlsxDocumentCreated(object sender, XlsxDocumentCreatedEventArgs e)
        {
            if (e.SheetNames != null)
            {
                for (int i = 0; i < this._sheetNameMap.Count; i++)
                {
                    // A null or empty name becomes "_Empty", and '/' is swapped for a space
                    // because Excel forbids it in sheet names; for example "A/B" becomes "A B".
                    if (string.IsNullOrEmpty(this._sheetNameMap[i]))
                        e.SheetNames[i] = "_Empty";
                    else
                        e.SheetNames[i] = _sheetNameMap[i].Replace('/',' ');
                    
                }
                
            }
        }
    }
}
