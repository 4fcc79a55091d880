/*
 * Shows a popup grid over the CAD surface that lists the pin children of one schematic connector
 * with their library pin numbers, lets the user renumber them, and records the change as undoable
 * actions. The constructor fills a DataTable from the connectivity, the cached part library and
 * the project pin managers, and the Load handler binds that table to the grid. Run installs a
 * selection tool as the presentor's controller, so clicking or typing in a row highlights that
 * pin's figures. OK runs CanExcute, which checks every row against _totalPinCount and for
 * duplicates. It then runs ExcutePinUpdator, which records the update actions in one transaction,
 * and finally DestroyPopup, which unhooks and disposes the panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using GuiLabs.Undo;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Circuit;
using CircuitDesignPresentor.Tool;
using DevExpress.XtraLayout;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using LocalizationPackage;
using Localization;

namespace CircuitDesignPresentor.Gui.Etc
{
    public class PnlPinMappingPopup : XtraUserControl, IPopupController
    {
        private ICircuitDesign _design;
        private SchmConn _pinOwnerSchm;
        /// <summary>
        /// Upper bound for a valid pin number. It comes from the library's cavity count and is
        /// lowered to the matched connector's count when that is smaller; it stays 0 when
        /// SetDataTable returns early.
        /// </summary>
        private int _totalPinCount;

        /// <summary>
        /// Chooses the number-cell edit mask in SetGridViewDataSource; the shown code only ever
        /// sets it to true, which gives the digit mask.
        /// </summary>
        private bool _isNumberRule;
        /// <summary>
        /// Pin numbers already taken, keyed by number. SetDataTable uses it to skip those numbers
        /// when it assigns defaults and to add read-only rows for them.
        /// </summary>
        private readonly Dictionary<int, PinMappingInfo> _usedPinNumberToPinMapInfos;
        /// <summary>
        /// Entity id mapped to the number text that failed validation. CanExcute rebuilds it and
        /// RowCellStyle reads it to paint those number cells red.
        /// </summary>
        private Dictionary<string, string> _notNumberMap;
        /// <summary>
        /// Assigned only in Run; until then HighlightDraw returns false and draws nothing.
        /// </summary>
        private SelectionPopupTool _spTool;

        private GridView gridView_PinMap;
        private DevExpress.XtraGrid.GridControl gridControl_PinMap;
        private SimpleButton btnOk;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private SimpleButton btnCancel;
        /// <summary>
        /// The table's columns are added in the order EntityId, SchmId, Name, Number, Diagram,
        /// Sort, Enable. Rows.Add passes its values by position in that order, and the key and
        /// mouse handlers read ItemArray[0] as the entity id, so reordering the columns breaks
        /// both.
        /// </summary>
        private DataColumn _colNumber;
        private DataColumn _colName;
        private DataSet _dataSet;
        private DataTable _dataTable;
        private DataColumn _colEntityId;
        private DataColumn _colSchmId;
        private LayoutControl layoutControl1;
        private LabelControl labelControl_Title;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private DataColumn _colDiagram;
        /// <summary>
        /// Integer copy of each row's starting number, used only for sorting, so editing the
        /// visible number does not reorder rows.
        /// </summary>
        private DataColumn _colSort;
        /// <summary>
        /// False marks a read-only row for a number that is already used. Such rows are greyed,
        /// cannot be edited and are skipped by ExcutePinUpdator, but CanExcute still counts them in
        /// its duplicate check.
        /// </summary>
        private DataColumn _colEnable;
        private IContainer components = null;

        /// <summary>
        /// The table and position are filled only when the presentor is a CadControl; otherwise the
        /// grid binds to an empty table. SetDataTable runs after InitializeComponent because it
        /// writes into the designer-created table and title label.
        /// </summary>
        public PnlPinMappingPopup(ICircuitDesign design, SchmConn pinOwnerSchm)
        {
            InitializeComponent();

            _design = design;
            _pinOwnerSchm = pinOwnerSchm;
            _isNumberRule = true;
            _usedPinNumberToPinMapInfos = new Dictionary<int, PinMappingInfo>();
            _notNumberMap = new Dictionary<string, string>();
            _totalPinCount = 0;

            var cad = design.Presentor as CadControl;
            if (cad != null)
            {
                // Paired with the unsubscribe in DestroyPopup, so the popup follows the surface
                // width until it is closed.
                cad.SizeChanged += CadControl_SizeChanged;

                SetLoadPosition();
                SetDataTable();
            }

            Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Hands the presentor's input to a SelectionPopupTool bound to this popup and the given
        /// context menu; it always reports success.
        /// </summary>
        public bool Run(DevExpress.Utils.Menu.DXPopupMenu cxtPopupMenus)
        {
            _spTool = new SelectionPopupTool(_design, this, cxtPopupMenus);

            _design.Presentor.Controller = _spTool;

            return true;
        }

        protected override bool ProcessCmdKey(ref Message nm, Keys keyData)
        {
            // Escape closes and disposes the popup, but the key is still passed on to the base
            // handler afterwards.
            if (keyData == Keys.Escape) DestroyPopup();
            if (keyData == Keys.Return)
            {
                // Closing the editor and updating the row push the value still being typed into
                // the DataTable, because CanExcute reads the table and not the editor.
                gridView_PinMap.CloseEditor();
                gridView_PinMap.UpdateCurrentRow();
                btnOk.PerformClick();
            }

            return base.ProcessCmdKey(ref nm, keyData);
        }

        private void PnlPinMappingPopup_Load(object sender, EventArgs e)
        {
            // Binding waits for Load so that the table built in the constructor is complete before
            // PopulateColumns reads it.
            SetGridViewDataSource();
            SetSkin();
        }

        private void CadControl_SizeChanged(object sender, EventArgs e)
        {
            SetLoadPosition();
        }

        #region Initialize Controls

        /// <summary>
        /// Pins the popup to the top-right corner of the drawing surface; for example, a surface
        /// 1200 wide and a popup 300 wide give x = 900, y = 0.
        /// </summary>
        private void SetLoadPosition()
        {
            var cad = _design.Presentor as CadControl;
            if (cad == null) return;

            var x = cad.SurfaceWidth - Width;
            var y = 0;

            Location = new Point(x, y);
        }

        /// <summary>
        /// Re-applies the currently active skin to this control and matches the background to the
        /// hosting form.
        /// </summary>
        private void SetSkin()
        {
            string skinName = LookAndFeel.ActiveSkinName;
            LookAndFeel.SetSkinStyle(skinName);
            BackColor = ParentForm.BackColor;
        }

        /// <summary>
        /// PopulateColumns builds the grid columns from the DataTable, so the lookups by ColumnName
        /// below depend on it running first. The column captions from the designer are replaced
        /// with localized ones here.
        /// </summary>
        private void SetGridViewDataSource()
        {
            if (_dataTable == null) return;

            _colName.Caption = _design.App.Localizer.GetCaption(MenuStrings.Design);
            _colNumber.Caption = _design.App.Localizer.GetCaption(MenuStrings.Number);
            _colDiagram.Caption = _design.App.Localizer.GetCaption(MenuStrings.Diagram);

            gridControl_PinMap.DataSource = _dataTable;
            gridView_PinMap.PopulateColumns();

            gridView_PinMap.OptionsCustomization.AllowSort = false;
            gridView_PinMap.OptionsView.ShowGroupPanel = false;

            var edit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            // The regex mask allows one to three digits, so the editor accepts 0 to 999; the real
            // range 1.._totalPinCount is enforced only in CanExcute.
            if (_isNumberRule) edit.Mask.EditMask = "[0-9]{1,3}";
            else edit.Mask.EditMask = "[A-Z]";

            edit.Mask.MaskType = MaskType.RegEx;
            gridView_PinMap.Columns[_colNumber.ColumnName].ColumnEdit = edit;

            // Only the number column can be edited; the id, sort and enable columns are hidden
            // bookkeeping.
            gridView_PinMap.Columns[_colName.ColumnName].OptionsColumn.AllowEdit = false;
            gridView_PinMap.Columns[_colNumber.ColumnName].OptionsColumn.AllowEdit = true;
            gridView_PinMap.Columns[_colDiagram.ColumnName].OptionsColumn.AllowEdit = false;

            gridView_PinMap.Columns[_colEntityId.ColumnName].Visible = false;
            gridView_PinMap.Columns[_colSchmId.ColumnName].Visible = false;
            gridView_PinMap.Columns[_colSort.ColumnName].Visible = false;
            gridView_PinMap.Columns[_colEnable.ColumnName].Visible = false;

            gridView_PinMap.FocusRectStyle = DrawFocusRectStyle.None;

            gridView_PinMap.BestFitColumns();
        }

        /// <summary>
        /// Builds the grid rows in four passes. First it collects the numbers used by the design's
        /// pin children, then it adds numbers held by the project pin manager. Next it adds one
        /// editable row per child pin, giving unnumbered pins the next free number. Last it adds a
        /// read-only row for each used number not already shown. Any failed lookup, a missing
        /// library id, no cavities or an unusable inline match returns early and leaves the table
        /// partly or fully empty.
        /// </summary>
        private void SetDataTable()
        {
            var pinOwnerCvty = FindQueries.Cvty(_design, _pinOwnerSchm);
            if (pinOwnerCvty == null) return;
            
            var pinTopOwnerObj = FindQueries.EntityByCvty<EntityPack>(_design, pinOwnerCvty);
            if (pinTopOwnerObj == null) return;

            if (string.IsNullOrEmpty(pinTopOwnerObj.LibraryId)) return;

            var localizer = _design.App.Localizer;
            var dtDr = MemCachedPartLib.LstDtDr(pinTopOwnerObj.LibraryId);
            _totalPinCount = MemCachedPartLib.NumOfCavities(dtDr);
            // With no cavities, no number could pass the range check, so no rows are built.
            if (_totalPinCount <= 0) return;

            var caption = localizer.GetCaption(MenuStrings.TotalCount);
            labelControl_Title.Text = caption + ": [1 ~ " + _totalPinCount + "]"; 

            // For an inline connector the pin count must agree with the connected library. When no
            // usable match is found, a notice naming the connector (and its library if known) is
            // shown and the table stays empty.
            if (BoolQueries.InlineConnector(pinTopOwnerObj, pinOwnerCvty))
            {
                var constStr = localizer.GetCaption(MenuStrings.Connector);

                EntityPack libraryPack;
                if (LibraryCheckHelper.IsMatchObjConnectedLibrary(_design, pinOwnerCvty, out libraryPack))
                {
                    if (libraryPack != null)
                    {
                        var libraryDtDr = MemCachedPartLib.LstDtDr(libraryPack.LibraryId);
                        var pinCnt = MemCachedPartLib.NumOfCavities(libraryDtDr);
                        if (pinCnt > 0)
                        {
                            //SetPinCount에서 커넥터 핀 수 만큼 장치 핀 핀 수가 변하지 않아야 정상적으로 핀 이름이때가 가능하다
                            if (pinCnt < _totalPinCount) _totalPinCount = pinCnt;

                            // The title then shows both ranges, for example "[1 ~ 20] / Matchs: [1
                            // ~ 16]", and _totalPinCount has already been lowered to 16.
                            labelControl_Title.Text += " / Matchs: [1 ~ " + pinCnt + "]";

                            // Clearing the notice text is what lets the method go on and build the
                            // rows.
                            constStr = string.Empty;
                        }
                        else
                        {
                            constStr = constStr + " [" + libraryPack.Name + "]";
                        }
                    }
                }
                else
                {
                    if (libraryPack != null)
                    { 
                        constStr = constStr + " [" + libraryPack.Name + "]";
                    }
                }

                // Any text still left here means no usable match was found, so the notice is shown
                // and no rows are added.
                if (!string.IsNullOrEmpty(constStr))
                {
                    XtraMessageBox.Show(constStr, localizer.GetCaption(MenuStrings.Notice),
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }

            var allPinMapInfo = FindQueries.AllDesignChildPinMapInfos(_design,
                _design.Project.ShareEntityMgrFromMemory, pinOwnerCvty);
            if (allPinMapInfo == null) return;

            // Only positive numbers count; if two pins share a number, the first PinMappingInfo
            // seen is kept.
            foreach (var pmi in allPinMapInfo)
            {
                if (pmi.PinEnt == null) continue;
                
                var pinCnt = pmi.PinEnt.Number;
                if (pinCnt <= 0) continue;

                if (_usedPinNumberToPinMapInfos.ContainsKey(pinCnt)) continue;

                _usedPinNumberToPinMapInfos.Add(pinCnt, pmi);
            }

            ShareUsedPinNumberEntity usedPinNumberEnt = null;
            PinManager shPinMgr = null;

            // For a connector that is not shared, a project pin manager holding mapped numbers is
            // removed, so its numbers are not treated as used here; a shared connector keeps its
            // manager and those numbers are checked below.
            if (pinOwnerCvty.Shared == false)
            {
                shPinMgr = _design.Project.FindPinManager(pinTopOwnerObj.Id, false);
                if (shPinMgr != null && shPinMgr.MappedPinNumberCount > 0)
                {
                    _design.Project.RmvPinManager(pinTopOwnerObj.Id);
                    shPinMgr = null;
                }
            }
            else
            {
                shPinMgr = _design.Project.FindPinManager(pinTopOwnerObj.Id, true);
            }

            if (shPinMgr != null)
            {
                foreach (var pinCnt in shPinMgr.PinNumbers)
                {
                    if (_usedPinNumberToPinMapInfos.ContainsKey(pinCnt)) continue;

                    // Starts as "N/A" so that a number which no live design accounts for is still
                    // treated as used.
                    var msg = "N/A";

                    foreach (var design in _design.App.LiveDesigns)
                    {
                        var desOwner = design.Value;
                        usedPinNumberEnt = desOwner.SharedPinNumberMgr.Find<ShareUsedPinNumberEntity>(pinTopOwnerObj.Id);
                        if (usedPinNumberEnt == null) continue;

                        if (usedPinNumberEnt.FlagByNumbers.ContainsKey(pinCnt))
                        {
                            if (desOwner.Id.Equals(_design.Id))
                            {
                                // A number that this design holds with its flag false gets an
                                // empty message, so it stays free; if the flag is true, "N/A" is
                                // kept and the number is treated as used.
                                if (usedPinNumberEnt.FlagByNumbers[pinCnt] == false) msg = string.Empty;
                            }
                            else
                            {
                                msg = msg + " (Has been used in " + desOwner.Name + ")";
                            }

                            // The first live design whose entity lists the number decides the
                            // message; later designs are not checked.
                            break;
                        }
                    }

                    if (!string.IsNullOrEmpty(msg))
                    {
                        // A placeholder pin entity named after the number reserves it in the used
                        // map, and its message becomes the Diagram text of the read-only row.
                        var pinEnt = new PinEntity { Name = pinCnt.ToString(), Number = pinCnt };
                        var pinMapInfo = new PinMappingInfo(pinEnt, msg);
                        _usedPinNumberToPinMapInfos.Add(pinCnt, pinMapInfo);
                    }
                }
            }

            // Holds the last number handed out, so defaults rise and never repeat. For example,
            // with 1, 2 and 4 used, the first unnumbered pin asks from 1 and gets 3; the next asks
            // from 4 and gets 5.
            var unUsedPinNumber = 0;
            var handledId = new Dictionary<string, int>();

            foreach (var schmId in _pinOwnerSchm.ChildIds.Keys)
            {
                var schm = FindQueries.Schm(_design, schmId);
                if (schm == null) continue;
                // Only child schematics of this one type are treated as pins.
                if (schm.Type != 1000) continue;

                var cvty = FindQueries.Cvty(_design, schm);
                if (cvty == null) continue;

                var pinEntity = FindQueries.EntityByCvty<PinEntity>(_design, cvty);
                if (pinEntity == null) continue;

                // A pin entity reached through several child schematics gets just one row.
                if (handledId.ContainsKey(pinEntity.Id)) continue;
                handledId.Add(pinEntity.Id, 0);

                var entityId = pinEntity.Id;
                var pinSchmId = schm.Id;
                var pinName = pinEntity.Name;

                var pinNumber = pinEntity.Number;

                if (pinEntity.Number <= 0)
                {
                    unUsedPinNumber++;
                    pinNumber = GetUnUsedPinNumber(_usedPinNumberToPinMapInfos, unUsedPinNumber);
                    unUsedPinNumber = pinNumber;
                }
                
                // An editable row: the Diagram text is empty, Sort holds the starting number and
                // Enable is true.
                _dataTable.Rows.Add(entityId, pinSchmId, pinName, pinNumber, string.Empty, pinNumber, true);
            }

            var tmpUsedPinNumberMap = _usedPinNumberToPinMapInfos;
            foreach (var pair in tmpUsedPinNumberMap)
            {
                var pinEntity = pair.Value.PinEnt;
                var pinName = pinEntity.Name;

                var pinNumber = pinEntity.Number;
                var usedDesignName = pair.Value.UsedDiagramName;

                // Pins that already have an editable row are skipped, so each entity appears once
                // in the grid.
                if (handledId.ContainsKey(pinEntity.Id)) continue;
                if (pinNumber <= 0) continue;
                handledId.Add(pinEntity.Id, 0);

                // Read-only row with no schematic id; its Diagram cell shows where the number is
                // used.
                _dataTable.Rows.Add(pinEntity.Id, string.Empty, pinName, pinNumber, usedDesignName, pinNumber, false);
            }

            // Rows with empty Diagram text, which includes every editable row, sort ahead of rows
            // that name another diagram, and within each group rows are ordered by starting
            // number.
            _dataTable.DefaultView.Sort = "_colDiagram Asc, _colSort Asc";
        }

        /// <summary>
        /// Recursively walks upward from pinNumber and returns the first number not in the map, so
        /// the recursion depth equals the length of the run of used numbers.
        /// </summary>
        private int GetUnUsedPinNumber(Dictionary<int, PinMappingInfo> usedPinNumberMap, int pinNumber)
        {
            if (!usedPinNumberMap.ContainsKey(pinNumber)) return pinNumber;

            var tmpPinNumber = pinNumber + 1;
            return GetUnUsedPinNumber(usedPinNumberMap, tmpPinNumber);
        }

        /// <summary>
        /// Read-only rows are drawn grey. In editable rows, only the number cell of an entity that
        /// failed the last CanExcute is drawn red.
        /// </summary>
        private void gridView_PinMap_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var entityId = gridView_PinMap.GetRowCellValue(e.RowHandle, gridView_PinMap.Columns[_colEntityId.ColumnName]);
            var enable = gridView_PinMap.GetRowCellValue(e.RowHandle, gridView_PinMap.Columns[_colEnable.ColumnName]);

            if (enable != null && !Convert.ToBoolean(enable))
            {
                e.Appearance.ForeColor = Color.Gray;
                e.Appearance.BackColor = Color.LightGray;
                e.Appearance.BackColor2 = Color.LightGray;
            }
            else
            {
                if (e.Column.FieldName.Equals(_colNumber.ColumnName))
                {
                    if (entityId != null && _notNumberMap.ContainsKey(entityId.ToString()))
                        e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Cancels editing on read-only rows; a row without an Enable value can still be edited.
        /// </summary>
        private void gridView_PinMap_ShowingEditor(object sender, CancelEventArgs e)
        {
            var view = sender as GridView;

            var enable = gridView_PinMap.GetRowCellValue(view.FocusedRowHandle,
                gridView_PinMap.Columns[_colEnable.ColumnName]);
            if (enable == null) return;
            if (!Convert.ToBoolean(enable)) { e.Cancel = true; }
        }

        /// <summary>
        /// Highlights the focused row's pin figures on the drawing whenever a key is released in
        /// the grid.
        /// </summary>
        private void gridView_PinMap_KeyUp(object sender, KeyEventArgs e)
        {
            var view = sender as GridView;
            if (view == null || view.FocusedValue == null) return;

            var row = view.GetFocusedRow() as DataRowView;
            if (row == null) return;

            var entityId = row.Row.ItemArray[0].ToString();
            HighlightDraw(entityId);
        }

        /// <summary>
        /// Same highlight as the key handler, done when the mouse is released over the grid.
        /// </summary>
        private void gridView_PinMap_MouseUp(object sender, MouseEventArgs e)
        {
            var view = sender as GridView;
            if (view == null || view.FocusedValue == null) return;

            var row = view.GetFocusedRow() as DataRowView;
            if (row == null) return;

            var entityId = row.Row.ItemArray[0].ToString();
            HighlightDraw(entityId);
        }

        #endregion

        #region Buttons

        /// <summary>
        /// On failed validation the popup stays open with the bad cells marked red; on success the
        /// update is recorded and the popup closes.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (CanExcute())
            {
                ExcutePinUpdator();
                DestroyPopup();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DestroyPopup();
        }

        #endregion

        #region Method

        /// <summary>
        /// Does nothing when the presentor is not a CadControl. Otherwise it unhooks the resize
        /// handler, detaches and disposes the popup, and returns the view to normal selection with
        /// nothing selected.
        /// </summary>
        public void DestroyPopup()
        {
            var cad = _design.Presentor as CadControl;
            if (cad == null) return;

            cad.SizeChanged -= CadControl_SizeChanged;

            if (cad.Controls.Contains(this))
            {
                cad.Controls.Remove(this);
                cad.Focus();
            }

            Dispose();

            cad.View.RestoreSelectionMode();
            cad.SelectionService.ClearAllSelections();
        }

        /// <summary>
        /// Gathers the pin-layer figure of every schematic belonging to the entity and passes them
        /// to the tool in one call; an entity with no figures here yields an empty list.
        /// </summary>
        private bool HighlightDraw(string entityId)
        {
            if (_spTool == null || string.IsNullOrEmpty(entityId)) return false;

            var schmList = FindQueries.Schms(_design, entityId);
            var pinLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Pin);
            var figureList = new List<IFigure>();
            foreach (var schm in schmList)
            {
                var pinFigure = pinLayer.FindFigure(schm.Id);
                if (pinFigure == null) continue;

                figureList.Add(pinFigure);
            }

            _spTool.HighlightDraw(figureList);

            return true;
        }

        /// <summary>
        /// Each row's number text is flagged when it is empty, is not an integer, or lies outside
        /// 1.._totalPinCount. Texts shared by two or more rows, read-only rows included, are
        /// flagged as well. For example, with a total of 10, rows "3", "3" and "12" flag all three
        /// rows. Every kind of failure shows the same duplicated-number notice.
        /// </summary>
        private bool CanExcute()
        {
            _notNumberMap = new Dictionary<string, string>();

            var checkDuplicateMap = new Dictionary<string, List<string>>();
            for (var i = 0; i < _dataTable.Rows.Count; i++)
            {
                var entityId = _dataTable.Rows[i][_colEntityId].ToString();
                var pinNumber = _dataTable.Rows[i][_colNumber].ToString();

                var tmpPinNumber = 0;
                if (!Int32.TryParse(pinNumber, out tmpPinNumber) || string.IsNullOrEmpty(pinNumber))
                {
                    if (!_notNumberMap.ContainsKey(entityId)) _notNumberMap.Add(entityId, pinNumber);
                }
                else
                {
                    if (tmpPinNumber <= 0 || tmpPinNumber > _totalPinCount)
                    {
                        if (!_notNumberMap.ContainsKey(entityId)) _notNumberMap.Add(entityId, pinNumber);
                    }
                }

                //중복된 핀번호를 찾기 위해 딕셔너리에 데이터를 재저장한다.
                if (!checkDuplicateMap.ContainsKey(pinNumber)) checkDuplicateMap.Add(pinNumber, new List<string> { entityId });
                else { checkDuplicateMap[pinNumber].Add(entityId); }
            }

            //중복된 핀번호 찾아낸다.
            foreach (var pair in checkDuplicateMap)
            {
                var pinNumber = pair.Key;
                var entityIds = pair.Value;
                if (entityIds.Count <= 1) continue;

                foreach (var entityId in entityIds)
                {
                    if (_notNumberMap.ContainsKey(entityId)) continue;
                    _notNumberMap.Add(entityId, pinNumber);
                }
            }

            if (_notNumberMap.Count > 0)
            {
                var localizer = _design.App.Localizer;
                var caption = localizer.GetCaption(MenuStrings.DuplicatedNumberOnPins);

                XtraMessageBox.Show(caption, localizer.GetCaption(MenuStrings.Notice), 
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);

                // Focus returns to the grid, which repaints and shows the red cells that were just
                // recorded.
                gridView_PinMap.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each editable row with a valid number, this pairs the current pin entity with a copy
        /// renamed to the number. Pins that have an inner match also get a paired update for the
        /// match pin. The pairs become mapping updates for the owner and for its parent or inline
        /// match, plus one rename over all pairs.
        /// </summary>
        private void ExcutePinUpdator()
        {
            if (_pinOwnerSchm == null || _dataTable.Rows.Count <= 0) return;

            var linker = new RequestPinNameLinker(_design, _pinOwnerSchm.Id);

            var pinPacks = new List<Pair<EntityPack, EntityPack>>();
            var pinPacksInMatch = new List<Pair<EntityPack, EntityPack>>();

            for (var i = 0; i < _dataTable.Rows.Count; i++)
            {
                var entityId = _dataTable.Rows[i][_colEntityId].ToString();
                var schmId = _dataTable.Rows[i][_colSchmId].ToString();
                var pinNumber = _dataTable.Rows[i][_colNumber].ToString();

                var enable = _dataTable.Rows[i][_colEnable];
                if (!Convert.ToBoolean(enable)) continue;
                if (string.IsNullOrEmpty(pinNumber)) continue;

                var tmpPinNumber = 0;
                if (!Int32.TryParse(pinNumber, out tmpPinNumber)) continue;
                // Repeats CanExcute's range check, so only read-only rows or lookup failures
                // normally lead to a skipped row here.
                if (tmpPinNumber <= 0 || tmpPinNumber > _totalPinCount) continue;

                var schm = FindQueries.Schm(_design, schmId);
                var pinEntity = FindQueries.EntityById<PinEntity>(_design, entityId);
                if (schm == null || pinEntity == null) continue;

                var newPinEntity = new PinEntity(pinEntity){ Name = pinNumber, Number = tmpPinNumber };
                pinPacks.Add(new Pair<EntityPack, EntityPack>{ FirstItem = pinEntity, SecondItem = newPinEntity});

                if (schm.ExistInnerMatchs)
                {
                    //PinName을 수정했을 경우에 과는 다르게 PortNum은 Multi-Selection에서도 1:1 매칭이 되기 때문에 First를 해도 정상이다
                    var matchSchmId = schm.InnerMatchIds.First().Key;
                    var innerMatchSchm = FindQueries.Schm(_design, matchSchmId);
                    if(innerMatchSchm == null) continue;

                    var matchPinEntity = FindQueries.EntityBySchmId<PinEntity>(_design, matchSchmId);
                    if(matchPinEntity == null) continue;

                    // For a connector that has a parent, the match pin takes the name of the
                    // linked pin request found by the new name; its number changes only when that
                    // name parses as an integer.
                    if (_pinOwnerSchm.ExistParent)
                    {
                        var linkedPinRequest = linker.FindPinRequest(newPinEntity.Name);
                        if (linkedPinRequest != null && !string.IsNullOrEmpty(linkedPinRequest.Name))
                        {
                            var newMatchPinEntity = new PinEntity(matchPinEntity) { Name = linkedPinRequest.Name };
                            int linkedPortNumber;
                            if (int.TryParse(linkedPinRequest.Name, out linkedPortNumber))
                                newMatchPinEntity.Number = linkedPortNumber;

                            pinPacksInMatch.Add(new Pair<EntityPack, EntityPack> { FirstItem = matchPinEntity, SecondItem = newMatchPinEntity });
                        }
                    }

                    // For an inline connector, the match pin receives the same number as the
                    // edited pin.
                    if (_pinOwnerSchm.Inline)
                    {
                        var newInlineMatchPinEntity = new PinEntity(matchPinEntity) { Name = pinNumber };
                        newInlineMatchPinEntity.Number = tmpPinNumber;
                        pinPacksInMatch.Add(new Pair<EntityPack, EntityPack>{ FirstItem = matchPinEntity, SecondItem = newInlineMatchPinEntity});
                    }
                }
            }

            var actions = new List<AbstractAction>();
            actions.Add(new UpdatePinMappingAction(_design, _pinOwnerSchm, pinPacks));

            SchmConn matchSchm = null;
            // When both conditions hold, the inline match replaces the parent, because it is
            // assigned second.
            if (_pinOwnerSchm.ExistParent) matchSchm = FindQueries.Schm(_design, _pinOwnerSchm.ParentId);
            if (_pinOwnerSchm.Inline) matchSchm = FindQueries.Schm(_design, _pinOwnerSchm.MatchIds.First().Key);
            if(matchSchm != null) actions.Add(new UpdatePinMappingAction(_design, matchSchm, pinPacksInMatch));

            var allPins = new List<Pair<EntityPack, EntityPack>>();
            allPins.AddRange(pinPacks);
            allPins.AddRange(pinPacksInMatch);
            actions.Add(new EditNameAction(_design, allPins, null));

            var actionManager = _design.ActionManager;
            // The actions are recorded inside one transaction, so the whole remapping is grouped
            // as a single unit in the action manager.
            using (Transaction.Create(actionManager))
            {
                foreach (var action in actions)
                {
                    actionManager.RecordAction(action);
                }
            }

            if (actions.Count > 0)
            {
                // Refreshes the property panel and redraws the whole view so the new pin names
                // appear.
                _design.App.ActivateProperty(true);
                _design.Presentor.View.RenderAll(true);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. The order in which columns are added to the table here sets
        /// the positional order used by Rows.Add and ItemArray[0], and only the Sort and Enable
        /// columns are given non-string types.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlPinMappingPopup));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.gridView_PinMap = new GridView();
            this.gridControl_PinMap = new DevExpress.XtraGrid.GridControl();
            this.btnOk = new SimpleButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.btnCancel = new SimpleButton();
            this.layoutControl1 = new LayoutControl();
            this.labelControl_Title = new LabelControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.layoutControlItem1 = new LayoutControlItem();
            this.layoutControlItem2 = new LayoutControlItem();
            this._colNumber = new DataColumn();
            this._colName = new DataColumn();
            this._dataSet = new DataSet();
            this._dataTable = new DataTable();
            this._colEntityId = new DataColumn();
            this._colSchmId = new DataColumn();
            this._colDiagram = new DataColumn();
            this._colSort = new DataColumn();
            this._colEnable = new DataColumn();
            ((ISupportInitialize)(this.gridView_PinMap)).BeginInit();
            ((ISupportInitialize)(this.gridControl_PinMap)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(this._dataSet)).BeginInit();
            ((ISupportInitialize)(this._dataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView_PinMap
            // 
            resources.ApplyResources(this.gridView_PinMap, "gridView_PinMap");
            this.gridView_PinMap.GridControl = this.gridControl_PinMap;
            this.gridView_PinMap.Name = "gridView_PinMap";
            this.gridView_PinMap.OptionsView.ShowGroupPanel = false;
            this.gridView_PinMap.RowCellStyle += new RowCellStyleEventHandler(this.gridView_PinMap_RowCellStyle);
            this.gridView_PinMap.ShowingEditor += new CancelEventHandler(this.gridView_PinMap_ShowingEditor);
            this.gridView_PinMap.KeyUp += new KeyEventHandler(this.gridView_PinMap_KeyUp);
            this.gridView_PinMap.MouseUp += new MouseEventHandler(this.gridView_PinMap_MouseUp);
            // 
            // gridControl_PinMap
            // 
            resources.ApplyResources(this.gridControl_PinMap, "gridControl_PinMap");
            this.gridControl_PinMap.AllowDrop = true;
            this.gridControl_PinMap.Cursor = Cursors.Default;
            this.gridControl_PinMap.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl_PinMap.EmbeddedNavigator.AccessibleDescription");
            this.gridControl_PinMap.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl_PinMap.EmbeddedNavigator.AccessibleName");
            this.gridControl_PinMap.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DefaultBoolean)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.AllowHtmlTextInToolTip")));
            this.gridControl_PinMap.EmbeddedNavigator.Anchor = ((AnchorStyles)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.Anchor")));
            this.gridControl_PinMap.EmbeddedNavigator.BackgroundImage = ((Image)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.BackgroundImage")));
            this.gridControl_PinMap.EmbeddedNavigator.BackgroundImageLayout = ((ImageLayout)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl_PinMap.EmbeddedNavigator.ImeMode = ((ImeMode)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.ImeMode")));
            this.gridControl_PinMap.EmbeddedNavigator.MaximumSize = ((Size)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.MaximumSize")));
            this.gridControl_PinMap.EmbeddedNavigator.TextLocation = ((NavigatorButtonsTextLocation)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.TextLocation")));
            this.gridControl_PinMap.EmbeddedNavigator.ToolTip = resources.GetString("gridControl_PinMap.EmbeddedNavigator.ToolTip");
            this.gridControl_PinMap.EmbeddedNavigator.ToolTipIconType = ((ToolTipIconType)(resources.GetObject("gridControl_PinMap.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl_PinMap.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl_PinMap.EmbeddedNavigator.ToolTipTitle");
            gridLevelNode1.RelationName = "Level1";
            this.gridControl_PinMap.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl_PinMap.MainView = this.gridView_PinMap;
            this.gridControl_PinMap.Name = "gridControl_PinMap";
            this.gridControl_PinMap.ViewCollection.AddRange(new BaseView[] {
            this.gridView_PinMap});
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.layoutControl1, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Name = "panel1";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // layoutControl1
            // 
            resources.ApplyResources(this.layoutControl1, "layoutControl1");
            this.layoutControl1.Controls.Add(this.gridControl_PinMap);
            this.layoutControl1.Controls.Add(this.labelControl_Title);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            // 
            // labelControl_Title
            // 
            resources.ApplyResources(this.labelControl_Title, "labelControl_Title");
            this.labelControl_Title.Name = "labelControl_Title";
            this.labelControl_Title.StyleController = this.layoutControl1;
            // 
            // layoutControlGroup1
            // 
            resources.ApplyResources(this.layoutControlGroup1, "layoutControlGroup1");
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new Size(294, 399);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            resources.ApplyResources(this.layoutControlItem1, "layoutControlItem1");
            this.layoutControlItem1.Control = this.labelControl_Title;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(274, 18);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            resources.ApplyResources(this.layoutControlItem2, "layoutControlItem2");
            this.layoutControlItem2.Control = this.gridControl_PinMap;
            this.layoutControlItem2.Location = new Point(0, 18);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(274, 361);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // _colNumber
            // 
            this._colNumber.Caption = "라이브러리 핀";
            this._colNumber.ColumnName = "_colNumber";
            // 
            // _colName
            // 
            this._colName.Caption = "디자인 핀";
            this._colName.ColumnName = "_colName";
            // 
            // _dataSet
            // 
            this._dataSet.DataSetName = "NewDataSet";
            this._dataSet.Tables.AddRange(new DataTable[] {
            this._dataTable});
            // 
            // _dataTable
            // 
            this._dataTable.Columns.AddRange(new DataColumn[] {
            this._colEntityId,
            this._colSchmId,
            this._colName,
            this._colNumber,
            this._colDiagram,
            this._colSort,
            this._colEnable});
            this._dataTable.TableName = "Table1";
            // 
            // _colEntityId
            // 
            this._colEntityId.Caption = "Entity ID";
            this._colEntityId.ColumnName = "_colEntityId";
            // 
            // _colSchmId
            // 
            this._colSchmId.Caption = "Schm ID";
            this._colSchmId.ColumnName = "_colSchmId";
            // 
            // _colDiagram
            // 
            this._colDiagram.Caption = "다이어그램";
            this._colDiagram.ColumnName = "_colDiagram";
            // 
            // _colSort
            // 
            this._colSort.Caption = "Sort";
            this._colSort.ColumnName = "_colSort";
            this._colSort.DataType = typeof(int);
            // 
            // _colEnable
            // 
            this._colEnable.Caption = "Enable";
            this._colEnable.ColumnName = "_colEnable";
            this._colEnable.DataType = typeof(bool);
            // 
            // PnlPinMappingPopup
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "PnlPinMappingPopup";
            this.Load += new EventHandler(this.PnlPinMappingPopup_Load);
            ((ISupportInitialize)(this.gridView_PinMap)).EndInit();
            ((ISupportInitialize)(this.gridControl_PinMap)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((ISupportInitialize)(this._dataSet)).EndInit();
            ((ISupportInitialize)(this._dataTable)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
