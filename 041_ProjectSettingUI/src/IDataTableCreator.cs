/*
 * Contract for building a DataTable, adding rows to it, and setting up a DevExpress grid view's
 * columns on a given control.
 */
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace ProjectSettingUI {
    public interface IDataTableCreator {
        DataTable Create();
        void AddNewRow(DataTable dt, string objName);
        void AddBunchRows(DataTable dt);
        void SetGridColumns(Control c, GridView gv);
    }
}
