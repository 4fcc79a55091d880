// Written from its callers because no file of the tree held it (the 051 property window,
// Gui/PropertyM/PnlPropertyMainTab with its PnlGeneral* panels, does the same job with panels of its
// own and has no grid-driven processor to join to). Its callers: 010 Gui/Property/FrmProperty
// (SetComponent, InitGuis, SetGuis, UpdateGuis, IsDiffObjectInfo, ActivateId), 010
// Generator/PropertyProcessor (SetErrorMsgInGridView, the pin-mapping dialog _fpm) and
// PropertyUpdator (ChangeName, UpdatePinMapper), and the undo step EditPropertyAction that speaks to
// it as IEditProperty. The grid rows are the processor's EntityViewManager list; the graphic tab holds
// the text graphic panel (PnlTextGraphic) whose edits go into the edit model's changed graphic info.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Gui.Property.Panel;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using ZenbeNex;

namespace CircuitDesignPresentor.Gui.Property.Generator
{
    /// <summary>
    /// Drives the controls of the older property window (FrmProperty): fills the tabs for a
    /// selection, keeps the values the grid was filled with, tells whether the user changed them,
    /// resolves a changed library and opens the pin-mapping dialog for it.
    /// </summary>
    public class PropertyGuisProcessor : IEditProperty
    {
        private readonly PropertyGuis _guis;
        private PropertyInfo _propertyInfo;
        private ICircuitDesign _design;
        private IEditModel _editModel;
        private PnlTextGraphic _textGraphic;
        private bool _loading;

        private Dictionary<string, string> _orgValues = new Dictionary<string, string>();
        private Dictionary<string, int> _orgVisible = new Dictionary<string, int>();
        private string _orgLibId;
        private int _orgRevision;

        /// <summary>
        /// The pin-mapping dialog shown for the last library change; null when none was shown.
        /// </summary>
        public FrmPinMapping _fpm;

        public string ActivateId { get; set; }

        public PropertyGuisProcessor(PropertyGuis guis, PropertyInfo pd)
        {
            _guis = guis;
            _propertyInfo = pd;
            ActivateId = string.Empty;
        }

        /// <summary>
        /// Puts the text graphic panel on the graphic tab and lets its editors write into the edit
        /// model's changed graphic info.
        /// </summary>
        public void SetComponent()
        {
            _textGraphic = new PnlTextGraphic() { Dock = DockStyle.Fill };
            _guis.GraphicTab.Controls.Add(_textGraphic);
            _textGraphic.HeightEdit.EditValueChanged += (s, e) => ReadGraphic();
            _textGraphic.ColorEdit.EditValueChanged += (s, e) => ReadGraphic();
            _textGraphic.FontEdit.EditValueChanged += (s, e) => ReadGraphic();
            _textGraphic.BoldEditBtn.CheckedChanged += (s, e) => ReadGraphic();
            _textGraphic.ItalicEditBtn.CheckedChanged += (s, e) => ReadGraphic();
            _textGraphic.UnderlineEditBtn.CheckedChanged += (s, e) => ReadGraphic();
            _textGraphic.StrikeEditBtn.CheckedChanged += (s, e) => ReadGraphic();
        }

        /// <summary>
        /// A new selection: forgets the previous pin mapping and hides the graphic tab until the
        /// selection is known.
        /// </summary>
        public void InitGuis(ICircuitDesign dgn, PropertyInfo pd)
        {
            _design = dgn;
            if (pd != null) _propertyInfo = pd;
            _fpm = null;
            _guis.GraphicTab.PageVisible = false;
        }

        /// <summary>
        /// Shows the tabs for the selection the processor has set and keeps the grid values, the
        /// library and the revision as they were, for IsDiffObjectInfo.
        /// </summary>
        public void SetGuis(IEditModel em, List<IFigure> figures)
        {
            _editModel = em;
            if (em.Design != null) _design = em.Design;
            if (em.Entities != null && em.Entities.Count > 0) ActivateId = em.Entities[0].Id;
            else ActivateId = figures.Count == 1 ? figures[0].UniqueName : string.Empty;

            _orgValues = Rows().ToDictionary(r => r.PrimaryKey, r => Convert.ToString(r.Value));
            _orgVisible = Rows().ToDictionary(r => r.PrimaryKey, r => Convert.ToInt32(r.Visible));
            _orgLibId = em.LibraryId ?? string.Empty;
            _orgRevision = em.RevisionNumber;

            _guis.GeneralTab.PageVisible = _guis.EntGrid.DataSource != null || !em.IsSelectedText;
            _guis.GraphicTab.PageVisible = em.IsSelectedText && em.ChgGrp != null;
            if (_guis.GraphicTab.PageVisible) LoadGraphic(em.ChgGrp);
        }

