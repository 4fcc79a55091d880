// Written from its caller because no file of the tree held it: Util/EditUtil.EditAdditionalProperties
// shows it on one entity after filling in the MFG attributes the entity lacks, and on OK records
// Attrs() with UpdateEntityAttrAction; a null Attrs() records nothing. The grid lists the entity's
// attributes (name, value, type); only the values are edited, and each must suit its type
// (AttributeEntity.IsProperValue). Layout in code, captions plain English.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace ProjectSystem
{
    public class FrmEditAdditionalProperties : XtraForm
    {
        private readonly EntityPack _entity;
        private readonly DataTable _table = new DataTable();
        private GridControl gc_attrs;
        private GridView gv_attrs;

        public FrmEditAdditionalProperties(ICircuitDesign design, EntityPack entity)
        {
            _entity = entity;
            InitializeComponent();
            _table.Columns.Add("Name", typeof(string));
            _table.Columns.Add("Value", typeof(string));
            _table.Columns.Add("Type", typeof(string));
            if (entity != null && entity.Attributes != null)
                foreach (var kv in entity.Attributes)
                    _table.Rows.Add(kv.Key, kv.Value == null ? string.Empty : kv.Value.Value, kv.Value == null ? AttributeType.String.ToString() : kv.Value.Type.ToString());
            gc_attrs.DataSource = _table;
            gv_attrs.Columns[0].OptionsColumn.AllowEdit = false;
            gv_attrs.Columns[2].OptionsColumn.AllowEdit = false;
        }

        /// <summary>
        /// Copies of the entity's attributes with the edited values, or null when no value changed.
        /// </summary>
        public Dictionary<string, AttributeEntity> Attrs()
        {
            if (_entity == null || _entity.Attributes == null) return null;
            var result = new Dictionary<string, AttributeEntity>();
            bool changed = false;
            foreach (DataRow row in _table.Rows)
            {
                string key = (string)row[0];
                AttributeEntity org;
                if (!_entity.Attributes.TryGetValue(key, out org) || org == null) continue;
                AttributeEntity attr = org.Copy();
                string value = row[1] as string ?? string.Empty;
                if (value != org.Value) { attr.Value = value; changed = true; }
                result.Add(key, attr);
            }
            return changed ? result : null;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            gv_attrs.CloseEditor();
            gv_attrs.UpdateCurrentRow();
            foreach (DataRow row in _table.Rows)
            {
                AttributeType type;
                if (Enum.TryParse((string)row[2], out type) && !AttributeEntity.IsProperValue(type, row[1] as string ?? string.Empty))
                {
                    XtraMessageBox.Show("The value of " + row[0] + " does not suit its type (" + type + ").");
                    DialogResult = DialogResult.None;
                    return;
                }
            }
        }

        private void InitializeComponent()
        {
            gc_attrs = new GridControl { Dock = DockStyle.Fill };
            gv_attrs = new GridView();
            gc_attrs.MainView = gv_attrs;
            gv_attrs.GridControl = gc_attrs;
            gv_attrs.OptionsView.ShowGroupPanel = false;
            var btnOk = new SimpleButton { Text = "OK", DialogResult = DialogResult.OK, Width = 80 };
            var btnCancel = new SimpleButton { Text = "Cancel", DialogResult = DialogResult.Cancel, Width = 80 };
            btnOk.Click += btnOk_Click;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnCancel);
            buttons.Controls.Add(btnOk);
            Controls.Add(gc_attrs);
            Controls.Add(buttons);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new System.Drawing.Size(420, 360);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Additional Properties";
        }
    }
}
