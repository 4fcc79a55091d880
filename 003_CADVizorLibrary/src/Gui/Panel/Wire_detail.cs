/*
 * Lists every wire document from the library database in a main grid, with wires whose revision is
 * marked deleted placed after the live ones, and keeps a docked side area for the focused wire's
 * images, color code, attachments and revision history. Construction loads the wire and revision
 * collections once into _wireDBMap and _revMap. Focusing a row sets _currentWireRow and reloads
 * the side grids from that wire's blob manager and revision, both keyed by the wire's Id. Grid
 * edits and a newly chosen color set _changeWireChk, and the next focus change, or an outside call
 * to WireSaveManager, asks for a memo and then saves or reverts the row. Image, attachment and
 * color-delete buttons each send one NetMessage to the middleware and change their grid only after
 * a proper reply, while favorite changes are mirrored into the app's favorite grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Network;
using CADVizorLibrary.Helper;
using NetDataPkg;
using NetDataPkg.LibManager;
using CADVizorLibrary.Manager;
using NetDataAccess;
using LocalizationPackage;
using CommPackage;
using AccessConfigService;
using CircuitDesignPackage;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Repository;
using Lemonade;

using System.IO;

#endregion

namespace CADVizorLibrary.Gui.Panel
{
    [Localizable(true)]
    public partial class Wire_detail : UserControl
    {
        #region MemberVariables

        /// <summary>
        /// Supplies the localizer for captions and the Guis favorite grid, whose BindingList this
        /// control adds to and removes from directly.
        /// </summary>
        private CADVizorLibrary.Manager.LibraryApp _app;
        /// <summary>
        /// Rebuilt on every right-click by ContextMenuControls, so it only ever holds the items for
        /// the row state at that moment.
        /// </summary>
        private ContextMenu _cxtMenu;

        /// <summary>
        /// Set by CellValueChanged and by picking a color that differs from the stored one; while
        /// it is true, WireSaveManager prompts for a memo, and that method clears it after either
        /// saving or reverting.
        /// </summary>
        private bool _changeWireChk = false;
        /// <summary>
        /// Wire Id to the DWire as last loaded or saved; UpdateWireByWireGrid, FavoriteStatusUpdate
        /// and ColorCodeDeleteButton_Click write into these same objects, and ReturnToOrizinalGrid
        /// reads them back when a change is abandoned.
        /// </summary>
        private Dictionary<string, DWire> _wireDBMap;

        /// <summary>
        /// Revision documents keyed by their Id, which equals the Id of the wire they track; at
        /// load time they decide which wires count as deleted.
        /// </summary>
        private Dictionary<string, Revision> _revMap;

        /// <summary>
        /// Set only in FocusedRowChanged; most handlers return early when it is null or when its
        /// Status is true, which is how a deleted wire is marked.
        /// </summary>
        private LibWireMainGrid _currentWireRow = null;
        /// <summary>
        /// Set by a row click in the color grid; ColorCodeDeleteButton_Click does nothing until
        /// some color row has been clicked.
        /// </summary>
        private LibWireColorCodesGrid _currentColorCodeRow;
        /// <summary>
        /// The last thumbnail clicked in flowLayoutPanel; its Tag holds the image document Id that
        /// DeleteImageButton_Click removes.
        /// </summary>
        private ImageControl _currentImageControl = null;
        /// <summary>
        /// Set by a row click in the attachment grid; the delete and download buttons act on this
        /// row.
        /// </summary>
        private LibAttachmentFilesGrid _currentAttfileRow = null;
        /// <summary>
        /// Built in WireMainDataSetting around a ColorChoosePanel; its result value comes from
        /// _selectColor through QueryResultValue.
        /// </summary>
        private RepositoryItemPopupContainerEdit _repPopupContainerEdit;
        /// <summary>
        /// Name of the color last double-clicked in the popup's color list; stays empty until then,
        /// and QueryResultValue ignores it while empty.
        /// </summary>
        private string _selectColor;

        // The library tool's documents are kept in the domain's LibraryTool database and their
        // revisions in its revision database, as MongoPool keeps them.
        private readonly string _dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.LibraryTool.ToString());
        /// <summary>
        /// Revisions live in the domain's revision database rather than the library tool database,
        /// so every revision lookup passes this name.
        /// </summary>
        private readonly string _revDbName = DatabaseNames.GetName(AccessConfiguration.Domain, "revision");
        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent has to come before WireMainDataSetting, because the loader binds to
        /// the designer-created grids, columns and RepositoryFavoriteBoolChk.
        /// </summary>
        public Wire_detail(CADVizorLibrary.Manager.LibraryApp app)
        {
            _app = app;
            InitializeComponent();
            WireMainDataSetting();
        }
        #endregion

        #region Button Event

        /// <summary>
        /// Loads all wires and revisions, builds the main grid list, registers favorites with the
        /// app's favorite grid, and prepares the color popup; it also runs again from
        /// WireMainGridRefresh, replacing both maps with fresh ones.
        /// </summary>
        private void WireMainDataSetting()
        {
            _wireDBMap = new Dictionary<string, DWire>();
            _revMap = new Dictionary<string, Revision>();

            bool addChk = true;

            Stopwatch watch = new Stopwatch();
            watch.Start();
            bool netError;
            // A network error on either read returns before any data source is set, leaving both
            // maps empty and the grid unbound.
            var wireDocs = NetObjGetter.FindDocuments<DWire>(_dbName, CollectionNames.DWire, out netError);
            if (netError) return;
            var revDocs = NetObjGetter.FindDocuments<Revision>(_revDbName, CollectionNames.Revision, out netError);
            if (netError) return;
            watch.Stop();

            // Only the first revision seen for an Id is kept; a repeated Id is skipped instead of
            // throwing from Dictionary.Add.
            if (revDocs.Count > 0)
            {
                foreach (Revision rev in revDocs.Values)
                {
                    if (!_revMap.ContainsKey(rev.Id))
                        _revMap.Add(rev.Id, rev);
                }
            }

            List<DWire> wires = new List<DWire>(wireDocs.Values);
                        
            BindingList<LibWireMainGrid> allWireBindingList = new BindingList<LibWireMainGrid>();
            BindingList<LibWireMainGrid> deleteBindingList = new BindingList<LibWireMainGrid>();
            
            // AddNewRow on the grid goes through this list, so the handler decides what a blank
            // new wire row contains.
            allWireBindingList.AddingNew += WireGridList_AddingNew;
            WireGridListProperties(allWireBindingList);

            if (wires == null)
                return;

            for (int i = 0; i < wires.Count; i++)
            {
                // Keyed by wire Id, the same key used later to find the wire's blob manager and
                // revision.
                _wireDBMap.Add(wires[i].Id, wires[i]);
                                
                bool deleted = false;

                // A wire counts as deleted only when a revision exists for it and that revision's
                // Deleted flag is set; a wire with no revision at all is treated as live.
                if (_revMap.ContainsKey(wires[i].Id))
                {
                    Revision rev = _revMap[wires[i].Id];

                    if (rev.Deleted)
                        deleted = true;
                }

                // Copies the stored wire's fields into a grid row; the computed deleted flag is
                // passed as the last argument.
                LibWireMainGrid wireLibU = new LibWireMainGrid(wires[i].Id, wires[i].BaseNumber,
                    wires[i].Series, wires[i].SupplierNumber, wires[i].ManufacturerNumber, wires[i].OEMNumber, 
                    wires[i].Name, wires[i].Alias, wires[i].Description,
                    wires[i].Material, wires[i].Favorite,
                    wires[i].CrossSectionArea, wires[i].OutsideDiameter, 
                    wires[i].Unit, wires[i].Width, wires[i].Height, 
                    wires[i].Depth, wires[i].Length,
                    wires[i].Weight, deleted);

                // Deleted rows are held aside and appended after the loop, so wires loaded as A
                // (deleted), B, C appear in the grid as B, C, A.
                if (deleted)
                    deleteBindingList.Add(wireLibU);
                else
                    allWireBindingList.Add(wireLibU);

                // Favorite wires are added to the app's favorite grid unless an entry with the
                // same Id is already there, so reloading does not duplicate entries; addChk is
                // reset to true for each favorite wire before the scan.
                if (wires[i].Favorite)
                {
                    addChk = true;
                    LibFavoriteGrid fLibU = new LibFavoriteGrid(wires[i].Id, "Wire", wires[i].Material);
                    foreach (LibFavoriteGrid favModel in _app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>)
                    {
                        if (favModel.Id == wires[i].Id)
                        {
                            addChk = false;
                            break;
                        }

                    }

                    if (addChk)
                        (_app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>).Add(fLibU);
                 }

            }

            // Appending here, after all live rows, is what puts deleted wires at the bottom of the
            // grid.
            foreach (LibWireMainGrid libW in deleteBindingList)
            {
                allWireBindingList.Add(libW);
            }

            //Wire Data Grid
            WireMainGridControl.DataSource = allWireBindingList;
            // Id and Status stay in the data but are hidden; RowCellStyle still reads the Status
            // column's display text to colour deleted rows.
            WireMainGridView.Columns["Id"].Visible = false;

            // The Favorite column uses the designer's check editor, which draws image 0 of
            // imageCollection1 when unchecked and image 1 when checked.
            WireMainGridView.Columns["Favorite"].ColumnEdit = RepositoryFavoriteBoolChk;
            WireMainGridView.Columns["Status"].Visible = false;

            // The indicator column is widened to 45 pixels so the 1-based row numbers drawn by
            // CustomDrawRowIndicator fit.
            WireMainGridView.IndicatorWidth = 45;
            WireMainGridView.CustomDrawRowIndicator += WireMainGridView_CustomDrawRowIndicator;

            WireMainGridView.RowCellStyle += WireMainGridView_RowCellStyle;
            
            // Column widths are fitted only after the data source is set, so they are measured
            // against the loaded rows.
            WireMainGridView.BestFitColumns();

            WireMainGridView.SelectRow(0);

            // ColorChoose
            _repPopupContainerEdit = new RepositoryItemPopupContainerEdit();
            // A 300 by 200 popup holding a ColorChoosePanel; a double-click in its color list
            // fills _selectColor and closes the popup.
            PopupContainerControl popupContainerControl = new PopupContainerControl();
            popupContainerControl.Size = new System.Drawing.Size(300, 200);
            ColorChoosePanel colorChoosePanel = new ColorChoosePanel();
            popupContainerControl.Controls.Add(colorChoosePanel);
            colorChoosePanel.ColorChooseGridView.DoubleClick += ColorChooseGridView_DoubleClick;
            _repPopupContainerEdit.PopupControl = popupContainerControl;
            _repPopupContainerEdit.QueryResultValue += _repPopupContainerEdit_QueryResultValue;

            ColumnSettings();
        }

        /// <summary>
        /// Rows whose hidden Status column displays as either of the two compared texts are drawn
        /// dark gray with red text; negative row handles, such as the auto-filter row, are skipped
        /// before the lookup.
        /// </summary>
        private void WireMainGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            if (e.RowHandle >= 0)
            {
                var priority = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Status"]);
                if (priority.Equals("Checked") || priority.Equals("선택"))
                {
                    e.Appearance.BackColor = Color.DarkGray;
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Public entry that does nothing without a focused wire; it gathers the field names of the
        /// visible columns, skipping any with an empty field name, and then shows the success
        /// caption.
        /// </summary>
        public void ColumnCustomize()
        {
            if (_currentWireRow == null) return;
            
            List<string> columnList = new List<string>();
            
            GridColumnReadOnlyCollection columnCollection = WireMainGridView.Columns.View.VisibleColumns;

            foreach (GridColumn column in columnCollection)
            {
                if (!string.IsNullOrEmpty(column.FieldName))
                    columnList.Add(column.FieldName);
            }
            
            XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.IDS_SUCCESS));
        }


        private void ColumnSettings()
        {
        }

        /// <summary>
        /// Turning on AddNew, removal, editing and ListChanged events lets grid edits reach the
        /// list items and lets list changes reach the grid.
        /// </summary>
        private void WireGridListProperties(BindingList<LibWireMainGrid> wmg)
        {
            wmg.AllowNew = true; // Specifies whether new items can be added to the list by using the AddNew method. 
            wmg.AllowRemove = true; // Specifies whether items can be removed from the list
            wmg.RaiseListChangedEvents = true; // Specifies whether the list raises ListChanged events.
            wmg.AllowEdit = true; // Specifies whether to allow item property modification.
        }

        /// <summary>
        /// Runs from FocusedRowChanged and from outside callers; it does nothing without a focused
        /// row, for a deleted row, or when no change is pending. OK in the memo dialog saves the
        /// row; any other result reverts a known wire or drops an unsaved new row.
        /// </summary>
        public void WireSaveManager()
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            if (_changeWireChk)
            {
                CADVizorLibrary.Gui.Form.RevisionManagerForm rmf = new CADVizorLibrary.Gui.Form.RevisionManagerForm(_app);
                rmf.LabelText = _app.Localizer.GetCaption(MenuStrings.IDS_SAVE);

                if (rmf.ShowDialog() == DialogResult.OK)
                {
                    UpdateWireByWireGrid(_currentWireRow, rmf.MemoBoxMessage);
                }
                else
                {
                    // A wire already in the map is restored from its stored DWire; a row missing
                    // from the map was added with AddNewRow and never saved, so it is removed from
                    // the list instead.
                    if (_wireDBMap.ContainsKey(_currentWireRow.Id))
                    {
                        DWire wireDB = _wireDBMap[_currentWireRow.Id];
                        ReturnToOrizinalGrid(wireDB);
                    }
                    else
                    {
                        _changeWireChk = false;
                        (WireMainGridControl.DataSource as BindingList<LibWireMainGrid>).Remove(_currentWireRow);
                        WireMainGridView.RefreshData();
                    }
                }

                // Cleared on both the save and the cancel path, so the same change is not prompted
                // for twice.
                _changeWireChk = false;
            }
        }

        /// <summary>
        /// Puts the stored wire's identity, text fields and Favorite back into the focused row
        /// after the user cancels the save dialog, then redraws the grid.
        /// </summary>
        private void ReturnToOrizinalGrid(DWire wireDB)
        {
            // Must run before Favorite is overwritten below, because it compares the stored flag
            // with the row's edited flag to decide whether a favorite entry has to be removed.
            FavoriteGridRowDeleteByWireId(wireDB);

            _currentWireRow.Id = wireDB.Id;
            _currentWireRow.BaseNumber = wireDB.BaseNumber;
            _currentWireRow.Series = wireDB.Series;
            _currentWireRow.SupplierNumber = wireDB.SupplierNumber;
            _currentWireRow.Manufacturer = wireDB.ManufacturerNumber;
            _currentWireRow.OEMNumber = wireDB.OEMNumber;
            _currentWireRow.Name = wireDB.Name;
            _currentWireRow.Alias = wireDB.Alias;
            _currentWireRow.Description = wireDB.Description;
            _currentWireRow.Material = wireDB.Material;
           
            _currentWireRow.Favorite = wireDB.Favorite;

            WireMainGridView.RefreshData();
        }

        /// <summary>
        /// Fills the side grids for the focused wire: thumbnails and attachments come from the blob
        /// manager that shares the wire's Id, the color grid from the stored DWire, and history
        /// from the wire's revision. A network error part way through returns and leaves the
        /// remaining grids holding their earlier data.
        /// </summary>
        private void WireSubDataSetting(LibWireMainGrid row)
        {
            if (_currentWireRow == null) return;

            BindingList<LibAttachmentFilesGrid> allAttFileBindingList = new BindingList<LibAttachmentFilesGrid>();
            BindingList<LibWireColorCodesGrid> allColorBindingList = new BindingList<LibWireColorCodesGrid>();
            BindingList<LibRevisionHistoryGrid> revHistoryBindingList = new BindingList<LibRevisionHistoryGrid>();

            // The wire's blob manager (same Id as the wire) lists its images and attachments.
            bool netError;
            SzBlobMgr blobMgr = NetObjGetter.FindDocument<SzBlobMgr>(_dbName, CollectionNames.SzBlobMgr, _currentWireRow.Id, out netError);
            if (netError) return;
            Revision wireRev = NetObjGetter.FindDocument<Revision>(_revDbName, CollectionNames.Revision, _currentWireRow.Id, out netError);
            if (netError) return;
            // Wrapping the zero or one blob manager in a list lets the image and attachment loops
            // below run zero times for a wire that has no stored files yet.
            List<SzBlobMgr> blobMgrs = blobMgr == null ? new List<SzBlobMgr>() : new List<SzBlobMgr> { blobMgr };

            //Image Control
            WirePictureBox.Image = null;
            // Thumbnails from the previously focused wire are removed before the new ones are
            // added.
            flowLayoutPanel.Controls.Clear();

            foreach (SzBlobMgr blob in blobMgrs)
            {
                var imageFiles = NetObjGetter.FindDocuments<SzImageFile>(_dbName, CollectionNames.SzImageFile, blob.ImageFileIds, out netError);
                if (netError) return;
                foreach (SzImageFile image in imageFiles.Values)
                {
                    // Each stored image's bytes become one 80 by 65 thumbnail whose Tag carries
                    // the image document Id, which DeleteImageButton_Click later needs.
                    Image img = ImageUtil.ByteArrayToImage(image.Content);

                    ImageControl ic = new ImageControl(flowLayoutPanel);
                    ic.Size = new System.Drawing.Size(80, 65);
                    ic.ImageClick += ic_ImageClick;
                    ic.Tag = image.Id;
                    ic.SetImage(img);

                    flowLayoutPanel.Controls.Add(ic);
                }
            }

            // Only wires already in _wireDBMap rebind the color grid; the stored Color string
            // becomes at most one color row, and an empty string gives an empty grid.
            if (_wireDBMap.ContainsKey(row.Id))
            {
                // Wire
                DWire wireDB = _wireDBMap[row.Id];
                if (wireDB == null) return;

                string clist = wireDB.Color;
                if (!string.IsNullOrEmpty(clist))
                {
                    LibWireColorCodesGrid cLibU = new LibWireColorCodesGrid(wireDB.Color);
                    allColorBindingList.Add(cLibU);
                }

                ColorCodeGridControl.DataSource = allColorBindingList;
                ColorCodeGridView.BestFitColumns();
            }

            // Attachment Files
            foreach (SzBlobMgr blob in blobMgrs)
            {
                var attfiles = NetObjGetter.FindDocuments<SzAttachmentFile>(_dbName, CollectionNames.SzAttachmentFile, blob.AttachmentFileIds, out netError);
                if (netError) return;
                foreach (SzAttachmentFile attFile in attfiles.Values)
                {
                    // The user column shows the current AccessConfiguration.User rather than a
                    // value read from the attachment document.
                    LibAttachmentFilesGrid aLibU = new LibAttachmentFilesGrid(attFile.Id, attFile.Path,
                        AccessConfiguration.User, attFile.CreationDate, attFile.Tag);
                    allAttFileBindingList.Add(aLibU);
                }
            }

            AttFilesGridControl.DataSource = allAttFileBindingList;
            AttFilesGridView.BestFitColumns();
            
            // The Id column is hidden but kept in the row, since the delete and download buttons
            // look documents up by it.
            AttFilesGridView.Columns["Id"].Visible = false;

            AttFilesGridView.IndicatorWidth = 35;
            AttFilesGridView.CustomDrawRowIndicator += AttFilesGridView_CustomDrawRowIndicator;
          
            // A wire without a revision document returns here, before MakeRevsionGridData runs.
            if (wireRev == null)
                return;

            MakeRevsionGridData(new List<Revision> { wireRev });
            
        }

        /// <summary>
        /// Builds the history grid from the revision whose Id matches the focused wire, one row per
        /// History entry. Number 0 is labelled Create and higher numbers Editor, while the entry
        /// equal to LastNumber on a deleted revision is labelled Delete: histories 0, 1, 2 with
        /// LastNumber 2 and Deleted set give Create, Editor, Delete.
        /// </summary>
        private void MakeRevsionGridData(List<Revision> revs)
        {
            BindingList<LibRevisionHistoryGrid> revHistoryBindingList = new BindingList<LibRevisionHistoryGrid>();

            foreach (Revision rev in revs)
            {
                if (rev.Id == _currentWireRow.Id)
                {
                    foreach (History hs in rev.Histories)
                    {
                        string memo = "Create";
                        if (hs.RevisionNumber > 0)
                            memo = "Editor";

                        if (rev.LastNumber == hs.RevisionNumber && rev.Deleted)
                            memo = "Delete";

                        // The history time goes through its string form into a DateTime and is
                        // shown converted to local time.
                        string time = hs.Time.ToString();
                        DateTime now = Convert.ToDateTime(time);

                        LibRevisionHistoryGrid lU = new LibRevisionHistoryGrid(hs.RevisionNumber,
                            memo, hs.User, now.ToLocalTime().ToString());
                        revHistoryBindingList.Add(lU);
                    }

                    // Only the first matching revision is used; any further revisions in the list
                    // are not read.
                    break;
                }
            }

            // A fresh list is bound each time, so rows from an earlier wire or an earlier save
            // never accumulate.
            RevHistoryGridControl.DataSource = revHistoryBindingList;
            RevHistoryGridView.BestFitColumns();
            RevHistoryGridView.RefreshData();
        }

        /// <summary>
        /// Writes the grid row back into a DWire and saves it with one save document, which serves
        /// for both new and existing wires. A known wire's stored object is updated in place; for a
        /// new row, the Id already on the fresh DWire is copied into the row and registered in
        /// _wireDBMap.
        /// </summary>
        private void UpdateWireByWireGrid(LibWireMainGrid row, string message)
        {
            // Part[Wire]   
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            
            DWire wire = new DWire();

            if (_wireDBMap.ContainsKey(row.Id))
            {
                wire = _wireDBMap[row.Id];
            }
            else
            {
                // The row takes the new document's Id so later lookups, such as the revision read
                // below, use the same key as the saved document.
                row.Id = wire.Id;
                _wireDBMap.Add(wire.Id, wire);
            }

            wire.Id = row.Id;
            wire.BaseNumber = row.BaseNumber;
            wire.Series = row.Series;
            wire.SupplierNumber = row.SupplierNumber;
            wire.ManufacturerNumber = row.Manufacturer;
            wire.OEMNumber = row.OEMNumber;
            wire.Name = row.Name;
            wire.Alias = row.Alias;
            wire.Description = row.Description;

            wire.Material = row.Material;

            wire.Favorite = row.Favorite;

            wire.CrossSectionArea = row.CrossSectionArea;
            wire.OutsideDiameter = row.OutsideDiameter;
            wire.Unit = row.Unit;
            wire.Width = row.Width;
            wire.Height = row.Height;
            wire.Depth = row.Depth;
            wire.Length = row.Length;
            wire.Weight = row.Weight;

            BindingList<LibWireColorCodesGrid> colorBindingList = ColorCodeGridControl.DataSource as BindingList<LibWireColorCodesGrid>;

            // Color is written only when the color grid holds exactly one row; with zero rows, for
            // example after a failed load, the wire keeps whatever Color it already had.
            if (colorBindingList != null && colorBindingList.Count == 1)
            {
                wire.Color = colorBindingList[0].ColorCode;
            }

            // Saved (created or updated) once its fields are set.
            NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.DWire, wire);
            NetMessage rcv = PersistentNetwork.SendToMiddleware(msg);
            // The success box appears only for a proper reply; the revision history below is
            // reloaded whichever way the save went.
            if (NetObjBool.ProperMsg(rcv))
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.IDS_SUCCESS));

             //Revision Grid
            RevHistoryGridView.RefreshData();
            RevHistoryGridView.BestFitColumns();

            bool netError;
            // Reads the revision again so the history grid shows the entry this save just added.
            Revision rev = NetObjGetter.FindDocument<Revision>(_revDbName, CollectionNames.Revision, _currentWireRow.Id, out netError);
            if (netError || rev == null) return;

            MakeRevsionGridData(new List<Revision> { rev });
        }

        /// <summary>
        /// Saves only the favorite flag change, by setting it on the stored DWire and sending the
        /// whole document, so the other fields sent are the last loaded or saved values rather than
        /// unsaved grid edits. Rows missing from _wireDBMap, such as unsaved new rows, are skipped.
        /// </summary>
        private void FavoriteStatusUpdate(bool favoriteChk)
        {
            if (_currentWireRow == null) return;
            if (string.IsNullOrEmpty(_currentWireRow.Id)) return;

            if (_wireDBMap.ContainsKey(_currentWireRow.Id))
            {
                DWire wireDB = _wireDBMap[_currentWireRow.Id];

                if (wireDB != null)
                {
                    wireDB.Favorite = favoriteChk;

                    NetMessage msg = new NetMessage(AccessConfiguration.User);
                    NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.DWire, wireDB);

                    NetMessage rcv = PersistentNetwork.SendToMiddleware(msg);

                    if (!NetObjBool.ProperMsg(rcv)) return;
                }
            }
        }

        /// <summary>
        /// Builds a new menu for each right-click: "Wire" gives add and delete items, "DeleteWire"
        /// gives delete only, and any other text leaves the menu empty.
        /// </summary>
        private void ContextMenuControls(string GridType)
        {
            _cxtMenu = new ContextMenu();

            switch (GridType)
            {
                case "Wire":
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.IDS_ADDNEW), Wire_New_Click);
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.IDS_DELETE), Wire_Delete_Click);
                    break;
                case "DeleteWire":
                    _cxtMenu.MenuItems.Add(_app.Localizer.GetCaption(MenuStrings.IDS_DELETE), Wire_Delete_Click);
                    break;
            }
           
        }

        /// <summary>
        /// Unbinding and clearing the columns before reloading lets the grid create its columns
        /// again from the new list, so the lookups by column name in WireMainDataSetting find them.
        /// </summary>
        public void WireMainGridRefresh()
        {
            WireMainGridControl.DataSource = null;
            WireMainGridView.Columns.Clear();

            WireMainDataSetting();
        }

        /// <summary>
        /// AddNewRow makes the list raise AddingNew, so the new row is the blank LibWireMainGrid
        /// built in WireGridList_AddingNew.
        /// </summary>
        public void WireGridAddNewRow()
        {
            WireMainGridView.AddNewRow();
            WireMainGridView.Focus();
        }

        /// <summary>
        /// Deletion is confirmed through the memo dialog and sent as a delete of the wire document.
        /// On a proper reply the row is kept in the list with Status set to true, so it draws as
        /// deleted and becomes read-only once it is focused again.
        /// </summary>
        public void WireGridDeleteRow()
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            CADVizorLibrary.Gui.Form.RevisionManagerForm rmf = new CADVizorLibrary.Gui.Form.RevisionManagerForm(_app);
            rmf.LabelText = _app.Localizer.GetCaption(MenuStrings.IDS_DELETE);

            if (rmf.ShowDialog() == DialogResult.OK)
            {
                string message = rmf.MemoBoxMessage;

                // A row that is not in the map has no stored document to delete, so only the grid
                // refresh below runs.
                if (_wireDBMap.ContainsKey(_currentWireRow.Id))
                {
                    DWire wireDB = _wireDBMap[_currentWireRow.Id];
                    if (wireDB == null) return;

                    NetMessage msg = new NetMessage(AccessConfiguration.User);
                    
                    NetObjAdder.AddDeleteDoc(msg, _dbName, CollectionNames.DWire, _currentWireRow.Id);

                    NetMessage rcv = PersistentNetwork.SendToMiddleware(msg);

                    if (!NetObjBool.ProperMsg(rcv)) return;

                    _currentWireRow.Status = true;

                    WireMainGridView.RowCellStyle += WireMainGridView_RowCellStyle;
                }

                WireMainGridView.RefreshData();
            }
        }

        /// <summary>
        /// Acts only when the stored and edited favorite flags differ and the row is starred,
        /// meaning the user starred the wire but is now reverting; the first favorite entry with
        /// the wire's Id is then removed.
        /// </summary>
        private void FavoriteGridRowDeleteByWireId(DWire wireDB)
        {
            if (_currentWireRow == null) return;

            if (wireDB.Favorite != _currentWireRow.Favorite)
            {
                if (_currentWireRow.Favorite)
                {
                    BindingList<LibFavoriteGrid> favBindingList = _app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>;
                    if (favBindingList == null) return;

                    foreach (LibFavoriteGrid fLibU in favBindingList)
                    {
                        if (fLibU.Id.Equals(_currentWireRow.Id))
                        {
                            (_app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>).Remove(fLibU);
                            _app.Guis.FavoriteGridView.RefreshData();

                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region FocusedRowChanged Event

        /// <summary>
        /// Numbers rows from 1 in the indicator column: row handle 0 shows "1" and handle 4 shows
        /// "5"; negative handles keep their default indicator.
        /// </summary>
        private void WireMainGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (WireMainGridView.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0) return;

                int number = e.RowHandle + 1;
                e.Info.DisplayText = number.ToString();
            }
        }

        /// <summary>
        /// A blank wire has empty text fields, is not a favorite, has zero dimensions and weight,
        /// and has Status false so it can be edited.
        /// </summary>
        private void WireGridList_AddingNew(object sender, AddingNewEventArgs e)
        {
            e.NewObject = new LibWireMainGrid("", "", "", "", "",
                "", "", "", "", "", false,
                0, 0, "", 0, 0, 0, 
                0, 0, false);
        }
        #endregion

        #region FocusedRowChanged Event

        /// <summary>
        /// Pending edits are saved or reverted before _currentWireRow moves on, because
        /// WireSaveManager works on _currentWireRow, which still points at the row being left.
        /// </summary>
        private void WireMainGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            LibWireMainGrid row = view.GetFocusedRow() as LibWireMainGrid;
            if (row == null)
                return;

            if (_changeWireChk)
                WireSaveManager();
                        
            LibWireMainGrid wireGridRow = row as LibWireMainGrid;
            _currentWireRow = wireGridRow;

            // Deleted rows turn off editing for the whole view; focusing a live row turns it back
            // on.
            if (row.Status)
                WireMainGridView.OptionsBehavior.Editable = false;
            else
                WireMainGridView.OptionsBehavior.Editable = true;

            // Side grids are reloaded for every focus change, including a return to the same wire.
            WireSubDataSetting(_currentWireRow);
        }

        private void ic_ImageClick(object sender, EventArgs e)
        {
            ImageControl ic = sender as ImageControl;
            if (ic != null)
            {
                // The clicked thumbnail's image goes into the large picture box, and the thumbnail
                // is remembered as the one the delete button removes.
                WirePictureBox.Image = ic.GetImage();
                _currentImageControl = ic;
            }
        }

        private void AttFilesGridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (AttFilesGridView.IsValidRowHandle(e.RowHandle))
            {
                if (e.RowHandle < 0) return;

                int number = e.RowHandle + 1;
                e.Info.DisplayText = number.ToString();
            }
        }
        #endregion

        #region Image Controls

        /// <summary>
        /// Lets the user pick a jpg, png or bmp, resizes it through LibraryHelper.ResizeImage with
        /// an 800 by 600 target, and stores it as a new image document. The image Id is added to
        /// the wire's blob manager and both documents go in one message; the thumbnail appears only
        /// after a proper reply.
        /// </summary>
        private void NewImageButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Image files (*.jpg, *.png, *.bmp)|*.jpg;*.png;*.bmp";
            dlg.FilterIndex = 1;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                Bitmap bitMap = new Bitmap(dlg.FileName);
                // 800 by 600 is the size handed to ResizeImage; the thumbnail added below shows
                // the resized bitmap, not the original file.
                Size size = new Size(Convert.ToInt32(800), Convert.ToInt32(600));

                string guid = MongoDB.Bson.ObjectId.GenerateNewId().ToString();

                Bitmap rmip = CADVizorLibrary.Helper.LibraryHelper.ResizeImage(bitMap, size);
                
                if (rmip != null)
                {
                    byte[] imgBytes = ImageUtil.ImageToByteArray(rmip);
                    if (imgBytes != null)
                    {
                        SzImageFile img = new SzImageFile();
                        img.Content = imgBytes;

                        NetMessage msg = new NetMessage(AccessConfiguration.User);

                        bool netError;
                        SzBlobMgr ImageBlobMgr = NetObjGetter.FindDocument<SzBlobMgr>(_dbName, CollectionNames.SzBlobMgr, _currentWireRow.Id, out netError);
                        if (netError) return;
                        // The wire's blob manager (same Id as the wire) gets the new image Id; a
                        // wire that has none yet gets one with its first image.
                        if (ImageBlobMgr == null) ImageBlobMgr = new SzBlobMgr { Id = _currentWireRow.Id };

                        // The Contains check keeps an image Id from being listed twice in the blob
                        // manager.
                        if (!ImageBlobMgr.ImageFileIds.Contains(img.Id))
                            ImageBlobMgr.ImageFileIds.Add(img.Id);
                    
                        // One message saves the blob manager and the image.
                        NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.SzBlobMgr, ImageBlobMgr);
                        // Both saves go in the same message, so the blob manager and the image it
                        // lists are sent together.
                        NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.SzImageFile, img);

                        NetMessage rcv2 = PersistentNetwork.SendToMiddleware(msg);

                        if (!NetObjBool.ProperMsg(rcv2)) return;

                        ImageControl ic = new ImageControl(flowLayoutPanel);
                        ic.Size = new System.Drawing.Size(80, 65);
                        ic.ImageClick += ic_ImageClick;
                        ic.Tag = img.Id;
                        ic.SetImage(rmip);
                        
                        flowLayoutPanel.Controls.Add(ic);
                    }
                }
            }
        }

        /// <summary>
        /// Needs a clicked thumbnail; its Tag Id is removed from the wire's blob manager and the
        /// image document deleted in one message. The thumbnail and picture box are cleared only
        /// after a proper reply.
        /// </summary>
        private void DeleteImageButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            if(_currentImageControl != null)
            {
                NetMessage msg = new NetMessage(AccessConfiguration.User);

                bool netError;
                SzBlobMgr blobMgr = NetObjGetter.FindDocument<SzBlobMgr>(_dbName, CollectionNames.SzBlobMgr, _currentWireRow.Id, out netError);
                if (netError) return;

                // The blob manager of the wire is updated with the Id of the selected thumbnail
                // removed, and that image record is deleted in the same message.

                string ctag = _currentImageControl.Tag.ToString();

                if (blobMgr.ImageFileIds.Contains(ctag))
                    blobMgr.ImageFileIds.Remove(ctag);

                NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.SzBlobMgr, blobMgr);
                NetObjAdder.AddDeleteDoc(msg, _dbName, CollectionNames.SzImageFile, ctag);

                NetMessage rcv2 = PersistentNetwork.SendToMiddleware(msg);
                if (!(NetObjBool.ProperMsg(rcv2))) return;

                flowLayoutPanel.Controls.Remove(_currentImageControl);
                WirePictureBox.Image = null;
            }
        }
        #endregion

        #region AttachmentFiles Controls

        /// <summary>
        /// The attachment comes from AttachmentManagerForm; on a proper reply a matching row is
        /// added to the current attachment list, so the grid shows it without reloading.
        /// </summary>
        private void AttFileAddButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            CADVizorLibrary.Gui.Form.AttachmentManagerForm a = new CADVizorLibrary.Gui.Form.AttachmentManagerForm();

            if(a.ShowDialog() == DialogResult.OK)
            {
                SzAttachmentFile attFile = a._attInfo;
                if (attFile == null) return;
                
                NetMessage msg = new NetMessage(AccessConfiguration.User);

                bool netError;
                SzBlobMgr attFileBlobMgr = NetObjGetter.FindDocument<SzBlobMgr>(_dbName, CollectionNames.SzBlobMgr, _currentWireRow.Id, out netError);
                if (netError) return;
                // The new attachment Id is recorded in the wire's blob manager (a wire that has none
                // yet gets one), and that update travels with the create of the attachment itself.
                if (attFileBlobMgr == null) attFileBlobMgr = new SzBlobMgr { Id = _currentWireRow.Id };

                // Prevents the same attachment Id from being listed twice in the blob manager.
                if (!attFileBlobMgr.AttachmentFileIds.Contains(attFile.Id))
                    attFileBlobMgr.AttachmentFileIds.Add(attFile.Id);

                NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.SzBlobMgr, attFileBlobMgr);
                NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.SzAttachmentFile, attFile);
                
                NetMessage rcv2 = PersistentNetwork.SendToMiddleware(msg);
                if(!NetObjBool.ProperMsg(rcv2)) return;

                LibAttachmentFilesGrid aGrid = new LibAttachmentFilesGrid(attFile.Id, attFile.Path, 
                    AccessConfiguration.User, attFile.CreationDate, attFile.Tag);
                
                (AttFilesGridControl.DataSource as BindingList<LibAttachmentFilesGrid>).Add(aGrid);
                // Column widths are refitted because the new row's path or tag may be wider than
                // the existing ones.
                AttFilesGridView.BestFitColumns();
                AttFilesGridView.RefreshData();
            }
        }

        /// <summary>
        /// Removes the last clicked attachment's Id from the blob manager and deletes its document
        /// in one message; the grid row is removed only after a proper reply.
        /// </summary>
        private void AttFileDeleteButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentAttfileRow == null || _currentWireRow.Status) return;

            NetMessage msg = new NetMessage(AccessConfiguration.User);

            bool netError;
            SzBlobMgr attFileBlobMgr = NetObjGetter.FindDocument<SzBlobMgr>(_dbName, CollectionNames.SzBlobMgr, _currentWireRow.Id, out netError);
            if (netError) return;

            string strAttFile = _currentAttfileRow.Id;

            if (attFileBlobMgr.AttachmentFileIds.Contains(strAttFile))
                attFileBlobMgr.AttachmentFileIds.Remove(strAttFile);

            NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.SzBlobMgr, attFileBlobMgr);
            NetObjAdder.AddDeleteDoc(msg, _dbName, CollectionNames.SzAttachmentFile, strAttFile);

            NetMessage rcv2 = PersistentNetwork.SendToMiddleware(msg);
            if (!NetObjBool.ProperMsg(rcv2)) return;

            (AttFilesGridControl.DataSource as BindingList<LibAttachmentFilesGrid>).Remove(_currentAttfileRow);
            AttFilesGridView.RefreshData();

            // Selection moves to the first remaining row after the deleted one is removed.
            AttFilesGridView.SelectRow(0);
        }

        /// <summary>
        /// Writes the chosen attachment's stored bytes into a folder the user picks, named after
        /// the file-name part of the row's Description; a row must have been clicked first, or a
        /// message is shown.
        /// </summary>
        private void AttFileDownloaderButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            if (_currentAttfileRow == null)
            {
                XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.MSG_NOATTFILEFAIL));
                return;
            }

            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                bool netError;
                SzAttachmentFile attFile = NetObjGetter.FindDocument<SzAttachmentFile>(_dbName, CollectionNames.SzAttachmentFile, _currentAttfileRow.Id, out netError);
                if (netError) return;

                if(attFile != null)
                {
                    byte[] content = attFile.Content;

                    string filepath = folderBrowserDialog.SelectedPath;

                    MemoryStream stream = new MemoryStream(content);
                    byte[] buffer = new byte[stream.Length];
                    stream.Read(buffer, 0, (int)stream.Length);

                    // Only the last path part of the description is used, so "docs\spec.pdf"
                    // becomes "spec.pdf"; an empty result, such as a description ending in a
                    // separator, stops the download.
                    string fileName = System.IO.Path.GetFileName(_currentAttfileRow.Description);
                    if (string.IsNullOrEmpty(fileName)) return;

                    // The folder is normalised to end in exactly one separator, so C:\out and
                    // C:\out\ both give C:\out\ and the prefix check below compares like with
                    // like.
                    string baseDir = System.IO.Path.GetFullPath(filepath).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                        + System.IO.Path.DirectorySeparatorChar;
                    string targetPath = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, fileName));
                    // The resolved target must start with that folder and be longer than it, which
                    // keeps the written file directly inside the chosen folder; C:\out\spec.pdf
                    // passes.
                    if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || targetPath.Length == baseDir.Length) return;

                    // FileMode.Create replaces a file of the same name if one already exists in
                    // that folder.
                    FileStream fs = new FileStream(targetPath, FileMode.Create, FileAccess.Write);
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Close();

                }
            }

           XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.IDS_SUCCESS));

        }

        /// <summary>
        /// Cancelling every editor makes the revision history grid read-only.
        /// </summary>
        private void RevHistoryGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Cancelling every editor makes the attachment grid read-only; changes go through the add
        /// and delete buttons instead.
        /// </summary>
        private void AttFilesGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }      

        #endregion

        #region Context Menu
        
        /// <summary>
        /// A click on the Favorite cell flips the row's flag by hand: a row showing true is removed
        /// from the app's favorite grid and set false, and one showing false is added and set true.
        /// The flag is then saved through FavoriteStatusUpdate.
        /// </summary>
        private void WireMainGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            string selectedFieldName = view.FocusedColumn.FieldName;
            LibWireMainGrid row = view.GetFocusedRow() as LibWireMainGrid;
            
            if (row == null) return;

            if (!string.IsNullOrEmpty(selectedFieldName) && selectedFieldName.Equals("Favorite"))
            {
                // The value is read at click time, before any change, so it is the state being
                // toggled away from.
                bool test = Convert.ToBoolean(view.FocusedValue);

                if (test)
                {
                    BindingList<LibFavoriteGrid> favBindingList = _app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>;
                    if (favBindingList == null) return;

                    foreach (LibFavoriteGrid favModel in favBindingList)
                    {
                        if (favModel.Id.Equals(row.Id))
                        {
                            (_app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>).Remove(favModel);
                            _app.Guis.FavoriteGridView.RefreshData();
                            break;
                        }
                    }

                    // The favorite grid is updated before this save is sent, so it already shows
                    // the change even if the middleware reply is not proper.
                    row.Favorite = false;
                    FavoriteStatusUpdate(row.Favorite);
                }
                else
                {
                    LibFavoriteGrid favLibU = new LibFavoriteGrid(row.Id, "Wire", row.Material);
                    (_app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>).Add(favLibU);
                    _app.Guis.FavoriteGridView.RefreshData();

                    row.Favorite = true;
                    FavoriteStatusUpdate(row.Favorite);
                }

                view.RefreshData();
            }
        }
        
        private void WireMainGridControl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // A right-click before any row has been focused finds _currentWireRow null and
                // shows the wire menu, so a first wire can still be added.
                if (_currentWireRow != null && _currentWireRow.Status)
                {
                    // A deleted row offers only the delete item, so no new wire is added from that
                    // menu.
                    ContextMenuControls("DeleteWire");
                }
                else
                {
                    ContextMenuControls("Wire");
                }
                
                if (_cxtMenu == null) return;
                // The menu opens at the click position relative to the grid control.
                _cxtMenu.Show(WireMainGridControl, new Point(e.X, e.Y));
            }
        }

        private void Wire_New_Click(object sender, EventArgs e)
        {
            WireGridAddNewRow();
        }

        private void Wire_Delete_Click(object sender, EventArgs e)
        {
            WireGridDeleteRow();
        }
        
        /// <summary>
        /// After any cell edit, the app's favorite grid is made to match the focused row's Favorite
        /// flag, adding an entry if it is missing or removing the first matching one. The row is
        /// then marked as changed so WireSaveManager prompts on the next focus change.
        /// </summary>
        private void WireMainGridView_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            bool chk = false;
           
            BindingList<LibFavoriteGrid> favBindingList = _app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>;
            if (favBindingList == null) return;

            // The focused row is read directly, so this handler relies on FocusedRowChanged having
            // already set _currentWireRow.
            if (_currentWireRow.Favorite)
            {
                foreach (LibFavoriteGrid favGridRow in favBindingList)
                {
                    LibFavoriteGrid favModel = favGridRow;
                    if (favModel.Id.Equals(_currentWireRow.Id))
                    {
                        chk = true;
                        break;
                    }
                }

                if (!chk)
                {
                    LibFavoriteGrid favLibU = new LibFavoriteGrid(_currentWireRow.Id, "Wire", _currentWireRow.Material);
                    (_app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>).Add(favLibU);
                    _app.Guis.FavoriteGridView.RefreshData();
                }
            }
            else
            {
                foreach (LibFavoriteGrid favGridRow in favBindingList)
                {
                    LibFavoriteGrid favModel = favGridRow;
                    if (favModel.Id.Equals(_currentWireRow.Id))
                    {
                        (_app.Guis.FavoriteGridControl.DataSource as BindingList<LibFavoriteGrid>).Remove(favModel);
                        _app.Guis.FavoriteGridView.RefreshData();
                        break;
                    }
                }
            }

            // Set for every edited cell, favorite or not, so any edit is offered for saving.
            _changeWireChk = true;
        }
        #endregion

        private void AttFilesGridView_RowClick(object sender, RowClickEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            LibAttachmentFilesGrid aGrid = view.GetFocusedRow() as LibAttachmentFilesGrid;
            if (aGrid == null) return;

            _currentAttfileRow = aGrid;
        }

        /// <summary>
        /// Odd row handles 1, 3, 5 get a light gray band; in C#, -1 % 2 is -1, so negative handles
        /// such as the filter row keep their default colour.
        /// </summary>
        private void WireMainGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            if(e.RowHandle % 2 == 1)
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            }
        }

        #region ColorCode Control

        /// <summary>
        /// Shows a color dialog hosting a new ColorChoosePanel and takes its combined text. When
        /// that differs from the stored color, the color grid is replaced with a single-row list
        /// and the row is marked changed, so the color is saved only when WireSaveManager saves the
        /// wire.
        /// </summary>
        private void ColorCodeAddButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentWireRow.Status) return;

            CADVizorLibrary.Gui.Form.ColorChooseForm ccf = new CADVizorLibrary.Gui.Form.ColorChooseForm();
            var chControl = new ColorChoosePanel();
            chControl.Dock = DockStyle.Fill;
            ccf.Controls.Add(chControl);
            
            if(ccf.ShowDialog() == DialogResult.OK)
            {
                string ct = chControl.GetColorCombineText();

                if (!string.IsNullOrEmpty(ct))
                {
                    if (_wireDBMap.ContainsKey(_currentWireRow.Id))
                    {
                        DWire wireDB = _wireDBMap[_currentWireRow.Id];

                        if (ct != wireDB.Color) // 같은것 제외하고
                        {
                            LibWireColorCodesGrid cLibU = new LibWireColorCodesGrid(ct);
                            // A new list replaces the old one, so the grid never holds more than
                            // one color row; UpdateWireByWireGrid only reads Color from a grid
                            // with exactly one row.
                            ColorCodeGridControl.DataSource = new BindingList<LibWireColorCodesGrid>();

                            (ColorCodeGridControl.DataSource as BindingList<LibWireColorCodesGrid>).Add(cLibU);

                            _changeWireChk = true;
                        }
                    }
                }

                ccf.Dispose();
            }
            // The main grid is refreshed whether or not the dialog ended with OK.
            WireMainGridView.RefreshData();
        }

        /// <summary>
        /// Clears the wire's color and saves it at once, with no memo dialog; it requires a clicked
        /// color row and only works for wires that are in _wireDBMap.
        /// </summary>
        private void ColorCodeDeleteButton_Click(object sender, EventArgs e)
        {
            if (_currentWireRow == null || _currentWireRow.Status || _currentColorCodeRow == null) return;

            if (_wireDBMap.ContainsKey(_currentWireRow.Id))
            {
                DWire wireDB = _wireDBMap[_currentWireRow.Id];
                wireDB.Color = "";

                NetMessage msg = new NetMessage(AccessConfiguration.User);
                NetObjAdder.AddSaveDoc(msg, _dbName, CollectionNames.DWire, wireDB);
                
                NetMessage rcv = PersistentNetwork.SendToMiddleware(msg);

                if (NetObjBool.ProperMsg(rcv))
                {
                    // The grid is rebound to an empty list of color-list rows, so the color grid
                    // has no rows after a successful clear.
                    ColorCodeGridControl.DataSource = new BindingList<LibColorListGrid>();
                    ColorCodeGridView.RefreshData();

                    XtraMessageBox.Show(_app.Localizer.GetCaption(MenuStrings.IDS_SUCCESS));
                }
                
                //Revision Grid
                RevHistoryGridView.RefreshData();
                RevHistoryGridView.BestFitColumns();
            }
        }

        /// <summary>
        /// Remembers the clicked color row; the delete button waits for this to be set.
        /// </summary>
        private void ColorCodesGridView_RowClick(object sender, RowClickEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            LibWireColorCodesGrid ccLibU = view.GetFocusedRow() as LibWireColorCodesGrid;
            if (ccLibU == null) return;

            _currentColorCodeRow = ccLibU;
        }

        /// <summary>
        /// Cancelling every editor makes the color grid read-only; colors change only through the
        /// add and delete buttons.
        /// </summary>
        private void ColorCodesGridView_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Hands the popup editor the color name picked by double-click; while nothing has been
        /// picked, the editor keeps its current value.
        /// </summary>
        private void _repPopupContainerEdit_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            if(!string.IsNullOrEmpty(_selectColor))
                e.Value = _selectColor;
        }

        /// <summary>
        /// _selectColor must be set before ClosePopup, because closing the popup is what raises
        /// QueryResultValue, which reads it.
        /// </summary>
        private void ColorChooseGridView_DoubleClick(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null) return;

            LibColorListGrid colorLibU = view.GetFocusedRow() as LibColorListGrid;
            if (colorLibU == null) return;

            _selectColor = colorLibU.Name;

            _repPopupContainerEdit.PopupControl.OwnerEdit.ClosePopup();
        }
        
        #endregion
    }
}
