/*
 * Lists the colour codes read through NetObjGetter in an editable grid and writes single-row
 * changes back to the middleware. Each colour row gets a ColorCodeElement entry in _colorDBMap
 * keyed by Id, and rows with an Id not in the map are treated as new. Editing a cell sets a change
 * flag. Moving focus to another row or pressing the save button opens a SaveForm prompt for the
 * previously focused row. Confirming sends a save or delete document through PersistentNetwork,
 * while declining restores the stored values or drops the new row. The material tab follows the
 * same focus, flag and prompt pattern with its own fields, and the toolbar and context menu pick a
 * tab by its caption.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CADVizorLibrary.Helper;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using LocalizationPackage;
using AccessConfigService;
using NetDataPkg;
using CommPackage;
using CADVizorLibrary.Manager;
using NetDataAccess;

namespace CADVizorLibrary.Gui.Form
{
    public partial class CodeManagerForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Provides the localizer for captions and is handed to each SaveForm prompt.
        /// </summary>
        private LibraryApp _app;
        /// <summary>
        /// The row focused last; save, restore and delete act on it. It is replaced only after
        /// ColorDataSave has handled the old row.
        /// </summary>
        private LibColorListGrid _currentColorRow = null;
        private LibMaterialListGrid _currentMatRow = null;
        /// <summary>
        /// Presence of a row's Id here decides update versus create on save, restore versus removal
        /// on discard, and whether delete sends anything.
        /// </summary>
        private Dictionary<string, ColorCodeElement> _colorDBMap;       // color codes in database indexed by id
        /// <summary>
        /// Set by any cell edit. Cleared on discard, or on save only after a proper middleware
        /// reply.
        /// </summary>
        private bool _changeColorChk = false;
        private bool _changeMatChk = false;
        /// <summary>
        /// Rebuilt on every right-click, so its items always match the tab selected at that moment.
        /// </summary>
        ContextMenu _cxtMenu;
        // The colour codes are kept where NetObjGetter.GetColorCodeElements reads them.
        private readonly string _colorDbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Library.ToString());

        public CodeManagerForm(LibraryApp app)
        {
            this._app = app;
            // InitializeComponent must run first, because ColorMgrSetting uses the grid, view and
            // colour editor it creates.
            InitializeComponent();

            ColorMgrSetting();
        }

        // Color Manager Setting
        private void ColorMgrSetting()
        {
            // 1. Color DB View
            // get color db
            Stopwatch s = new Stopwatch();
            s.Start();
            List<ColorCodeElement> colorlist = NetObjGetter.GetColorCodeElements();
            s.Stop();

            BindingList<LibColorListGrid> cl = new BindingList<LibColorListGrid>(); ;

            // Dictionary.Add throws if two loaded elements share an Id, so loading stops at a
            // duplicate.
            _colorDBMap = new Dictionary<string, ColorCodeElement>();
            LibColorListGrid tempCl;
            foreach (ColorCodeElement cce in colorlist)
            {
                _colorDBMap.Add(cce.Id, cce);
                // The stored integer ARGB becomes a Color here and is turned back with ToArgb when
                // saving.
                tempCl = new LibColorListGrid(cce.Id, cce.Name, Color.FromArgb(cce.Argb), cce.Abbreviation);
                cl.Add(tempCl);
            }

            // New grid rows come from this handler with an empty Id, so they are not found in the
            // map and are saved as creations.
            cl.AddingNew += new AddingNewEventHandler(colorGridList_AddingNew);

            ColorGridListProperties(cl);

            ColorMgrGridControl.DataSource = cl;
            ColorMgrGridView.BestFitColumns();
            // Id is kept in the data but hidden, because it is the key into _colorDBMap.
            ColorMgrGridView.Columns["Id"].Visible = false;
            ColorMgrGridView.Columns["Color"].ColumnEdit = this.repositoryItemColorPickEdit1;
            // Leaves room for the row numbers drawn by ColorMgrGridView_CustomDrawRowIndicator.
            ColorMgrGridView.IndicatorWidth = 45;
            ColorMgrGridView.CustomDrawRowIndicator += new RowIndicatorCustomDrawEventHandler(ColorMgrGridView_CustomDrawRowIndicator);
            ColorMgrGridView.SelectRow(0);
        }

        private void ColorGridListProperties(BindingList<LibColorListGrid> cl)
        {
            // These flags let the grid add, remove and edit rows through the list and see its
            // change notifications.
            cl.AllowNew = true;
            cl.AllowRemove = true;
            cl.RaiseListChangedEvents = true;
            cl.AllowEdit = true;
        }

        /// <summary>
        /// Copies the three editable fields back from the stored element and leaves Id untouched.
        /// Expects _currentColorRow to be non-null.
        /// </summary>
        private void ReturnToOrizinalColorGrid(ColorCodeElement cce)
        {
            _currentColorRow.Color = Color.FromArgb(cce.Argb);
            _currentColorRow.Name = cce.Name;
            _currentColorRow.Abbreviation = cce.Abbreviation;
            ColorMgrGridView.RefreshData();
                
        }

        /// <summary>
        /// Called from the focus change before the current row is replaced, and from the save
        /// button. For example, editing row 3 and then clicking row 5 prompts for row 3. Choosing
        /// Cancel restores row 3 from the map, or removes it if it was never saved. Nothing happens
        /// when there is no pending edit.
        /// </summary>
        private void ColorDataSave()
        {
            if (_currentColorRow == null) return;

            if (_changeColorChk)
            {
                SaveForm Check = new SaveForm(_app);
                Check.LabelText = _app.Localizer.GetCaption(MenuStrings.CircuitModule_EquipDesign_ColorMaterialMgr_ColorMgr_SaveMsg);

                if (Check.ShowDialog() == DialogResult.OK)
                {
                    // update                   
                    UpdateColorByColorGrid(_currentColorRow);
                }
                else
                {
                    // return to orizinal
                    // if row is candidate for update(row is exist in database)
                    if (_colorDBMap.ContainsKey(_currentColorRow.Id))
                    {
                        ColorCodeElement cce = _colorDBMap[_currentColorRow.Id];
                        ReturnToOrizinalColorGrid(cce);
                    }
                    else
                    {
                        // should not updated.Clear from grid
                        _changeColorChk = false;
                        (ColorMgrGridControl.DataSource as BindingList<LibColorListGrid>).Remove(_currentColorRow);
                        ColorMgrGridView.RefreshData();
                    }
                }
                // On discard the change flag is cleared here. On save it is cleared only when the
                // middleware accepts the change, so a failed save is prompted for again.
                if (Check.DialogResult != DialogResult.OK)
                    _changeColorChk = false;
            }
        }

        /// <summary>
        /// CloseEditor first commits the cell still being edited. Only the map lookup uses row; the
        /// copied values come from _currentColorRow, which is what the callers pass.
        /// </summary>
        private void UpdateColorByColorGrid(LibColorListGrid row)
        {
            // set the editor into inactive mode
            ColorMgrGridView.CloseEditor();

            // make querys depends on the row
            NetMessage nm = new NetMessage(AccessConfiguration.User);
                        
            // An existing element is changed in place and resent under its Id.
            if (_colorDBMap.ContainsKey(row.Id))
            {
                // update
                ColorCodeElement cce = _colorDBMap[row.Id];
                cce.Argb = _currentColorRow.Color.ToArgb();
                cce.Name = _currentColorRow.Name;
                cce.Abbreviation = _currentColorRow.Abbreviation;
                NetObjAdder.AddSaveDoc(nm, _colorDbName, CollectionNames.ColorCodeElements, cce);
            }
            else
            {
                // create new
                ColorCodeElement cce = new ColorCodeElement();
                cce.Argb = _currentColorRow.Color.ToArgb();
                cce.Name = _currentColorRow.Name;
                cce.Abbreviation = _currentColorRow.Abbreviation;
                // The new element's Id is read after AddSaveDoc. It becomes both the map key and
                // the row's Id, so the next save of this row is an update.
                NetObjAdder.AddSaveDoc(nm, _colorDbName, CollectionNames.ColorCodeElements, cce);
                _colorDBMap.Add(cce.Id, cce);
                _currentColorRow.Id = cce.Id;
            }
            // The request is sent and awaited here. ProperMsg decides whether the reply counts as
            // success.
            NetMessage result = PersistentNetwork.SendToMiddleware(nm);
            // The confirmation appears and the flag is cleared only for a proper reply. Otherwise
            // the user is told and the edit stays pending.
            if (NetObjBool.ProperMsg(result))
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.CircuitModule_EquipDesign_ColorMaterialMgr_UpdateCompleteMessage));
                _changeColorChk = false;
            }
            else
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.MsgFailedProcessingRequest));
        }
        
        private void ColorDataDelete()
        {
            NetMessage nm = new NetMessage(AccessConfiguration.User);
            if (_currentColorRow == null) return;           
            
            ColorCodeElement cce;
            // Rows not in the map, such as unsaved new rows, return without sending anything.
            if (!_colorDBMap.TryGetValue(_currentColorRow.Id, out cce)) return;
            if (cce == null) return;
            
            NetObjAdder.AddDeleteDoc(nm, _colorDbName, CollectionNames.ColorCodeElements, _currentColorRow.Id);
            NetMessage result = PersistentNetwork.SendToMiddleware(nm);
            // The row leaves the grid only after a proper reply. No message is shown either way.
            if (NetObjBool.ProperMsg(result))
            {                
                (ColorMgrGridControl.DataSource as BindingList<LibColorListGrid>).Remove(_currentColorRow);
                ColorMgrGridView.RefreshData();
            }
        }

        private void ColorMgrGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Numbers rows from one, so handle 0 shows "1". Negative handles keep their default
            // indicator.
            if (ColorMgrGridView.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0) return;
                int _rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = _rowNumber.ToString();
            }
        }

        private void colorGridList_AddingNew(object sender, AddingNewEventArgs e)
        {
            // A blank row with an empty Id and default(Color). It stays a creation candidate until
            // it is saved.
            e.NewObject = new LibColorListGrid("", "", default(Color), "");
        }

        private void ColorMgrGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Fires while a value is being typed or picked, so the flag is set before the cell is
            // committed.
            _changeColorChk = true;
        }

        //Color
        private void ColorMgrGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView rowHandle = sender as GridView;
            if (rowHandle == null)
                return;            
            LibColorListGrid row = rowHandle.GetFocusedRow() as LibColorListGrid;
            if (row == null)
                return;
            // The prompt must run before the assignment below; reversing them would prompt for the
            // newly focused row.
            ColorDataSave();            
            _currentColorRow = row;
        }

        private void ColorMgrGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuControls();
                // The menu opens at the click point, given in grid client coordinates.
                _cxtMenu.Show(this.ColorMgrGridControl, new Point(e.X, e.Y));
            }
        }

        private void ColorMgr_New_Click(object sender, EventArgs e)
        {
            // The added row is blank and has no Id until it is saved.
            ColorMgrGridView.AddNewRow();
            ColorMgrGridView.Focus();
        }

        private void ColorMgr_Delete_Click(object sender, EventArgs e)
        {
            ColorDataDelete();
        }
        
        // Material 
        private void MaterialMgrSetting()
        {
        }

        private void MaterailGridListProperties(BindingList<LibMaterialListGrid> mc)
        {
            // Same list settings as the colour list.
            mc.AllowNew = true;
            mc.AllowRemove = true;
            mc.RaiseListChangedEvents = true;
            mc.AllowEdit = true;
        }

        private void UpdateMatByMatGrid(LibMaterialListGrid row)
        {
        }

        /// <summary>
        /// Restores the material code and description from the given MaterialCodes record.
        /// </summary>
        private void ReturnToOrizinalMatGrid(MaterialCodes mc)
        {
            _currentMatRow.MaterialCode = mc.MaterialCode;
            _currentMatRow.Description = mc.Description;
            MaterialMgrGridView.RefreshData();
        }

        private void MaterialDataSave()
        {
            if (_currentMatRow == null) return;
            
            if (_changeMatChk)
            {
                SaveForm Check = new SaveForm(_app);
                Check.LabelText = _app.Localizer.GetCaption(MenuStrings.CircuitModule_EquipDesign_ColorMaterialMgr_ColorMgr_SaveMsg);
                // Unlike the colour path, declining here neither restores nor removes the row.
                if (Check.ShowDialog() == DialogResult.OK)
                {
                    // update                   
                    UpdateMatByMatGrid(_currentMatRow);
                }
            }
            // Cleared whether or not the user confirmed, so a declined edit is not prompted for
            // again.
            _changeMatChk = false;
        }

        private void MaterialDataDelete()
        {
        }

        private void MaterialMgrGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            // Same one-based numbering as the colour grid.
            if (MaterialMgrGridView.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0) return;
                int _rowNumber = e.RowHandle + 1;
                e.Info.DisplayText = _rowNumber.ToString();
            }
        }

        private void matGridList_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new LibMaterialListGrid("", "", "");
        }

        private void MaterialMgrGridView_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            _changeMatChk = true;
        }

        private void MaterialMgrGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            GridView rowHandle = sender as GridView;
            if (rowHandle == null)
                return;            
            // The previous material row is handled before it is replaced, in the same order as the
            // colour grid.
            LibMaterialListGrid row = rowHandle.GetFocusedRow() as LibMaterialListGrid;
            if (row == null)
                return;
            MaterialDataSave();            
            _currentMatRow = row;
        }

        private void MaterialMgrGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                ContextMenuControls();
                _cxtMenu.Show(this.MaterialMgrGridControl, new Point(e.X, e.Y));
            }
        }

        private void MatManagement_New_Click(object sender, EventArgs e)
        {
            MaterialMgrGridView.AddNewRow();
            MaterialMgrGridView.Focus();
        }

        private void MatManagement_Delete_Click(object sender, EventArgs e)
        {
            MaterialDataDelete();
        }

        private void ContextMenuControls()
        {
            _cxtMenu = new ContextMenu();

            // The tab is chosen by its displayed caption, which comes from resources. A caption
            // other than "Color" or "Material" leaves the menu empty.
            string currentGrid = tc_code.SelectedTab.Text;

            switch (currentGrid)
            {
                case "Color":
                    // Both entries act on the focused colour row: one adds a blank row, the other
                    // deletes _currentColorRow.
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.Menu_New), new System.EventHandler(ColorMgr_New_Click));
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.Menu_Delete), new System.EventHandler(ColorMgr_Delete_Click));
                    break;
                case "Material":
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.Menu_New), new System.EventHandler(MatManagement_New_Click));
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.Menu_Delete), new System.EventHandler(MatManagement_Delete_Click));
                    break;
            }
        }

        private void btn_save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Dispatch uses the same caption match as the context menu; any other caption does
            // nothing.
            string currentGrid = tc_code.SelectedTab.Text;
            switch (currentGrid)
            {
                case "Color":
                    ColorDataSave();
                    break;
                case "Material":
                    MaterialDataSave();
                    break;
            }
        }

        private void btn_delete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Deletion goes through the same caption match; the colour branch removes the grid row
            // only after a proper reply.
            string currentGrid = tc_code.SelectedTab.Text;
            switch (currentGrid)
            {
                case "Color":
                    ColorDataDelete();
                    break;
                case "Material":
                    MaterialDataDelete();
                    break;
            }
        }

    }
}