        /// <summary>
        /// Before the model is updated: a changed wire material, cross-section or colour picks the
        /// wire library that has them, a changed connector part number the housing library with
        /// that number (an emptied one drops the library); a connector symbol with pins that gets
        /// a library asks for its pin mapping; then the pin mapper step is queued.
        /// </summary>
        public void UpdateGuis(IEditModel em, List<AbstractAction> actions)
        {
            Dictionary<string, string> now = Rows().ToDictionary(r => r.PrimaryKey, r => Convert.ToString(r.Value));
            string mat = MenuKey(LocalizationPackage.MenuStrings.Material), csa = MenuKey(LocalizationPackage.MenuStrings.CSA);
            string col = MenuKey(LocalizationPackage.MenuStrings.Color), partNo = MenuKey(LocalizationPackage.MenuStrings.PartNo);

            if (_propertyInfo != null && _propertyInfo.WireTbl != null && now.ContainsKey(mat) && now.ContainsKey(csa) && now.ContainsKey(col)
                && (Changed(now, mat) || Changed(now, csa) || Changed(now, col)))
                em.LibraryId = _propertyInfo.GetLibraryIdWhenChanging(now[mat], now[csa], now[col]);

            if (now.ContainsKey(partNo) && Changed(now, partNo))
            {
                if (string.IsNullOrEmpty(now[partNo])) em.LibraryId = string.Empty;
                else if (_propertyInfo != null && _propertyInfo.PlugTbl != null)
                {
                    DataRow row = _propertyInfo.PlugTbl.AsEnumerable().FirstOrDefault(r => r.Field<string>("PartNo") == now[partNo]);
                    if (row != null) em.LibraryId = row.Field<string>("Id");
                }
            }

            if (em.Type == (int)EntityType.ConnSymbol && em.IdentyIdx == -1 && em.Schms.Count > 0 && em.Schms[0].ExistChilds
                && !string.IsNullOrEmpty(em.LibraryId) && em.LibraryId != _orgLibId)
            {
                _fpm = new FrmPinMapping(em.Design, em.Schms[0], em.NumOfCavities, em.LibraryId);
                _fpm.ShowDialog();
            }

            PropertyUpdator.UpdatePinMapper(actions, _fpm, em);
        }

        /// <summary>
        /// True when a grid value or a visible flag differs from what the grid was filled with, or
        /// the library or its revision changed.
        /// </summary>
        public bool IsDiffObjectInfo(IEditModel em, Dictionary<string, object> gridDataMap, Dictionary<string, int> gridViewMap, string libId, int revisionNumber)
        {
            foreach (var pair in gridDataMap)
            {
                string org;
                if (!_orgValues.TryGetValue(pair.Key, out org) || org != Convert.ToString(pair.Value)) return true;
            }
            foreach (var pair in gridViewMap)
            {
                int org;
                if (!_orgVisible.TryGetValue(pair.Key, out org) || org != pair.Value) return true;
            }
            return (libId ?? string.Empty) != (_orgLibId ?? string.Empty) || revisionNumber != _orgRevision;
        }

        /// <summary>
        /// True when the entity's value of the named attribute (its name, description, harness or
        /// option code, or an attribute of its list) is not compareValue.
        /// </summary>
        public bool IsDiffObjectInfo(EntityPack ce, string compareValue, string attr)
        {
            if (ce == null) return true;
            string value;
            if (attr == "Name") value = ce.Name;
            else if (attr == "Description") value = ce.Description;
            else if (attr == "HarnessCode") value = ce.HarnessCode;
            else if (attr == "Option") value = ce.OptionExpression;
            else if (ce.Attributes != null && ce.Attributes.ContainsKey(attr)) value = ce.Attributes[attr].Value;
            else return !string.IsNullOrEmpty(compareValue);
            return (value ?? string.Empty) != (compareValue ?? string.Empty);
        }

