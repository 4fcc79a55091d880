/*
 * Lets the user browse library parts by type, inspect one part in a detail panel, and view its
 * revision history. Choosing a type in cb_Type sets Type, picks the detail panel, loads that
 * type's records into _datas, and binds a sorted DataTable to the left grid. Focusing a row then
 * loads the full record, its revisions into gcRevision, and its shape data if chk_shape is
 * checked. Add, update, delete, replace and paste are passed to MainFormEvent, copy stores the row
 * Id in LibraryManager.Data.CopyId, and bookmark changes are written straight to the current
 * user's bookmark record. IUserInterface must run before SearchData and PresentorUI, because both
 * act on the panel it selects.
 */
using CircuitDesignMain.Gui.Editor.Library.UC.View;
using CircuitDesignMain.Gui.Editor.Library.UI.RevisionUI;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
// using ColorPickEditPopup; (no file declares this namespace)
using CommPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Gui.Library.Event;
using Localization;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ProjectSystem;
using AccessConfigService;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using FontStyle = System.Drawing.FontStyle;
using Image = System.Drawing.Image;
using NetDataPkg;
using NetDataAccess;

namespace CircuitDesignMain.Gui.Editor.Library.UC
{
    public partial class ucNew : DevExpress.XtraEditors.XtraUserControl
    {
        #region 전역변수 및 초기화 영역

        /// <summary>
        /// Keyed by library id and replaced on every SearchData. When the query returns nothing it
        /// holds one placeholder entry, so the grid still gets a row and a column layout.
        /// </summary>
        private Dictionary<string, CircuitDesignPackage.Data.LibraryInfo> _datas;//현재 Browse의 LibraryInfomation

        /// <summary>
        /// Both revision fields are reset to null at the start of SetRevisionData. They stay null
        /// for a part whose Rev is "1", and GetRevisionDataTable then returns an empty table.
        /// </summary>
        private Revision _revision;//현재 PartNumber의 Revision Table에서 가져오는 변수
        private Dictionary<int, CircuitDesignPackage.Data.LibraryInfo> _revisionDatas;//현재 PartNumber의 Revision Table에서 가져오는 변수중 LibInfomap를 byte변형을 거쳐서 LibInfo로 반환한 변수
        /// <summary>
        /// Keyed by user Id and filled once in InitializeData; for a repeated Id the first record
        /// is kept. Revision rows use it to turn a history's user id into a display name.
        /// </summary>
        private Dictionary<string, SzUser> _users;

        /// <summary>
        /// The three shape caches are keyed by library id and filled by SetShapeData the first time
        /// that id is shown. Showing the same part again therefore skips the symbol and image
        /// queries unless an update is requested.
        /// </summary>
        private Dictionary<string, List<SzImageFile>> _memImageMap;//메모리에 생성된 Img의 Map
        private Dictionary<string, List<string>> _memImageIds;//bytes타입을 갖는 ImageID List
        private Dictionary<string, List<string>> _memSymbolIds;//SymbolID List

        /// <summary>
        /// Localized Modify and Delete captions, written into the OperationStatus column of the
        /// revision table.
        /// </summary>
        private string _uptType;
        private string _delType;
        /// <summary>
        /// PresentorUI also compares this value with the current Type to decide whether to reset
        /// which detail panel is visible.
        /// </summary>
        private string _memType;//콤보박스의 선택내역을 저장하는 변수
        /// <summary>
        /// Search option string seen at the last PresentorUI call. SetData compares it with
        /// LibraryManager.SearchOpt and re-runs PresentorUI when they differ.
        /// </summary>
        private string _memSearchOpt;
        /// <summary>
        /// Set true when SearchData had to insert a placeholder row. The next FocusedRowChanged
        /// then skips loading details and clears the flag.
        /// </summary>
        private bool _isEmpty;

        /// <summary>
        /// Stays null until IUserInterface first runs, which is why every call made through it is
        /// null-checked.
        /// </summary>
        private IUserInterface _userInterface;//해당 내역은 콤보박스 Text에 따라서 설정이된다.
        private PnlHousingDetail _housing;//하우징 상세내역
        private PnlWiringDetail _wire;//전선 상세내역
        private PnlOtherDetail _other;//기타 상세 내역
        private PnlEmpty _empty;//상세내역이 비워져있을 때

        /// <summary>
        /// Check editor with user-defined pictures, used for the bookmark column through
        /// gridView_CustomRowCellEdit; its MouseUp writes the change to the bookmark record at
        /// once.
        /// </summary>
        private RepositoryItemCheckEdit _bookMarkEdit;
        private MenuLocalizer _loc;

        private SzUser _user;
        private AboveApp _app;
        public AboveApp App
        {
            get { return _app; }
            set { _app = value; }
        }

