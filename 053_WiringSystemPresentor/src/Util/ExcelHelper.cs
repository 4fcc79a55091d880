using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export;
using DevExpress.XtraPrintingLinks;

namespace WiringSystem.Presentor.Util
{
    /// <summary>
    /// Https://documentation.devexpress.com/WindowsForms/2787/Controls-and-Libraries/Printing-System/Examples/Create-an-Excel-Document-with-Multiple-Data-Sheets
    /// This example illustrates how to create a multi-sheet Excel document based on the data from multiple concurrent links using Microsoft Excel 2007+ format (.XLSX). The technique is similar to that described in the How to: Create a Multi-Sheet Excel Document topic. In this example, however, each sheet’s data is generated from a separate PrintableComponentLink instance that references the required control. The components bound to links are added to an instance of the CompositeLink class, which allows simultaneous previewing and exporting of multiple links.
    /// </summary>
    public class ExcelHelper
    {
        Dictionary<int, string> _sheetNameMap;
        List<GridControl> _grids;
        string _path;

        /// <summary>
        /// Keys of sheetNameMap must run from 0 up without gaps, one per grid and in the same order
        /// as grids.
        /// </summary>
        public ExcelHelper(Dictionary<int, string> sheetNameMap, List<GridControl> grids, string path)
        {
            _sheetNameMap = sheetNameMap;
            _grids = grids;
            _path = path;
        }
        /// <summary>
        /// Exports every grid to one .xlsx file at _path, each grid on its own sheet.
        /// </summary>
        public void ExportToMutliSheetExcel()
        {
            PrintingSystem ps = new PrintingSystem();
            ps.XlsxDocumentCreated += PrintingSystem_XlsxDocumentCreated;

            CompositeLink compositeLink = new CompositeLink(ps);
            XlsxExportOptions options = new XlsxExportOptions();
            // With CreatePageForEachLink below, this export mode puts each link's page on its own
            // sheet in one file.
            options.ExportMode = XlsxExportMode.SingleFilePageByPage;
            compositeLink.PrintingSystem = ps;
            compositeLink.PrintingSystemBase = ps;
            foreach (GridControl grid in _grids)
            {
                PrintableComponentLink link = new PrintableComponentLink(ps);
                link.Component = grid;
                compositeLink.Links.Add(link);
            }
            try
            {
                // The document must be built before it can be split into a page per link.
                compositeLink.CreateDocument();
                compositeLink.CreatePageForEachLink();
                compositeLink.ExportToXlsx(_path, options);
                compositeLink.ClearDocument();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                throw;
            }
            finally
            {
                compositeLink.Dispose();
                ps.Dispose();
            }
        }

        /// <summary> XlsxDocumentCreated event handler. </summary>
        private void PrintingSystem_XlsxDocumentCreated(object sender, XlsxDocumentCreatedEventArgs e)
        {
            if (e.SheetNames != null)
            {
                // Sheet i takes the name under key i, so a map with more entries than sheets runs
                // past SheetNames.
                for (int i = 0; i < _sheetNameMap.Count; i++)
                {
                    // Excel does not allow '/' in a sheet name, so each one becomes a space.
                    e.SheetNames[i] = _sheetNameMap[i].Replace('/',' ');
                }
            }
        }
    }
}
