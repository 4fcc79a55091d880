/*
 * Extends the DevExpress printing system base, holding an index-to-sheet-name map supplied at
 * construction.
 */
using System.Collections.Generic;

namespace CircuitDesignPresentor.Gui.Compare
{
    public class MyPrintingSystem:DevExpress.XtraPrinting.PrintingSystemBase
    {
        Dictionary<int, string> m_indexToSheetNameMap;
        public MyPrintingSystem(Dictionary<int, string> indexToSheetNameMap)
        {
            // Shares the caller's dictionary instance rather than copying it.
            m_indexToSheetNameMap = indexToSheetNameMap;
        }
    }
}
