/*
 * Drives the connector library panel: choosing a row in the connector list loads that connector
 * and its cavity into the CAD preview, the main info, the cavity grid and the sub-item panel. It
 * also sets up the cavity, terminal and seal grids, and writes pair changes back as connector and
 * revision documents. Switching rows goes through SetConnectorMainData, which first offers to save
 * pending edits and then resets the shared dirty flags and the _dis change list. Lookup maps such
 * as _blankingMap, _subItemMap and _cavityMap are filled from the database only when empty, and
 * are then reused.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZenbeNex;
using ZenbeNex.Helper;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using CADVizorLibrary.Helper;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPackage.Interface; (no file declares this namespace)
// using CircuitDesignPresentor.Interface; (no file declares this namespace)
// using CircuitDesignPackage.UndoRedo; (no file declares this namespace)
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using NewLibrary.Helper;
using Revision = NetDataPkg.NewLibData.Revision;
using RevisionManager = NewLibrary.Helper.RevisionManager;
using ProjectSystem;
using Localization;
using LocalizationPackage;
using DevExpress.Utils;

namespace NewLibrary.Panel
{
    public partial class ConnectorPanel : UserControl
    {
        private void Init_CavityGrid()
        {
            // Binds the cavity rows first; the column lookups below by field name (Number,
            // WP_Type, Direction, Blank, BlankId) depend on those columns being present.
            UpdateCavity();
            // Once the user resizes any column, the handler turns auto width off so the grid stops
            // redistributing the widths the user set.
            this.gv_cavityList.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gv_cavityList_ColumnWidthChanged);


            // BlankId is kept as hidden row data so a blank can be resolved back to its ETC
            // document; users see only its part number in the Blank column.
            gv_cavityList.Columns["BlankId"].Visible = false;
            gv_cavityList.Columns["Number"].OptionsColumn.AllowEdit = false;
            gv_cavityList.Columns["Blank"].OptionsColumn.AllowEdit = true;

            gv_cavityList.Columns["Number"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_cavityList.Columns["WP_Type"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_cavityList.Columns["Direction"].AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;


            gv_cavityList.Columns["Number"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_cavityList.Columns["WP_Type"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gv_cavityList.Columns["Direction"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            gv_cavityList.Columns["Blank"].AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

            gv_cavityList.Columns["Number"].Caption = _loc.GetCaption(MenuStrings.label_Cavity);
            gv_cavityList.Columns["WP_Type"].Caption = _loc.GetCaption(MenuStrings.label_WP_Type);
            gv_cavityList.Columns["Direction"].Caption = _loc.GetCaption(MenuStrings.label_Direction);
            gv_cavityList.Columns["Blank"].Caption = _loc.GetCaption(MenuStrings.label_Blank);



            // The W/T/P list starts with an empty entry, so a cavity can have no waterproof type.
            // Disabling the text editor limits input to the listed values.
            var wpTypeComboBox = SetComboBox("", "W", "T", "P");
            wpTypeComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // Removing the handler before adding it keeps at most one subscription on this editor.
            wpTypeComboBox.SelectedValueChanged -= Combo_SelectedValueChanged;
            wpTypeComboBox.SelectedValueChanged += Combo_SelectedValueChanged;
            gv_cavityList.Columns["WP_Type"].ColumnEdit = wpTypeComboBox;

            var directionComboBox = SetComboBox("U", "L", "R", "D");
            directionComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            directionComboBox.SelectedValueChanged -= Combo_SelectedValueChanged;
            directionComboBox.SelectedValueChanged += Combo_SelectedValueChanged;
            gv_cavityList.Columns["Direction"].ColumnEdit = directionComboBox;



            //blanking database를 받아 사용하기
            blankPopup = new DevExpress.XtraEditors.PopupContainerControl();
            // The blank picker is an ExpandPanel over the same _blankingMap used to resolve part
            // numbers. A double-click on its grid is handled by Gv_BlankList_DoubleClick.
            blankPnl = new NewLibrary.Panel.SubPanel.ExpandPanel("Blank", _dbName, _app, null, null, _blankingMap);
            blankPnl.gv_expand.DoubleClick += Gv_BlankList_DoubleClick;

            blankPopup.AutoSize = true;
            blankPopup.Controls.Add(blankPnl);

            //gc_cavityList의 Blank의 Column에 사용할 repository
            DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit re = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            // The editor opens the blank picker as a dropdown. It is registered in the grid's
            // RepositoryItems before being assigned to the Blank column.
            re.PopupControl = blankPopup;
            re.AllowFocused = true;
            gc_cavityList.RepositoryItems.Add(re);

            //gc_cavityList의 Blank의 Column에 repository 적용
            gv_cavityList.Columns["Blank"].ColumnEdit = re;


            //multiselect
            gv_cavityList.OptionsSelection.MultiSelect = true;
            // Selection uses a 30 px checkbox column, so several cavities can be checked at once.
            gv_cavityList.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gv_cavityList.OptionsSelection.CheckBoxSelectorColumnWidth = 30;





            barManager1.AllowCustomization = false;
            // The cavity edit popup shares _blankingMap and uses barManager1 as its manager; its
            // OnModifyCavity event is routed to ModifyCavity.
            popupControl = new SubPanel.ConnectorCavityEditPopup(_blankingMap, _app)
            {
                Manager = barManager1
            };
            popupControl.OnModifyCavity -= ModifyCavity;
            popupControl.OnModifyCavity += ModifyCavity;
        }

        private void gv_cavityList_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            // Runs on every width change, but only the first one changes anything, because auto
            // width stays off afterwards.
            this.gv_cavityList.OptionsView.ColumnAutoWidth = false;
        }

        /// <summary>
        /// Rebuilds the cavity grid from _currentCavity.CavityDetails. When CavityDetails is null,
        /// the grid is bound to an empty list.
        /// </summary>
        private void UpdateCavity()
        {
            // Loads the blanking map only while it is empty, so later calls reuse it.
            if (this._blankingMap.Count == 0)
            {
                this._blankingMap = NetObjGetter.FindDocuments<ETC>(this._dbName, CollectionNames.ETC);
            }


            var dataGridList = new BindingList<CavityDataGrid>();
            var cavityDetails = _currentCavity.CavityDetails;
            if (cavityDetails != null)
            {
                foreach (var cavityDetail in cavityDetails)
                {
                    string blankingPart = "";
                    // A blank part number is shown only when BlankId is set and found in the map.
                    // For example, a detail whose BlankId is missing from _blankingMap shows an
                    // empty Blank cell but keeps its BlankId.
                    if (!string.IsNullOrEmpty(cavityDetail.BlankId) && _blankingMap.ContainsKey(cavityDetail.BlankId))
                    {
                        blankingPart = _blankingMap[cavityDetail.BlankId].PartNumber;
                    }
                    var dataGrid = new CavityDataGrid(
                                     cavityDetail.Number,
                                     cavityDetail.WaterproofType,
                                     cavityDetail.TerminalDirection,
                                     blankingPart,
                                     cavityDetail.BlankId
                                     );
                    dataGridList.Add(dataGrid);
                }
            }

            // The grid is cleared before the freshly built list is bound.
            this.gc_cavityList.DataSource = null;
            this.gc_cavityList.DataSource = dataGridList;
        }


        private void Init_TerminalSealGrid()
        {
            //DragOver:drop 최초 1회, 그 후 마우스가 움직일 때마다 호출
            //DragDrop:마우스실행 arg를 통해 현재 커서의 상태(Target), drop시 가지고 있던 값(Source) 파악 가능
            var gv_terminalBehavior = behaviorManager1.GetBehavior<DragDropBehavior>(gv_terminalList);


            gv_terminalBehavior.DragDrop -= TerminalBehavior_DragDrop;
            gv_terminalBehavior.DragOver -= Behavior_DragOver;
            gv_terminalBehavior.DragDrop += TerminalBehavior_DragDrop;
            gv_terminalBehavior.DragOver += Behavior_DragOver;

            var gv_sealBehavior = behaviorManager1.GetBehavior<DragDropBehavior>(gv_sealList);

            gv_sealBehavior.DragDrop -= SealBehavior_DragDrop;
            gv_sealBehavior.DragOver -= Behavior_DragOver;
            gv_sealBehavior.DragDrop += SealBehavior_DragDrop;
            gv_sealBehavior.DragOver += Behavior_DragOver;


            gv_terminalList.RowCellStyle -= Gv_terminalList_RowCellStyle;
            // Terminal and seal lists share one row indicator handler but use separate cell style
            // handlers.
            gv_terminalList.CustomDrawRowIndicator -= Gv_terminalsealList_CustomDrawRowIndicator;
            gv_terminalList.RowCellStyle += Gv_terminalList_RowCellStyle;
            gv_terminalList.CustomDrawRowIndicator += Gv_terminalsealList_CustomDrawRowIndicator;

            gv_sealList.RowCellStyle -= Gv_sealList_RowCellStyle;
            gv_sealList.CustomDrawRowIndicator -= Gv_terminalsealList_CustomDrawRowIndicator;
            gv_sealList.RowCellStyle += Gv_sealList_RowCellStyle;
            gv_sealList.CustomDrawRowIndicator += Gv_terminalsealList_CustomDrawRowIndicator;

            // Auto width is turned off before BestFitColumns so the fitted, content-based widths
            // are kept.
            gv_sealList.OptionsView.ColumnAutoWidth = false;
            gv_terminalList.OptionsView.ColumnAutoWidth = false;

            gv_sealList.BestFitColumns();
            gv_terminalList.BestFitColumns();

        }


        /// <summary>
        /// Resets the three CAD views, then fills only the front view from the connector's main
        /// front symbol. The side and top views stay cleared.
        /// </summary>
        private void UpdateCadView()
        {
            #region Param
            symbolViewPane.SelectedPage = frontPage;

            this.CC_FrontView.FigureContainer.Clear();
            this.CC_FrontView.View.RenderAll(true);

            this.CC_SideView.FigureContainer.Clear();
            this.CC_SideView.View.RenderAll(true);

            this.CC_TopView.FigureContainer.Clear();
            this.CC_TopView.View.RenderAll(true);


            // _currentSymbol is replaced on every call, so it holds only the symbol loaded for the
            // current connector.
            _currentSymbol = new Dictionary<string, BasicFigureContainer>();
            #endregion

            //Data가 없을때
            if (!_symbolMap.ContainsKey(_currentConnector.Id))
            {
                // Without a symbol entry, the front tab keeps a blank caption and the side and top
                // tabs are hidden until a connector with symbol data is loaded.
                frontPage.Caption = "       ";
                sidePage.PageVisible = false;
                topPage.PageVisible = false;
                return;
            }
            else
            {
                frontPage.Caption = "Front";
                sidePage.PageVisible = true;
                topPage.PageVisible = true;
            }


            //FC읽기 -> 현재 CC에 맞는 format으로 바꾸기 -> 그리기


            var termSymbolId = this._symbolMap[_currentConnector.Id].GetMainSymbolId(SymbolViewType.Front);
            // Returns null when no figure container exists for the id; the front view then stays
            // empty.
            var todoRemoveter = NetObjGetter.GetSymbolFcBySymbolId(termSymbolId);

            if (todoRemoveter != null)
            {
                _currentSymbol.Add("Front", todoRemoveter);
                var todolastter = new BasicFigureContainer(this.CC_FrontView);
                // The new container gets its own list holding DefaultFigures, so adding to or
                // removing from that list does not change the stored container's list. The figure
                // objects and the Layers object themselves are shared.
                todolastter.SaveFigures = new List<IFigure>(todoRemoveter.DefaultFigures);
                todolastter.Layers = todoRemoveter.Layers;

                this.CC_FrontView.FigureContainer = todolastter;
                // Layers are set up before zooming to the document area and rendering.
                FigureLoaderHelper.InitLayers(CC_FrontView, todolastter);
                this.CC_FrontView.ZoomDocumentArea();
                this.CC_FrontView.View.RenderAll(true);
            }
        }


        private void UpdateSubItem()
        {
            // The sub-item map is loaded once, with ETC documents whose Type is COVER, RETAINER or
            // the SubItem part type name.
            if (_subItemMap.Count == 0)
            {
                var q = Query.Or(Query.EQ(nameof(Connector.Type), "COVER"),
                            Query.EQ(nameof(Connector.Type), "RETAINER"),
                            Query.EQ(nameof(Connector.Type), PartType.SubItem.ToString())
                            );
                _subItemMap = NetObjGetter.FindDocuments<ETC>(_dbName, CollectionNames.ETC, q);
            }

            // The first time, the panel is also tagged, and switched to viewer mode for non-master
            // users. Later calls only refresh its data.
            if (subitemPnl._CurrentConnector == null)
            {
                subitemPnl.SetSubItemData("Subitem", _currentConnector, _subItemMap, _app);
                subitemPnl.Tag = "Subitem";
                if (!_isMaster)
                    subitemPnl.ViewerMode();
            }
            else
            {
                subitemPnl.SetSubItemData("Subitem", _currentConnector, _subItemMap, _app);
            }
        }

        /// <summary>
        /// Builds a combo editor from two to four values. Four items are added only when v3 and v4
        /// are both set; three when only v3 is set. If v3 is null, only v1 and v2 are added, even
        /// when v4 is given.
        /// </summary>
        private RepositoryItemComboBox SetComboBox(string v1, string v2, string v3 = null, string v4 = null)
        {
            var nameComboBox = new RepositoryItemComboBox();
            if (v3 != null && v4 == null)
            {
                nameComboBox.Items.AddRange(new object[] { v1, v2, v3 });
            }
            else if (v3 != null && v4 != null)
            {
                nameComboBox.Items.AddRange(new object[] { v1, v2, v3, v4 });
            }
            else
            {
                nameComboBox.Items.AddRange(new object[] { v1, v2 });
            }
            return nameComboBox;
        }

        /// <summary>
        /// Shared by the focus, data source and filter change handlers. It loads the focused
        /// connector only when the list is a non-empty BindingList and the focused handle is a data
        /// row, meaning zero or more.
        /// </summary>
        private void ConnectorListChanged()
        {
            var sourceList = gv_connectorlist.DataSource as System.ComponentModel.BindingList<LibConnectorDataGrid>;
            var rowHandle = this.gv_connectorlist.FocusedRowHandle;
            if (sourceList != null && sourceList.Count > 0 && rowHandle >= 0)
            {
                SetConnectorMainData();
            }
        }
        /// <summary>
        /// Switches the panel to the focused connector. It does nothing while either current
        /// connector or cavity is null, so no row change is loaded in that state.
        /// </summary>
        private void SetConnectorMainData()
        {
            if (_currentConnector == null || _currentCavity == null) return;
            //Dirty 판단
            if (subitemPnl != null && subitemPnl._saveChk)
                _saveChk = true;
            if (this._saveChk)
            {
                if (XtraMessageBox.Show("Save Your Edits?", "Confirm Operation", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    XtraMessageBox.AllowHtmlText = true;
                    // When a pair change would drop an existing partner, a second confirmation is
                    // required. Declining returns before the flags are reset, so the edits stay
                    // pending and the panel stays on the current connector.
                    if (_pairConnector.IsPairChanged && _pairConnector.PrevPairConnId != "")
                        if (XtraMessageBox.Show("<size=10><b><color=Red>UnPair Your Connector?</color></b></size>",
                            "<size=10>Paired Connector Exist!</size>", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) != DialogResult.Yes) return;
                    ConnectorModifyCheck();
                    // The revision is recorded with the collected _dis details before Save runs.
                    RevisionManager.TotalRevisionSave<Connector>(_currentConnector, _dis, _dbName, CollectionNames.Connector);
                    Save();
                }
            }
            // Flags and change lists are reset whether the user saved or declined, so declined
            // edits are discarded.
            _saveChk = false;
            subitemPnl._saveChk = false;
            _lrs = new List<LibraryRevision>();
            _dis = new List<DetailInfo>();


            var row = gv_connectorlist.GetFocusedRow() as LibConnectorDataGrid;
            if (row == null) return;
            if (!_connectorMap.ContainsKey(row.Id)) return;
            Connector connInfo = _connectorMap[row.Id];
            Cavity cavInfo = new Cavity();
            // A cavity is read from the database only on a cache miss. A found document is added
            // to _cavityMap; a missing one falls back to an empty Cavity below.
            if (this._cavityMap.ContainsKey(connInfo.CavityId))
            {
                cavInfo = this._cavityMap[connInfo.CavityId];
            }
            else
            {
                cavInfo = NetObjGetter.FindDocument<Cavity>(_dbName, CollectionNames.Cavity, connInfo?.CavityId);
                if (cavInfo != null)
                    _cavityMap.Add(cavInfo?.Id, cavInfo);
            }

            // The current connector and cavity are produced by DeepClone from the map entries
            // rather than assigned directly.
            _currentConnector = CADVizorLibrary.Helper.NewLibraryHelper.DeepClone<Connector>(connInfo);
            _currentCavity = CADVizorLibrary.Helper.NewLibraryHelper.DeepClone<Cavity>(cavInfo ?? new Cavity());


            // Refreshes the views after the current connector and cavity are assigned, since each
            // Update method reads them.
            UpdateCadView();
            UpdateMainInfo();
            UpdateCavity();
            UpdateSubItem();
        }

        private void Gv_connectorlist_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var view = sender as GridView;
            if (e.RowHandle < 0) return;
            // Obsolete rows get a dark gradient. A match with either _pairExist entry is applied
            // afterwards, so the orange pair highlight overrides it.
            string value = view.GetRowCellDisplayText(e.RowHandle, view.Columns["Status"]);
            if (value == "Obsolete")
            {
                e.Appearance.BackColor = System.Drawing.Color.DarkSlateGray;
                e.Appearance.BackColor2 = System.Drawing.Color.White;
            }

            string value2 = view.GetRowCellDisplayText(e.RowHandle, view.Columns["InternalNumber"]);
            // Pair highlighting is skipped while _pairExist is empty.
            if (_pairExist.Count == 0) return;
            if (value2 == _pairExist[0] || value2 == _pairExist[1])
            {
                e.Appearance.BackColor = System.Drawing.Color.Orange;
                e.Appearance.BackColor2 = System.Drawing.Color.SeaShell;
            }
        }

        private void Gv_connectorlist_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ConnectorListChanged();
        }

        private void Gv_connectorlist_DataSourceChanged(object sender, EventArgs e)
        {
            ConnectorListChanged();
        }

        private void Gv_connectorlist_ColumnFilterChanged(object sender, EventArgs e)
        {
            ConnectorListChanged();
        }

        private void Gv_connectorlist_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle < 0) return;
            if (this.gv_connectorlist.IsValidRowHandle(e.RowHandle))
            {
                // Shows 1-based numbers; row handle 0 is drawn as "1". Negative handles, such as
                // group rows, keep their default text.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void Gv_connectorlist_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            if (view == null) return;
            // Reads the raw Status value, unlike RowStyle, which compares display text.
            string value = view.GetRowCellValue(e.RowHandle, "Status") as string;
            if (value == "Obsolete")
            {
                e.Appearance.BackColor = System.Drawing.Color.FromArgb(189, 189, 189);
                e.Appearance.ForeColor = System.Drawing.Color.FromArgb(116, 116, 116);
            }
        }

        private void ConnectorList_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            // Supplies the row object the BindingList adds, with all six fields empty.
            e.NewObject = new LibConnectorDataGrid(string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
        }

        /// <summary>
        /// Applies a pending pair change only when pairChk is true. It first clears the previous
        /// partner's Pair, then pairs RecConnId with ReqConnId when a request exists, and finally
        /// discards the pending state.
        /// </summary>
        private void PairConnection(bool pairChk)
        {
            if (!pairChk) return;
            if (!string.IsNullOrEmpty(_pairConnector.PrevPairConnId))
                PairUpdate(_pairConnector.PrevPairConnId, "");
            if (!string.IsNullOrEmpty(_pairConnector.ReqConnId))
                PairUpdate(_pairConnector.RecConnId, _pairConnector.ReqConnId);
            _pairConnector = new PairConnector();
        }
        /// <summary>
        /// Sets Conn_Id's Pair to UpdateConn_Id, where an empty value means unpaired. It logs the
        /// change as a revision entry and sends the documents. Conn_Id must be a key in
        /// _connectorMap, and UpdateConn_Id too when it is non-empty.
        /// </summary>
        private void PairUpdate(string Conn_Id, string UpdateConn_Id)
        {
            Connector conn = _connectorMap[Conn_Id];
            DetailInfo di = new DetailInfo();
            di.Action = "Modify";
            di.Type = "Conn-Pair";
            if (!string.IsNullOrEmpty(conn.Pair))
                di.BeforeData = _connectorMap[Conn_Id].PartNumber;
            if (!string.IsNullOrEmpty(UpdateConn_Id))
                di.AfterData = _connectorMap[UpdateConn_Id].PartNumber;
            // The entry joins any details already collected in _dis, and all of them go into this
            // revision.
            _dis.Add(di);
            conn.Pair = UpdateConn_Id;
            var rev = NetObjGetter.FindDocument<Revision>(_dbName, CollectionNames.Revision, conn.RevisionId);
            LibraryRevision libraryRevision = new LibraryRevision();
            // The revision holds the _dis list itself. _dis is later replaced rather than cleared,
            // so these entries stay in the revision.
            libraryRevision.DetailInfos = _dis;
            libraryRevision.Date = DateTime.Now;
            libraryRevision.Author = AccessConfigService.AccessConfiguration.User;
            libraryRevision.Action = RevisionAction.Modify.ToString();
            if (rev != null)
            {
                // With an existing revision document, only the revision is sent here.
                rev.totalRevision.Add(libraryRevision);
                var netRev = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddSaveDoc<Revision>(netRev, _dbName, CollectionNames.Revision, rev);
                bool revSendResult = false;
                NetObjUtil.Send(netRev, false, out revSendResult);
            }
            else
            {
                // Without one, a new revision is created and its Id is written to the connector,
                // and both documents are sent together.
                Revision newRevision = new Revision();
                newRevision.totalRevision.Add(libraryRevision);
                conn.RevisionId = newRevision.Id;
                var netRev = new NetMessage(AccessConfigService.AccessConfiguration.User);
                NetObjAdder.AddSaveDoc<Connector>(netRev, _dbName, CollectionNames.Connector, conn);
                NetObjAdder.AddSaveDoc<Revision>(netRev, _dbName, CollectionNames.Revision, newRevision);
                bool revSendResult = false;
                NetObjUtil.Send(netRev, false, out revSendResult);
            }
            _dis = new List<DetailInfo>();
            NetMessage netMessage = new NetMessage(AccessConfigService.AccessConfiguration.User);
            // The connector is sent again in its own message, so its new Pair value is saved in
            // both branches.
            NetObjAdder.AddSaveDoc<Connector>(netMessage, _dbName, CollectionNames.Connector, conn);
            bool sendResult = false;
            NetObjUtil.Send(netMessage, false, out sendResult);
            var selectRowPt = gv_connectorlist.GetFocusedDataSourceRowIndex();
            // The focused row handle is saved before UpdateConnectorList reloads the list, and
            // restored afterwards.
            var selectRowHandle = gv_connectorlist.FocusedRowHandle;
            UpdateConnectorList();
            gv_connectorlist.FocusedRowHandle = selectRowHandle;
        }

        private void Conn_Pair_Rep_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete or Backspace clears the pair editor's text.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                var pairEdit = sender as DevExpress.XtraEditors.PopupContainerEdit;
                pairEdit.EditValue = "";
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gc_maininfo.FocusedView;
                System.Data.DataRowView currentRow = view.GetFocusedRow() as System.Data.DataRowView;
                if (currentRow == null) return;
                string LabelName = currentRow.Row[0].ToString();
                // When the focused main-info row is the Pair row, a fresh PairConnector records
                // the current partner as PrevPairConnId, which PairConnection then unpairs.
                if (LabelName == "Pair")
                {
                    _pairConnector = new PairConnector();
                    _pairConnector.PrevPairConnId = _currentConnector.Pair;
                }
            }
        }

    }
}
