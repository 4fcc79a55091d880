// Written from its caller (033 ConnectorPanel) because no file of the tree holds it:
// the connector's sub-items (covers, retainers and other sub-item parts, ETC documents). ConnectorPanel
// binds it with SetSubItemData("Subitem", connector, subItemMap, app), reads the edited list from
// gv_subitem.DataSource as BindingList<SubitemGrid> when _saveChk is set, writes the ids back to
// Connector.SubitemIds, and clears _saveChk after a save; ViewerMode makes it read-only. Rows are
// added by double-clicking a part in the sub-item list (the ExpandPanel "Subitem" view, as the
// cavity grid picks blanks) and removed with the Delete key.
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg.NewLibData;
using ProjectSystem;

namespace NewLibrary.Panel.SubPanel
{
    public class SubitemPanel : XtraUserControl
    {
        public GridControl gc_subitem;
        public GridView gv_subitem;
        public bool _saveChk;
        public Connector _CurrentConnector;

        private ExpandPanel _pickPanel;
        private Dictionary<string, ETC> _subItemMap = new Dictionary<string, ETC>();
        private bool _viewer;

        public SubitemPanel(AboveApp app, ConnectorPanel owner)
        {
            gv_subitem = new GridView();
            gc_subitem = new GridControl { Dock = DockStyle.Fill, MainView = gv_subitem };
            gc_subitem.ViewCollection.Add(gv_subitem);
            gv_subitem.GridControl = gc_subitem;
            gv_subitem.OptionsBehavior.Editable = false;
            gv_subitem.OptionsView.ShowGroupPanel = false;
            gv_subitem.KeyDown += (s, e) =>
            {
                if (_viewer || e.KeyCode != Keys.Delete || gv_subitem.FocusedRowHandle < 0) return;
                gv_subitem.DeleteRow(gv_subitem.FocusedRowHandle);
                _saveChk = true;
            };
            Controls.Add(gc_subitem);
        }

        public void SetSubItemData(string name, Connector connector, Dictionary<string, ETC> subItemMap, AboveApp app)
        {
            _CurrentConnector = connector;
            _subItemMap = subItemMap ?? new Dictionary<string, ETC>();
            var rows = new BindingList<SubitemGrid>();
            foreach (var id in connector.SubitemIds ?? new List<string>())
                if (_subItemMap.TryGetValue(id, out var etc))
                    rows.Add(new SubitemGrid(etc.Id, etc.PartNumber, etc.Type, etc.Manufacturer, etc.Description, etc.Cost));
            gc_subitem.DataSource = rows;
            _saveChk = false;

            if (_pickPanel == null)
            {
                _pickPanel = new ExpandPanel(name, null, app, null, null, _subItemMap) { Dock = DockStyle.Bottom, Height = 120 };
                _pickPanel.gv_expand.DoubleClick += (s, e) =>
                {
                    if (_viewer || !(_pickPanel.gv_expand.GetFocusedRow() is SubitemGrid pick)) return;
                    if (rowsOf().Any(r => r.Id == pick.Id)) return;
                    rowsOf().Add(pick);
                    _saveChk = true;
                };
                Controls.Add(_pickPanel);
            }
            _pickPanel.UpdateSubItem(_subItemMap);
        }

        public void ViewerMode()
        {
            _viewer = true;
            if (_pickPanel != null) _pickPanel.Visible = false;
        }

        private BindingList<SubitemGrid> rowsOf() => gc_subitem.DataSource as BindingList<SubitemGrid>;
    }
}
