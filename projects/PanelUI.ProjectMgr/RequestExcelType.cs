// Written from its callers (068 PnlUnitRequest, 073 RequestPanelController and RequestExcelImporter)
// because no file of the tree declares it: the values they name.
namespace PanelUI.ProjectMgr
{
    /// <summary>
    /// Layout of a request spreadsheet exported or imported from the request panel: the program's
    /// own layout, or the Zalvirio customer layout (read by ExcelImportUtil.ImportZalvirioRequest).
    /// </summary>
    public enum RequestExcelType
    {
        Default,
        Zalvirio,
    }
}
