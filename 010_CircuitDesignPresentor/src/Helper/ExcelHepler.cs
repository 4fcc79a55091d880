/*
 * Exports a list of grid controls into one .xlsx file with one sheet per grid, then renames the
 * sheets from a map keyed by sheet index. The rename runs in a printing-system event handler that
 * fires while the workbook is written. The composite link and printing system are disposed whether
 * or not the export succeeds.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.Spreadsheet;
using DevExpress.XtraGrid;

namespace CircuitDesignPresentor.Helper
{
    public class ExcelHepler
    {
        /// <summary>
        /// Keys must run from 0 to Count-1, because the handler reads them by position and writes
        /// the sheet name at that same index.
        /// </summary>
        private Dictionary<int, string> _sheetNameMap;
        private List<GridControl> _grids;
        private string _path;

        public ExcelHepler(Dictionary<int, string> sheetNameMap, List<GridControl> grids, string path)
        {
            _sheetNameMap = sheetNameMap;
            _grids = grids;
            _path = path;
        }

        public void ExportToMutliSheetExcel()
        {
            //create printing system
            PrintingSystem ps = new PrintingSystem();
            // The handler must be attached before the export so it can change the sheet names
            // while the workbook is being created.
            ps.XlsxDocumentCreated += PrintingSystem_XlsxDocumentCreated;

            //create composite link
            CompositeLink link = new CompositeLink(ps);

            //set export options
            XlsxExportOptions options = new XlsxExportOptions();
            // Page-by-page mode, together with CreatePageForEachLink below, is what makes each
            // grid its own sheet.
            options.ExportMode = XlsxExportMode.SingleFilePageByPage;


            //add links to composite link
            link.PrintingSystem = ps;
            link.PrintingSystemBase = ps;
            foreach (GridControl p_GridControl in _grids)
            {
                PrintableComponentLink plc = new PrintableComponentLink(ps);
                plc.Component = p_GridControl;
                link.Links.Add(plc);
            }

            //create document
            try
            {
                link.CreateDocument();
                // Gives each grid link its own page, so each grid becomes a separate sheet in the
                // page-by-page export.
                link.CreatePageForEachLink();

                link.ExportToXlsx(_path, options);
                link.ClearDocument();
            }
            catch (Exception e)
            {
                // Export failures are written to debug output and then passed on to the caller.
                Debug.WriteLine("CreatePageForEachLink():" + e.Message);
                throw;
            }
            finally
            {
                //free all resources occupied by the composite link
                link.Dispose();

                //free all resources occupied by the printing system
                ps.Dispose();
            }
        }

        private void PrintingSystem_XlsxDocumentCreated(object sender, XlsxDocumentCreatedEventArgs e)
        {
            if (e.SheetNames != null)
            {
                for (int i = 0; i < _sheetNameMap.Count; i++)
                {
                    // An empty map entry becomes a single space, and '/' becomes a space, since
                    // Excel does not allow that character in sheet names.
                    if (string.IsNullOrEmpty(_sheetNameMap[i]))
                        e.SheetNames[i] = " ";
                    else
                        e.SheetNames[i] = _sheetNameMap[i].Replace('/', ' ');
                }
            }
        }


    }
}
