/*
 * Read-only detail panel for one housing library item. The constructor hosts a PnlShape in
 * shapePanel and keeps the column-attribute set from the LibraryManager. SetDataToUI copies the
 * item's base, physical, electrical and other values into read-only text editors, then refills
 * four grids: terminals, wire seals, blank seals and related parts. InitUI blanks the editors and
 * grids between items, and the shape methods pass type and image data on to the hosted PnlShape.
 * The width and visibility dictionaries in _attr are changed in place, so those changes carry over
 * to every later grid this panel fills.
 */
using CircuitDesignMain.Gui.Editor;
using CircuitDesignPackage.Library;
// using CircuitDesignPackage.StyleControl; (no file declares this namespace)
using CircuitDesignPresentor;
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using CircuitDesignPackage.Data;
using Lemonade;
using System.Data;
using NetDataPkg.LibBaseData;
using NetDataPkg;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using LocalizationPackage;
using Localization;

namespace CircuitDesignMain.Gui.Editor.Library.UC.View
{
    public partial class PnlHousingDetail : XtraUserControl, IUserInterface
    {
        #region - Field -
        /// <summary>
        /// Source of Visible, Alignment, Caption and Width maps handed to
        /// GridStyleHelper.ColumnAttribute for all four grids. SetCavityAttachmentData and
        /// SetRelationData add widths to it and remove an entry from Visible.
        /// </summary>
        private CircuitDesignPackage.Data.Attribute _attr;
        /// <summary>
        /// Created once in the constructor and docked to fill shapePanel; every shape method below
        /// forwards to it.
        /// </summary>
        private PnlShape _shape;
        #endregion

        #region - Constructor -
        /// <summary>
        /// lm must be non-null, because its Attr is read after the shape panel is built.
        /// InitializeComponent must run first so that shapePanel exists before the shape is added
        /// to it.
        /// </summary>
        public PnlHousingDetail(LibraryManager lm)
        {
            InitializeComponent();

            _shape = new PnlShape();
            if (_shape != null)
            {
                shapePanel.Controls.Add(_shape);
                _shape.Dock = DockStyle.Fill;
            }
            // InitSymbol runs once here, before any call to InitShapeUI or SetShapeDataToUI.
            _shape.InitSymbol();
            _attr = lm.Attr;
        }
        #endregion

        #region - Functions -

        #region -- UI --
        /// <summary>
        /// Blanks every TextEdit in the four field layouts; labels are skipped because only
        /// TextEdit matches the cast. It then unbinds the grids, so a cleared panel shows no rows
        /// from the previous item.
        /// </summary>
        public void InitUI()
        {
            foreach (Control c in summaryLayout.Controls)
            {
                var sample = c as TextEdit;
                if (sample != null)
                    sample.Text = string.Empty;
            }
            foreach (Control c in physicalLayout.Controls)
            {
                var sample = c as TextEdit;
                if (sample != null)
                    sample.Text = string.Empty;
            }
            foreach (Control c in electricalLayout.Controls)
            {
                var sample = c as TextEdit;
                if (sample != null)
                    sample.Text = string.Empty;
            }
            foreach (Control c in etcLayout.Controls)
            {
                var sample = c as TextEdit;
                if (sample != null)
                    sample.Text = string.Empty;
            }
            InitializeAttachmentData();
        }
        /// <summary>
        /// data, LibBase, PhysicalData, ElectricalData and EtcData are all dereferenced and must be
        /// non-null. Numeric fields go through ToString, so a zero value shows as "0", except for
        /// cost.
        /// </summary>
        public void SetDataToUI(LibraryInfo data)
        {
            te_PartNo.Text = data.LibBase.PARTNo;
            te_SerialNo.Text = data.LibBase.SerialNo;
            te_CustomerNo.Text = data.LibBase.CustomerNo;
            // "-" is written first and replaced only for a non-zero cost: Cost 12.5 shows "12.5",
            // while Cost 0 stays "-".
            te_Cost.Text = "-";
            if (data.LibBase.Cost != 0)
                te_Cost.Text = data.LibBase.Cost.ToString();
            // The cavity count comes from EtcData, not LibBase.
            te_Cavity.Text = data.EtcData.CavityNum.ToString();
            te_Manufacturer.Text = data.LibBase.Manufacturer;
            te_Description.Text = data.LibBase.Description;
            te_Subtype.Text = data.LibBase.SubType;

            te_Weight.Text = data.PhysicalData.Weight.ToString();
            te_LowTemperature.Text = data.PhysicalData.AllowableLowTemp.ToString();
            te_HighTemperature.Text = data.PhysicalData.AllowableHighTemp.ToString();
            te_Size.Text = data.PhysicalData.Size.ToString();
            te_Width.Text = data.PhysicalData.Width.ToString();
            te_Height.Text = data.PhysicalData.Height.ToString();
            te_Thickness.Text = data.PhysicalData.Thickness.ToString();
            te_Depth.Text = data.PhysicalData.Depth.ToString();
            te_LowHumidity.Text = data.PhysicalData.LowHumidityRange.ToString();
            te_HighHumidity.Text = data.PhysicalData.HighHumidityRange.ToString();
            te_WaterproofCapability.Text = data.PhysicalData.WaterProofCapability.ToString();
            te_InsulatedThickness.Text = data.PhysicalData.InsulatedThickness.ToString();
            te_SpecificWeight.Text = data.PhysicalData.SpecificWeight.ToString();

            te_ConductorResistance.Text = data.ElectricalData.ConductorResistance.ToString();
            te_ContactResistance.Text = data.ElectricalData.ContactResisTance.ToString();
            te_InsulationResistance.Text = data.ElectricalData.InsulationResistance.ToString();
            te_CurrentRating.Text = data.ElectricalData.CurrentRating.ToString();
            te_AllowableCurrent.Text = data.ElectricalData.AllowableCurrent.ToString();
            te_RatedVoltage.Text = data.ElectricalData.RatedVoltage.ToString();

            te_Waterproof.Text = data.EtcData.WaterProof.ToString();
            te_Sealtype.Text = data.EtcData.SealType;
            te_Plate.Text = data.EtcData.Plate;
            te_Material.Text = data.EtcData.Material;
            te_Materialcode.Text = data.EtcData.MaterialCode;
            te_Color.Text = data.EtcData.Color;

            // The grids are cleared before refilling. Each fill method returns early on missing
            // data, so without this step the grids would keep the previous item's rows.
            InitializeAttachmentData();
            SetCavityAttachmentData(data.CavityDatas);
            SetRelationData(data.RelationData);
        }
        #endregion