        /// <summary>
        /// Holds the combo text copied on selection. It decides the detail panel and is passed as
        /// the category when bookmarks are added.
        /// </summary>
        private string _type;
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public DevExpress.XtraGrid.GridControl GridCtrl
        {
            get { return gridControl; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView GridView
        {
            get { return gridView; }
        }

        /// <summary>
        /// The order of calls matters here. InitializeComponent creates the controls that InitUI
        /// fills, _loc must be set before the captions are read, and InitUI creates _bookMarkEdit,
        /// which InitUIEvent then subscribes to. The search option starts as Recent, matching Tag.
        /// </summary>
        public ucNew(AboveApp app)
        {
            InitializeComponent();

            App = app;
            _loc = app.Localizer;
            _uptType = _loc.GetCaption(MenuStrings.Modify);
            _delType = _loc.GetCaption(MenuStrings.Delete);
            _memType = string.Empty;
            _memSearchOpt = CircuitDesignPackage.Data.SearchOption.Recent.ToString();
            Tag = "Recent";

            InitializeData();
            InitAuthority();
            InitUI();
            InitUIEvent();
        }

        /// <summary>
        /// Ctrl+A adds, Ctrl+D deletes, Ctrl+C copies the focused row id, and Ctrl+V pastes only
        /// when a copy id exists. Returning true consumes the key. Any other key, or Ctrl+V with
        /// nothing copied, goes to the base class so the focused control still receives it.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (keyData == (Keys.Control | Keys.A))
            {
                MainFormEvent.RowUpdate(this, true);
                return true;
            }
            if (keyData == (Keys.Control | Keys.D))
            {
                MainFormEvent.RowDelete(this);
                return true;
            }
            if (keyData == (Keys.Control | Keys.C))
            {
                CopyData();
                return true;
            }
            if (keyData == (Keys.Control | Keys.V))
            {
                var copyId = App.LibraryManager.Data.CopyId;
                if (!string.IsNullOrEmpty(copyId))
                {
                    MainFormEvent.RowPaste(this, copyId, true);
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Walks the open forms and returns the first whose Name matches, cast with 'as'. The
        /// result is null both when no form has that name and when the match is not an FrmPart.
        /// </summary>
        public CircuitDesignMain.Gui.Editor.Library.UI.FrmPart GetForm(string FormName)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == FormName)
                    return form as CircuitDesignMain.Gui.Editor.Library.UI.FrmPart;
            }
            return null;
        }

        private void InitializeData()
        {
            _users = new Dictionary<string, SzUser>();
            // When the query returns null, _users stays empty and every revision row shows an
            // empty user name.
            var users = NetObjGetter.GetSzInfosAsUserAuth<SzUser>(NetDataPkg.Tables.USER, AccessConfigService.AccessConfiguration.Domain, null);
            if (users != null)
            {
                foreach (var user in users)
                {
                    if (_users.ContainsKey(user.Id)) continue;
                    _users.Add(user.Id, user);
                }
            }

            // Only the outer dictionaries are created here; SetShapeData adds one list per library
            // id on demand.
            _memImageMap = new Dictionary<string, List<SzImageFile>>();
            _memImageIds = new Dictionary<string, List<string>>();
            _memSymbolIds = new Dictionary<string, List<string>>();
        }

        private void InitAuthority()
        {
            // _user is read later by gvRevision_MouseUp, where its Role decides whether the
            // revision menu opens.
            _user = NetObjGetter.GetSzInfoAsUserAuth<SzUser>(NetDataPkg.Tables.USER, AccessConfigService.AccessConfiguration.User, "");
            bool enable = App.AuthMgr.EnabledByAuth("Edit Data Library");
        }

        /// <summary>
        /// All four detail panels are docked Fill inside the same rightPanel, so their Visible
        /// flags alone decide which one is seen. _empty is added first and is the one PresentorUI
        /// hides.
        /// </summary>
        private void InitUI()
        {   //Detail 상세내역 
            _housing = new PnlHousingDetail(App.LibraryManager);
            _wire = new PnlWiringDetail();
            _other = new PnlOtherDetail();
            _empty = new PnlEmpty();

            rightPanel.Controls.Add(_empty);
            rightPanel.Controls.Add(_housing);
            rightPanel.Controls.Add(_wire);
            rightPanel.Controls.Add(_other);

            _housing.Dock = System.Windows.Forms.DockStyle.Fill;
            _wire.Dock = System.Windows.Forms.DockStyle.Fill;
            _other.Dock = System.Windows.Forms.DockStyle.Fill;
            _empty.Dock = System.Windows.Forms.DockStyle.Fill;

            _bookMarkEdit = new RepositoryItemCheckEdit();
            _bookMarkEdit.CheckStyle = CheckStyles.UserDefined;
            // The checked and unchecked pictures are the images keyed yellowstart_16x16.png and
            // whitestar_16x16.png in the designer's menuImgColl.
            _bookMarkEdit.PictureChecked = menuImgColl.Images[11];
            _bookMarkEdit.PictureUnchecked = menuImgColl.Images[12];

            // Each item has the same Description and Value, and cb_Type.Text becomes both Type and
            // the type string passed to DBCommand. These strings must therefore match the names
            // compared in IUserInterface, PresentorUI, GetDataTable and SearchData. ImageIndex
            // points into typeImgColl.
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Device", ImageIndex = 0, Value = "Device" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Housing", ImageIndex = 1, Value = "Housing" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Wire", ImageIndex = 2, Value = "Wire" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Cable", ImageIndex = 14, Value = "Cable" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Joint", ImageIndex = 3, Value = "Joint" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Jig", ImageIndex = 4, Value = "Jig" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Terminal", ImageIndex = 5, Value = "Terminal" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Seal", ImageIndex = 6, Value = "Seal" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Tube", ImageIndex = 7, Value = "Tube" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Tape", ImageIndex = 8, Value = "Tape" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Clip", ImageIndex = 9, Value = "Clip" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Exterior", ImageIndex = 10, Value = "Exterior" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "Element", ImageIndex = 15, Value = "Element" });
            cb_Type.Properties.Items.Add(new ImageComboBoxItem { Description = "ETC", ImageIndex = 11, Value = "ETC" });
            // Leaves no type selected at start, so a search before the user picks one shows the
            // select-type message.
            cb_Type.Text = string.Empty;

