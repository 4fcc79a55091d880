/*
 * Exports a list of DevExpress grids into one XLSX file with one sheet per grid. The caller
 * supplies the grids, an index-to-name map and the target path. ExportToMutliSheetExcel wraps each
 * grid in a PrintableComponentLink under one CompositeLink. While the workbook is being produced,
 * the XlsxDocumentCreated handler renames its sheets from the map by index. The map's keys must
 * therefore run from 0 to Count-1 in the same order as the grids.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System.Diagnostics;

namespace ReportResult
{
    public class ExcelHepler
    {
        ///Use to record tab pages' index-name relation.     
        private Dictionary<int, string> _sheetNameMap;

        ///Use to record grids to export for every tab pages.     
        private List<GridControl> _grids;

        /// <summary>
        /// Use to record the path to store excell file.
        /// </summary>
        private string _path;

        public ExcelHepler(Dictionary<int, string> sheetNameMap,
            List<GridControl> grids, string path)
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
            PrintingSystem ps = new PrintingSystem();
            ps.XlsxDocumentCreated += PrintingSystem_XlsxDocumentCreated;
            CompositeLink compositeLink = new CompositeLink(ps);
            XlsxExportOptions xlsxOptions = new XlsxExportOptions();
            // SingleFilePageByPage writes each page to its own sheet, and CreatePageForEachLink
            // below starts a new page per grid, so each grid lands on its own sheet.
            xlsxOptions.ExportMode = XlsxExportMode.SingleFilePageByPage;

            compositeLink.PrintingSystem = ps;
            compositeLink.PrintingSystemBase = ps;
            foreach (GridControl gc in _grids)
            {
                PrintableComponentLink link = new PrintableComponentLink(ps);
                link.Component = gc;
                compositeLink.Links.Add(link);
            }

            // Any exception from document creation or export is rethrown after logging, and the
            // finally block below still runs.
            try
            {
                //Create doc
                compositeLink.CreateDocument();
                compositeLink.CreatePageForEachLink();                
                compositeLink.ExportToXlsx(_path, xlsxOptions);                
                compositeLink.ClearDocument();
            }
            catch (Exception ex)
            {
                // Failures are written to debug output and passed on to the caller, since the
                // file may be missing or partial.
                Debug.WriteLine(ex.Message);
                throw;
            }
            finally
            {
                // Both objects are disposed whether the export succeeded or threw.
                compositeLink.Dispose();
                ps.Dispose();
            }
        }

        private void PrintingSystem_XlsxDocumentCreated(object sender, XlsxDocumentCreatedEventArgs e)
        {
            if (e.SheetNames != null)
            {
                // Sheets are renamed by map key, so a key missing from 0..Count-1 throws
                // KeyNotFoundException, and a map longer than the sheet list indexes past its end.
                for (int i = 0; i < _sheetNameMap.Count; i ++)
                {
                    // A null or empty name becomes "_Empty", and every '/' becomes a space, e.g.
                    // "A/B" gives sheet "A B".
                    if (string.IsNullOrEmpty(_sheetNameMap[i]))
                        e.SheetNames[i] = "_Empty";
                    else
                        e.SheetNames[i] = _sheetNameMap[i].Replace('/', ' '); 
                }
            }
        }
    }
}