        #region -- Shape --
        /// <summary>
        /// Type must be assigned before InitRadioGroup, which runs against it.
        /// </summary>
        public void InitShapeUI(string type)
        {
            _shape.Type = type;
            _shape.InitRadioGroup();
        }
        public void ClearShapeData()
        {
            _shape.ClearShape();
        }
        /// <summary>
        /// Id and Type are set before InitializeData and SetRadioGroup. If any of the three lists
        /// is null, the method stops after the radio group is set, and neither track bar is
        /// updated.
        /// </summary>
        public void SetShapeDataToUI(string type, string libraryId, List<string> symbolIds, List<string> imageIds, List<SzImageFile> imageMap)
        {
            _shape.Id = libraryId;
            _shape.Type = type;
            _shape.InitializeData();
            _shape.SetRadioGroup();
            if (symbolIds == null) return;
            if (imageIds == null) return;
            if (imageMap == null) return;
            _shape.SymbolIds = symbolIds;
            _shape.ImageIds = imageIds;
            _shape.ImageMap = imageMap;
            _shape.SetSymbolTrackBar();
            _shape.SetImageTrackBar();
        }
        #endregion

        #region -- UI --
        /// <summary>
        /// Clearing Columns as well as DataSource lets the next binding build columns for its own
        /// schema instead of keeping the old item's columns.
        /// </summary>
        private void InitializeAttachmentData()
        {
            gcTerminal.DataSource = null; gvTerminal.Columns.Clear();
            gcWireseal.DataSource = null; gvWireseal.Columns.Clear();
            gcBlankseal.DataSource = null; gvBlankseal.Columns.Clear();
            gcRelation.DataSource = null; gvRelation.Columns.Clear();
        }
        /// <summary>
        /// Collects attached part ids from the cavities, loads their library infos, and builds one
        /// table per attachment kind. Any null or empty result leaves the grids empty, as the
        /// caller already cleared them.
        /// </summary>
        private void SetCavityAttachmentData(List<CavityData> cavities)
        {
            if (cavities == null) return;
            var ids = GetAttachIds(cavities);
            if (ids == null) return;
            if (ids.Count == 0) return;

            var libInfos = DBCommand.GetLibraryInfosThatWantToBringByIds(ids, CommPackage.Apps.Housing, true, true, false, true, false);
            if (libInfos == null) return;
            if (libInfos.Count == 0) return;
            var datas = LibraryGetter.GetCavityAttachmentData(cavities, libInfos);
            if (datas == null) return;
            if (datas.Count == 0) return;

            // Default widths are added only when the key is missing, so a width set earlier is
            // kept. PartNo is set to 140 on every call, overriding any earlier width.
            if (!_attr.Width.ContainsKey(CommonCol.Cavity)) _attr.Width.Add(CommonCol.Cavity, 50);
            if (!_attr.Width.ContainsKey(CommonCol.Strip)) _attr.Width.Add(CommonCol.Strip, 50);
            if (!_attr.Width.ContainsKey(CommonCol.Plate)) _attr.Width.Add(CommonCol.Plate, 50);
            if (!_attr.Width.ContainsKey(CommonCol.MinOutSideDiameter)) _attr.Width.Add(CommonCol.MinOutSideDiameter, 65);
            if (!_attr.Width.ContainsKey(CommonCol.MaxOutSideDiameter)) _attr.Width.Add(CommonCol.MaxOutSideDiameter, 65);
            _attr.Width[CommonCol.PartNo] = 140;

            // The tables are read by the keys "Terminal", "WireSeal" and "BlankSeal". Each
            // DataSource is set before ColumnAttribute so the columns exist when it styles them.
            gcTerminal.DataSource = datas["Terminal"];
            GridStyleHelper.ColumnAttribute(gcTerminal, gvTerminal, _attr.Visible, _attr.Alignment, _attr.Caption,null, _attr.Width);
            gcWireseal.DataSource = datas["WireSeal"];
            GridStyleHelper.ColumnAttribute(gcWireseal, gvWireseal, _attr.Visible, _attr.Alignment, _attr.Caption, null, _attr.Width);
            gcBlankseal.DataSource = datas["BlankSeal"];
            GridStyleHelper.ColumnAttribute(gcBlankseal, gvBlankseal, _attr.Visible, _attr.Alignment, _attr.Caption, null, _attr.Width);
        }
        /// <summary>
        /// Builds the relation grid from child ids and pair-connector ids, looks up their base
        /// records by id, and adds one row per id found. Child rows come first, so the Category
        /// merge joins each group into one cell.
        /// </summary>
        private void SetRelationData(RelationData relation)
        {
            if (relation == null) return;

            #region 자식
            var rels = new List<string>();
            var relconds = new List<string>();
            if (relation.ChildId != null)
            {
                foreach (var item in relation.ChildId)
                {
                    // Only the part after the first '/' is used as the id; for example "X/123"
                    // gives "123". Entries where IsValidIndex(1) fails are skipped, and repeated
                    // ids are dropped.
                    var splitResults = item.Split('/');
                    if (splitResults.IsValidIndex(1))
                    {
                        var Id = splitResults[1];
                        if (rels.Contains(Id))
                            continue;

                        rels.Add(Id);
                    }
                }
            }
            #endregion

            #region 매칭
            // Duplicates are dropped only within this list. An id in both lists is requested twice
            // and produces one Child row and one pair-connector row.
            if (relation.MatchIds != null)
            {
                foreach (var item in relation.MatchIds)
                {
                    var Id = item;
                    if (relconds.Contains(Id)) continue;
                    relconds.Add(Id);
                }
            }
            #endregion

            var ids = new List<string>();
            if (rels.Count != 0) ids.AddRange(rels);
            if (relconds.Count != 0) ids.AddRange(relconds);
            if (ids.Count == 0) return;
            // Ids missing from the returned map are skipped in both row loops below.
            var basis = DBCommand.GetBaseDatas(ids);
            if (basis == null) return;
            if (basis.Count == 0) return;

            var relData = Table();

            #region 자식
            foreach (var item in rels)
            {
                if (!basis.ContainsKey(item)) continue;

                var basic = basis[item];
                var newRow = relData.NewRow();
                // The localized caption is stored in the row. gvRelation_RowCellStyle compares
                // against the same caption, so bolding works in any language.
                newRow[CommonCol.Category] = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Child);
                // Child rows show the base Type, while pair-connector rows put SubType into the
                // same Type column.
                newRow[CommonCol.Type] = basic.Type;
                newRow[CommonCol.PartNo] = basic.PARTNo;
                relData.Rows.Add(newRow);
            }
            #endregion