            // Registers this control as the library manager's data view.
            App.LibraryManager.Gui.Dataview = this;
        }

        /// <summary>
        /// Housing gets the housing panel, and Wire and Cable share the wiring panel. Every other
        /// value, including an empty Type, gets the general panel.
        /// </summary>
        private void IUserInterface()
        {
            if (Type == "Housing") _userInterface = _housing;
            else if (Type == "Wire" || Type == "Cable") _userInterface = _wire;
            else _userInterface = _other;
        }

        /// <summary>
        /// Hides the placeholder panel, makes the panel matching Type visible, records the current
        /// type and search option, and asks the chosen interface to rebuild its shape area for the
        /// type.
        /// </summary>
        private void PresentorUI()
        {
            _empty.Visible = false;
            if (Type == "Housing")
            {
                // The switch runs when _memType differs from Type or from the search option
                // string. For example, with _memType "Housing", Type "Housing" and SearchOpt
                // "Recent", the second test ("Housing" != "Recent") is true, so the panels are set
                // anyway.
                if (_memType != Type || _memType != App.LibraryManager.SearchOpt.ToString())
                {
                    _housing.Visible = true;
                    _wire.Visible = false;
                    _other.Visible = false;
                }
            }
            else if (Type == "Wire" || Type == "Cable")
            {
                if (_memType != Type || _memType != App.LibraryManager.SearchOpt.ToString())
                {
                    _housing.Visible = false;
                    _wire.Visible = true;
                    _other.Visible = false;
                }
            }
            else
            {
                if (_memType != Type || _memType != App.LibraryManager.SearchOpt.ToString())
                {
                    _housing.Visible = false;
                    _wire.Visible = false;
                    _other.Visible = true;
                }
            }
            _memType = Type;
            _memSearchOpt = App.LibraryManager.SearchOpt.ToString();

            if (_userInterface != null) _userInterface.InitShapeUI(Type);
        }