        /// <summary>
        /// Focuses the row of the key and reports the message in the output window.
        /// </summary>
        public void SetErrorMsgInGridView(string key, string msg)
        {
            GridView gv = _guis.EntGrid.MainView as GridView;
            List<EntityViewManager> rows = Rows().ToList();
            int idx = rows.FindIndex(r => r.PrimaryKey == key);
            if (gv != null && idx >= 0)
            {
                gv.FocusedRowHandle = gv.GetRowHandle(idx);
                gv.FocusedColumn = gv.Columns["Value"];
            }
            if (_design != null && _design.App != null) _design.App.AppendOutputTxt(msg);
        }

        /// <summary>
        /// Puts a name back into the grid's Name row (a declined or undone rename).
        /// </summary>
        public void ChangeName(string name)
        {
            SetRow(MenuKey(LocalizationPackage.MenuStrings.Name), r => r.Value = name);
        }

        public void ChangeVisible(int visible)
        {
            SetRow(MenuKey(LocalizationPackage.MenuStrings.Name), r => r.Visible = visible != 0);
        }

        public void ChangeLibraryId(string id)
        {
            if (_editModel != null) _editModel.LibraryId = id;
        }

        public void ChangePropertyValue(EntityPack ce)
        {
            if (ce == null) return;
            ChangeName(ce.Name);
            SetRow(MenuKey(LocalizationPackage.MenuStrings.Description), r => r.Value = ce.Description);
            SetRow(MenuKey(LocalizationPackage.MenuStrings.HarnessCode), r => r.Value = ce.HarnessCode);
        }

        public void ChangeGraphicProperty(GraphicalInfo p)
        {
            if (_editModel == null || p == null) return;
            _editModel.OrgGrp = new GraphicalInfo(p);
            _editModel.ChgGrp = new GraphicalInfo(p);
            if (_guis.GraphicTab.PageVisible) LoadGraphic(p);
        }

        static string MenuKey(LocalizationPackage.MenuStrings ms) { return ms.ToString(); }

        bool Changed(Dictionary<string, string> now, string key)
        {
            string org;
            return !_orgValues.TryGetValue(key, out org) || org != now[key];
        }

        IEnumerable<EntityViewManager> Rows()
        {
            var list = _guis.EntGrid.DataSource as BindingList<EntityViewManager>;
            return list ?? Enumerable.Empty<EntityViewManager>();
        }

        void SetRow(string key, Action<EntityViewManager> set)
        {
            EntityViewManager row = Rows().FirstOrDefault(r => r.PrimaryKey == key);
            if (row == null) return;
            set(row);
            _guis.EntGrid.RefreshDataSource();
        }

        void LoadGraphic(GraphicalInfo gi)
        {
            _loading = true;
            _textGraphic.HeightEdit.Text = gi.Height.ToString();
            _textGraphic.ColorEdit.Color = gi.Color;
            FontStyle fs = gi.Font != null ? gi.Font.FontStyle : FontStyle.Regular;
            _textGraphic.FontEdit.EditValue = gi.Font != null ? gi.Font.FontFamily : null;
            _textGraphic.BoldEditBtn.Checked = (fs & FontStyle.Bold) != 0;
            _textGraphic.ItalicEditBtn.Checked = (fs & FontStyle.Italic) != 0;
            _textGraphic.UnderlineEditBtn.Checked = (fs & FontStyle.Underline) != 0;
            _textGraphic.StrikeEditBtn.Checked = (fs & FontStyle.Strikeout) != 0;
            _loading = false;
        }

        void ReadGraphic()
        {
            if (_loading || _editModel == null || _editModel.ChgGrp == null) return;
            float h;
            if (float.TryParse(_textGraphic.HeightEdit.Text, out h)) _editModel.ChgGrp.Height = h;
            _editModel.ChgGrp.Color = _textGraphic.ColorEdit.Color;
            if (_editModel.ChgGrp.Font == null) return;
            if (_textGraphic.FontEdit.EditValue != null) _editModel.ChgGrp.Font.FontFamily = _textGraphic.FontEdit.EditValue.ToString();
            _editModel.ChgGrp.Font.FontStyle = (_textGraphic.BoldEditBtn.Checked ? FontStyle.Bold : 0)
                | (_textGraphic.ItalicEditBtn.Checked ? FontStyle.Italic : 0)
                | (_textGraphic.UnderlineEditBtn.Checked ? FontStyle.Underline : 0)
                | (_textGraphic.StrikeEditBtn.Checked ? FontStyle.Strikeout : 0);
        }
    }
}
