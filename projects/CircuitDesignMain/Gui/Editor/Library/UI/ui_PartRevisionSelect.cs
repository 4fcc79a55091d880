// Written from its caller because no file of the tree holds it: the dialog of the
// 008 library editor's "replace" command (MainFormEvent.DataReplacement). The caller gives the
// application, the grid row, the part id and type; SetLibraryData reads the part's stored revisions
// and answers false when the part can't be replaced (the caller then says "[Linked] unable
// replacement": a part linked to other parts (MatchIds), or one with no stored revision); the user
// picks a revision and OK; SelectedLi is that revision's records under the part's own id, which the
// caller stores as the part's next revision. Layout in code.
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ProjectSystem;

namespace CircuitDesignMain.Gui.Editor.Library.UI
{
    public class ui_PartRevisionSelect : XtraForm
    {
        private GridControl _grid;
        private GridView _view;
        private Dictionary<int, LibraryInfo> _revisions;

        public ui_PartRevisionSelect()
        {
            _view = new GridView();
            _grid = new GridControl { Dock = DockStyle.Fill, MainView = _view, Name = "gcRevision" };
            _grid.ViewCollection.Add(_view);
            _view.GridControl = _grid;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            var ok = new SimpleButton { Text = "OK", Dock = DockStyle.Bottom, Name = "btnOk" };
            ok.Click += (s, e) => { if (Select()) DialogResult = DialogResult.OK; };
            Controls.Add(_grid);
            Controls.Add(ok);
            Name = "ui_PartRevisionSelect";
            Text = "Revision";
            ClientSize = new Size(500, 400);
            StartPosition = FormStartPosition.CenterParent;
        }

        public AboveApp App { get; set; }
        public int RowHandle { get; set; }
        public string SelectId { get; set; }
        public string Type { get; set; }

        /// <summary>The chosen revision's records, under the part's own id.</summary>
        public LibraryInfo SelectedLi { get; private set; }

        public bool SetLibraryData()
        {
            var current = DBCommand.GetAllDataById(SelectId, Type);
            if (current == null) return false;
            if (current.RelationData != null && current.RelationData.MatchIds != null && current.RelationData.MatchIds.Count > 0) return false;

            var revs = DBFindHelper.GetLibraryInfoFromRevisionDB(new List<string> { SelectId });
            if (revs == null || !revs.TryGetValue(SelectId, out _revisions) || _revisions.Count == 0) return false;

            var table = new DataTable();
            table.Columns.Add(CommonCol.Rev, typeof(int));
            table.Columns.Add(CommonCol.SerialNo, typeof(string));
            table.Columns.Add(CommonCol.PartNo, typeof(string));
            foreach (var pair in _revisions.OrderBy(p => p.Key))
                if (pair.Value != null && pair.Value.LibBase != null)
                    table.Rows.Add(pair.Key, pair.Value.LibBase.SerialNo, pair.Value.LibBase.PARTNo);
            _grid.DataSource = table;
            return table.Rows.Count > 0;
        }

        private new bool Select()
        {
            var rev = _view.GetRowCellValue(_view.FocusedRowHandle, CommonCol.Rev);
            LibraryInfo li;
            if (rev == null || !_revisions.TryGetValue((int)rev, out li)) return false;
            SelectedLi = new LibraryInfo(li);
            SelectedLi.SetId(SelectId);
            return true;
        }
    }
}
