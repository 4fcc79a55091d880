/*
 * Lets the user pick a part category from an image combo box, then opens or reuses a tab in
 * DataViewTab that holds a ucDataGrid for that category. A search, started by Enter or by the
 * search button, loads records with DBCommand.GetBaseDatas, adds a placeholder record when none
 * come back, and passes them to the grid's FormSetting. _baseDataGrid follows the grid on the
 * selected tab and is shared with the part or wire input panel through that panel's _udg field.
 * When the user leaves a tab, that tab's grid is checked for unsaved edits, which can be saved or
 * reverted.
 */
using CircuitDesignMain.Gui.Editor.Library.UC;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Gui.Editor;
using Gui.Library.Event;
using ZenbeNex;
// using Lemonade.Utility.MapObject; (no file declares this namespace)
using LocalizationPackage;
using NetDataPkg.LibBaseData;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Gui.Library.UC
{
    [Localizable(true)]
    public partial class ucDataView : UserControl
    {
        #region Values
        /// <summary>
        /// Grid on the currently selected tab, set by SetData and by the tab-change handler. It is
        /// null until the first search opens a tab, and InitData, RefreshData and SetDataInputPanel
        /// all act on it.
        /// </summary>
        private ucDataGrid _baseDataGrid;
        #endregion

        #region Properties
        /// <summary>
        /// Editor given to the constructor; its App is passed to every ucDataGrid this control
        /// creates.
        /// </summary>
        public PackageEditor _pa { get; set; }
        /// <summary>
        /// Reset to false by the constructor and by InitData.
        /// </summary>
        public bool IsAdd { get; set; }
        /// <summary>
        /// Only ever set to true in this class, by the tab-change handler when a previously
        /// selected page exists.
        /// </summary>
        public bool IsPageChg { get; set; }

        /// <summary>
        /// Input panel for every category except "Wire", created in InitSetting and docked to fill
        /// PartTab.
        /// </summary>
        public ucPartObj _partUI { get; set; }
        /// <summary>
        /// Input panel for the "Wire" category, created in InitSetting and docked to fill WireTab.
        /// </summary>
        public ucWireObj _wireUI { get; set; }
        #endregion

        /// <summary>
        /// Order matters: InitializeComponent must create the designer controls before InitSetting
        /// fills the combo box and adds panels to the tab pages. SetEvent runs last, so no search
        /// can start while setup is still running.
        /// </summary>
        public ucDataView(PackageEditor pa)
        {
            InitializeComponent();
            _pa = pa;

            IsAdd = false;

            InitSetting();
            SetEvent();
        }

        #region Initialize
        /// <summary>
        /// The category list depends on the access domain. "DRARIREL1" gets Connector Cover, Bracket,
        /// Retainer, Bulb and Label but no Device or Jig. Every other domain gets Device and Jig.
        /// ImageIndex points into imgColl, the combo box's SmallImages.
        /// </summary>
        private void InitSetting()
        {
            // Exact, case-sensitive string comparison; any other domain value, including an empty
            // one, takes the else branch.
            if (AccessConfigService.AccessConfiguration.Domain == "DRARIREL1")
            {
                // Items are added in display order, so the order of these Add calls is the order
                // the user sees in the drop-down list.
                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Housing",
                    ImageIndex = 1,
                    Value = "Housing"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Connector Cover",
                    ImageIndex = 16,
                    Value = "Connector Cover"
                });

                // No ImageIndex is set here, so this item keeps the ImageComboBoxItem default
                // instead of an image from imgColl.
                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Bracket",
                    Value = "Bracket"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Joint",
                    ImageIndex = 6,
                    Value = "Joint"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Retainer",
                    ImageIndex = 13,
                    Value = "Retainer"
                });

                // Value and Description are the same text, and SetData and SetDataInputPanel read
                // imageComboBoxEdit1.Text, so "Wire" must stay spelled exactly as
                // SetDataInputPanel compares it.
                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Wire",
                    ImageIndex = 10,
                    Value = "Wire"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Terminal",
                    ImageIndex = 18,
                    Value = "Terminal"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Wire Seal",
                    ImageIndex = 17,
                    Value = "Wire Seal"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Tube",
                    ImageIndex = 19,
                    Value = "Tube"
                });
                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Tape",
                    ImageIndex = 7,
                    Value = "Tape"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Clip",
                    ImageIndex = 4,
                    Value = "Clip"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Exterior",
                    ImageIndex = 8,
                    Value = "Exterior"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Bulb",
                    ImageIndex = 14,
                    Value = "Bulb"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Label",
                    ImageIndex = 15,
                    Value = "Label"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "ETC",
                    ImageIndex = 9,
                    Value = "ETC"
                });
            }
            else
            {
                // Same item pattern as the branch above; items that appear in both lists use the
                // same ImageIndex in each.
                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Device",
                    ImageIndex = 0,
                    Value = "Device"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Housing",
                    ImageIndex = 1,
                    Value = "Housing"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Joint",
                    ImageIndex = 6,
                    Value = "Joint"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Jig",
                    ImageIndex = 5,
                    Value = "Jig"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Wire",
                    ImageIndex = 10,
                    Value = "Wire"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Terminal",
                    ImageIndex = 18,
                    Value = "Terminal"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Wire Seal",
                    ImageIndex = 17,
                    Value = "Wire Seal"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Tube",
                    ImageIndex = 19,
                    Value = "Tube"
                });
                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Tape",
                    ImageIndex = 7,
                    Value = "Tape"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Clip",
                    ImageIndex = 4,
                    Value = "Clip"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "Exterior",
                    ImageIndex = 8,
                    Value = "Exterior"
                });

                imageComboBoxEdit1.Properties.Items.Add(new ImageComboBoxItem()
                {
                    Description = "ETC",
                    ImageIndex = 9,
                    Value = "ETC"
                });
            }
            
            // Starting with empty text means both search handlers return early until the user
            // picks or types a category.
            imageComboBoxEdit1.Text = "";

            // Mouse clicks on the property tree go to a shared static handler. Editing in the same
            // tree is limited separately by detailTree_ShowingEditor, wired in the designer.
            detailTree.MouseClick += new System.Windows.Forms.MouseEventHandler(CircuitDesignMain.Gui.Library.Event.PropertyTreeEvent.treeList_MouseClick);


            // The KeyDown handler gets this control back as TabPage_Symbol.Controls[0], so it must
            // stay the first control added to that page.
            CadControl info = new CadControl();
            TabPage_Symbol.Controls.Add(info);
            info.Dock = DockStyle.Fill;

            // The panel is built once and reused. SetDataInputPanel only swaps its _udg grid
            // reference and never creates a new panel.
            _partUI = new ucPartObj();
            PartTab.Controls.Add(_partUI);
            _partUI.Dock = DockStyle.Fill;

            _wireUI = new ucWireObj();
            WireTab.Controls.Add(_wireUI);
            _wireUI.Dock = DockStyle.Fill;

            // Start with the part panel showing; SetDataInputPanel later shows exactly one of the
            // two pages to match the category.
            PartTab.PageVisible = true;
            WireTab.PageVisible = false;
        }
        #endregion

        #region EventHandler
        /// <summary>
        /// Called once, from the constructor. Calling it again would attach each handler a second
        /// time, and a single key press or click would then run SetData twice.
        /// </summary>
        private void SetEvent()
        {
            imageComboBoxEdit1.KeyDown += imageComboBoxEdit1_KeyDown;
            sb_Search.Click += sb_Search_Click;
        }
        #endregion

        /// <summary>
        /// Loads records for the category in imageComboBoxEdit1.Text and shows them in that
        /// category's tab. It first looks for an existing tab whose caption matches the text, then
        /// creates one if needed, points the input panel at the grid and fills the grid. Example:
        /// searching "Joint" twice adds one tab on the first call and selects the same tab again on
        /// the second.
        /// </summary>
        private void SetData()
        {
            // nTabNum counts the pages checked before a match; it is used only when bTabExsit is
            // true.
            int nTabNum = default(int);
            bool bTabExsit = default(bool);
            foreach (XtraTabPage xtab in DataViewTab.TabPages)
            {
                // Exact caption match; new tabs take their caption from the combo text at
                // creation, so the same text finds the same tab.
                if (xtab.Text == imageComboBoxEdit1.Text)
                {
                    bTabExsit = true;
                    break;
                }
                nTabNum++;
            }

            // Results are loaded on every search, even when the tab already exists, so a repeated
            // search reloads the grid.
            var r = DBCommand.GetBaseDatas(imageComboBoxEdit1.Text);
            // A null result and an empty list are handled the same way: the grid gets one
            // placeholder record of this type with Rev "1". Example: "Housing" with no stored rows
            // gives one record with Type "Housing", Rev "1" and SubType "Plug", while "Wire" gives
            // the same record without a SubType.
            if (r == null)
            {
                r = new System.Collections.Generic.List<LibraryBasis>();
                var libBasis = new LibraryBasis()
                {
                    Type = imageComboBoxEdit1.Text,
                    Rev = "1"
                };
                if (imageComboBoxEdit1.Text == "Housing")
                    libBasis.SubType = "Plug";
                r.Add(libBasis);
            }
            else if (r.Count == 0)
            {
                var libBasis = new LibraryBasis()
                {
                    Type = imageComboBoxEdit1.Text,
                    Rev = "1"
                };
                if (imageComboBoxEdit1.Text == "Housing")
                    libBasis.SubType = "Plug";
                r.Add(libBasis);
            }

            // New category: build a page whose only control is a fresh grid. The tab-change
            // handler and the reuse branch both expect the grid at Controls[0].
            if (bTabExsit == false)
            {
                var tabPage = new XtraTabPage();
                tabPage.Text = imageComboBoxEdit1.Text;
                // The grid gets this view as its owner, which the tab-change handler later reaches
                // through dg._baseDataView.
                _baseDataGrid = new ucDataGrid(_pa.App, this, imageComboBoxEdit1.Text);
                _baseDataGrid.Dock = DockStyle.Fill;
                tabPage.Controls.Add(_baseDataGrid);
                DataViewTab.TabPages.Add(tabPage);

                // Selecting the new page raises SelectedPageChanged, so the handler's
                // unsaved-change check on the previous tab runs before the code below.
                DataViewTab.SelectedTabPage = tabPage;
            }
            else
            {
                // Reuse branch: the grid is read back from the first control of the matched page.
                _baseDataGrid = DataViewTab.TabPages[nTabNum].Controls[0] as ucDataGrid;
                _baseDataGrid.Dock = DockStyle.Fill;
                DataViewTab.SelectedTabPage = DataViewTab.TabPages[nTabNum];
            }

            // The panel must be pointed at the current grid before FormSetting loads the records.
            // SetDataInputPanel ends by calling SetData(-1) on this same grid.
            SetDataInputPanel(imageComboBoxEdit1.Text);
            _baseDataGrid.FormSetting(r);
        }

        #region Events
        /// <summary>
        /// Runs whenever the selected tab changes, including when SetData selects a newly added
        /// page. It checks the grid on the page being left for edits, offers to save them, and
        /// otherwise rolls them back; then it makes the new page's grid current.
        /// </summary>
        private void DataViewTab_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // With no previous page there is nothing to check, and only the grid switch at the end
            // runs.
            if (e.PrevPage != null)
            {
                IsPageChg = true;

                // Relies on each page in DataViewTab holding its ucDataGrid as Controls[0]; the
                // check below then reads OrgLibrary and NewLibrary from it.
                ucDataGrid dg = e.PrevPage.Controls[0] as ucDataGrid;
                if (dg.OrgLibrary != null && dg.NewLibrary != null)
                {
                    bool bChg = false;
                    // Four sections are compared one by one; a difference in any one marks the tab
                    // as changed. Each section's own Equal method decides what counts as a
                    // difference.
                    if (!dg.OrgLibrary.LibBase.Equal(dg.NewLibrary.LibBase))
                        bChg = true;

                    if (!dg.OrgLibrary.ElectricalData.Equal(dg.NewLibrary.ElectricalData))
                        bChg = true;

                    if (!dg.OrgLibrary.PhysicalData.Equal(dg.NewLibrary.PhysicalData))
                        bChg = true;

                    if (!dg.OrgLibrary.EtcData.Equal(dg.NewLibrary.EtcData))
                        bChg = true;

                    if (bChg == true)
                    {
                        // The prompt text comes from the localizer, so it follows the current UI
                        // language.
                        string str = Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Window_Library_Sure_To_Save);
                        DialogResult dr = DevExpress.XtraEditors.XtraMessageBox.Show(str, string.Empty,
                            System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                        if (dr == DialogResult.Yes)
                        {
                            // When the save reports failure, returning here skips the
                            // _baseDataGrid reassignment and the panel update at the end of this
                            // handler.
                            bool bResult = MainFormEvent.SavePrevData(this, dg);
                            if (!bResult)
                                return;
                        }
                        else
                        {
                            if (dg.OrgLibrary != null)
                            {
                                // InitData and RefreshData act on _baseDataGrid, not on a grid
                                // passed in, so the owning view's field is pointed at dg first.
                                // InitData then sets NewLibrary back to OrgLibrary, and
                                // RefreshData writes the original values into row dg.RowHandle.
                                dg._baseDataView._baseDataGrid = dg;
                                dg._baseDataView.InitData(dg.OrgLibrary);
                                dg._baseDataView.RefreshData(dg.RowHandle, dg.OrgLibrary);
                            }
                        }
                    }
                }
            }

            // Only now does the grid of the newly selected page become current, and the input
            // panel is switched to match that page's caption.
            _baseDataGrid = DataViewTab.SelectedTabPage.Controls[0] as ucDataGrid;
            SetDataInputPanel(e.Page.Text);
        }

        /// <summary>
        /// Flips which input page is visible, so exactly one of PartTab and WireTab shows after
        /// each click.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (PartTab.PageVisible == true)
            {
                PartTab.PageVisible = false;
                WireTab.PageVisible = true;
            }
            else
            {
                PartTab.PageVisible = true;
                WireTab.PageVisible = false;
            }
        }

        /// <summary>
        /// Exact text "Wire" selects the wire panel; every other category, ETC included, uses the
        /// part panel. The chosen panel gets the current grid through _udg before its setup calls
        /// run, and the wire panel also runs SetUI. Finally the grid is told to SetData(-1).
        /// </summary>
        private void SetDataInputPanel(string partType)
        {
            if (partType != "Wire")
            {
                PartTab.PageVisible = true;
                WireTab.PageVisible = false;

                _partUI._udg = _baseDataGrid;
                _partUI.SetSubType();
                _partUI.SetReadOnly();
            }
            else
            {
                PartTab.PageVisible = false;
                WireTab.PageVisible = true;

                _wireUI._udg = _baseDataGrid;
                _wireUI.SetSubType();
                _wireUI.SetUI();
                _wireUI.SetReadOnly();
            }

            _baseDataGrid.SetData(-1);
        }

        /// <summary>
        /// Only Enter starts a search, and empty text returns before the drawing is cleared.
        /// </summary>
        private void imageComboBoxEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (string.IsNullOrEmpty(imageComboBoxEdit1.Text))
                    return;

                // Clears the figures on the Symbol tab and redraws it, so no drawing from the
                // previous part is left while the new category loads.
                var cadControl = TabPage_Symbol.Controls[0] as CadControl;
                cadControl.FigureContainer.Clear();
                cadControl.RenderAll(true);

                SetData();
            }
        }

        /// <summary>
        /// Same empty-text check as the Enter path, but this path leaves the Symbol drawing as it
        /// is.
        /// </summary>
        private void sb_Search_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(imageComboBoxEdit1.Text))
                return;

            SetData();
        }
        #endregion

        /// <summary>
        /// Both fields are set to the same li object, so comparing OrgLibrary with NewLibrary right
        /// afterwards compares the object with itself.
        /// </summary>
        public void InitData(LibraryInfo li)
        {
            _baseDataGrid.OrgLibrary = li;
            _baseDataGrid.NewLibrary = li;

            IsAdd = false;
        }

        /// <summary>
        /// Walks the columns of the grid's first view and writes the matching LibraryInfo field
        /// into row rowHandle for each column whose FieldName it recognizes. Columns the grid lacks
        /// are skipped, so one method serves both part and wire grids. Example: a grid with an AWG
        /// column gets li.PhysicalData.AWG, and a grid without one leaves AWG untouched.
        /// </summary>
        public void RefreshData(int rowHandle, LibraryInfo li)
        {
            foreach (GridColumn gc in ((ColumnView)_baseDataGrid.gc_Data.Views[0]).Columns)
            {
                if (gc.FieldName == CommonCol.SerialName)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.SerialName, li.LibBase.SerialName);

                if (gc.FieldName == CommonCol.SerialNo)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.SerialNo, li.LibBase.SerialNo);

                if (gc.FieldName == CommonCol.PartName)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.PartName, li.LibBase.PARTName);

                if (gc.FieldName == CommonCol.PartNo)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.PartNo, li.LibBase.PARTNo);

                if (gc.FieldName == CommonCol.Manufacturer)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Manufacturer, li.LibBase.Manufacturer);

                if (gc.FieldName == CommonCol.Cost)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Cost, li.LibBase.Cost);

                // Cavity is read from EtcData.CavityNum, not from LibBase like the name and number
                // columns.
                if (gc.FieldName == CommonCol.Cavity)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Cavity, li.EtcData.CavityNum);

                if (gc.FieldName == CommonCol.Rev)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Rev, li.LibBase.Rev);

                if (gc.FieldName == CommonCol.Material)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Material, li.EtcData.Material);

                // CSA, AWG, SQ, OutsideDiameter and Diameter all come from PhysicalData.
                if (gc.FieldName == CommonCol.CSA)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.CSA, li.PhysicalData.CSA);

                if (gc.FieldName == CommonCol.AWG)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.AWG, li.PhysicalData.AWG);

                if (gc.FieldName == CommonCol.SQ)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.SQ, li.PhysicalData.SQ);

                if (gc.FieldName == CommonCol.OutsideDiameter)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.OutsideDiameter, li.PhysicalData.OutsideDiameter);

                if (gc.FieldName == CommonCol.Manufacturer)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Manufacturer, li.LibBase.Manufacturer);

                if (gc.FieldName == CommonCol.Diameter)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Diameter, li.PhysicalData.Diameter);

                if (gc.FieldName == CommonCol.Color)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.Color, li.EtcData.Color);

                if (gc.FieldName == CommonCol.SubType)
                    _baseDataGrid.gv_Data.SetRowCellValue(rowHandle, CommonCol.SubType, li.LibBase.SubType);
            }
        }

        /// <summary>
        /// Empties the text boxes of the panel chosen by the same "Wire" test as SetDataInputPanel.
        /// It leaves the grid and the OrgLibrary and NewLibrary objects unchanged.
        /// </summary>
        public void InitDataView(string partType)
        {
            if (partType != "Wire")
            {
                _partUI.te_SerialName.Text = string.Empty;
                _partUI.te_SerialNo.Text = string.Empty;
                _partUI.te_PartName.Text = string.Empty;
                _partUI.te_PartNo.Text = string.Empty;
                _partUI.te_Manufacturer.Text = string.Empty;
                _partUI.te_Description.Text = string.Empty;
                _partUI.te_Cost.Text = string.Empty;
                _partUI.te_Cavity.Text = string.Empty;
            }
            else
            {
                _wireUI.te_Material.Text = string.Empty;
                _wireUI.te_CSA_special.Text = string.Empty;
                _wireUI.te_AWG.Text = string.Empty;
                _wireUI.te_OutSideDia.Text = string.Empty;
                _wireUI.te_Manufacturer.Text = string.Empty;
                _wireUI.be_Color.Text = string.Empty;
                _wireUI.te_Cost.Text = string.Empty;
                _wireUI.te_Description.Text = string.Empty;
                _wireUI.te_InSideDia.Text = string.Empty;
            }
        }

        #region Ultility
        /// <summary>
        /// Stops editing on tree rows whose "Properties" cell text equals any of the listed
        /// captions, which keeps those fields read-only. The captions are looked up from the
        /// localizer at the time of the check, so the match follows the current UI language.
        /// </summary>
        private void detailTree_ShowingEditor(object sender, CancelEventArgs e)
        {
            string s = detailTree.FocusedNode.GetValue("Properties").ToString();
            // Nine captions are locked. A row whose text differs from all of them, for example
            // because the language changed after the tree was filled, stays editable.
            if (s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Label_Serial_Name)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Label_Serial_Number)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Label_Rev)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Column_PartType)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Column_PART_NAME)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Column_PART_NO)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Column_Category)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Column_Cost)
                || s == Localization.LocalizerUtil.GetMenuLocalizer().GetCaption(MenuStrings.Label_Unit))
            {
                e.Cancel = true;
            }
        }
        #endregion
    }
}