        /// <summary>
        /// The cb_Type and chk_shape handlers are wired in InitializeComponent; only the grid,
        /// revision grid and bookmark editor events are wired here.
        /// </summary>
        private void InitUIEvent()
        {
            gridView.MouseUp += new MouseEventHandler(gridView_MouseUp);
            gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridView_FocusedRowChanged);
            gridView.RowCellStyle += new RowCellStyleEventHandler(gridView_RowCellStyle);
            gridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(gridView_CustomRowCellEdit);
            gvRevision.MouseUp += new MouseEventHandler(gvRevision_MouseUp);
            _bookMarkEdit.MouseUp += new MouseEventHandler(bookMarkEdit_MouseUp);
        }

        #endregion

        /// <summary>
        /// 타입을 변경하고 조회하는 Function
        /// </summary>
        public void SearchData()
        {
            // Reads the combo text directly rather than Type, so the result always follows what
            // the combo currently shows.
            string type = this.cb_Type.Text;

            if (string.IsNullOrEmpty(type))
            {
                XtraMessageBox.Show(_loc.GetCaption(MenuStrings.OperationSelectTypeMessage));
            }
            else
            {
                // Closes any splash form that is still open so that ShowForm is only called when
                // none is showing.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                SplashScreenManager.ShowForm(typeof(CircuitDesignPresentor.Gui.FrmProgressPnlLoading), true, true);

                _isEmpty = false;
                // Read from the library records the part form stores (DBCommand.UpdateData: the DataViewer database).
                _datas = DBCommand.GetLibraryInfosThatWantToBringByType(type, true, true, true, true);

                // The placeholder carries the chosen type, Rev "1" and, for Housing, Seal or
                // Exterior, a None subtype. The interface is reset to a blank state, and _isEmpty
                // stops the focus change caused by binding from loading details for this row.
                if (_datas == null || _datas.Count == 0)
                {
                    _datas = new Dictionary<string, CircuitDesignPackage.Data.LibraryInfo>();

                    var libBasis = new NetDataPkg.LibBaseData.LibraryBasis { Type = type, Rev = "1" };
                    if (type == "Housing") libBasis.SubType = PlugType.None.ToString();
                    else if (type == "Seal") libBasis.SubType = SealType.None.ToString();
                    else if (type == "Exterior") libBasis.SubType = ExteriorType.None.ToString();

                    _datas.Add(libBasis.Id, new CircuitDesignPackage.Data.LibraryInfo());
                    _datas[libBasis.Id].LibBase = libBasis;

                    if (_userInterface != null) _userInterface.InitUI();
                    _isEmpty = true;
                }

                // The loading form is closed before the grid is rebound, so it is not shown while
                // the table is built.
                if (SplashScreenManager.Default != null)
                    SplashScreenManager.CloseForm();

                var dataTable = GetDataTable();

                // Clearing the data source and columns first lets the grid build its columns from
                // the new table, whose layout differs between Wire and other types.
                gridControl.DataSource = null;
                gridView.Columns.Clear();
                gridControl.DataSource = dataTable;

                SetGridControlAttribute();
            }
        }

        /// <summary>
        /// Defaults are added only for missing keys, so values already present in
        /// LibraryManager.Attr are kept. Obsolete and Rev start hidden, the bookmark column is
        /// editable with a blank caption, and the PartNo width is set to 168 on every call.
        /// GridStyleHelper then applies these attribute maps to the grid's columns.
        /// </summary>
        private void SetGridControlAttribute()
        {
            if (!App.LibraryManager.Attr.Visible.ContainsKey(CommonCol.Obsolete))
                App.LibraryManager.Attr.Visible.Add(CommonCol.Obsolete, false);

            if (!App.LibraryManager.Attr.Visible.ContainsKey(CommonCol.Rev))
                App.LibraryManager.Attr.Visible.Add(CommonCol.Rev, false);

            if (!App.LibraryManager.Attr.Editable.ContainsKey(CommonCol.Bookmark))
                App.LibraryManager.Attr.Editable.Add(CommonCol.Bookmark, true);

            if (!App.LibraryManager.Attr.Caption.ContainsKey(CommonCol.Bookmark))
                App.LibraryManager.Attr.Caption.Add(CommonCol.Bookmark, " ");

            if (!App.LibraryManager.Attr.Width.ContainsKey(CommonCol.Bookmark))
                App.LibraryManager.Attr.Width.Add(CommonCol.Bookmark, 50);

            if (!App.LibraryManager.Attr.Width.ContainsKey(CommonCol.Material))
                App.LibraryManager.Attr.Width.Add(CommonCol.Material, 70);

            if (!App.LibraryManager.Attr.Width.ContainsKey(CommonCol.CSA))
                App.LibraryManager.Attr.Width.Add(CommonCol.CSA, 50);

            if (!App.LibraryManager.Attr.Width.ContainsKey(CommonCol.Color))
                App.LibraryManager.Attr.Width.Add(CommonCol.Color, 50);

            App.LibraryManager.Attr.Width[CommonCol.PartNo] = 168;
            GridStyleHelper.ColumnAttribute(gridControl, gridView, App.LibraryManager.Attr.Visible, null,
                                            App.LibraryManager.Attr.Caption, App.LibraryManager.Attr.Editable, App.LibraryManager.Attr.Width);
        }

        /// <summary>
        /// Returns null for a missing or empty _datas. Otherwise it builds one row per LibraryInfo,
        /// with the bookmark flag taken from the current user's bookmark record. Only the exact
        /// text "Wire" gets the Material, CSA and Color columns; Cable and every other type get
        /// SerialNo and PartNo.
        /// </summary>
        private DataTable GetDataTable()
        {
            if (_datas == null) return null;
            if (_datas.Count == 0) return null;

            var book = DBCommand.FindBookmark(AccessConfigService.AccessConfiguration.User);
            var dt = new DataTable();
            dt.Columns.Add("Id", typeof(string));
            dt.Columns.Add(CommonCol.Bookmark, typeof(bool));
            dt.Columns.Add(CommonCol.Obsolete, typeof(bool));
            if (cb_Type.Text == "Wire")//전선
            {
                dt.Columns.Add(CommonCol.PartNo, typeof(string));
                dt.Columns.Add(CommonCol.Material, typeof(string));
                dt.Columns.Add(CommonCol.CSA, typeof(string));
                dt.Columns.Add(CommonCol.Color, typeof(string));
            }
            else
            {
                dt.Columns.Add(CommonCol.SerialNo, typeof(string));
                dt.Columns.Add(CommonCol.PartNo, typeof(string));
            }

            dt.Columns.Add(CommonCol.Rev, typeof(string));

            foreach (var libData in _datas.Values)
            {
                var row = dt.NewRow();
                row[CommonCol.Bookmark] = false;
                if (book != null)
                {

                    if (book.BookmarkDatas.ContainsKey(libData.LibBase.Id))
                        row[CommonCol.Bookmark] = true;
                }

                row["Id"] = libData.LibBase.Id;
                row[CommonCol.Obsolete] = libData.LibBase.Obsolete;
                if (cb_Type.Text == "Wire")//전선
                {
                    row[CommonCol.PartNo] = libData.LibBase.PARTNo;
                    row[CommonCol.Material] = libData.EtcData.Material;
                    row[CommonCol.CSA] = libData.PhysicalData.CSA;
                    row[CommonCol.Color] = libData.EtcData.Color;
                }
                else
                {
                    row[CommonCol.SerialNo] = libData.LibBase.SerialNo;
                    row[CommonCol.PartNo] = libData.LibBase.PARTNo;
                }

                row[CommonCol.Rev] = libData.LibBase.Rev;
                dt.Rows.Add(row);
            }

            // With Id as the primary key, the table rejects a second row carrying the same Id.
            var constraintColumns = new DataColumn[1] { dt.Columns["Id"] };
            dt.PrimaryKey = constraintColumns;

            // With two or more rows, bookmarked rows come first and then PartNo ascending. For
            // example, rows (false,"B"), (true,"C") and (false,"A") come out as C, A, B. A single
            // row is returned as built.
            if (dt.Rows.Count > 1)
            {
                var orderByDescBookmark = dt.AsEnumerable().OrderByDescending(data => data.Field<bool>(CommonCol.Bookmark));
                var orderByThenByCode = orderByDescBookmark.ThenBy(data => data.Field<string>(CommonCol.PartNo));

                var orderD = orderByThenByCode.CopyToDataTable();
                return orderD;
            }
            return dt;
        }

        /// <summary>
        /// The columns are always created, so the revision grid still gets an empty table with
        /// headers when there is no revision data. Rev is typed Int32 so that it sorts by number.
        /// </summary>
        private DataTable GetRevisionDataTable()
        {
            var dt = new DataTable();
            dt.Columns.Add(Col.OperationStatus);
            dt.Columns.Add(CommonCol.Id);
            dt.Columns.Add(Col.EditUser);
            dt.Columns.Add(Col.EditTime);
            dt.Columns.Add(CommonCol.Rev);
            dt.Columns[CommonCol.Rev].DataType = System.Type.GetType("System.Int32");

            if (_revisionDatas == null) return dt;
            if (_revisionDatas.Count == 0) return dt;
            // Only the revision that comes last when the dictionary is enumerated can be labelled
            // with the delete caption, and only when the revision record is marked Deleted.
            var lastReivision = _revisionDatas.Last();
            var lastRevisionKey = lastReivision.Key;

            foreach (var revisionInfo in _revisionDatas)
            {
                int revisionNumber = revisionInfo.Key;
                var history = _revision.Histories.Find(h => h.RevisionNumber == revisionNumber);

                // A revision with no matching history entry gets an empty user, empty name and
                // empty time.
                var user = history?.User ?? string.Empty;
                var userName = _users.ContainsKey(user) ? _users[user].Name : string.Empty;
                var time = history != null ? history.Time : string.Empty;
                var operationStatus = _uptType;

                if (lastRevisionKey == revisionNumber)
                {
                    if (_revision.Deleted)
                        operationStatus = _delType;
                }

                // Values fill the columns in the order they were declared: status, then the user
                // id under Id, the user name under EditUser, the time, and the revision number.
                dt.Rows.Add(operationStatus, user, userName, time, revisionNumber);
            }
            return dt;
        }

        /// <summary>
        /// Stores the focused row's Id for a later paste; with no focused row or no Id nothing
        /// changes.
        /// </summary>
        private void CopyData()
        {
            var librow = gridView.GetDataRow(gridView.FocusedRowHandle);
            if (librow == null) return;
            var libid = librow["Id"];
            if (libid == null) return;

            _app.LibraryManager.Data.CopyId = libid.ToString();
        }

        /// <summary>
        /// Reloads the user's bookmark record, sets its Id to the current user when empty, and
        /// applies the add or remove in memory. Over 100 entries, it shows the limit message with
        /// the count from before the change, unchecks the given rows, and saves nothing. For
        /// example, 99 stored plus 3 added gives 102, so the message shows 99 and the three rows
        /// are cleared. Otherwise the record is saved.
        /// </summary>
        private void RealTimeUpdateBookmark(List<string> libraryIds, int[] rowIndexs, Execution execution)
        {
            var book = DBCommand.FindBookmark(AccessConfigService.AccessConfiguration.User);
            if (book == null) return;

            if (string.IsNullOrEmpty(book.Id)) book.Id = AccessConfigService.AccessConfiguration.User;

            int cnt = book.BookmarkDatas.Count;
            if (execution == Execution.Add) book.AddBookmarks(libraryIds, Type);
            if (execution == Execution.Remove) book.DeleteBookmarks(libraryIds);

            if (book.BookmarkDatas.Count > 100)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    $"{_loc.GetCaption(MenuStrings.BookmarkMaxValueMessage)} [{_loc.GetCaption(MenuStrings.Count)}: {cnt}]");

                foreach (int rowIndex in rowIndexs)
                    gridView.SetRowCellValue(rowIndex, CommonCol.Bookmark, false);
            }
            else
            {
                DBCommand.UpdateBookmark(book);
            }
        }

        /// <summary>
        /// Widths are set only on columns that exist, and Rev keeps its default width.
        /// </summary>
        private void SetRevisionColumnWidth()
        {
            if (gvRevision.Columns.ColumnByFieldName(Col.OperationStatus) != null)
                gvRevision.Columns[Col.OperationStatus].Width = 50;

            if (gvRevision.Columns.ColumnByFieldName(CommonCol.Id) != null)
                gvRevision.Columns[CommonCol.Id].Width = 200;

            if (gvRevision.Columns.ColumnByFieldName(Col.EditUser) != null)
                gvRevision.Columns[Col.EditUser].Width = 80;

            if (gvRevision.Columns.ColumnByFieldName(Col.EditTime) != null)
                gvRevision.Columns[Col.EditTime].Width = 130;
        }

        /// <summary>
        /// The revision menu has a single Revision Info item. The grid menu returns null when no
        /// row is focused, so the caller shows nothing. Every item needs the Edit Data Library
        /// permission. Replace and Copy also need exactly one selected row, Replace is off for
        /// obsolete rows, and Paste needs a copy id.
        /// </summary>
        private DevExpress.Utils.Menu.DXPopupMenu CreateCxtMenu(bool isRevision = false)
        {
            var menu = new DevExpress.Utils.Menu.DXPopupMenu();
            var enable = App.AuthMgr.EnabledByAuth("Edit Data Library");

            if (isRevision)
            {
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.RevisionInfo), new EventHandler(RevisionItem_Click), menuImgColl.Images[10]) { Enabled = enable });

                return menu;
            }
            else
            {
                string copyId = App.LibraryManager.Data.CopyId;

                var drv = gridView.GetRow(gridView.FocusedRowHandle) as DataRowView;
                if (drv == null) return null;

                var isobsoleteObj = drv[CommonCol.Obsolete];
                bool isobstete = false;
                if (isobsoleteObj != null)
                    bool.TryParse(isobsoleteObj.ToString(), out isobstete);

                int selectedRowLength = gridView.GetSelectedRows().Count();
                bool enableForSingle = enable && (selectedRowLength == 1);

                // The bookmark captions are joined in Korean or English word order. Any other
                // language code leaves both captions empty.
                string cultureName = LocalizerUtil.GetLangCode();
                string getSelectionAddSeq = string.Empty;
                string getSelectionRemoveSeq = string.Empty;

                if (cultureName.Equals("ko-KR"))
                {
                    getSelectionAddSeq = _loc.GetCaption(MenuStrings.Selection) + " " + _loc.GetCaption(MenuStrings.Addition);
                    getSelectionRemoveSeq = _loc.GetCaption(MenuStrings.Selection) + " " + _loc.GetCaption(MenuStrings.Delete);
                }
                else if (cultureName.Equals("en"))
                {
                    getSelectionAddSeq = _loc.GetCaption(MenuStrings.Addition) + " " + _loc.GetCaption(MenuStrings.Selection);
                    getSelectionRemoveSeq = _loc.GetCaption(MenuStrings.Delete) + " " + _loc.GetCaption(MenuStrings.Selection);
                }

                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.Add), new EventHandler(AddItem_Click), menuImgColl.Images[0]) { Enabled = enable });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.Update), new EventHandler(UpdateItem_Click), menuImgColl.Images[14]) { Enabled = enable });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.Remove), new EventHandler(DeleteItem_Click), menuImgColl.Images[1]) { Enabled = enable });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.Replacement), new EventHandler(ReplacementItem_Click), menuImgColl.Images[10])
                {
                    Enabled = enableForSingle && !isobstete,
                    BeginGroup = true
                });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.Copy), new EventHandler(CopyItem_Click), menuImgColl.Images[8])
                {
                    Enabled = enableForSingle,
                    BeginGroup = true
                });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(_loc.GetCaption(MenuStrings.Paste), new EventHandler(PasteItem_Click), menuImgColl.Images[9])
                {
                    Enabled = enable && !string.IsNullOrEmpty(copyId)
                });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(getSelectionAddSeq, new EventHandler(AddBookmark_Click), menuImgColl.Images[11])
                {
                    Enabled = enable,
                    BeginGroup = true
                });
                menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(getSelectionRemoveSeq, new EventHandler(RemoveBookmark_Click), menuImgColl.Images[12])
                {
                    Enabled = enable
                });

                return menu;
            }
        }

        #region EventHandler
        /// <summary>
        /// Parses the focused revision row's Rev, using 0 when parsing fails, and opens a modal
        /// dialog for that revision's LibraryInfo. It does nothing when the number is not in
        /// _revisionDatas.
        /// </summary>
        private void RevisionItem_Click(object sender, EventArgs e)
        {
            var obj = gvRevision.GetRowCellValue(gvRevision.FocusedRowHandle, CommonCol.Rev);
            if (obj == null) return;

            int revisionNumber = 0;
            int.TryParse(obj.ToString(), out revisionNumber);

            if (_revisionDatas == null) return;
            if (!_revisionDatas.ContainsKey(revisionNumber)) return;

            var revInfo = _revisionDatas[revisionNumber];
            var ui_rev = new ui_revisionInfo(revInfo, App.LibraryManager);
            ui_rev.SetRevisionInfo();
            ui_rev.ShowDialog();
        }

        private void AddItem_Click(object sender, EventArgs e)
        {
            MainFormEvent.RowUpdate(this, true);
        }

        /// <summary>
        /// Passes the focused row's own Id with false, while paste passes the copied Id with true.
        /// </summary>
        private void UpdateItem_Click(object sender, EventArgs e)
        {
            var obj = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (obj == null) return;

            var id = obj.ToString();
            MainFormEvent.RowPaste(this, id, false);
        }

        private void DeleteItem_Click(object sender, EventArgs e)
        {
            MainFormEvent.RowDelete(this);
        }

        private void ReplacementItem_Click(object sender, EventArgs e)
        {
            MainFormEvent.DataReplacement(this);
        }

        private void CopyItem_Click(object sender, EventArgs e)
        {
            CopyData();
        }

        /// <summary>
        /// No empty check is needed here because the Paste menu item is disabled when CopyId is
        /// empty.
        /// </summary>
        private void PasteItem_Click(object sender, EventArgs e)
        {
            var id = _app.LibraryManager.Data.CopyId;
            MainFormEvent.RowPaste(this, id, true);
        }

        /// <summary>
        /// Selected rows are skipped when their bookmark cell does not parse as a bool or they have
        /// no Id. The parsed value itself is not used, so rows that are already bookmarked are sent
        /// again. Every selected handle is passed on, and all of them are unchecked if the limit is
        /// exceeded.
        /// </summary>
        private void AddBookmark_Click(object sender, EventArgs e)
        {
            var libraryIds = new List<string>();
            var rowIndexs = gridView.GetSelectedRows();

            foreach (int rowIndex in rowIndexs)
            {
                var dataRow = gridView.GetDataRow(rowIndex);
                if (dataRow == null) continue;
                var bookMarkObj = dataRow[CommonCol.Bookmark];
                if (bookMarkObj == null) continue;

                bool isBoomkarkRow = false;
                var isConversion = bool.TryParse(bookMarkObj.ToString(), out isBoomkarkRow);
                if (!isConversion) continue;

                var libraryIdObj = dataRow["Id"];
                if (libraryIdObj == null) continue;
                var libraryId = libraryIdObj.ToString();
                if (string.IsNullOrEmpty(libraryId)) continue;

                libraryIds.Add(libraryId);
                // The cell is set inside BeginEdit/EndEdit so that the DataRow commits the change
                // as one edit.
                dataRow.BeginEdit();
                gridView.SetRowCellValue(rowIndex, CommonCol.Bookmark, true);
                dataRow.EndEdit();
            }

            RealTimeUpdateBookmark(libraryIds, rowIndexs, Execution.Add);
        }

        /// <summary>
        /// Works like AddBookmark_Click but clears the checkbox and removes the ids from the
        /// bookmark record.
        /// </summary>
        private void RemoveBookmark_Click(object sender, EventArgs e)
        {
            var libraryIds = new List<string>();
            var rowIndexs = gridView.GetSelectedRows();

            foreach (int rowIndex in rowIndexs)
            {
                var dataRow = gridView.GetDataRow(rowIndex);
                if (dataRow == null) continue;
                var bookMarkObj = dataRow[CommonCol.Bookmark];
                if (bookMarkObj == null) continue;

                bool isBoomkarkRow = false;
                var isConversion = bool.TryParse(bookMarkObj.ToString(), out isBoomkarkRow);
                if (!isConversion) continue;

                var libraryIdObj = dataRow["Id"];
                if (libraryIdObj == null) continue;
                var libraryId = libraryIdObj.ToString();
                if (string.IsNullOrEmpty(libraryId)) continue;

                libraryIds.Add(libraryId);
                dataRow.BeginEdit();
                gridView.SetRowCellValue(rowIndex, CommonCol.Bookmark, false);
                dataRow.EndEdit();
            }

            RealTimeUpdateBookmark(libraryIds, rowIndexs, Execution.Remove);
        }

        #region Conbobox
        /// <summary>
        /// The second combo button serves as a busy flag: it is disabled while the search runs.
        /// Application.DoEvents then processes queued input before the button is re-enabled, so a
        /// selection or click queued during the search finds it disabled and is ignored. Type is
        /// set first because IUserInterface and PresentorUI read it.
        /// </summary>
        private void cb_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(cb_Type.Text)) return;

            var btn = cb_Type.Properties.Buttons[1];
            if (btn == null) return;
            if (!btn.Enabled) return;

            Type = cb_Type.Text;
            btn.Enabled = false;
            IUserInterface();
            SearchData();
            PresentorUI();
            Application.DoEvents();
            btn.Enabled = true;
        }

        /// <summary>
        /// Repeats the search for the button whose Tag is "Search". Type is not reassigned here, so
        /// the panel follows the last selected type while SearchData reads the current combo text.
        /// The button's own Enabled state guards against re-entry in the same way as the selection
        /// handler.
        /// </summary>
        private void cb_Type_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var obj = e.Button.Tag;
            if (obj == null) return;
            var cmd = obj.ToString();

            if (cmd == "Search")
            {
                if (!e.Button.Enabled) return;

                e.Button.Enabled = false;
                IUserInterface();
                SearchData();
                PresentorUI();

                Application.DoEvents();
                e.Button.Enabled = true;
            }
        }
        #endregion  //Combpbox Event

        /// <summary>
        /// 버전보기 그리드 컨트롤에서 오른쪽 마우스 클릭이벤트가 발생했을 때
        /// 데이터 업데이트 메뉴 확인
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvRevision_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a user whose Role is exactly "Admin" gets the revision menu. The screen
            // position is converted to the grid's client coordinates so the menu opens at the
            // cursor.
            if (e.Button == MouseButtons.Right)
            {
                if (_user.Role != "Admin") return;

                var pt = Control.MousePosition;
                var popPt = ((Control)gvRevision.GridControl).PointToClient(pt);

                var popup = CreateCxtMenu(true);
                if (popup == null) return;

                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(popup, null, null, this.gcRevision, popPt);
            }
        }

        /// <summary>
        /// Checked already holds the state after the click, so checked means add and unchecked
        /// means remove. The focused row handle is passed so the row can be unchecked if the limit
        /// is exceeded.
        /// </summary>
        private void bookMarkEdit_MouseUp(object sender, MouseEventArgs e)
        {
            if (!(sender is CheckEdit)) return;
            var editor = sender as CheckEdit;

            var libraryIdObj = gridView.GetRowCellValue(gridView.FocusedRowHandle, "Id");
            if (libraryIdObj == null) return;

            var isChecked = editor.Checked;
            var execution = Execution.Add;
            if (!isChecked) execution = Execution.Remove;
            var libraryIds = new List<string>();
            libraryIds.Add(libraryIdObj.ToString());

            RealTimeUpdateBookmark(libraryIds, new int[] { gridView.FocusedRowHandle }, execution);
        }

        /// <summary>
        /// Opens the grid menu at the cursor; nothing appears when CreateCxtMenu returns null
        /// because no row is focused.
        /// </summary>
        private void gridView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var pt = Control.MousePosition;
                var popPt = ((Control)gridView.GridControl).PointToClient(pt);

                var popup = CreateCxtMenu();
                if (popup == null) return;

                DevExpress.Utils.Menu.MenuManagerHelper.ShowMenu(popup, null, null, this.gridControl, popPt);
            }
        }
        #endregion

        #region [Main Form Event]
        /// <summary>
        /// GridControl의 Row가 Change될때 오른쪽 Edit구간의 화면을 바꿔주는 이벤트 핸들러
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // The flag is used only once. After a search that produced the placeholder row, the
            // first focus change loads nothing. The flag is then cleared, so the next change loads
            // the record, its revisions, and its shape data when chk_shape is checked.
            if (!_isEmpty)
            {
                SetData(e.FocusedRowHandle);
                SetRevisionData(e.FocusedRowHandle);
                if (chk_shape.Checked) SetShapeData(e.FocusedRowHandle);
            }
            _isEmpty = false;
        }

        /// <summary>
        /// Paints obsolete rows gray. Rows whose Obsolete value is null, missing or not a bool keep
        /// the default look.
        /// </summary>
        private void gridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var drv = gridView.GetRow(e.RowHandle) as DataRowView;
            if (drv == null) return;

            if (drv[CommonCol.Obsolete] == null) return;
            if (!drv.Row.Table.Columns.Contains(CommonCol.Obsolete)) return;

            var isobsoleteObj = drv[CommonCol.Obsolete].ToString();

            bool isobsolete = false;
            if (bool.TryParse(isobsoleteObj, out isobsolete))
                if (isobsolete) e.Appearance.BackColor = Color.Gray;
        }

        /// <summary>
        /// Gives every bookmark cell the star-picture check editor in place of the default
        /// checkbox.
        /// </summary>
        private void gridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column.FieldName == CommonCol.Bookmark)
            {
                e.RepositoryItem = _bookMarkEdit;
            }
        }
        #endregion

        #region [Shape UI Event]
        /// <summary>
        /// Checking loads the focused row's shape data, and unchecking clears it, because
        /// SetShapeData tests chk_shape first.
        /// </summary>
        private void chk_shape_CheckedChanged(object sender, EventArgs e)
        {
            SetShapeData(gridView.FocusedRowHandle);
        }
        #endregion
        #region Set Method

        /// <summary>
        /// Re-runs PresentorUI when the search option changed since the last call. It then fetches
        /// the full record for the row's Id from the DataViewer store and hands it to the detail
        /// panel, returning quietly when the row has no Id or the record is missing.
        /// </summary>
        public void SetData(int rowHandle)
        {
            if (_memSearchOpt != App.LibraryManager.SearchOpt.ToString())
            {
                PresentorUI();
            }

            var libraryId = gridView.GetRowCellValue(rowHandle, "Id");
            if (libraryId == null) return;

            var libraryIdText = libraryId.ToString();
            CircuitDesignPackage.Data.LibraryInfo libInfo = null;
            var bringLibraryInfos = DBCommand.GetLibraryInfosByIds(new List<string> { libraryIdText }, Apps.DataViewer);

            if (bringLibraryInfos == null) return;
            if (!bringLibraryInfos.ContainsKey(libraryIdText)) return;

            libInfo = bringLibraryInfos[libraryIdText];

            if (_userInterface != null) _userInterface.SetDataToUI(libInfo);
        }

        /// <summary>
        /// The fields are cleared before anything else so a previous part's revisions cannot
        /// appear. A Rev of exactly "1" skips the query, so the grid gets an empty table.
        /// </summary>
        public void SetRevisionData(int rowHandle)
        {
            var libraryId = gridView.GetRowCellValue(rowHandle, "Id");
            if (libraryId == null) return;

            var revisionObj = gridView.GetRowCellValue(rowHandle, CommonCol.Rev);
            if (revisionObj == null) return;

            _revision = null;
            _revisionDatas = null;

            var revNumber = revisionObj.ToString();
            if (revNumber != "1")
            {
                string libraryIdText = libraryId.ToString();
                var revs = DBCommand.GetRevisionDatasByIds(new List<string> { libraryIdText });
                // Converts the stored revisions into a LibraryInfo per revision number for each
                // library id; this map becomes _revisionDatas, which the revision dialog reads.
                var libInfo = DBFindHelper.GetLibraryInfoFromRevisionDB(revs, false);

                // The first returned revision record provides the histories and the Deleted flag
                // used by GetRevisionDataTable.
                if (revs.Count != 0) _revision = revs.First();
                if (libInfo.ContainsKey(libraryIdText)) _revisionDatas = libInfo[libraryIdText];
            }

            var revTable = GetRevisionDataTable();
            gcRevision.DataSource = null;
            gcRevision.DataSource = revTable;

            SetRevisionColumnWidth();
        }

        /// <summary>
        /// With chk_shape unchecked, this clears the shape area and returns. Otherwise symbol ids
        /// and image ids are loaded the first time a library id is seen and reused afterwards. With
        /// update true, the image ids are read again and replace the cached list, so a changed
        /// image set shows up.
        /// </summary>
        public void SetShapeData(int rowHandle, bool update = false)
        {
            if (!chk_shape.Checked)
            {
                if (_userInterface != null) _userInterface.ClearShapeData();
                return;
            }

            var libraryId = gridView.GetRowCellValue(rowHandle, "Id");
            if (libraryId == null) return;

            string libraryIdText = libraryId.ToString();
            if (!_memSymbolIds.ContainsKey(libraryIdText))
            {
                var symbolIdToViewTypes = DBCommand.GetSymbolIdToViewTypes(libraryIdText);
                _memSymbolIds.Add(libraryIdText, new List<string>());
                _memSymbolIds[libraryIdText].AddRange(symbolIdToViewTypes.Keys.ToList());
            }

            if (!_memImageMap.ContainsKey(libraryIdText))
            {
                var imageIds = DBCommand.GetImageIds(libraryIdText);
                _memImageMap.Add(libraryIdText, new List<SzImageFile>());
                _memImageIds.Add(libraryIdText, new List<string>());
                _memImageIds[libraryIdText].AddRange(imageIds);
            }

            if (update)
            {
                var imageIds = DBCommand.GetImageIds(libraryIdText);
                if (!_memImageMap.ContainsKey(libraryIdText))
                {
                    _memImageMap.Add(libraryIdText, new List<SzImageFile>());
                    _memImageIds.Add(libraryIdText, new List<string>());
                }

                _memImageIds[libraryIdText].Clear();
                _memImageIds[libraryIdText].AddRange(imageIds);
            }

            // Passes the cached lists themselves, keyed by the same library id, together with the
            // current Type.
            if (_userInterface != null) _userInterface.SetShapeDataToUI(Type, libraryIdText, _memSymbolIds[libraryIdText], _memImageIds[libraryIdText], _memImageMap[libraryIdText]);
        }
        #endregion
    }
}
