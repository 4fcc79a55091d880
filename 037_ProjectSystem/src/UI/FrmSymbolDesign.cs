/*
 * Collects the settings for a symbol design: name, category, view type, landscape and portrait
 * sizes, grid step and a list of linked library parts. Init builds a part table for the symbol
 * type, fills the combo boxes and attaches a popup grid over that table. Picking a grid row (Enter
 * or double-click) or a cb_selectedLib entry goes through SetLibraryInformation, which fills the
 * read-only detail fields and adds the part to cb_selectedLib. Edit can load an existing
 * SymbolDocument into the controls and keeps it in _orgSymDoc, which GetSheet and the main-symbol
 * check then use. On OK the name is validated and the main-symbol check runs; any failure resets
 * DialogResult to None so the dialog stays open, and callers read the results through the Get*
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using LocalizationPackage;
using NetDataPkg;
using Localization;
using CommPackage;
using CircuitDesignPackage;
using CircuitDesignPresentor;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using PanelUI.ProjectMgr;
using CircuitDesignPackage.Data;
using System.Data;

namespace ProjectSystem.UI
{
    public partial class FrmSymbolDesign : XtraForm
    {
        //SymbolManagerForm에서 넘어오는 타입
        int _type;

        //라이브러리 목록
        DataTable _dbTable;        

        //편집할 경우 원래 심볼
        SymbolDocument _orgSymDoc;

        /// <summary>
        /// symbolType is cast to PartType in Init; the comment in Init treats -1 as the editing
        /// case.
        /// </summary>
        public FrmSymbolDesign(int symbolType)
        {
            InitializeComponent();

            _type = symbolType;

            // Init fills controls created by InitializeComponent, so it has to run after it.
            Init();

            this.KeyDown += FrmSymbolDesign_KeyDown;
        }

        /// <summary>
        /// Chooses the library table from the entity type mapped from the symbol type, then fills
        /// the combo boxes, default values and the popup grid.
        /// </summary>
        void Init()
        {
            PartType partType = (PartType)_type;

            int dbType = TypeUtil.GetEntityTypeFromSymbolType(partType);
            // A mapped value of -1 leaves _dbTable null, and the library popup is disabled further
            // down.
            if (dbType != -1)
            {
                // Entity types from 2001 to 2999 share table 2000. Only rows whose second column,
                // as a string, equals the entity type's enum name are copied.
                if (dbType > 2000 && dbType < 3000)
                {
                    EntityType etype = (EntityType)dbType;

                    DataTable lib = MemCachedPartLib.LstDt(2000);

                    try
                    {
                        // Columns are added by name only, so every copied column is a string
                        // column. Any exception during the copy is ignored, and _dbTable keeps
                        // whatever rows were copied before it.
                        _dbTable = new DataTable();

                        foreach(DataColumn c in lib.Columns)
                        {
                            _dbTable.Columns.Add(c.ColumnName);
                        }

                        // The first column is the primary key, so Rows.Find in
                        // SetLibraryInformation and GetReferenceNumber looks rows up by that
                        // column.
                        _dbTable.PrimaryKey = new DataColumn[]
                        {
                            _dbTable.Columns[0]
                        };

                        foreach (DataRow r in lib.Rows)
                        {
                            if(r[1].ToString() != etype.ToString())
                            {
                                continue;
                            }

                            _dbTable.ImportRow(r);
                        }
                    }
                    catch { }
                }
                else
                    _dbTable = MemCachedPartLib.LstDt(dbType);
            }
            else
                _dbTable = null;

            //전기심볼로 설정 시 모든 카테고리를 설정할 수 있도록
            //-1 : 편집의 경우
            if (partType == (PartType.ElecInstrument) || partType == (PartType)(-1))
            {
                // Every PartType value is offered except Split and ElecSplit.
                Array partTypes = Enum.GetValues(typeof(PartType));
                foreach (Object at in partTypes)
                {
                    PartType pt = (PartType)at;

                    //짤라서 표현하는 부품은 제외
                    if (pt.Equals(PartType.Split) || pt.Equals(PartType.ElecSplit))
                        continue;

                    cb_cetegory.Items.Add(pt);
                }
            }
            else
            {
                cb_cetegory.Items.Add(partType);
            }

            cb_cetegory.SelectedItem = partType;

            cb_cetegory.DropDownStyle = ComboBoxStyle.DropDownList;

            // Items are enum values, so GetViewType casts SelectedItem straight back to
            // SymbolViewType. Landscape is selected first.
            cb_viewType.Items.Add(SymbolViewType.Landscape);
            cb_viewType.Items.Add(SymbolViewType.Portrait);
            cb_viewType.Items.Add(SymbolViewType.Both);

            cb_viewType.SelectedIndex = 0;

            cb_viewType.DropDownStyle = ComboBoxStyle.DropDownList;

            // These fields are only filled by SetLibraryInformation from the selected library row.
            te_partNumber.ReadOnly = true;
            te_seires.ReadOnly = true;
            te_customerNo.ReadOnly = true; ;

            te_manufacturer.ReadOnly = true;
            te_cavityNo.ReadOnly = true;
            te_rev.ReadOnly = true;

            lci_partNo.Text = CommonCol.PartNumber;
            lci_partName.Text = CommonCol.Series;
            lci_internalNo.Text = CommonCol.CustomerNumber;
            lci_manufacturer.Text = CommonCol.Manufacturer;
            lci_cavityNo.Text = CommonCol.CavityCount;
            lci_rev.Text = CommonCol.Rev;

            // The grid shows _dbTable with the key column hidden. Its KeyUp and MouseDown handlers
            // pass the focused row to SetLibrarySelectedRow.
            if (_dbTable != null)
            {
                PnlGridCtrlContent ctrl = new PnlGridCtrlContent();
                ctrl.GC.DataSource = _dbTable;

                ctrl.GV.Columns[0].Visible = false;

                ctrl.GV.BestFitColumns();
                ctrl.GV.KeyUp += gridView_KeyUp;
                ctrl.GV.MouseDown += gridView_MouseDown;

                PopupContainerControl popControl = new PopupContainerControl();
                popControl.Size = new Size(1000, 300);
                popControl.Controls.Add(ctrl.GC);

                pce_library.Properties.PopupControl = popControl;

                // When the table has rows, the edit shows a localized caption instead of a part
                // reference.
                if (_dbTable.Rows.Count > 0)
                {
                    MenuLocalizer menus = LocalizerUtil.GetMenuLocalizer();
                    pce_library.Text = menus.GetCaption(MenuStrings.SelectedPart);
                }
            }
            else {
                pce_library.Enabled = false;
            }

            // Default sizes are 50 by 50 and the grid step is 2. The designer limits the spin edit
            // to 1 through 100.
            teLandscape.Text = "50";
            tePortrait.Text = "50";
            seGridStep.Text = "2";

            cb_selectedLib.DropDownStyle = ComboBoxStyle.DropDownList;
            // Items added to this combo are KeyValuePair<string,string> of row key and reference
            // number, so the key is the value and the reference number is shown.
            cb_selectedLib.ValueMember = "Key";
            cb_selectedLib.DisplayMember = "Value";
        }

        /// <summary>
        /// Escape sets DialogResult to Cancel, which closes the form when it is shown modally.
        /// </summary>
        void FrmSymbolDesign_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Enter in the grid takes the focused row and closes the popup. Other keys are ignored.
        /// </summary>
        void gridView_KeyUp(object sender, KeyEventArgs e)
        {
            GridView gridView = sender as GridView;
            if (e.KeyCode != Keys.Return)
                return;

            SetLibrarySelectedRow(gridView);

            pce_library.ClosePopup();
        }

        void gridView_MouseDown(object sender, MouseEventArgs e)
        {
            GridView gridView = sender as GridView;

            // Clicks above one means a double-click. A single click only moves the focus.
            if (e.Clicks > 1)
            {
                SetLibrarySelectedRow(gridView);

                pce_library.ClosePopup();
            }
        }

        /// <summary>
        /// Enter moves focus to OK instead of pressing it, so a second Enter confirms.
        /// </summary>
        private void te_name_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            btn_ok.Focus();
        }

        private void txt_partnumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
                return;

            btn_ok.Focus();
        }

        /// <summary>
        /// The selected item is unboxed as the key/reference pair added by AddLibraryComboBoxItem,
        /// and its key reloads the detail fields.
        /// </summary>
        private void cb_selectedLib_SelectedIndexChanged(object sender, EventArgs e)
        {
            KeyValuePair<string, string> item = (KeyValuePair<string, string>)cb_selectedLib.SelectedItem;

            SetLibraryInformation(item.Key);
        }

        private void sb_deleteLib_Click(object sender, EventArgs e)
        {
            if (cb_selectedLib.SelectedIndex == -1)
                return;

            // After removal the last remaining entry becomes the selection and its details are
            // shown. With no entries left, SetLibraryInformation gets null instead of a key.
            cb_selectedLib.Items.RemoveAt(cb_selectedLib.SelectedIndex);

            int lastItemIndex = (cb_selectedLib.Items.Count - 1);

            if (lastItemIndex >= 0)
            {
                KeyValuePair<string, string> item = (KeyValuePair<string, string>)cb_selectedLib.Items[lastItemIndex];

                cb_selectedLib.SelectedItem = item;

                SetLibraryInformation(item.Key);
            }
            else
            {
                SetLibraryInformation(null);
            }
        }

        /// <summary>
        /// btn_ok has DialogResult OK, so the form closes after this handler unless a check sets
        /// DialogResult to None.
        /// </summary>
        void btn_ok_Click(object sender, EventArgs e)
        {
            MenuLocalizer menuLoc = LocalizerUtil.GetMenuLocalizer();

            string designName = te_name.Text;
            if (string.IsNullOrEmpty(designName))
            {
                string err = menuLoc.GetCaption(MenuStrings.InputName);
                string title = menuLoc.GetCaption(MenuStrings.SymbolName);

                DevExpress.XtraEditors.XtraMessageBox.Show(err, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                te_name.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            // A character class is built from every character that is not valid in a file name,
            // escaped for the regex. For example "a/b" matches on '/' and is rejected.
            var regexItem = new System.Text.RegularExpressions.Regex("[" + System.Text.RegularExpressions.Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]");
            if (regexItem.IsMatch(designName))
            {
                string err = menuLoc.GetCaption(MenuStrings.TheItemIsNotAllowed);
                string title = menuLoc.GetCaption(MenuStrings.SymbolBlockName);

                DevExpress.XtraEditors.XtraMessageBox.Show(err, title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                DialogResult = DialogResult.None;
                return;
            }

            // Only a Yes answer, or no conflict found, lets the OK result stand.
            DialogResult res = CheckSymbolManagerMainViewType();
            if (res != DialogResult.Yes)
            {
                DialogResult = DialogResult.None;
                return;
            }
        }

        /// <summary>
        /// A null view or a focused row that is not a DataRowView, for example when no row is
        /// focused, changes nothing.
        /// </summary>
        void SetLibrarySelectedRow(GridView view)
        {
            if (view == null)
                return;

            DataRowView row = view.GetFocusedRow() as DataRowView;
            if (row == null)
                return;

            // Item 0 is the primary-key column that the grid hides.
            string key = row.Row.ItemArray[0].ToString();

            SetLibraryInformation(key);
        }

        /// <summary>
        /// Looks the key up in _dbTable. If no row is found, the popup text and all detail fields
        /// are cleared. If a row is found, its reference number is added to cb_selectedLib when the
        /// key is missing, that entry is selected, and the detail fields are filled from the row.
        /// </summary>
        void SetLibraryInformation(string key)
        {
            if (_dbTable == null)
                return;

            DataRow selectedRow = _dbTable.Rows.Find(key);

            if (selectedRow == null)
            {
                pce_library.Text = "";
                te_partNumber.Text = "";
                te_seires.Text = "";
                te_customerNo.Text = "";
                te_manufacturer.Text = "";
                te_cavityNo.Text = "";
                te_rev.Text = "";
            }
            else
            {
                string refNumber = GetReferenceNumber(key);

                if (!ExistLibraryComboBoxItem(key))
                {
                    AddLibraryComboBoxItem(key, refNumber);
                }

                pce_library.Text = refNumber;

                // IndexOf compares both key and reference number. Entries added here and in Edit
                // both use GetReferenceNumber, so the pair matches.
                int idx = cb_selectedLib.Items.IndexOf(new KeyValuePair<string, string>(key, refNumber));
                cb_selectedLib.SelectedIndex = idx;

                te_partNumber.Text = MemCachedPartLib.CellValue<string>(_dbTable, selectedRow, CommonCol.PartNumber);
                te_seires.Text = MemCachedPartLib.CellValue<string>(_dbTable, selectedRow, CommonCol.Series);
                te_customerNo.Text = MemCachedPartLib.CellValue<string>(_dbTable, selectedRow, CommonCol.CustomerNumber);
                te_manufacturer.Text = MemCachedPartLib.CellValue<string>(_dbTable, selectedRow, CommonCol.Manufacturer);
                // The cavity count is read as int and shown as text.
                te_cavityNo.Text = MemCachedPartLib.CellValue<int>(_dbTable, selectedRow, CommonCol.CavityCount).ToString();
                te_rev.Text = MemCachedPartLib.CellValue<string>(_dbTable, selectedRow, CommonCol.Rev);
            }
        }

        /// <summary>
        /// Returns the part number, or the series when the part number is empty, or the customer
        /// number when both are empty. For example, an empty part number with series "X1" gives
        /// "X1". Returns an empty string when the table or row is missing.
        /// </summary>
        string GetReferenceNumber(string key)
        {
            string value = "";

            if (_dbTable == null)
                return value;

            DataRow row = _dbTable.Rows.Find(key);
            if (row == null)
                return value;

            value = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.PartNumber);
            string series = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.Series);
            string customNo = MemCachedPartLib.CellValue<string>(_dbTable, row, CommonCol.CustomerNumber);

            if (string.IsNullOrEmpty(value))
                value = series;

            if (string.IsNullOrEmpty(value))
                value = customNo;

            return value;
        }

        /// <summary>
        /// Matches on the key only, so a part already listed under another display text still
        /// counts as present.
        /// </summary>
        bool ExistLibraryComboBoxItem(string key)
        {
            ComboBox.ObjectCollection items = this.cb_selectedLib.Items;

            foreach (Object item in items)
            {
                if (((KeyValuePair<string, string>)item).Key.Equals(key))
                    return true;
            }

            return false;
        }

        void AddLibraryComboBoxItem(string key, string value)
        {
            KeyValuePair<string, string> item = new KeyValuePair<string, string>(key, value);

            this.cb_selectedLib.Items.Add(item);
        }

        /// <summary>
        /// Returns Yes when there is nothing to warn about; otherwise the user's Yes/No answer.
        /// Library IDs are collected, leaving out, when editing without a change of view type,
        /// those already linked to the original symbol. The SymbolManager documents of the
        /// remaining IDs are fetched, their main-symbol IDs for the chosen view type are gathered,
        /// and those symbol documents are loaded. Each one found is listed in the question.
        /// </summary>
        DialogResult CheckSymbolManagerMainViewType()
        {
            Dictionary<string, string> libraries = this.GetLibraryIds;
            SymbolViewType viewType = this.GetViewType;

            // Dictionaries with dummy zero values are used only as key sets to drop duplicate IDs.
            var mightMainManagerIds = new Dictionary<string, int>();
            foreach(string key in libraries.Keys)
            {
                if (_orgSymDoc != null && _orgSymDoc.ViewType.Equals(viewType))
                {
                    if(_orgSymDoc.LibraryIds.ContainsKey(key))
                    {
                        continue;
                    }
                }

                if(!mightMainManagerIds.ContainsKey(key))
                    mightMainManagerIds.Add(key, 0);
            }


            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.CircuitDesign.ToString());

            Dictionary<string, SymbolManager> findMgrs = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<SymbolManager>(dbName, CollectionNames.SymbolMgr, mightMainManagerIds.Keys);

            // With no managers found, there is no main symbol to conflict with.
            if (findMgrs == null || findMgrs.Count == 0)
                return DialogResult.Yes;

            var mightMainIds = new Dictionary<string, int>();
            foreach(KeyValuePair<string, SymbolManager> kv in findMgrs)
            {
                SymbolManager mgr = kv.Value;
                // Managers without a main symbol for this view type are skipped.
                if (mgr.IsEmptyMainSymbolId(viewType))
                    continue;

                string mainId = mgr.GetMainSymbolId(viewType);
                if (!mightMainIds.ContainsKey(mainId))
                    mightMainIds.Add(mainId, 0);
            }

            Dictionary<string, SymbolDocument> findSyms = CircuitDesignPresentor.Network.NetObjGetter.FindDocuments<SymbolDocument>(dbName, CollectionNames.SymbolData, mightMainIds.Keys);

            // Main IDs that no longer resolve to a symbol document give no warning.
            if (findSyms == null || findSyms.Count == 0)
                return DialogResult.Yes;

            string message = "";

            MenuLocalizer menus = LocalizerUtil.GetMenuLocalizer();

            foreach(KeyValuePair<string, SymbolDocument> kv in findSyms)
            {
                SymbolDocument doc = kv.Value;

                // One line per conflicting symbol: its name and the chosen view type.
                string s = string.Format("{0}: {1} / {2}: {3}\r\n", menus.GetCaption(MenuStrings.SymbolBlock), doc.Name, menus.GetCaption(MenuStrings.SheetName), viewType);


                message = message + s;
            }

            message += menus.GetCaption(MenuStrings.SymbolMainManage) +"\r\n";
            message += menus.GetCaption(MenuStrings.SymbolSelectModify);

            return XtraMessageBox.Show(message, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public string GetDesignName
        {
            get
            {
                return te_name.Text;
            }
        }

        /// <summary>
        /// Maps each library key to itself, skipping empty keys and duplicates, so callers get a
        /// set of IDs.
        /// </summary>
        public Dictionary<string, string> GetLibraryIds
        {
            get
            {
                ComboBox.ObjectCollection items = cb_selectedLib.Items;
                Dictionary<string, string> dict = new Dictionary<string, string>();

                foreach (Object item in items)
                {
                    KeyValuePair<string, string> lib = (KeyValuePair<string, string>)item;
                    if (string.IsNullOrEmpty(lib.Key))
                        continue;

                    if (dict.ContainsKey(lib.Key))
                        continue;
                    dict.Add(lib.Key, lib.Key);
                }

                return dict;
            }
        }

        public CircuitSheet GetSheet
        {
            get
            {
                // When editing, the original document's Sheet is used instead of a new one. Both
                // grid steps take the spin edit value, or 2 when its text is empty.
                CircuitSheet sheet = new CircuitSheet();
                if (_orgSymDoc != null)
                    sheet = _orgSymDoc.Sheet;

                int stepValue = 2;
                if (!string.IsNullOrEmpty(seGridStep.Text))
                    stepValue = Convert.ToInt32(seGridStep.Text);

                sheet.GridStepX = stepValue;
                sheet.GridStepY = stepValue;

                return sheet;
            }
        }

        /// <summary>
        /// Width comes from the landscape field and height from the portrait field. An empty field
        /// gives 0.
        /// </summary>
        public Size GetViewSize
        {
            get
            {
                int width = 0;
                if (!string.IsNullOrEmpty(teLandscape.Text))
                    width = Convert.ToInt32(teLandscape.Text);

                int height = 0;
                if (!string.IsNullOrEmpty(tePortrait.Text))
                    height = Convert.ToInt32(tePortrait.Text);

                return new Size(width, height);
            }
        }

        public PartType GetCategory
        {
            get
            {
                // The cast relies on the combo holding only PartType values.
                return (PartType)cb_cetegory.SelectedItem;
            }
        }

        public SymbolViewType GetViewType
        {
            get
            {
                return (SymbolViewType)cb_viewType.SelectedItem;
            }
        }      

        /// <summary>
        /// A null document changes nothing. Otherwise the document is kept in _orgSymDoc and its
        /// name, libraries, size, category, view type and grid step are loaded into the controls.
        /// </summary>
        public void Edit(SymbolDocument symdoc)
        {
            if (symdoc == null)
                return;

            _orgSymDoc = symdoc;

            string designName = _orgSymDoc.Name;
            var libraryIds = _orgSymDoc.LibraryIds.Keys;

            PartType cetegory = _orgSymDoc.Category;
            Size viewSize = _orgSymDoc.ViewSize;
            SymbolViewType viewType = _orgSymDoc.ViewType;
            double gridStep = symdoc.Sheet.GridStepX;

            if (!string.IsNullOrEmpty(designName))
                te_name.Text = designName;

            // Each linked library is listed with its reference number. That text is empty when the
            // key is not in _dbTable.
            foreach (var libraryId in libraryIds)
            {
                string libName = GetReferenceNumber(libraryId);

                if (!ExistLibraryComboBoxItem(libraryId))
                {
                    AddLibraryComboBoxItem(libraryId, libName);
                }
            }

            // Only the last listed library fills the detail fields, and it is selected only if its
            // key exists in _dbTable.
            if (libraryIds.Count() != 0)
            {
                var laseLibraryId = libraryIds.Last();

                if (!string.IsNullOrEmpty(laseLibraryId))
                    SetLibraryInformation(laseLibraryId);
            }

            teLandscape.Text = viewSize.Width.ToString();
            tePortrait.Text = viewSize.Height.ToString();

            cb_cetegory.SelectedItem = cetegory;
            cb_viewType.SelectedItem = viewType;
            // The grid step is read from GridStepX, which GetSheet sets equal to GridStepY.
            seGridStep.Text = gridStep.ToString();
        }
    }
}
