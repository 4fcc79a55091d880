/*
 * Edits the list of sub-parts attached to one parent entity of a circuit design. The constructor
 * binds empty SubPart lists to both grids and loads the ETC library into a searchable popup. If a
 * parent id is given, it also fills in the parent's details, the library's default sub-parts and
 * the sub-parts already in the design; otherwise the parent controls are disabled. A row with a
 * UniqueName stands for a part already in the design: removing, replacing or editing one records
 * it in _deleteList, and OK gathers every row without a UniqueName into _addList. The form only
 * fills these two public lists and never writes to the design itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;

using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;

using CommPackage;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraSpreadsheet;

using NetDataPkg;
using NetDataPkg.NewLibData;

using LocalizationPackage;

using MongoDB.Driver;


namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmAddSubMaterials : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Choices for the SubType lookup in the result grid: an empty entry first, so the type can
        /// be left blank, then each distinct ETC type once.
        /// </summary>
        List<string> _typeList = new List<string>();
        /// <summary>
        /// The last part picked in the popup; it starts as a non-null object, so AddButton_Click
        /// can compare its PartNo before anything has been picked.
        /// </summary>
        SubPart _selectSubpart = new SubPart();
        /// <summary>
        /// Results of the dialog. _addList is rebuilt on every OK; _deleteList only grows and is
        /// never cleared here.
        /// </summary>
        public List<SubPart> _addList = new List<SubPart>();
        public List<SubPart> _deleteList = new List<SubPart>();

        private ICircuitDesign _design;

        /// <summary>
        /// parentId is shown in the type box at first; InitLibraryData replaces it with the
        /// entity's type name when the entity is found.
        /// </summary>
        public FrmAddSubMaterials(ICircuitDesign design, string parentId)
        {
            InitializeComponent();
            _design = design;
            textEdit_parentType.Text = parentId;
            // SetGridView must run before the Init*Data calls, because they cast the grids'
            // DataSource back to List<SubPart> and add rows to it.
            SetGridView();
            InitPopupEtc();

            if (!string.IsNullOrEmpty(parentId))
            {
                InitLibraryData(parentId);
                InitInsertedData(parentId);

            }
            else
            {
                groupBox_parent.Enabled = false;
                simpleButton_parentApply.Enabled = false;

            }








        }



        #region INIT DATA
        private void SetGridView()
        {
            // Binding a typed empty list makes the grids build their columns from SubPart's
            // properties, and the name lookups below depend on those columns existing.
            this.gridControl_result.DataSource = new List<SubPart>();
            this.gridControl_library.DataSource = new List<SubPart>();

            gridView_library.Columns["Qty"].Visible = false;
            gridView_library.Columns["Opt"].Visible = false;
            gridView_library.Columns["Manufacturer"].Visible = false;
            gridView_library.Columns["Description"].Visible = false;
            gridView_library.Columns["LibraryId"].Visible = false;
            gridView_library.Columns["UniqueName"].Visible = false;

            gridView_result.KeyDown += GridView_result_KeyDown;
            gridView_result.CellValueChanged += GridView_result_CellValueChanged;

            gridView_result.Columns["Manufacturer"].Visible = false;
            gridView_result.Columns["Description"].Visible = false;
            gridView_result.Columns["LibraryId"].Visible = false;
            gridView_result.Columns["UniqueName"].Visible = false;

            // LibraryId and UniqueName tie a row to library and design data, so the user cannot
            // edit them even if the columns are shown again.
            gridView_result.Columns["LibraryId"].OptionsColumn.AllowEdit = false;
            gridView_result.Columns["UniqueName"].OptionsColumn.AllowEdit = false;


            _typeList.Add("");
            foreach (var data in MFGMemCachedLib.LibEtc.Values)
            {
                if (!_typeList.Contains(data.Type))
                    _typeList.Add(data.Type);
            }

            RepositoryItemLookUpEdit lookupTypeCb = new RepositoryItemLookUpEdit();
            lookupTypeCb.DataSource = _typeList;
            this.gridView_result.Columns["SubType"].ColumnEdit = lookupTypeCb;
        }

        

        /// <summary>
        /// Fills the drop-down of tx_InternalNumber with every cached ETC entry, keeping part
        /// number, manufacturer and type visible and making the grid read-only.
        /// </summary>
        private void InitPopupEtc()
        {
            this.popUpClip.Size = new Size(700, 250);
            

            NetDataPkg.NewLibData.ETC[] dataArr = MFGMemCachedLib.LibEtc.Values.ToArray();
            gridETCControl.DataSource = dataArr;

            gridETCView.Columns["Manufacturer"].Visible = true;
            gridETCView.Columns["Type"].Visible = true;
            gridETCView.Columns["Id"].Visible = false;
            gridETCView.Columns["Cost"].Visible = false;
            gridETCView.Columns["InternalNumber"].Visible = false;
            gridETCView.Columns["Status"].Visible = false;
            gridETCView.Columns["RevisionId"].Visible = false;
            gridETCView.Columns["UnitResistance"].Visible = false;
            gridETCView.Columns["Color"].Visible = false;
            gridETCView.OptionsBehavior.ReadOnly = true;

            gridETCView.RefreshData();
            gridETCView.BestFitColumns();
        }
        /// <summary>
        /// Shows the parent's type, name and part number, then fills the library grid with the
        /// sub-parts that the parent's library record lists. It returns early when the id is not an
        /// entity of the document.
        /// </summary>
        private void InitLibraryData(string parentId)
        {
            if (!_design.CDocument.EntityMgr.Entities.ContainsKey(parentId)) return;

            var schm = FindQueries.Schm(_design, parentId);
            var entity = _design.CDocument.EntityMgr.Entities[parentId] as EntityPack;

            string type = Enum.GetName(typeof(EntityType), entity.Type);
            string pn = string.Empty;
            string libId = string.Empty;

            // A connector's part number and library id come from its connector data, looked up by
            // entity name. Any other entity must be a Whpa to supply them, or both stay empty.
            if (entity.Type == (int)EntityType.MISC_MFG_CONNECTOR)
            {
                var mfgConnectorData = SubExClass.MfgConnectorData(_design, entity.Name);
                if (mfgConnectorData != null)
                {
                    pn = mfgConnectorData.VendorPartNumber;
                    libId = mfgConnectorData.Libraryid;
                }
            }

            else
            {
                var mfg = entity as Whpa;
                if (mfg != null)
                {
                    pn = mfg.PartNumber;
                    libId = mfg.LibraryId;
                }

            }

            this.textEdit_parentType.Text = type;
            this.textEdit_parentName.Text = entity.Name;
            this.textEdit_parentPn.Text = pn;

            string domainName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.TorroRo.ToString());
            // The library record is looked up by libId in the ComponentClip collection. Each of
            // its SubitemIds is then fetched from the Etc collection, and ids that resolve to
            // nothing are skipped.
            var compData = NetObjGetter.FindDocument<Connector>(domainName, CollectionNames.ComponentClip, libId);
            if (compData != null)
            {
                List<SubPart> li = this.gridControl_library.DataSource as List<SubPart>;
                foreach (var subItemId in compData.SubitemIds)
                {
                    ETC etc = NetObjGetter.FindDocument<NetDataPkg.NewLibData.ETC>(domainName, CollectionNames.Etc, subItemId);
                    if (etc == null) continue;

                    li.Add(new SubPart()
                    {
                        PartNo = etc.PartNumber,
                        Manufacturer = etc.Manufacturer,
                        SubType = etc.Type,
                        LibraryId = etc.Id



                    });
                }


                this.gridControl_library.DataSource = li;
                this.gridControl_library.Refresh();
                this.gridView_library.RefreshData();
                this.gridView_library.BestFitColumns();



            }

        }
        /// <summary>
        /// Loads the sub-parts already placed under the parent. These rows keep their UniqueName,
        /// which marks them as existing for AddDeleteList and OK_Button_Click.
        /// </summary>
        private void InitInsertedData(string parentId)
        {
            if (!_design.CDocument.EntityMgr.Entities.ContainsKey(parentId)) return;

            var entity = _design.CDocument.EntityMgr.Entities[parentId] as EntityPack;

            var figures = MFGHelper.GetChildFigures(_design, parentId).ToList();

            //1째 간지 제외(최상위템 제외)
            figures.RemoveAt(0);


            List<SubPart> li = new List<SubPart>();

            // A figure gives a row only if it has schematic data, is an entity of the document and
            // is a Whpa. Any other figure is silently left out.
            foreach (var figure in figures)
            {
                // A clip's figure (the group of its texts) takes the clip part's kind, as ClipCreator writes it.
                if (figure.Category == (int)EntityType.DevicePart) continue;
                string uniqueName = figure.UniqueName;

                var schmData = FindQueries.Schm(_design, uniqueName);
                if (schmData == null) continue;

                if (!_design.CDocument.EntityMgr.Entities.ContainsKey(uniqueName)) continue;

                var entityData = _design.CDocument.EntityMgr.Entities[uniqueName] as EntityPack;
                if (entityData == null) continue;

                var mfg = entityData as Whpa;
                if (mfg == null) continue;

                string type = Enum.GetName(typeof(EntityType), entity.Type);

                li.Add(new SubPart()
                {

                    SubType = mfg.SubType,
                    PartNo = mfg.PartNumber,
                    Manufacturer = mfg.Manufacturer,
                    Opt = entityData.OptionExpression,
                    LibraryId = entityData.LibraryId,

                    UniqueName = uniqueName,
                    Qty = mfg.Qty

                });


            }

            this.gridControl_result.DataSource = li;

            gridView_result.BestFitColumns();



        }


        #endregion



        #region EVENTS
        #region Parent
        /// <summary>
        /// Replaces the result rows with copies of the library rows. If result rows exist, the user
        /// must confirm first; answering No leaves everything unchanged.
        /// </summary>
        private void simpleButton_parentApply_Click(object sender, EventArgs e)
        {
            List<SubPart> li = this.gridControl_result.DataSource as List<SubPart>;
            if (li != null && li.Count != 0)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show("Apply Library data?\r\n(Existing data will be refreshed.)", "Yes or No", MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
                {
                    //Existing data delete
                    foreach (var existSubpart in li)
                    {
                        // Only rows that came from the design have a UniqueName, so only they are
                        // queued for deletion; rows added in this session are simply dropped.
                        AddDeleteList(existSubpart);
                    }

                    li.Clear();
                    li = null;

                    this.gridControl_result.Refresh();
                    this.gridView_result.RefreshData();


                }

                else
                {
                    return;
                }

            }

            //New data apply
            li = new List<SubPart>();
            var libLi = this.gridControl_library.DataSource as List<SubPart>;
            foreach (var subpart in libLi)
            {
                // The copies are new objects without a UniqueName, so OK_Button_Click counts each
                // one as a part to add. Opt and Description are not carried over.
                li.Add(new SubPart()
                {
                    SubType = subpart.SubType,
                    PartNo = subpart.PartNo,
                    Manufacturer = subpart.Manufacturer,
                    Qty = subpart.Qty,
                    LibraryId = subpart.LibraryId

                });

            }

            //새부품으로 Apply
            this.gridControl_result.DataSource = li;
            this.gridControl_result.Refresh();
            this.gridView_result.RefreshData();

            gridView_result.BestFitColumns();


        }

        /// <summary>
        /// Delete removes the focused row. If that row was already in the design, it is queued for
        /// deletion first.
        /// </summary>
        private void GridView_result_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                object obj = this.gridView_result.GetFocusedRow();
                if (obj == null) return;

                SubPart data = obj as SubPart;
                List<SubPart> li = this.gridControl_result.DataSource as List<SubPart>;

                AddDeleteList(data);
                li.Remove(data);

                //Refresh
                this.gridControl_result.Refresh();
                this.gridView_result.RefreshData();

                gridView_result.BestFitColumns();
            }

        }

        /// <summary>
        /// Editing any cell of an existing row turns it into a delete-and-re-add. The old part is
        /// queued, and the cleared UniqueName makes OK add the edited row as new. A second edit of
        /// the same row queues nothing, since its UniqueName is already empty.
        /// </summary>
        private void GridView_result_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            object obj = this.gridView_result.GetFocusedRow();
            if (obj == null) return;

            SubPart data = obj as SubPart;
            if (!string.IsNullOrEmpty(data.UniqueName))
            {
                // This must come before UniqueName is cleared, because AddDeleteList ignores rows
                // whose UniqueName is empty.
                AddDeleteList(data);
                data.UniqueName = string.Empty;

            }


        }

        /// <summary>
        /// Records a copy of a row for deletion, but only when the row has a UniqueName, meaning it
        /// exists in the design.
        /// </summary>
        private void AddDeleteList(SubPart data)
        {
            if (string.IsNullOrEmpty(data.UniqueName)) return;
            else
            {

                this._deleteList.Add(new SubPart(data));

            }
        }
        #endregion

        #region EndΩl
        /// <summary>
        /// Adds the typed part number to the result grid. If the text still equals the last popup
        /// pick, the full library entry is added. Otherwise a bare row with only PartNo and Qty 1
        /// is added. For example, pick "AB1" in the popup, retype "AB2", and the row gets no type,
        /// manufacturer or library id.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.tx_InternalNumber.Text)) return;

            var li = this.gridControl_result.DataSource as List<SubPart>;
            if (this._selectSubpart.PartNo == this.tx_InternalNumber.Text)
                li.Add(this._selectSubpart);
            else

                li.Add(new SubPart()
                {
                    PartNo = this.tx_InternalNumber.Text,
                    Qty = 1
                });

            this.gridControl_result.Refresh();
            this.gridView_result.RefreshData();

            gridView_result.BestFitColumns();

            // Clearing the box means the same pick is not added again by accident unless it is
            // chosen again.
            this.tx_InternalNumber.Text = "";

        }

        /// <summary>
        /// A row is added only if it has no UniqueName and a non-empty PartNo. Existing rows are
        /// left out, and rows with a blank part number are dropped.
        /// </summary>
        private void OK_Button_Click(object sender, EventArgs e)
        {
            this._addList.Clear();
            var li = this.gridControl_result.DataSource as List<SubPart>;
            foreach (var data in li)
            {
                if (string.IsNullOrEmpty(data.UniqueName) && !string.IsNullOrEmpty(data.PartNo))
                    this._addList.Add(data);
            }
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A DialogResult of Retry keeps the form open; any other result lets it close.
        /// </summary>
        private void Insert_Clip_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.Retry)
                e.Cancel = true;
        }
        #endregion
        #region ETC Popup
        /// <summary>
        /// Enter on a popup row copies that ETC entry into _selectSubpart, with Qty 1 and an empty
        /// option, puts its part number in the box and closes the popup. The mouse handler below
        /// does the same for a clicked row.
        /// </summary>
        private void gridETCView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                ColumnView view = (ColumnView)this.gridETCControl.FocusedView;
                ETC data = view.GetFocusedRow() as ETC;
                if (data == null) return;
                this._selectSubpart = new Gui.MFG.Component.SubPart();
                this._selectSubpart.PartNo = data.PartNumber;
                this._selectSubpart.SubType = data.Type;
                this._selectSubpart.Manufacturer = data.Manufacturer;
                this._selectSubpart.Description = data.Description;
                this._selectSubpart.LibraryId = data.Id;
                this._selectSubpart.Qty = 1;
                this._selectSubpart.Opt = string.Empty;

                this.tx_InternalNumber.Text = data.PartNumber;
                this.tx_InternalNumber.ClosePopup();
            }
        }

        private void gridETCView_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = this.gridETCView.CalcHitInfo(e.X, e.Y);

            // Clicks on headers, the find panel or empty space are ignored; only a click on a data
            // row picks a part.
            if (!info.InRow)
                return;

            ETC data = this.gridETCView.GetRow(info.RowHandle) as ETC;
            if (data == null) return;
            this._selectSubpart = new Gui.MFG.Component.SubPart();
            this._selectSubpart.PartNo = data.PartNumber;
            this._selectSubpart.SubType = data.Type;
            this._selectSubpart.Manufacturer = data.Manufacturer;
            this._selectSubpart.Description = data.Description;
            this._selectSubpart.LibraryId = data.Id;
            this._selectSubpart.Qty = 1;
            this._selectSubpart.Opt = string.Empty;

            this.tx_InternalNumber.Text = data.PartNumber;
            this.tx_InternalNumber.ClosePopup();
        }

        /// <summary>
        /// Uses the typed text as the popup's find filter, so the list opens already narrowed to
        /// matching part numbers.
        /// </summary>
        private void tx_InternalNumber_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string pn = this.tx_InternalNumber.Text;
            this.gridETCView.FindFilterText = pn;
        }
        #endregion
        #region Key
        /// <summary>
        /// This handler is also wired to tx_InternalNumber, so pressing Enter in that box submits
        /// the dialog rather than adding the part. Escape disposes the form without setting a
        /// DialogResult.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) this.OKButton.PerformClick();

            if (e.KeyCode == Keys.Escape) this.Dispose();

        }

        #endregion
        #endregion


        #region IDisposable

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds the two image collections created with it in InitializeComponent,
            // so disposing it releases them with the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
