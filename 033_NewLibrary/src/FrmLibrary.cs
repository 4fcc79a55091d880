/*
 * Hosts the part-library workspace. Each tile on the top bar opens one editor panel as a captioned
 * document in a tabbed view, and every caption except the dashboard is allowed only once. The
 * caption of the active document is copied into _activeTab. Every shared bottom-bar button (save,
 * new, delete, import, replace, export, revision) branches on that string to reach the matching
 * panel field, so tab captions, the _activeTab checks and the RefreshTab cases must all use the
 * same literals. WindowUIButtonSetting rebuilds the bottom bar on each activation, based on the
 * tab and the edit rights in _authMap, and returning to the connector tab pulls in changes flagged
 * by the terminal, seal and ETC panels. A Ctrl+J handler reads an XML part export, maps its
 * elements into the nested record classes, and hands new connectors, cavities, colors, wires,
 * cables, terminals and splices to NetObjAdder for the user's data portal database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;


using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;
using CommPackage;
using NetDataPkg;
using NetDataPkg.NewLibData;
using WiringSystem.Model.Foundation;
using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPresentor;
// using CircuitDesignPresentor.Config; (no file declares this namespace)
using ProjectSystem;
using TorroRoLibrary = CADVizorLibrary;
using MongoDB.Driver;
using CircuitDesignPresentor.Gui;
using NetDataAccess;
using CircuitDesignPresentor.Network;



namespace NewLibrary
{
    public partial class FrmLibrary : XtraForm
    {
        /// <summary>
        /// Click counter for the hide/show button; its parity decides whether tileBar_Main is
        /// hidden (odd count) or shown (even count).
        /// </summary>
        private int _tileBar1Cnt = 0;
        /// <summary>
        /// Application host passed into every panel and dialog created here; a null host makes the
        /// constructor return before any control exists.
        /// </summary>
        private AboveApp _app;
        /// <summary>
        /// Caption of the document last activated or created. Every Common_btn handler and the wire
        /// peek flyout branch on it, and it keeps its last value after the last tab closes.
        /// </summary>
        private string _activeTab;

        /// <summary>
        /// Localizer taken from the host once the constructor finishes; it supplies bottom-bar
        /// captions and message texts, and the peek handler compares button captions against it.
        /// </summary>
        public Localization.MenuLocalizer _loc;
        /// <summary>
        /// Set when the Symbol tile opens its tab; DocumentRemoved calls CloseFindForm on it when
        /// that tab is closed.
        /// </summary>
        public PnlNewSymbol _symbolPanel;
        /// <summary>
        /// Panel behind the "Connector" tab; it also hosts embedded terminal, seal and ETC views
        /// that TabbedView1_DocumentActivated refreshes when the standalone tabs report changes.
        /// </summary>
        public NewLibrary.Panel.ConnectorPanel _connPanel;
        /// <summary>
        /// Panel behind the "Terminal" tab, replaced by a new instance each time that tab is
        /// opened; its _terminalModify flag is read and cleared on connector activation.
        /// </summary>
        public NewLibrary.Panel.TerminalPanel _terminalPnl;
        public NewLibrary.Panel.CablePanel _wirePnl;
        /// <summary>
        /// Panel behind the "Wire" tab; it serves both wires and cables, and the new, delete and
        /// revision handlers choose between them by button caption or by its _part value.
        /// </summary>
        public NewLibrary.Panel.CablePanel _cablePnl;
        /// <summary>
        /// Panel behind the "Seal" tab; its _sealModify flag is read and cleared when the connector
        /// tab is activated.
        /// </summary>
        public NewLibrary.Panel.SealPanel _sealPnl;
        /// <summary>
        /// Panel behind the "ETC" tab; its _etcModify flag is read and cleared when the connector
        /// tab is activated.
        /// </summary>
        public NewLibrary.Panel.ETCPanel _etcPnl;
        /// <summary>
        /// Panel behind the "Device" tab, recreated each time that tab is opened.
        /// </summary>
        public NewLibrary.Panel.DevicePanel _devicePnl;
        /// <summary>
        /// Peek content holding the Wire and Cable "new" sub-buttons, shown while hovering the New
        /// button on the Wire tab; WindowUIButtonSetting builds a fresh one on every activation.
        /// </summary>
        public WindowsUIButtonPanel newWireBtnPanel;
        /// <summary>
        /// Peek content holding the Wire and Cable "delete" sub-buttons, built and shown the same
        /// way as newWireBtnPanel.
        /// </summary>
        public WindowsUIButtonPanel deleteWireBtnPanel;

        public bool _isOpen = false;

        /// <summary>
        /// Rights keyed by name. The indexer reads "EcdCompare", "Dataportal", "LibraryEdit" and
        /// "SymbolEdit", and each read throws KeyNotFoundException if the caller's map lacks that
        /// key.
        /// </summary>
        public Dictionary<string, bool> _authMap;

        /// <summary>
        /// The order matters: the fields are stored first, InitializeComponent creates the controls
        /// that LibraryInit touches, and _loc is assigned last but before any tab can be activated.
        /// </summary>
        public FrmLibrary(AboveApp app, Dictionary<string, bool> authMap)
        {
            // With no host the form stays without its designer controls, and _authMap and _loc
            // remain unset.
            if (app is null)
            {
                return;
            }
            this._app = app;
            this._authMap = authMap;
            InitializeComponent();
            LibraryInit();
            label_user.Text = AccessConfigService.AccessConfiguration.User;
            _loc = _app.Localizer;

        }
        /// <summary>
        /// Adjusts the designer-built form: it reveals the Excel tile for one specific configured
        /// user name and sets the settings and refresh label icons from imageCollection1 (index 10
        /// and 11 in the designer's key list). It hooks the tab events and disables the compare and
        /// data portal tiles when the matching right is false. It only ever disables tiles; the
        /// designer already starts the data portal tile disabled.
        /// </summary>
        public void LibraryInit()
        {
            if (AccessConfigService.AccessConfiguration.User == "user0001") ExcelBtn.Visible = true;
            label_setting.Image = imageCollection1.Images[10];
            label_refresh.Image = imageCollection1.Images[11];
            // Activation drives both _activeTab and the bottom-bar rebuild, so every tab switch
            // goes through this handler.
            mainTabbedView.DocumentActivated += TabbedView1_DocumentActivated;
            mainTabbedView.DocumentRemoved += TabbedView1_DocumentRemoved;
            if (!_authMap["EcdCompare"]) tile_btn_Compare.Enabled = false;
            if (!_authMap["Dataportal"])
            {
                tile_btn_dataportal.Enabled = false;
            }
        }
        /// <summary>
        /// Runs after a document is removed. Once no docked documents remain, the bar buttons are
        /// cleared. Floating documents are not counted here.
        /// </summary>
        private void TabbedView1_DocumentRemoved(object sender, DocumentEventArgs e)
        {
            if (mainTabbedView.Documents.Count == 0)
            {
                panel_bottombar.Buttons.Clear();
            }
            // Closing the Symbol tab also closes the symbol panel's find window, which would
            // otherwise outlive its tab.
            if (e.Document.Caption == "Symbol")
            {
                _symbolPanel.CloseFindForm();
            }
        }
        /// <summary>
        /// Records the new caption, rebuilds the bottom bar for it, and, when the connector tab
        /// becomes active, brings its embedded views up to date with edits made in other tabs.
        /// </summary>
        private void TabbedView1_DocumentActivated(object sender, DocumentEventArgs e)
        {
            _activeTab = e.Document.Caption.ToString();
            WindowUIButtonSetting(e.Document.Caption);
            //Clear되어있는 Connector Panel안의 Terminal,Seal Panel Refresh하기 위함
            if (_activeTab.Equals("Connector"))
            {
                // Only docked documents are examined, so a modify flag is checked only while its
                // own tab is open; for a closed tab the flag is neither read nor cleared.
                foreach (BaseDocument doc in mainTabbedView.Documents)
                {
                    if (doc.Caption == "ETC")
                    {
                        // The ETC flag is cleared right after the refresh so the next connector
                        // activation does not reload again without a new change.
                        if (_etcPnl._etcModify)
                        {
                            _connPanel.RefreshETC();
                            _etcPnl._etcModify = false;
                        }
                    }
                    else if (doc.Caption == "Terminal")
                    {
                        // Without an expanded terminal view in the connector panel there is
                        // nothing to refresh, so the flag is simply cleared.
                        if (_connPanel.terminalExpandPnl is null) _terminalPnl._terminalModify = false;
                        else if (_terminalPnl._terminalModify)
                        {
                            // One call refreshes both terminal and seal views, so a terminal
                            // change also reloads the seal view.
                            _connPanel.RefreshTerminalAndSeal();
                            _terminalPnl._terminalModify = false;
                        }
                    }
                    else if (doc.Caption == "Seal")
                    {
                        // Same rule as for terminals: with no expanded seal view the flag is
                        // dropped, otherwise both embedded views are reloaded once.
                        if (_connPanel.sealExpandPnl is null) _sealPnl._sealModify = false;
                        else if (_sealPnl._sealModify)
                        {
                            _connPanel.RefreshTerminalAndSeal();
                            _sealPnl._sealModify = false;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the bottom bar for a tab caption. All buttons are created and wired every time,
        /// then only the subset allowed for that tab is added. Users without the "LibraryEdit"
        /// right get an empty bar.
        /// </summary>
        private void WindowUIButtonSetting(string tab)
        {
            //wire new, delete btn
            newWireBtnPanel = new WindowsUIButtonPanel();
            newWireBtnPanel.Size = new Size(105, 70);
            deleteWireBtnPanel = new WindowsUIButtonPanel();
            deleteWireBtnPanel.Size = new Size(105, 70);

            // Removes the previous tab's buttons before the new set is added, so sets from
            // different tabs never pile up.
            if (panel_bottombar.Buttons.Count != 0)
            {
                panel_bottombar.Buttons.Clear();
                newWireBtnPanel.Buttons.Clear();
                deleteWireBtnPanel.Buttons.Clear();
            }
            panel_bottombar.AllowGlyphSkinning = true;
            // The image indices follow the designer's key order for imageCollection1: 9 artist, 3
            // floppy-disk, 1 new, 2 delete, 12 import, 13 replace, 0 export, 4 history, 8
            // show-less-fold-button. Reordering that list moves these icons.
            WindowsUIButton btnColor = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Color), Style = ButtonStyle.PushButton, GroupIndex = 1, Image = imageCollection1.Images[9] };//20240408 Color 버튼 추가
            WindowsUIButton btnSave = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Save), Style = ButtonStyle.PushButton, GroupIndex = 1, Image = imageCollection1.Images[3] };
            WindowsUIButton btnAdd = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.New), Style = ButtonStyle.PushButton, GroupIndex = 1, Image = imageCollection1.Images[1] };
            WindowsUIButton btnDelete = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Delete), Style = ButtonStyle.PushButton, GroupIndex = 1, Image = imageCollection1.Images[2] };
            // Import, replace, export, revision and hide/show carry no GroupIndex, unlike the four
            // buttons above.
            WindowsUIButton btnImport = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Import), Style = ButtonStyle.PushButton, Image = imageCollection1.Images[12] };
            WindowsUIButton btnReplace = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Replace), Style = ButtonStyle.PushButton, Image = imageCollection1.Images[13] };
            WindowsUIButton btnExport = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Export), Style = ButtonStyle.PushButton, Image = imageCollection1.Images[0] };
            WindowsUIButton btnRevision = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.Revision), Style = ButtonStyle.PushButton, Image = imageCollection1.Images[4] };
            WindowsUIButton btnHideShow = new WindowsUIButton { Caption = this._loc.GetCaption(MenuStrings.HideShow), Style = ButtonStyle.PushButton, Image = imageCollection1.Images[8] };

            // These sub-buttons use the fixed captions "Wire" and "Cable", not localized ones,
            // because the new and delete handlers compare the sender's caption with "Cable" to
            // tell them apart.
            WindowsUIButton btnWireCnew = new WindowsUIButton { Caption = "Wire", Style = ButtonStyle.PushButton, Image = imageCollection1.Images[1] };
            WindowsUIButton btnCableNew = new WindowsUIButton { Caption = "Cable", Style = ButtonStyle.PushButton, Image = imageCollection1.Images[1] };
            WindowsUIButton btnWireDelete = new WindowsUIButton { Caption = "Wire", Style = ButtonStyle.PushButton, Image = imageCollection1.Images[2] };
            WindowsUIButton btnCableDelete = new WindowsUIButton { Caption = "Cable", Style = ButtonStyle.PushButton, Image = imageCollection1.Images[2] };


            newWireBtnPanel.Buttons.AddRange(new IBaseButton[] { btnWireCnew, btnCableNew });
            deleteWireBtnPanel.Buttons.AddRange(new IBaseButton[] { btnWireDelete, btnCableDelete });

            // The handlers are attached to the buttons created in this call; buttons from earlier
            // calls are discarded with the cleared bar.
            btnColor.Click += new EventHandler(Common_btn_color_Click);
            btnSave.Click += new EventHandler(Common_btn_save_Click);
            btnAdd.Click += new EventHandler(Common_btn_new_Click);
            btnDelete.Click += new EventHandler(Common_btn_delete_Click);
            btnImport.Click += new EventHandler(Common_btn_import_Click);
            btnReplace.Click += new EventHandler(Common_btn_replace_Click);
            btnExport.Click += new EventHandler(Common_btn_export_Click);
            btnRevision.Click += new EventHandler(Common_btn_revision_Click);
            btnHideShow.Click += new EventHandler(Common_btn_hide_show_Click);

            btnWireCnew.Click += new EventHandler(Common_btn_new_Click);
            btnCableNew.Click += new EventHandler(Common_btn_new_Click);
            btnWireDelete.Click += new EventHandler(Common_btn_delete_Click);
            btnCableDelete.Click += new EventHandler(Common_btn_delete_Click);

            // Without the edit right the method stops after clearing, so view-only users see no
            // bottom-bar actions at all, not even hide/show.
            if (!this._authMap["LibraryEdit"]) return;

            if (tab.Equals("Symbol"))
            {
                panel_bottombar.Buttons.AddRange(new IBaseButton[] { btnSave, btnHideShow });
                panel_bottombar.Buttons.Insert(1, btnHideShow);
            }
            else if (tab.Equals("Connector"))
            {
                // The connector tab gets the full set, including Save, which asks for confirmation
                // before saving.
                panel_bottombar.Buttons.AddRange(new IBaseButton[] { btnSave, btnDelete, btnAdd, btnImport, btnReplace, btnExport, btnRevision, btnHideShow });
                panel_bottombar.Buttons.Insert(6, btnHideShow);
            }
            else if (tab.Equals("Wire"))
            {
                // The Wire tab shows a peek form 10 ms after hovering; QueryPeekFormContent
                // supplies the Wire/Cable sub-panels for the New and Delete buttons.
                panel_bottombar.ShowPeekFormOnItemHover = true;
                panel_bottombar.PeekFormShowDelay = 10;
                panel_bottombar.QueryPeekFormContent += new QueryPeekFormContentEventHandler(wireBtnPanel_QueryPeekFormContent);
                // The Wire tab gets Color in place of Save.
                panel_bottombar.Buttons.AddRange(new IBaseButton[] { btnColor, btnDelete, btnAdd, btnImport, btnReplace, btnExport, btnRevision, btnHideShow });
                panel_bottombar.Buttons.Insert(7, btnHideShow);
            }
            else if (tab.Equals("Dataportal"))
            {
                panel_bottombar.Buttons.AddRange(new IBaseButton[] { btnHideShow });
                panel_bottombar.Buttons.Insert(0, btnHideShow);
            }
            else
            {
                // Any other caption (Terminal, Seal, ETC, Device and the rest) gets the edit
                // actions without Save and Color.
                panel_bottombar.Buttons.AddRange(new IBaseButton[] { btnDelete, btnAdd, btnImport, btnReplace, btnExport, btnRevision, btnHideShow });
                panel_bottombar.Buttons.Insert(6, btnHideShow);
            }

            panel_bottombar.Refresh();
        }
        /// <summary>
        /// Chooses the peek content by comparing the hovered button's caption with the localized
        /// New and Delete texts, and only while the Wire tab is active. Setting e.Control to null
        /// shows no peek for every other button.
        /// </summary>
        private void wireBtnPanel_QueryPeekFormContent(object sender, QueryPeekFormContentEventArgs e)
        {
            WindowsUIButton btn = e.Button as WindowsUIButton;
            if (btn != null && btn.Caption == this._loc.GetCaption(MenuStrings.New) && _activeTab == "Wire")
            {
                e.Control = newWireBtnPanel;
                newWireBtnPanel.Visible = true;
            }
            else if (btn != null && btn.Caption == this._loc.GetCaption(MenuStrings.Delete) && _activeTab == "Wire")
            {
                e.Control = deleteWireBtnPanel;
                deleteWireBtnPanel.Visible = true;
            }
            else
            {
                e.Control = null;
            }
        }
        /// <summary>
        /// Opens the color settings dialog modally; only a Cancel result makes the cable panel
        /// reload its colors. This relies on _cablePnl, which exists whenever the Wire tab, the
        /// only one with a Color button, is active.
        /// </summary>
        private void Common_btn_color_Click(object sender, EventArgs e)
        {
            NewLibrary.Form.FrmColorMfrSetting dlg = new NewLibrary.Form.FrmColorMfrSetting("Color", this._app);
            if (dlg.ShowDialog() == DialogResult.Cancel)
            {
                _cablePnl.InitializeColor();
            }
        }
        /// <summary>
        /// Routes Save to the active tab's panel. Captions not listed here do nothing.
        /// </summary>
        private void Common_btn_save_Click(object sender, EventArgs e)
        {
            if (_activeTab == "ETC")
            {
                _etcPnl.SaveETC();
            }
            else if (_activeTab == "Wire")
            {
                _cablePnl.SaveWire();
            }
            else if (_activeTab == "Seal")
            {
                _sealPnl.SaveSeal();
            }
            else if (_activeTab == "Terminal")
            {
                _terminalPnl.SaveTerminal();
            }
            else if (_activeTab == "Connector")
            {
                // The connector save asks a localized Yes/No question first; any answer other than
                // Yes abandons the save.
                if (XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Lib_existbom), _loc.GetCaption(MenuStrings.Savelibrary), MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                _connPanel.FrmLibrarySaveBtnClick();
            }
            else if (_activeTab == "Device")
            {
                _devicePnl.SaveDevice();
            }
            else if (_activeTab == "Symbol")
            {
                this._symbolPanel.SaveDiagram();
            }

        }
        /// <summary>
        /// Routes Delete to the active panel. On the Wire tab only a sender captioned "Cable"
        /// deletes a cable; the main localized Delete button and the "Wire" sub-button both delete
        /// a wire.
        /// </summary>
        private void Common_btn_delete_Click(object sender, EventArgs e)
        {
            if (_activeTab == "Wire")
            {
                WindowsUIButton btn = sender as WindowsUIButton;
                if (btn.Caption == "Cable") _cablePnl.DeleteCable();
                else _cablePnl.DeleteWire();
            }
            else if (_activeTab == "Connector")
            {
                _connPanel.DeleteConnector();
            }

            else if (_activeTab == "Terminal")
            {
                _terminalPnl.DeleteTerminal();
            }
            else if (_activeTab == "Seal")
            {
                _sealPnl.DeleteSeal();
            }
            else if (_activeTab == "ETC")
            {
                _etcPnl.DeleteETC();
            }
            else if (_activeTab == "Device")
            {
                _devicePnl.DeleteDevice();
            }
        }
        /// <summary>
        /// Each branch opens a creation panel in a flyout dialog, seeded with the owning panel's
        /// current map. Only an OK result copies the new object out of the creation panel and
        /// passes it to the owning panel's Create method; any other result creates nothing.
        /// </summary>
        private void Common_btn_new_Click(object sender, EventArgs e)
        {
            if (_activeTab == "Wire")
            {
                WindowsUIButton btn = sender as WindowsUIButton;
                // Only the "Cable" sub-button creates a cable; the main localized New button and
                // the "Wire" sub-button both fall through to wire creation.
                if (btn.Caption == "Cable")
                {
                    NewLibrary.Panel.NewCablePanel pnl = new NewLibrary.Panel.NewCablePanel(_cablePnl._cableMap, _app);
                    if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                    {
                        Cable newCable = pnl._newCable;
                        _cablePnl.CreateCable(newCable);
                    }
                }
                else
                {
                    NewLibrary.Panel.NewWirePanel pnl = new NewLibrary.Panel.NewWirePanel(_cablePnl._wireMap, _app);
                    if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                    {
                        Wire newWire = pnl._newWire;
                        _cablePnl.CreateWire(newWire);
                    }
                }

            }
            else if (_activeTab == "Connector")
            {
                // A connector is created together with its cavity record, both produced by the
                // creation panel.
                NewLibrary.Panel.NewConnPanel pnl = new NewLibrary.Panel.NewConnPanel(_connPanel._connectorMap, _app);
                if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                {
                    Connector newConn = pnl._newConn;
                    Cavity newCavity = pnl._newCavity;
                    _connPanel.CreateConnector(newConn, newCavity);
                    CircuitDesignPresentor.MemCachedPartLib.LoadLatestsAsModule(Apps.Library.ToString(), true);// 20241220: libThread 활성 상태에서 NewLibrary 내 파트 생성 시 Transaction이 저장 되어도 Library Thread에서 Load가 되지 않아 모듈에 Load 원하는 파트 추가
                }
            }
            else if (_activeTab == "Terminal")
            {
                NewLibrary.Panel.NewTerminalPanel pnl = new NewLibrary.Panel.NewTerminalPanel(_terminalPnl._terminalMap, _app);
                if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                {
                    Terminal newTerminal = pnl._newTerminal;
                    _terminalPnl.CreateTerminal(newTerminal);
                }
            }
            else if (_activeTab == "Seal")
            {
                NewLibrary.Panel.NewSealPanel pnl = new NewLibrary.Panel.NewSealPanel(_sealPnl._sealMap, _app);
                if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                {
                    Seal newSeal = pnl._newSeal;
                    _sealPnl.CreateSeal(newSeal);
                }
            }
            else if (_activeTab == "ETC")
            {
                NewLibrary.Panel.NewEtcPanel pnl = new NewLibrary.Panel.NewEtcPanel(_etcPnl._etcMap, _app);
                if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                {
                    ETC newETC = pnl._newETC;
                    _etcPnl.CreateETC(newETC);
                }
            }
            else if (_activeTab == "Device")
            {
                NewLibrary.Panel.NewDevicePanel pnl = new NewLibrary.Panel.NewDevicePanel(_devicePnl._deviceMap, _app);
                if (TorroRoLibrary.Helper.NewLibraryHelper.ShowFlyoutDialog(this, pnl) == DialogResult.OK)
                {
                    Device newDevice = pnl._newDevice;
                    _devicePnl.CreateDevice(newDevice);
                }
            }
        }
        /// <summary>
        /// Imports JSON for the active part type in append mode (second argument false) and
        /// refreshes the panel only when the importer reports success. A caption outside this list
        /// leaves flag true, so the completion message is shown without an import.
        /// </summary>
        private void Common_btn_import_Click(object sender, EventArgs e)
        {
            bool flag = true;
            if (_activeTab == "Wire")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Wire", false);
                if (flag) _cablePnl.RefreshData();
            }
            else if (_activeTab == "Connector")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Connector", false);
                if (flag) _connPanel.RefreshData();
            }
            else if (_activeTab == "Terminal")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Terminal", false);
                if (flag) _terminalPnl.RefreshData();
            }
            else if (_activeTab == "Seal")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Seal", false);
                if (flag) _sealPnl.RefreshData();
            }
            else if (_activeTab == "ETC")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("ETC", false);
                if (flag) _etcPnl.RefreshData();
            }
            else if (_activeTab == "Device")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Device", false);
                if (flag) _devicePnl.RefreshData();
            }
            if (flag) XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Impcompelete));
            else XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Impcancel));
        }
        /// <summary>
        /// Same as import but with the replace flag set. The panel is refreshed whether or not the
        /// importer succeeded, and the message reflects the result.
        /// </summary>
        private void Common_btn_replace_Click(object sender, EventArgs e)
        {
            bool flag = true;
            if (_activeTab == "Wire")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Wire", true);
                _cablePnl.RefreshData();
            }
            else if (_activeTab == "Connector")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Connector", true);
                _connPanel.RefreshData();
            }
            else if (_activeTab == "Terminal")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Terminal", true);
                _terminalPnl.RefreshData();
            }
            else if (_activeTab == "Seal")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Seal", true);
                _sealPnl.RefreshData();
            }
            else if (_activeTab == "ETC")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("ETC", true);
                _etcPnl.RefreshData();
            }
            else if (_activeTab == "Device")
            {
                flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonImporter("Device", true);
                _devicePnl.RefreshData();
            }
            if (flag) XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Repcomplete));
            else XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Repcancel));
        }
        /// <summary>
        /// Exports the active part type and then redraws the active document's control; a document
        /// must therefore be active, otherwise ActiveDocument is null.
        /// </summary>
        private void Common_btn_export_Click(object sender, EventArgs e)
        {
            bool flag = true;
            if (_activeTab == "Wire") flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonExporter("Wire");
            else if (_activeTab == "Connector") flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonExporter("Connector");
            else if (_activeTab == "Terminal") flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonExporter("Terminal");
            else if (_activeTab == "Seal") flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonExporter("Seal");
            else if (_activeTab == "ETC") flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonExporter("ETC");
            else if (_activeTab == "Device") flag = TorroRoLibrary.Helper.NewLibraryHelper.JsonExporter("Device");
            mainTabbedView.ActiveDocument.Control.Refresh();
            if (flag) XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Expcomplete));
            else XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Expcancel));
        }
        /// <summary>
        /// Shows the revision flyout at 800×400 (the designer anchors it below panel_bottombar). It
        /// then replaces gb_revision's content with a revision panel for the part currently
        /// selected in the active tab.
        /// </summary>
        private void Common_btn_revision_Click(object sender, EventArgs e)
        {
            fp_bottom.Width = 800;
            fp_bottom.Height = 400;
            fp_bottom.Options.AnimationType = DevExpress.Utils.Win.PopupToolWindowAnimation.Fade;
            fp_bottom.ShowBeakForm();
            if (_activeTab == "Wire")
            {
                NewLibrary.Panel.SubPanel.RevisionPanel pnl = null;
                // On the Wire tab the cable panel's _part decides whether the cable or the wire
                // currently selected is shown.
                if (_cablePnl._part == "Cable") pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("Cable", _cablePnl._currentCableId);
                else pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("Wire", _cablePnl._currentWireId);
                gb_revision.Controls.Clear();
                gb_revision.Controls.Add(pnl);
                pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else if (_activeTab == "Connector")
            {
                // Reads _currentConnector.Id, so a connector must be selected before Revision is
                // pressed.
                NewLibrary.Panel.SubPanel.RevisionPanel pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("Connector", _connPanel._currentConnector.Id);
                pnl.Dock = System.Windows.Forms.DockStyle.Fill;
                gb_revision.Controls.Clear();
                gb_revision.Controls.Add(pnl);
            }
            else if (_activeTab == "Terminal")
            {
                NewLibrary.Panel.SubPanel.RevisionPanel pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("Terminal", _terminalPnl._currentTerId);
                gb_revision.Controls.Clear();
                gb_revision.Controls.Add(pnl);
                pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else if (_activeTab == "Seal")
            {
                NewLibrary.Panel.SubPanel.RevisionPanel pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("Seal", _sealPnl._currentSealId);
                gb_revision.Controls.Clear();
                gb_revision.Controls.Add(pnl);
                pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else if (_activeTab == "ETC")
            {
                NewLibrary.Panel.SubPanel.RevisionPanel pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("ETC", _etcPnl._currentEtcId);
                gb_revision.Controls.Clear();
                gb_revision.Controls.Add(pnl);
                pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            else if (_activeTab == "Device")
            {
                NewLibrary.Panel.SubPanel.RevisionPanel pnl = new NewLibrary.Panel.SubPanel.RevisionPanel("Device", _devicePnl._currentDeviceId);
                gb_revision.Controls.Clear();
                gb_revision.Controls.Add(pnl);
                pnl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }
        /// <summary>
        /// Example: the first click makes the count 1 and hides the tile bar, the second makes it 2
        /// and shows it again.
        /// </summary>
        private void Common_btn_hide_show_Click(object sender, EventArgs e)
        {
            _tileBar1Cnt++;
            if (_tileBar1Cnt % 2 == 1) tileBar_Main.Hide();
            else tileBar_Main.Show();
        }
        /// <summary>
        /// Shared pattern for the part tiles: refuse a second copy of the tab, close any leftover
        /// splash before showing the loading one, build a fresh panel, add it as a tab, switch to
        /// viewer mode if editing is not allowed, then close the splash.
        /// </summary>
        private void tile_btn_Wire_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Wire")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            _cablePnl = null;
            _cablePnl = new NewLibrary.Panel.CablePanel(_app);
            mkTabPage(_cablePnl, "Wire");
            // Viewer mode is applied after the tab exists, so the panel is already docked when its
            // editing controls are restricted.
            if (!this._authMap["LibraryEdit"]) _cablePnl.ViewerMode();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }
        private void tile_btn_Connector_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Connector")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            // The connector panel also receives the edit right in its constructor, unlike the
            // other part panels.
            _connPanel = new NewLibrary.Panel.ConnectorPanel(this._authMap["LibraryEdit"], this._app);
            mkTabPage(_connPanel, "Connector");
            if (!this._authMap["LibraryEdit"]) _connPanel.ViewerMode();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }
        private void tile_btn_Terminal_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Terminal")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            _terminalPnl = null;
            _terminalPnl = new NewLibrary.Panel.TerminalPanel(_app);
            mkTabPage(_terminalPnl, "Terminal");
            if (!this._authMap["LibraryEdit"]) _terminalPnl.ViewerMode();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }
        private void tile_btn_Seal_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Seal")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            _sealPnl = null;
            _sealPnl = new NewLibrary.Panel.SealPanel(_app);
            mkTabPage(_sealPnl, "Seal");
            if (!this._authMap["LibraryEdit"]) _sealPnl.ViewerMode();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }

        private void tile_btn_ETC_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("ETC")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            _etcPnl = null;
            _etcPnl = new NewLibrary.Panel.ETCPanel(_app);
            mkTabPage(_etcPnl, "ETC");
            if (!this._authMap["LibraryEdit"]) _etcPnl.ViewerMode();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }

        /// <summary>
        /// The device tab opens without a loading splash.
        /// </summary>
        private void tile_btn_Device_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Device")) return;
            _devicePnl = null;
            _devicePnl = new NewLibrary.Panel.DevicePanel(_app);
            mkTabPage(_devicePnl, "Device");
            if (!this._authMap["LibraryEdit"]) _devicePnl.ViewerMode();
        }
        private void tile_btn_Symbol_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Symbol")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
            // The symbol tab uses the separate "SymbolEdit" right both in its constructor and for
            // viewer mode.
            _symbolPanel = new PnlNewSymbol(this._app, this._authMap["SymbolEdit"]);
            mkTabPage(_symbolPanel, "Symbol");
            if (!this._authMap["SymbolEdit"]) _symbolPanel.ViewerMode();
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }
        /// <summary>
        /// No IsOpenTab check is made, so every click adds another "Dashboard" tab; the designer
        /// hides this tile's group.
        /// </summary>
        private void tile_btn_Dashboard_ItemClick(object sender, TileItemEventArgs e)
        {
            NewLibrary.Panel.DashboardPanel pnl = new NewLibrary.Panel.DashboardPanel();
            mkTabPage(pnl, "Dashboard");
        }
        /// <summary>
        /// Wired to the Compare tile in the designer; it opens the compare panel under the caption
        /// "Compare".
        /// </summary>
        private void tile_btn_Dataportal_ItemClick(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("Compare")) return;
            var pnl = new CircuitDesignPresentor.Gui.Compare.HPnlCompare();
            mkTabPage(pnl, "Compare");
        }
        /// <summary>
        /// Opens the data portal panel under the caption "DataPortal", using its own progress form
        /// type as the splash.
        /// </summary>
        private void tile_btn_dataportal_ItemClick_1(object sender, TileItemEventArgs e)
        {
            if (IsOpenTab("DataPortal")) return;
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(Form.FrmLibraryProgress));
            NewLibrary.Panel.DataportalPanel pnl = new NewLibrary.Panel.DataportalPanel();
            mkTabPage(pnl, "DataPortal");


            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
        }

        /// <summary>
        /// Searches docked and floating documents for an exact caption match. On the first match it
        /// closes any splash so the modal message is not hidden behind it, reports that the tab is
        /// already open, activates that document and returns true.
        /// </summary>
        private bool IsOpenTab(string pageCaption)
        {
            List<BaseDocument> baseDocuments = new List<BaseDocument>();
            baseDocuments.AddRange(mainTabbedView.Documents);
            baseDocuments.AddRange(mainTabbedView.FloatDocuments);

            int tabIndex = 0;
            foreach (BaseDocument doc in baseDocuments)
            {
                tabIndex++;
                if (doc.Caption == pageCaption)
                {
                    if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
                    XtraMessageBox.Show(_loc.GetCaption(MenuStrings.Opened));
                    mainTabbedView.Controller.Activate(doc);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Docks the panel to fill its tab, adds it to the tabbed view, names and captions the
        /// document, activates it, and records the caption as the active tab.
        /// </summary>
        private void mkTabPage(UserControl uPanel, string pageCaption)
        {
            UserControl newPanel = null;
            newPanel = uPanel;
            newPanel.Dock = DockStyle.Fill;
            newPanel.Text = pageCaption;
            // BeginUpdate/EndUpdate batch the view's layout while the document is added.
            mainTabbedView.BeginUpdate();
            BaseDocument doc = mainTabbedView.AddDocument(newPanel);
            mainTabbedView.EndUpdate();
            doc.ControlName = pageCaption;
            // The caption must be set before activation, since the activation handler reads it to
            // choose the bottom-bar buttons.
            doc.Caption = pageCaption;
            mainTabbedView.ActivateDocument(doc.Control);
            mainTabbedView.DocumentGroupProperties.HeaderLocation = TabHeaderLocation.Top;
            // _activeTab is also assigned here directly, so dispatch follows the new tab whether
            // or not activation raised the event.
            _activeTab = pageCaption;
        }

        private void label_login_Click(object sender, EventArgs e)
        {
            _app.ReConnectOnMiddleware();
        }

        /// <summary>
        /// Opens the same settings form used for colors, here in "Manufacturer" mode and modeless.
        /// </summary>
        private void label_setting_Click(object sender, EventArgs e)
        {
            NewLibrary.Form.FrmColorMfrSetting pnl = new NewLibrary.Form.FrmColorMfrSetting("Manufacturer", this._app);
            pnl.Show();

        }

        /// <summary>
        /// Reloads the data of every open tab, docked or floating, behind a loading splash.
        /// </summary>
        private void label_refresh_Click(object sender, EventArgs e)
        {
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));

            List<BaseDocument> documents = new List<BaseDocument>();
            documents.AddRange(mainTabbedView.Documents);
            documents.AddRange(mainTabbedView.FloatDocuments);

            foreach (BaseDocument doc in documents)
            {
                RefreshTab(doc.Caption);
            }

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);

        }
        /// <summary>
        /// Maps a caption to its panel's RefreshData. Only the symbol panel is null-checked; the
        /// others are assumed to exist whenever their caption is open. Captions such as "Compare",
        /// "DataPortal" and "Dashboard" are ignored.
        /// </summary>
        private void RefreshTab(string pageCaption)
        {
            switch (pageCaption)
            {
                case "Wire":
                    _cablePnl.RefreshData();
                    break;
                case "Connector":
                    _connPanel.RefreshData();
                    break;
                case "Terminal":
                    _terminalPnl.RefreshData();
                    break;
                case "Seal":
                    _sealPnl.RefreshData();
                    break;
                case "ETC":
                    _etcPnl.RefreshData();
                    break;
                case "Device":
                    _devicePnl.RefreshData();
                    break;
                case "Symbol":
                    _symbolPanel?.RefreshData();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Lets the host update its library state, then clears the shared open flag.
        /// </summary>
        private void FrmLibrary_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            _app.UtilCmds.UpdateLibrary();
            TorroRoLibrary.Helper.NewLibraryHelper._LibraryOpen = false;
        }

        /// <summary>
        /// The shared static flag marks the library form as open from load until closing; the Leave
        /// handler below also clears it.
        /// </summary>
        private void FrmLibrary_Load(object sender, EventArgs e)
        {
            TorroRoLibrary.Helper.NewLibraryHelper._LibraryOpen = true;
        }

        private void FrmLibrary_Leave(object sender, EventArgs e)
        {
            TorroRoLibrary.Helper.NewLibraryHelper._LibraryOpen = false;
        }

        /// <summary>
        /// Splits the color text into short tokens and returns true if any token appears in
        /// colorAbbList. An uppercase letter starts a token, and a lowercase letter ends the
        /// current token and stores it. Example: "RdBk" gives "Rd" and "Bk"; "Red" gives "Re" and
        /// "d"; "W" gives "W". An empty color yields no tokens and false.
        /// </summary>
        public bool IsExistColor(string color, List<string> colorAbbList)
        {
            List<string> colorSplitList = new List<string>();

            bool b = false;
            string tmp = "";

            foreach (char c in color)
            {
                // A pending token is stored before the uppercase letter starts a new one, e.g.
                // "WB" gives "W" and "B".
                if (char.IsUpper(c))
                {
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        colorSplitList.Add(tmp);
                        tmp = "";

                    }
                    tmp = c.ToString();
                }


                else
                {
                    // The lowercase letter closes the token at once, so no token is longer than
                    // one uppercase letter followed by one lowercase letter.
                    tmp += c.ToString();
                    colorSplitList.Add(tmp);
                    tmp = "";
                }

            }
            // Stores a trailing uppercase letter that no lowercase letter closed, e.g. the "B" in
            // "RdB".
            if (!string.IsNullOrEmpty(tmp)) colorSplitList.Add(tmp);
            foreach (string x in colorSplitList)
            {
                // Every token is checked with no early exit; the result is true if any of them
                // matched.
                if (colorAbbList.Contains(x)) b = true;

            }
            return b;
        }

        /// <summary>
        /// Builds a Yes/No flyout action with a fixed caption and a close-confirmation question.
        /// </summary>
        private FlyoutAction CreateCloseAction()
        {
            FlyoutAction action = new FlyoutAction();
            action.Caption = "TorroRo Library";
            action.Description = "Do you really want to close the Library?";
            action.Commands.Clear();
            action.Commands.Add(FlyoutCommand.Yes);
            action.Commands.Add(FlyoutCommand.No);
            return action;
        }
        /// <summary>
        /// Ctrl+J starts the XML import; the designer sets KeyPreview so the form sees keys before
        /// focused child controls. The modifier test needs Control alone, so Ctrl+Shift+J does not
        /// match.
        /// </summary>
        private void FrmLibrary_KeyDown(object sender, KeyEventArgs e)
        {
            if(e.Modifiers == Keys.Control)
                if(e.KeyCode == Keys.J)
                {
                    OpenFileDialog fileDialog = new OpenFileDialog();
                    fileDialog.Title = "TEST";
                    // Cancelling the file dialog returns before any splash is shown or any work is
                    // done.
                    if (fileDialog.ShowDialog() != DialogResult.OK) return; 
                    if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
                    SplashScreenManager.ShowForm(typeof(FrmProgressPnlLoading));
                    try
                    {
                        var partFile = fileDialog.FileName;
                        // The reader streams the chosen file; DtdProcessing.Ignore skips any DTD
                        // in it instead of processing it.
                        XmlTextReader textReader = new XmlTextReader(partFile);
                        textReader.DtdProcessing = DtdProcessing.Ignore;
                        // One list per element type, filled in document order by the single read
                        // loop below.
                        List<WirePart> wirepart = new List<WirePart>();
                        List<LibraryWire> librarywire = new List<LibraryWire>();
                        List<LibraryWireSpec> librarywirespec = new List<LibraryWireSpec>();

                        List<MulticorePart> multicorepart = new List<MulticorePart>();
                        List<LibraryInnercoreWire> libraryinnercore = new List<LibraryInnercoreWire>();

                        List<LibraryMaterial> librarymaterial = new List<LibraryMaterial>();
                        List<LibraryColor> librarycolor = new List<LibraryColor>();
                        List<LibraryComponent> librarycomponent = new List<LibraryComponent>();

                        List<string> librarypinlist = new List<string>();
                        List<ConnectorPart> connpart = new List<ConnectorPart>();
                        List<LibraryCavity> librarycavity = new List<LibraryCavity>();
                        // Counts connectors per internal number within this import run only, to
                        // give each one a running suffix.
                        Dictionary<string, int> connectorCntMap = new Dictionary<string, int>();

                        List<TerminalPart> terminalPart = new List<TerminalPart>();
                        List<SplicePart> splicePart = new List<SplicePart>();

                        // Single forward pass: each element start is matched by name and its
                        // attributes are copied as raw strings; an absent attribute yields null.
                        while (textReader.Read())
                        {
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "librarymaterial")
                            {
                                LibraryMaterial temp = new LibraryMaterial();
                                temp.libraryMaterial_id = textReader.GetAttribute("librarymaterial_id");
                                temp.description = textReader.GetAttribute("description");
                                temp.materialCode = textReader.GetAttribute("materialcode");
                                librarymaterial.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "librarycolor")
                            {
                                LibraryColor temp = new LibraryColor();
                                temp.libraryColor_id = textReader.GetAttribute("librarycolor_id");
                                temp.colorcode = textReader.GetAttribute("colorcode");
                                temp.description = textReader.GetAttribute("description");
                                temp.colorDefinition = textReader.GetAttribute("colordefinition");
                                librarycolor.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "librarycomponenttype")
                            {
                                LibraryComponent temp = new LibraryComponent();
                                temp.libraryComponenttype_id = textReader.GetAttribute("librarycomponenttype_id");
                                temp.description = textReader.GetAttribute("description");
                                temp.clipgromident = textReader.GetAttribute("description");
                                temp.typeCode = textReader.GetAttribute("typecode");
                                librarycomponent.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "librarywirespec")
                            {
                                LibraryWireSpec temp = new LibraryWireSpec();
                                temp.libraryWireSpec_id = textReader.GetAttribute("librarywirespec_id");
                                temp.csa = textReader.GetAttribute("csa");
                                temp.libraryMaterial_id = textReader.GetAttribute("librarymaterial_id");
                                librarywirespec.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "wirepart")
                            {
                                WirePart temp = new WirePart();
                                temp.libraryobject_id = textReader.GetAttribute("libraryobject_id");
                                temp.description = textReader.GetAttribute("description");
                                temp.groupname = textReader.GetAttribute("groupname");
                                temp.includeonbom = textReader.GetAttribute("includeonbom");
                                temp.librarycolor_id = textReader.GetAttribute("librarycolor_id");
                                temp.librarycomponenttype_id = textReader.GetAttribute("librarycomponenttype_id");
                                temp.librarymaterial_id = textReader.GetAttribute("librarymaterial_id");
                                temp.revisiongrp_id = textReader.GetAttribute("revisiongrp_id");
                                temp.partmodified = textReader.GetAttribute("partmodified");
                                temp.partnumber = textReader.GetAttribute("partnumber");
                                temp.unitofmeasure = textReader.GetAttribute("unitofmeasure");
                                temp.outsidediameter = textReader.GetAttribute("outsidediameter");
                                wirepart.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "librarywire")
                            {
                                LibraryWire temp = new LibraryWire();
                                temp.librarywire_id = textReader.GetAttribute("librarywire_id");
                                temp.librarywirespec_id = textReader.GetAttribute("librarywirespec_id");
                                temp.libraryobject_id = textReader.GetAttribute("libraryobject_id");
                                temp.wirecolor = textReader.GetAttribute("wirecolor");
                                librarywire.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "multicorepart")
                            {
                                MulticorePart temp = new MulticorePart();

                                temp.libraryObject_id = textReader.GetAttribute("libraryobject_id");
                                temp.libraryColor_id = textReader.GetAttribute("librarycolor_id");
                                temp.libraryMaterial_id = textReader.GetAttribute("librarymaterial_id");
                                temp.libraryComponentType_id = textReader.GetAttribute("librarycomponenttype_id");
                                temp.outsidediameter = textReader.GetAttribute("outsidediameter");
                                temp.partNumber = textReader.GetAttribute("partnumber");
                                temp.groupName = textReader.GetAttribute("groupname");
                                temp.description = textReader.GetAttribute("description");
                                multicorepart.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "libraryinnercorewire")
                            {
                                LibraryInnercoreWire temp = new LibraryInnercoreWire();
                                temp.libraryMulticoreWire_id = textReader.GetAttribute("librarymulticorewire_id");
                                temp.libraryWireSpec_id = textReader.GetAttribute("librarywirespec_id");
                                libraryinnercore.Add(temp);
                            }

                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "connectorpart")
                            {
                                ConnectorPart temp = new ConnectorPart();
                                temp.libraryobject_id = textReader.GetAttribute("libraryobject_id");
                                temp.librarycomponenttype_id = textReader.GetAttribute("librarycomponenttype_id");
                                temp.groupname = textReader.GetAttribute("groupname");
                                temp.cavityqt = textReader.GetAttribute("cavityqt");
                                temp.description = textReader.GetAttribute("description");
                                temp.partnumber = textReader.GetAttribute("partnumber");
                                temp.partmodified = textReader.GetAttribute("partmodified");
                                connpart.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "librarycavity")
                            {
                                LibraryCavity temp = new LibraryCavity();
                                temp.libraryPinContainer_id = textReader.GetAttribute("librarypincontainer_id");
                                temp.cavityName = textReader.GetAttribute("cavityname");
                                temp.ca_attach = textReader.GetAttribute("ca_attach");
                                temp.ca_mappingType = textReader.GetAttribute("ca_mappingtype");
                                temp.isBlocked = textReader.GetAttribute("isblocked");
                                temp.pinGraphic = textReader.GetAttribute("pingraphic");
                                librarycavity.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "terminalpart")
                            {
                                TerminalPart temp = new TerminalPart();
                                temp.libraryobject_id = textReader.GetAttribute("libraryobject_id");
                                temp.description = textReader.GetAttribute("description");
                                temp.groupname = textReader.GetAttribute("groupname");
                                temp.material_id = textReader.GetAttribute("librarymaterial_id");
                                temp.partnumber = textReader.GetAttribute("partnumber");
                                terminalPart.Add(temp);
                            }
                            if (textReader.NodeType.ToString() == "Element" && textReader.Name == "splicepart")
                            {
                                SplicePart temp = new SplicePart();
                                temp.libraryobject_id = textReader.GetAttribute("libraryobject_id");
                                temp.componentType_id = textReader.GetAttribute("librarycomponenttype_id");
                                temp.partnumber = textReader.GetAttribute("partnumber");
                                temp.description = textReader.GetAttribute("description");
                                temp.groupname = textReader.GetAttribute("groupname");
                                splicePart.Add(temp);
                            }
                        }
                        // All saves below go into this one message, created for the configured
                        // user and addressed to the data portal database named from the user's
                        // domain.
                        NetMessage netMsg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                        string userDomain = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Dataportal.ToString());

                        Dictionary<string, ColorCodeElement> colorCodeElementMap = new Dictionary<string, ColorCodeElement>();

                        // Existing documents are loaded once per collection so the loops can skip
                        // parts already stored. New parts are not added to these maps, except
                        // colors.
                        colorCodeElementMap = NetObjGetter.FindDocuments<ColorCodeElement>(userDomain, CollectionNames.ColorCode);
                        Dictionary<string, Cable> cableMap = new Dictionary<string, Cable>();
                        cableMap = NetObjGetter.FindDocuments<Cable>(userDomain, CollectionNames.Cable);
                        Dictionary<string, Wire> wireMap = new Dictionary<string, Wire>();
                        wireMap = NetObjGetter.FindDocuments<Wire>(userDomain, CollectionNames.Wire);

                        Dictionary<string, Connector> connectorMap = new Dictionary<string, Connector>();
                        connectorMap = NetObjGetter.FindDocuments<Connector>(userDomain, CollectionNames.Connector);
                        Dictionary<string, Terminal> terminalMap = new Dictionary<string, Terminal>();
                        terminalMap = NetObjGetter.FindDocuments<Terminal>(userDomain, CollectionNames.Terminal);
                        Dictionary<string, Seal> sealMap = new Dictionary<string, Seal>();
                        sealMap = NetObjGetter.FindDocuments<Seal>(userDomain, CollectionNames.Seal);
                        Dictionary<string, ETC> etcMap = new Dictionary<string, ETC>();
                        etcMap = NetObjGetter.FindDocuments<ETC>(userDomain, CollectionNames.ETCs);
                        Dictionary<string, Device> deviceMap = new Dictionary<string, Device>();
                        deviceMap = NetObjGetter.FindDocuments<Device>(userDomain, CollectionNames.Device);

                        // Creates a connector and its cavity for each connectorpart whose part
                        // number is not yet stored. Two entries with the same part number in one
                        // file are both created, because connectorMap is not updated.
                        foreach (ConnectorPart part in connpart)
                        {
                            if (connectorMap.Values.Where(x => x.PartNumber == part.partnumber).Count() != 0) continue;
                            Connector newConn = new Connector();
                            string internalNumber = "";
                            // The series comes from the type code of the last component type whose
                            // id matches; with no match it stays empty.
                            foreach (LibraryComponent lc in librarycomponent)
                            {
                                if (lc.libraryComponenttype_id != part.librarycomponenttype_id) continue;
                                internalNumber = lc.typeCode;
                            }
                            // A type code of "-" is replaced by "NoTypeCode" before it is used as
                            // series and numbering key.
                            if (internalNumber.Equals("-")) internalNumber = "NoTypeCode";
                            newConn.Description = part.description;
                            // cavityqt must be an integer string; null or non-numeric text throws
                            // from int.Parse.
                            newConn.NumberOfCavities = int.Parse(part.cavityqt);
                            newConn.PartNumber = part.partnumber;
                            newConn.Series = internalNumber;
                            newConn.Type = part.groupname;
                            // Example: the first two connectors of type code "ABC" get internal
                            // numbers "ABC(1)" and "ABC(2)"; an empty type code gives "(1)".
                            if (connectorCntMap.ContainsKey(internalNumber))
                            {
                                newConn.InternalNumber = internalNumber + "(" + (connectorCntMap[internalNumber] + 1).ToString() + ")";
                                connectorCntMap[internalNumber] += 1;
                            }
                            else
                            {
                                newConn.InternalNumber = internalNumber + "(1)";
                                connectorCntMap.Add(internalNumber, 1);
                            }
                            // The connector and cavity reference each other by Id, and the cavity
                            // gets one detail per cavity numbered from 1; e.g. cavityqt "3" gives
                            // details 1, 2, 3, and "0" gives an empty list.
                            Cavity newCavity = new Cavity();
                            newCavity.ParentId = newConn.Id;
                            newConn.CavityId = newCavity.Id;
                            List<CavityDetail> cavityDetails = new List<CavityDetail>();
                            for (int i = 0; i < newConn.NumberOfCavities; i++)
                            {
                                int num = i + 1;
                                CavityDetail cavityDetail = new CavityDetail();

                                cavityDetail.Number = num;
                                cavityDetails.Add(cavityDetail);
                            }
                            newCavity.CavityDetails = cavityDetails;
                            // The connector and its cavity are added to the message one after the
                            // other.
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.Connector, newConn);
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.Cavity, newCavity);
                            librarypinlist.Add(newConn.PartNumber);
                        }

                        // Only colors with code "KK" whose id is not yet stored become new color
                        // elements, abbreviated "Kk", with colorDefinition parsed as an integer
                        // ARGB. Each is also added to colorCodeElementMap so later lookups see it.
                        foreach (LibraryColor c in librarycolor)
                        {
                            if (c.colorcode != "KK") continue;
                            if (colorCodeElementMap.ContainsKey(c.libraryColor_id)) continue;
                            ColorCodeElement newCce = new ColorCodeElement();
                            newCce.Abbreviation = "Kk";
                            newCce.Id = c.libraryColor_id;
                            newCce.Name = c.description;
                            newCce.Argb = int.Parse(c.colorDefinition);
                            colorCodeElementMap.Add(newCce.Id, newCce);
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.ColorCode, newCce);
                        }
                        // Picks the last stored color whose abbreviation is "W" in dictionary
                        // order; if none exists, cce stays null and wires get no color.
                        ColorCodeElement cce = null;
                        foreach (ColorCodeElement c in colorCodeElementMap.Values)
                        {
                            if (c.Abbreviation != "W") continue;
                            cce = c;
                        }
                        // Builds one wire per wire spec. No existing-part check is made here; each
                        // spec produces a save keyed by its spec id.
                        foreach (LibraryWireSpec spec in librarywirespec)
                        {
                            string material = "";
                            string description = "";
                            double outsideDiameter = 0.0;
                            string internalNumber = "";
                            string partnumber = "";
                            foreach (LibraryMaterial lm in librarymaterial)
                            {
                                if (lm.libraryMaterial_id != spec.libraryMaterial_id) continue;
                                material = lm.materialCode;
                            }
                            // wirepart and librarywire are paired by position, so the i-th
                            // librarywire element must belong to the i-th wirepart element and
                            // must exist for every index.
                            for (int i = 0; i < wirepart.Count; i++)
                            {
                                WirePart part = wirepart[i];
                                LibraryWire lw = librarywire[i];
                                if (lw.librarywirespec_id != spec.libraryWireSpec_id) continue;
                                description = part.description;
                                // If several wires share the spec, the last matching pair sets
                                // description, diameter, part number and type code;
                                // outsidediameter must parse as a double.
                                outsideDiameter = double.Parse(part.outsidediameter);
                                partnumber = part.partnumber;
                                foreach (LibraryComponent lc in librarycomponent)
                                {
                                    if (lc.libraryComponenttype_id != part.librarycomponenttype_id) continue;
                                    internalNumber = lc.typeCode;
                                }
                            }
                            // The spec id becomes the wire's Id, which is how cables later
                            // reference their inner wires.
                            Wire newWire = new Wire
                            {
                                Id = spec.libraryWireSpec_id,
                                Description = description,
                                Material = material,
                                OutsideDiameter = outsideDiameter,
                                CrossSectionArea = double.Parse(spec.csa),
                                InternalNumber = internalNumber,
                            };
                            // Without a part number one is built from material and area, e.g.
                            // material "CU" and csa "0.50" give "CU_0.5_W".
                            if (string.IsNullOrEmpty(partnumber)) newWire.PartNumber = material + "_" + double.Parse(spec.csa) + "_W"; //20220421 PartNumber 앞에 있던 mw_ 제거
                            else newWire.PartNumber = partnumber;
                            if (!(cce is null)) newWire.Color = cce;
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.Wire, newWire);
                        }
                        // Creates a cable for each multicorepart whose part number is not yet
                        // stored, with material and type code looked up the same way as for
                        // connectors.
                        foreach (MulticorePart part in multicorepart)
                        {
                            if (cableMap.Values.Where(x => x.PartNumber == part.partNumber).Count() != 0) continue;
                            string material = "";
                            string internalNumber = "";
                            foreach (LibraryMaterial lm in librarymaterial)
                            {
                                if (lm.libraryMaterial_id != part.libraryMaterial_id) continue;
                                material = lm.materialCode;
                            }
                            foreach (LibraryComponent lc in librarycomponent)
                            {
                                if (lc.libraryComponenttype_id != part.libraryComponentType_id) continue;
                                internalNumber = lc.typeCode;
                            }
                            Cable newCable = new Cable();
                            newCable.Material = material;
                            newCable.Description = part.description;
                            newCable.InternalNumber = internalNumber;
                            newCable.GroupName = part.groupName;
                            newCable.PartNumber = part.partNumber;
                            newCable.OutsideDiameter = double.Parse(part.outsidediameter);
                            List<string> innerWireList = new List<string>();
                            // Inner wires are the spec ids linked to this cable's object id; they
                            // match the wire Ids set above.
                            foreach (LibraryInnercoreWire lw in libraryinnercore)
                            {
                                if (lw.libraryMulticoreWire_id != part.libraryObject_id) continue;
                                innerWireList.Add(lw.libraryWireSpec_id);
                            }
                            newCable.ChildWireIdList = innerWireList;
                            // The cable's color entry must exist in the file, since color[0]
                            // throws otherwise. A colorDefinition of "0" leaves the cable
                            // uncolored; otherwise the first stored color whose Name equals the
                            // file's color description is used, and no match leaves it uncolored.
                            List<LibraryColor> color = librarycolor.Where(x => x.libraryColor_id == part.libraryColor_id).ToList();
                            if (color[0].colorDefinition != "0")
                            {
                                if (colorCodeElementMap.Values.Select(x => x.Name).ToList().Contains(color[0].description))
                                {
                                    ColorCodeElement temp = colorCodeElementMap.Values.Where(x => x.Name == color[0].description).ToList()[0];
                                    newCable.Color = temp;
                                }
                            }
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.Cable, newCable);
                        }
                        // Creates terminals not yet stored by part number, taking the plating from
                        // the linked material code and starting with a cross-section range of (0,
                        // 0).
                        foreach (TerminalPart part in terminalPart)
                        {
                            if (terminalMap.Values.Where(x => x.PartNumber == part.partnumber).Count() != 0) continue;
                            string plating = "";
                            foreach (LibraryMaterial lc in librarymaterial)
                            {
                                if (lc.libraryMaterial_id != part.material_id) continue;
                                plating = lc.materialCode;
                            }
                            Terminal newTerminal = new Terminal();
                            newTerminal.PlatingMaterial = plating;
                            newTerminal.PartNumber = part.partnumber;
                            newTerminal.Description = part.description;
                            newTerminal.Type = part.groupname;
                            newTerminal.CrossSectionAreaRange = new ValueRange(0,0);
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.Terminal, newTerminal);
                        }
                        // Splices become ETC parts, skipped when the part number is already
                        // stored, with the component type code as internal number.
                        foreach (SplicePart part in splicePart)
                        {
                            if (etcMap.Values.Where(x => x.PartNumber == part.partnumber).Count() != 0) continue;
                            string type = "";
                            foreach (LibraryComponent lc in librarycomponent)
                            {
                                if (lc.libraryComponenttype_id != part.componentType_id) continue;
                                type = lc.typeCode;
                            }
                            ETC newSplice = new ETC();
                            newSplice.PartNumber = part.partnumber;
                            newSplice.Type = part.groupname;
                            newSplice.InternalNumber = type;
                            newSplice.Description = part.description;
                            NetObjAdder.AddSaveDoc(netMsg, userDomain, CollectionNames.ETCs, newSplice);
                        }
                        bool receiveError = false;
                        // The accumulated message is sent once, after every loop has finished.
                        NetObjUtil.Send(netMsg, false, out receiveError);
                    }
                    finally
                    {
                        // The splash is closed even when parsing or saving throws; the exception
                        // still propagates out of the key handler.
                        if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm(false);
                    }
                }
        }

        private void ExcelBtn_ItemClick(object sender, TileItemEventArgs e)
        {

        }

        /// <summary>
        /// Raw attributes of one splicepart element, later mapped to an ETC part.
        /// </summary>
        public class SplicePart
        {
            public string libraryobject_id { get; set; }
            public string description { get; set; }
            public string groupname { get; set; }
            public string componentType_id { get; set; }
            public string partnumber { get; set; }
        }

        /// <summary>
        /// Raw attributes of one terminalpart element; material_id links to LibraryMaterial for the
        /// plating.
        /// </summary>
        public class TerminalPart
        {
            public string libraryobject_id { get; set; }
            public string description { get; set; }
            public string groupname { get; set; }
            public string material_id { get; set; }
            public string partnumber { get; set; }
        }

        /// <summary>
        /// Raw attributes of one connectorpart element; cavityqt is text and is parsed as the
        /// cavity count.
        /// </summary>
        public class ConnectorPart
        {
            public string libraryobject_id { get; set; }
            public string librarycomponenttype_id { get; set; }
            public string description { get; set; }
            public string groupname { get; set; }
            public string cavityqt { get; set; }
            public string partmodified { get; set; }
            public string partnumber { get; set; }
        }

        /// <summary>
        /// Raw attributes of one librarycavity element, collected during the read pass.
        /// </summary>
        public class LibraryCavity
        {
            public string libraryPinContainer_id { get; set; }
            public string cavityName { get; set; }
            public string ca_mappingType { get; set; }
            public string ca_attach { get; set; }
            public string isBlocked { get; set; }
            public string pinGraphic { get; set; }
        }

        /// <summary>
        /// Raw attributes of one wirepart element; outsidediameter is parsed as a double and the
        /// component type id selects the internal number.
        /// </summary>
        public class WirePart
        {
            public string libraryobject_id { get; set; }
            public string description { get; set; }
            public string groupname { get; set; }
            public string includeonbom { get; set; }
            public string librarycolor_id { get; set; }
            public string librarycomponenttype_id { get; set; }
            public string librarymaterial_id { get; set; }
            public string revisiongrp_id { get; set; }
            public string partmodified { get; set; }
            public string partnumber { get; set; }
            public string unitofmeasure { get; set; }
            public string outsidediameter { get; set; }
        }

        /// <summary>
        /// Raw attributes of one librarywire element, matched to WirePart by list position and to a
        /// spec by librarywirespec_id.
        /// </summary>
        public class LibraryWire
        {
            public string librarywire_id { get; set; }
            public string librarywirespec_id { get; set; }
            public string libraryobject_id { get; set; }
            public string wirecolor { get; set; }
        }

        /// <summary>
        /// Raw attributes of one librarywirespec element; its id becomes the Wire Id and csa is
        /// parsed as the cross-section area.
        /// </summary>
        public class LibraryWireSpec
        {
            public string libraryWireSpec_id { get; set; }
            public string csa { get; set; }
            public string libraryMaterial_id { get; set; }
            public string includeonbom { get; set; }
        }

        /// <summary>
        /// Material lookup entry: the id links parts and specs to materialCode.
        /// </summary>
        public class LibraryMaterial
        {
            public string libraryMaterial_id { get; set; }
            public string description { get; set; }
            public string materialCode { get; set; }
        }

        /// <summary>
        /// Component type lookup entry: typeCode becomes a series, internal number or splice type.
        /// </summary>
        public class LibraryComponent
        {
            public string libraryComponenttype_id { get; set; }
            public string description { get; set; }
            public string clipgromident { get; set; }
            public string typeCode { get; set; }
        }

        /// <summary>
        /// Color entry: colorcode filters "KK" colors, colorDefinition is integer ARGB text, and
        /// description is matched against stored color names.
        /// </summary>
        public class LibraryColor
        {
            public string libraryColor_id { get; set; }
            public string colorcode { get; set; }
            public string colorDefinition { get; set; }
            public string description { get; set; }
        }

        /// <summary>
        /// Raw attributes of one multicorepart element, turned into a Cable whose inner wires come
        /// from LibraryInnercoreWire.
        /// </summary>
        public class MulticorePart
        {
            public string libraryObject_id { get; set; }
            public string description { get; set; }
            public string libraryColor_id { get; set; }
            public string libraryMaterial_id { get; set; }
            public string libraryComponentType_id { get; set; }
            public string outsidediameter { get; set; }
            public string groupName { get; set; }
            public string partNumber { get; set; }
            public List<string> innercoreIdList { get; set; }
        }

        /// <summary>
        /// Link row from a multicore object id to one inner wire spec id.
        /// </summary>
        public class LibraryInnercoreWire
        {
            public string libraryMulticoreWire_id { get; set; }
            public string libraryWireSpec_id { get; set; }
        }
    }
}
