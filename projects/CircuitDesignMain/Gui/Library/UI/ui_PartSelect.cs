// Written from its caller because no file of the tree holds it: the sub-part dialog
// of the library property tree's context menu (PropertyTreeEvent: add sub-parts to the part or to its
// cavities, or delete the sub-parts of cavities). The caller gives the tree, whether the parts are
// assembled and whether they go into cavities, the cavities (CavityMap: cavity number -> cavity row
// id) and the mode (SetFormWhenAdd / SetFormWhenDelete, DeletePart). Added rows take the form
// PropertyTreeData gives a stored part's sub-parts, so MainFormEvent.GetTreeData reads them back:
// under a cavity "No@CavityChild@Type" with "No/Id/Rev/Type/Latest/NotDeleted" (a seal is grouped by
// its sub-type), under the part "Part Type@SubPart@PartId@Type" with "PartChild/Id/Rev/Type/Latest/
// NotDeleted". The parts listed are the library parts of the type chosen in the box (Terminal first
// for cavities). Layout in code.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignMain.Gui.Etc;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NetDataPkg.LibBaseData;

namespace Gui.Library.UI
{
    public class ui_PartSelect : XtraForm
    {
        private static readonly string[] PartTypes = { "Terminal", "Seal", "Device", "Housing", "Wire", "Cable", "Joint", "Jig", "Tube", "Tape", "Clip", "Exterior", "Element", "ETC" };
        private readonly LibraryDetailTree _tree;
        private readonly bool _isAssemble;
        private readonly bool _isCavity;
        private ComboBoxEdit _type;
        private GridView _parts;
        private GridControl _partGrid;
        private CheckedListBoxControl _cavities;
        private List<LibraryBasis> _shown = new List<LibraryBasis>();

        public ui_PartSelect(LibraryDetailTree tree, bool isAssemble, bool isCavity)
        {
            _tree = tree;
            _isAssemble = isAssemble;
            _isCavity = isCavity;
            CavityMap = new Dictionary<string, string>();
            InitializeComponent();
        }

        public bool DeletePart { get; set; }

        /// <summary>Cavity number -> the cavity's row id in the tree.</summary>
        public Dictionary<string, string> CavityMap { get; set; }

        public void SetFormWhenAdd()
        {
            Text = "Add sub-part";
            _cavities.Visible = _isCavity;
            FillCavities();
            _type.Properties.Items.AddRange(PartTypes);
            _type.SelectedIndex = 0;
        }

        public void SetFormWhenDelete()
        {
            Text = "Delete sub-parts";
            _type.Visible = false;
            _partGrid.Visible = false;
            _cavities.Dock = DockStyle.Fill;
            FillCavities();
        }

        private void FillCavities()
        {
            _cavities.Items.Clear();
            foreach (var no in CavityMap.Keys) _cavities.Items.Add(no);
        }

        private void type_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            _shown = DBCommand.GetBaseDatas(_type.Text) ?? new List<LibraryBasis>();
            var table = new DataTable();
            table.Columns.Add("Id", typeof(string));
            table.Columns.Add(CommonCol.PartNo, typeof(string));
            table.Columns.Add(CommonCol.SubType, typeof(string));
            foreach (var lb in _shown) table.Rows.Add(lb.Id, lb.PARTNo, lb.SubType);
            _partGrid.DataSource = table;
            _parts.PopulateColumns();
            if (_parts.Columns["Id"] != null) _parts.Columns["Id"].Visible = false;
        }

        private void ok_Click(object sender, System.EventArgs e)
        {
            var datas = _tree.DataSource as BindingList<PropertyData>;
            if (datas == null) return;
            var cavityNos = _cavities.CheckedItems.Cast<object>().Select(o => o.ToString()).ToList();
            if (DeletePart) RemoveFromCavities(datas, cavityNos);
            else
            {
                foreach (int row in _parts.GetSelectedRows())
                {
                    var id = _parts.GetRowCellValue(row, "Id") as string;
                    var lb = _shown.FirstOrDefault(b => b.Id == id);
                    if (lb == null) continue;
                    if (_isCavity) foreach (var no in cavityNos) AddToCavity(datas, no, lb);
                    else AddToPart(datas, lb);
                }
            }
            _tree.RefreshDataSource();
            _tree.ExpandAll();
            DialogResult = DialogResult.OK;
        }

        private void AddToCavity(BindingList<PropertyData> datas, string cavityNo, LibraryBasis lb)
        {
            string group = lb.Type == "Seal" && !string.IsNullOrEmpty(lb.SubType) ? lb.SubType : lb.Type;
            string groupId = cavityNo + "@CavityChild@" + group;
            if (!datas.Any(d => d.ID == groupId))
                datas.Add(new PropertyData { ID = groupId, Properties = PropertyEtc.Type, Value = group, ParentID = CavityMap[cavityNo] });
            string id = cavityNo + "/" + lb.Id + "/" + lb.Rev + "/" + group + "/Latest/NotDeleted";
            if (!datas.Any(d => d.ID == id))
                datas.Add(new PropertyData { ID = id, Properties = PropertyEtc.PartNo, Value = lb.PARTNo, ParentID = groupId });
        }

        private void AddToPart(BindingList<PropertyData> datas, LibraryBasis lb)
        {
            string partId = _tree.Tag == null ? string.Empty : _tree.Tag.ToString().Split(',')[0];
            string groupId = "Part Type@SubPart@" + partId + "@" + lb.Type;
            if (!datas.Any(d => d.ID == groupId))
                datas.Add(new PropertyData { ID = groupId, Properties = PropertyEtc.PartType, Value = lb.Type, ParentID = "SubPart@" + partId });
            string id = "PartChild/" + lb.Id + "/" + lb.Rev + "/" + lb.Type + "/Latest/NotDeleted";
            if (!datas.Any(d => d.ID == id))
                datas.Add(new PropertyData { ID = id, Properties = PropertyEtc.SubPartNo, Value = lb.PARTNo, ParentID = groupId });
        }

        /// <summary>Removes the sub-part groups of the checked cavities with their rows.</summary>
        private static void RemoveFromCavities(BindingList<PropertyData> datas, List<string> cavityNos)
        {
            foreach (var no in cavityNos)
            {
                var groups = datas.Where(d => d.ID.StartsWith(no + "@CavityChild@")).Select(d => d.ID).ToList();
                foreach (var d in datas.Where(d => groups.Contains(d.ID) || groups.Contains(d.ParentID)).ToList())
                    datas.Remove(d);
            }
        }

        private void InitializeComponent()
        {
            _type = new ComboBoxEdit { Dock = DockStyle.Top, Name = "cbType" };
            _type.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            _type.SelectedIndexChanged += type_SelectedIndexChanged;
            _parts = new GridView();
            _partGrid = new GridControl { Dock = DockStyle.Fill, MainView = _parts, Name = "gcParts" };
            _partGrid.ViewCollection.Add(_parts);
            _parts.GridControl = _partGrid;
            _parts.OptionsBehavior.Editable = false;
            _parts.OptionsView.ShowGroupPanel = false;
            _parts.OptionsSelection.MultiSelect = true;
            _cavities = new CheckedListBoxControl { Dock = DockStyle.Right, Width = 120, Name = "clbCavities" };
            var ok = new SimpleButton { Text = "OK", Dock = DockStyle.Bottom, Name = "btnOk" };
            ok.Click += ok_Click;
            Controls.Add(_partGrid);
            Controls.Add(_cavities);
            Controls.Add(_type);
            Controls.Add(ok);
            Name = "ui_PartSelect";
            ClientSize = new Size(600, 450);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
