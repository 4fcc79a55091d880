/*
 * Writes a list of grids into one xlsx file with one worksheet per grid, naming each sheet from an
 * index-to-name map. ExportToMutliSheetExcel chains a printable link per grid into a composite
 * link and exports it page by page. The sheet-created handler renames each sheet as the export
 * makes it.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System;
using System.Collections.Generic;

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

        public void ExportToMutliSheetExcel()
        {
            var bs = new PrintingSystem();
            bs.XlSheetCreated += PrintingSystem_XlSheetCreated;
            CompositeLink compositeLink = new CompositeLink(bs);
             // SingleFilePageByPage together with CreatePageForEachLink makes each grid its own
             // page and so its own sheet.
             XlsxExportOptions options = new XlsxExportOptions { ExportMode = XlsxExportMode.SingleFilePageByPage };
            compositeLink.PrintingSystem = bs;
            compositeLink.PrintingSystemBase = bs;
            foreach (var grid in _grids)
            {
                PrintableComponentLink lnk = new PrintableComponentLink(bs);
                lnk.Component = grid;
                compositeLink.Links.Add(lnk);
            }
            try
            {
              
                compositeLink.CreateDocument();
                compositeLink.CreatePageForEachLink();
                compositeLink.ExportToXlsx(_path,options);
                compositeLink.ClearDocument();

            }
            catch (Exception ex)
            {
                // Export errors are written to debug output and passed on to the caller.
                System.Diagnostics.Debug.WriteLine(ex.Message);
                throw;
            }

          

            finally
            {
                // Both the composite link and the printing system are disposed whether the export
                // succeeds or throws.
                compositeLink.Dispose();
                bs.Dispose();
            }
      
        }

       


        private void PrintingSystem_XlSheetCreated(object sender, XlSheetCreatedEventArgs e)
        {
            // The map needs an entry for every sheet index, since the dictionary indexer throws on
            // a missing key. An empty name becomes "_Empty" and slashes become spaces, so "A/B"
            // gives "A B".
            if (string.IsNullOrEmpty(_sheetNameMap[e.Index]))
                e.SheetName = "_Empty";
            else
                e.SheetName = _sheetNameMap[e.Index].Replace('/', ' ');
        }
    }
}