            #region 매칭
            foreach (var item in relconds)
            {
                var Id = item;

                if (!basis.ContainsKey(Id)) continue;
                var basic = basis[Id];
                var newRow = relData.NewRow();
                newRow[CommonCol.Category] = LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PairConnector);
                newRow[CommonCol.Type] = basic.SubType;
                newRow[CommonCol.PartNo] = basic.PARTNo;
                relData.Rows.Add(newRow);
            }
            #endregion
            gcRelation.DataSource = relData;
            if (!_attr.Width.ContainsKey(CommonCol.Category)) _attr.Width.Add(CommonCol.Category, 80);
            if (!_attr.Width.ContainsKey(CommonCol.Type)) _attr.Width.Add(CommonCol.Type, 80);
            // Removing Type from Visible changes _attr for every later ColumnAttribute call,
            // including the cavity grids of later items.
            _attr.Visible.Remove(CommonCol.Type);
            GridStyleHelper.ColumnAttribute(gcRelation, gvRelation, _attr.Visible, _attr.Alignment, _attr.Caption, null, _attr.Width);
        }
        /// <summary>
        /// Each name in the collection initializer adds a column of the default type, string, in
        /// the order Category, Type, PartNo.
        /// </summary>
        private DataTable Table()
        {
            return new DataTable()
            {
                Columns = { CommonCol.Category, CommonCol.Type, CommonCol.PartNo }
            };
        }
        #endregion

        /// <summary>
        /// Gathers FirstItem from every tuple across all keys of each cavity's AttachMap, skipping
        /// null or empty ids. Duplicates are kept, and each element of cavities must be non-null.
        /// </summary>
        private List<string> GetAttachIds(List<CavityData> cavities)
        {
            var ids = new List<string>();
            foreach (var item in cavities)
            {
                if (item.AttachMap == null) continue;
                if (item.AttachMap.Count == 0) continue;
                foreach (var apps in item.AttachMap.Keys)
                {
                    foreach (var tuple in item.AttachMap[apps])
                    {
                        if (string.IsNullOrEmpty(tuple.FirstItem)) continue;
                        ids.Add(tuple.FirstItem);
                    }
                }
            }
            return ids;
        }
        #endregion

        #region - Event -
        /// <summary>
        /// Merging starts as false and Handled is set to true, so the grid's default merge is
        /// replaced. Only CavityNo cells merge, and only when both rows hold the same text. For
        /// example, two adjacent rows with CavityNo "3" become one cell, while "3" and "4" stay
        /// separate.
        /// </summary>
        private void gvTerminal_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            e.Merge = false;
            if (e.Column.FieldName == CommonCol.CavityNo)
            {
                var row1 = gvTerminal.GetDataRow(e.RowHandle1);
                var row2 = gvTerminal.GetDataRow(e.RowHandle2);
                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }
            e.Handled = true;
        }
        private void gvWireseal_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            e.Merge = false;
            if (e.Column.FieldName == CommonCol.CavityNo)
            {
                var row1 = gvWireseal.GetDataRow(e.RowHandle1);
                var row2 = gvWireseal.GetDataRow(e.RowHandle2);
                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }
            e.Handled = true;
        }
        private void gvBlankseal_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            e.Merge = false;
            if (e.Column.FieldName == CommonCol.CavityNo)
            {
                var row1 = gvBlankseal.GetDataRow(e.RowHandle1);
                var row2 = gvBlankseal.GetDataRow(e.RowHandle2);
                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }
            e.Handled = true;
        }
        /// <summary>
        /// Same rule as the cavity grids, applied to the Category column. Because rows are added
        /// grouped by category, each group shows a single category cell.
        /// </summary>
        private void gvRelation_CellMerge(object sender, DevExpress.XtraGrid.Views.Grid.CellMergeEventArgs e)
        {
            e.Merge = false;
            if (e.Column.FieldName == CommonCol.Category)
            {
                var row1 = gvRelation.GetDataRow(e.RowHandle1);
                var row2 = gvRelation.GetDataRow(e.RowHandle2);
                e.Merge = row1[e.Column.FieldName].ToString().Equals(row2[e.Column.FieldName].ToString());
            }
            e.Handled = true;
        }
        /// <summary>
        /// Bolds all cells of pair-connector rows by comparing the row's Category with the
        /// localized caption written in SetRelationData. Each call creates a new bold Font from the
        /// current appearance font.
        /// </summary>
        private void gvRelation_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var row = gvRelation.GetRow(e.RowHandle) as DataRowView;
            if (row == null)
            {
                return;
            }
            // A DataRowView returns DBNull rather than null for an empty cell, so such a row
            // passes this check and its category becomes an empty string.
            if (row[CommonCol.Category] == null)
            {
                return;
            }
            var cat = row[CommonCol.Category].ToString();
            if (cat == LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.PairConnector))
            {
                e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
            }
        }

        #endregion
    }
}
