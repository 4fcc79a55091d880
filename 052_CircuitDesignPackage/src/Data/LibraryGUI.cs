/*
 * Holds the controls of a library panel: a main screen, a data view, a custom view and data grids
 * keyed by type.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 2018-03-04-S : 전기부품 라이브러리 패널 재사용화
    /// </summary>
    public class LibraryGUI
    {
        public Control MainScreen { get; set; }
        public Control Dataview { get; set; }
        public Control Customview { get; set; }
        public Dictionary<string, Control> Datagrids { get; set; }

        public LibraryGUI()
        {
            Datagrids = new Dictionary<string, Control>();
        }

        public void SetDataGrids(string type, Control control)
        {
            // Recreates the dictionary if it was set to null, then adds or replaces, keeping one
            // control per type.
            if (Datagrids == null) Datagrids = new Dictionary<string, Control>();
            if (!Datagrids.ContainsKey(type)) Datagrids.Add(type, control);
            else Datagrids[type] = control;
        }
    }
}
