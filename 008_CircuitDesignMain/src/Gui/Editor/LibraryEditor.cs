/*
 * A DevExpress ribbon form that hosts library-editing panels as tabs in a tabbed document view.
 * The constructor only stores the application object and localizer, and Init must be called
 * afterwards to build the controls and tabs and wire the ribbon. The first tab, tagged "Recent",
 * holds a ucNew control. A "Public" portal tab is added only for a non-default domain whose
 * license is Standard. Ribbon buttons and Ctrl shortcuts both forward to static MainFormEvent
 * methods that act on the ucNew control, and several of them do nothing while the active tab is
 * tagged "Revision". Closing the form replaces App.LibraryManager with a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CircuitDesignPackage.Data;
// using LocalizationPackage.Extensions; (no file declares this namespace)
using LocalizationPackage;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using CircuitDesignMain.Gui.Editor.Library.UI;
// using PythonScriptSupport.Utility; (no file declares this namespace)

namespace Gui.Editor
{    
    public class LibraryEditor : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Application object shared with the hosted panels; every handler reaches the library
        /// manager and auth manager through it.
        /// </summary>
        ProjectSystem.AboveApp App = null;        
        Localization.MenuLocalizer _loc;       

        /// <summary>
        /// Panel of the "Recent" tab; created in Init, and all row insert, update, delete, paste
        /// and color actions target it.
        /// </summary>
        CircuitDesignMain.Gui.Editor.Library.UC.ucNew _new;
        CircuitDesignMain.Gui.Editor.Library.UC.ucRevision _revision;
        CircuitDesignMain.Gui.Editor.Library.UC.ucPortal _public;

        public LibraryEditor(ProjectSystem.AboveApp app)
        {
            App = app;

            // Runs on the shared library manager before the form builds any of its controls.
            App.LibraryManager.Attr.Set();
            _loc = app.Localizer;            
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+A inserts a row through RowUpdate with a true flag. Returning true keeps the
            // key from reaching the focused control. On the Revision tab the key gets default
            // processing instead.
            if (keyData == (Keys.Control | Keys.A))
            {
                if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                    return base.ProcessCmdKey(ref msg, keyData);

                Gui.Library.Event.MainFormEvent.RowUpdate(_new, true);
                return true;
            }
            else if (keyData == (Keys.Control | Keys.D))
            {
                if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                    return base.ProcessCmdKey(ref msg, keyData);

                Gui.Library.Event.MainFormEvent.RowDelete(_new);
                return true;
            }
            else if (keyData == (Keys.Control | Keys.V)) // paste!!
            {
                // The paste path falls back to default key handling if any guard fails: no ucNew
                // panel, no active tab or tag, the Public or Revision tab is active, or no copied
                // Id is held in LibraryManager.Data.CopyId.
                if(_new == null)                    
                    return base.ProcessCmdKey(ref msg, keyData);
                if (tabbedView1.ActiveDocument == null)
                    return base.ProcessCmdKey(ref msg, keyData);
                if (tabbedView1.ActiveDocument.Tag == null)
                    return base.ProcessCmdKey(ref msg, keyData);
                if (tabbedView1.ActiveDocument.Tag.ToString() == "Public")
                    return base.ProcessCmdKey(ref msg, keyData);
                if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                    return base.ProcessCmdKey(ref msg, keyData);    
                string id = App.LibraryManager.Data.CopyId;
                if (string.IsNullOrEmpty(id))
                    return base.ProcessCmdKey(ref msg, keyData);                

                // The true flag marks this as a paste; the update shortcut and button make the
                // same call with false and the focused row's Id.
                Gui.Library.Event.MainFormEvent.RowPaste(_new, id, true);
                return true;
            }
            else if (keyData == (Keys.Control | Keys.U)) // update!!
            {
                if (_new == null)                    
                    return base.ProcessCmdKey(ref msg, keyData);

                if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                    return base.ProcessCmdKey(ref msg, keyData);

                // The Id cell of the focused grid row is null when no row is focused or the cell
                // is empty, and the key then gets default processing.
                object id = _new.GridView.GetRowCellValue(_new.GridView.FocusedRowHandle, "Id");
                if (id == null)
                    return base.ProcessCmdKey(ref msg, keyData);

                Gui.Library.Event.MainFormEvent.RowPaste(_new, id.ToString(), false);
            }
            else if (keyData == (Keys.Control | Keys.O)) // color
            {
                Gui.Library.Event.MainFormEvent.DataColor(_new);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Fetches the auth manager lazily on first use and keeps it on App. The result is true
        /// only if one exists after that attempt.
        /// </summary>
        public bool CheckAuth()
        {
            if (App.AuthMgr == null)
                App.AuthMgr = Gui.Library.Event.MainFormEvent.GetAuthManager();

            if (App.AuthMgr != null)
                return true;

            return false;
        }

        public void Init()
        {
            // Must come first: tabbedView1 and the ribbon buttons used by the steps below are
            // created here.
            InitializeComponent();

            TopLevel = true;

            // Publishes this form through the library manager's Gui object.
            App.LibraryManager.Gui.MainScreen = this;                        

            SetCadvizorPartUI();

            //Portal
            if (AccessConfigService.AccessConfiguration.Domain != "default")
            {
                LicensePackage.LicenseContent license_content = CircuitDesignPresentor.Helper.Library.DBCommand.GetLicenseContent(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.CadVizor.ToString());
                if (license_content == null) return;

                if (license_content.PriceType == LicensePackage.PricePolicy.Standard.ToString())
                {
                    SetCadvizorDataPortalUI();                    
                }
            }

            SetButtonAvailableByAuth();
            SetEvent();
        }

        private void SetCadvizorPartUI()
        {
            _new = new CircuitDesignMain.Gui.Editor.Library.UC.ucNew(App);
            _new.Dock = System.Windows.Forms.DockStyle.Fill;
            tabbedView1.AddDocument(_new);
            // Index 0 works here because this is the first document added. The "Recent" tag
            // matches neither "Public" nor "Revision", so edits and paste are allowed on this tab.
            tabbedView1.Documents[0].Tag = "Recent";
            tabbedView1.Documents[0].Caption = this._loc.GetCaption(MenuStrings.FrmLibNew);
            tabbedView1.Documents[0].Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
        }

        private void SetRevisionManagementUI()
        {
            // login여부
            NetDataAccess.SzUser u = CircuitDesignPresentor.Network.NetObjGetter.GetSzInfoAsUserAuth<NetDataAccess.SzUser>(NetDataPkg.Tables.SZUser, AccessConfigService.AccessConfiguration.User, "");
            // Only a logged-in user whose Role is exactly "Admin" and who holds the "Edit Data
            // Library" permission gets the revision tab. This method reads App.AuthMgr directly,
            // so the auth manager must already be set.
            if (u == null)
                return;


            if (u.Role != "Admin")
                return;
            
            // 라이브러리 Edit권한
            if (!App.AuthMgr.EnabledByAuth("Edit Data Library"))
                return;

            _revision = new CircuitDesignMain.Gui.Editor.Library.UC.ucRevision(App);
            _revision.Dock = System.Windows.Forms.DockStyle.Fill;
            tabbedView1.AddDocument(_revision);
            // The document is found through its control's Tag being "Revision". The tag is then
            // copied onto the document itself, because the key and button handlers check the
            // document's Tag.
            var v = tabbedView1.Documents.FindFirst(d => d.Control.Tag != null && d.Control.Tag.ToString() == "Revision");
            if (v != null)
            {
                v.Tag = "Revision";
                v.Caption = this._loc.GetCaption(MenuStrings.FrmLibUpdate);
                v.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            }            
        }

        private void SetCadvizorDataPortalUI()
        {            
            _public = new CircuitDesignMain.Gui.Editor.Library.UC.ucPortal(App);
            _public.Dock = System.Windows.Forms.DockStyle.Fill;
            tabbedView1.AddDocument(_public);
            // Same lookup as for the revision tab, keyed on the control's "Public" tag.
            var v = tabbedView1.Documents.FindFirst(d => d.Control.Tag != null && d.Control.Tag.ToString() == "Public");
            if (v != null)
            {
                v.Tag = "Public";
                v.Caption = this._loc.GetCaption(MenuStrings.FrmLibPortal);
                v.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.False;
            }
        }

        /// <summary>
        /// Without an App or an auth manager, the buttons keep the enabled state set in the
        /// designer.
        /// </summary>
        private void SetButtonAvailableByAuth()
        {
            if (App == null)
                return;

            if (App.AuthMgr == null)
                return;

            bool available = App.AuthMgr.EnabledByAuth("Edit Data Library");

            bbi_PartInsert.Enabled = available;
            bbi_PartUpdate.Enabled = available;
            bbi_PartRemove.Enabled = available;
            bbi_Customizing.Enabled = available;
            bbi_ExcelExport.Enabled = available;
            bbi_ExcelUploadFromBom.Enabled = available;
            bbi_Code.Enabled = available;
        }

        /// <summary>
        /// These handlers are attached here, not in InitializeComponent. Calling this a second time
        /// would attach them again, so each click would run twice.
        /// </summary>
        private void SetEvent()
        {
            bbi_PartInsert.ItemClick += new ItemClickEventHandler(bbi_PartInsert_ItemClick);
            bbi_PartUpdate.ItemClick += new ItemClickEventHandler(bbi_PartUpdate_ItemClick);
            bbi_PartRemove.ItemClick += new ItemClickEventHandler(bbi_PartRemove_ItemClick);
            bbi_Color.ItemClick += new ItemClickEventHandler(bbi_Color_ItemClick);

            bbi_Customizing.ItemClick += new ItemClickEventHandler(bbi_Customizing_ItemClick);
            bbi_ExcelExport.ItemClick += new ItemClickEventHandler(bbi_ExcelExport_ItemClick);
            bbi_ExcelUploadFromBom.ItemClick += new ItemClickEventHandler(bbi_ExcelUploadFromBom_ItemClick);

            bbi_Code.ItemClick += new ItemClickEventHandler(bbi_Code_ItemClick);
        }

        private void tabbedView1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventArgs e)
        {
            // Cancelling suppresses the tab header context menu on every tab.
            e.Cancel = true;
        }

        private void bbi_PartInsert_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                return;
            
            Gui.Library.Event.MainFormEvent.RowUpdate(_new, true);
        }

        private void bbi_PartUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                return;            

            // Same behaviour as the Ctrl+U shortcut: re-applies the focused row's Id through
            // RowPaste with a false flag.
            object id = _new.GridView.GetRowCellValue(_new.GridView.FocusedRowHandle, "Id");
            if (id == null)
                return;

            Gui.Library.Event.MainFormEvent.RowPaste(_new, id.ToString(), false);
        }

        private void bbi_PartRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                return;

            Gui.Library.Event.MainFormEvent.RowDelete(_new);
        }

        private void bbi_Color_ItemClick(object sender, ItemClickEventArgs e)
        {
            Gui.Library.Event.MainFormEvent.DataColor(_new);
        }

        private void bbi_ExcelExport_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void bbi_ExcelUploadFromBom_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                return;

            // The authority is refreshed before it is checked, so a permission change takes effect
            // without reopening the form.
            Gui.Library.Event.MainFormEvent.RefreshAuthority(App.AuthMgr);

            if (!Gui.Library.Event.MainFormEvent.CheckAuthority(App.AuthMgr))
                return;

            List<LibraryInfo> li = CircuitDesignPresentor.Helper.ExcelUploader.UploadExcelAboutBomList();

            // A null list from the uploader means there is nothing to apply.
            if (li == null)
                return;

            Gui.Library.Event.MainFormEvent.UpdateDatas(li);
        }

        private void bbi_Code_ItemClick(object sender, ItemClickEventArgs e)
        {
            CircuitDesignMain.Gui.Editor.Library.UI.Util.ui_CodeList ui = new CircuitDesignMain.Gui.Editor.Library.UI.Util.ui_CodeList(App);
            ui.Show();
        }

        private void bbi_Customizing_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (tabbedView1.ActiveDocument.Tag.ToString() == "Revision")
                return;

            Gui.Library.Event.MainFormEvent.RefreshAuthority(App.AuthMgr);

            if (!Gui.Library.Event.MainFormEvent.CheckAuthority(App.AuthMgr))
                return;

            CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI.ui_libraryXml ui = new CircuitDesignMain.Gui.Editor.Library.UI.ConvertUI.ui_libraryXml(App);

            // The dialog is centred on this form. Top - (Top - Bottom) / 2 equals Top + Height /
            // 2, and h is negative half the dialog height. Example: form spans (0,0)-(1000,800)
            // and the dialog is 400x200. The centre is (500,400), w is 200 and h is -100, so the
            // location becomes (300,300).
            int dW = Left + (Right - Left) / 2;
            int dH = Top - (Top - Bottom) / 2;
            Point p = new Point(dW, dH);
            int w = (ui.Right - ui.Left) / 2;
            int h = (ui.Top - ui.Bottom) / 2;

            ui.Location = new Point(dW - w, dH + h);

            ui.Show();
        }

        private void LibraryEditor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Discards the library manager state this form used, so the next editor starts with a
            // new manager.
            App.LibraryManager = new LibraryManager();
        }

        private void LibraryEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void user_login_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (App == null) return;

            // A reconnect is requested only when the persistent network reports a delayed or
            // dropped connection.
            if (CircuitDesignPresentor.Network.PersistentNetwork.DelayOrDisconnected)
            {
                if (App != null)
                    App.ReConnectOnMiddleware();
            }
        }

        private void bar_btn_info_ItemClick(object sender, ItemClickEventArgs e)
        {
            CircuitDesignMain.FrmTalrerioInfoScroller ui = new CircuitDesignMain.FrmTalrerioInfoScroller(CommPackage.Apps.CadVizor);
            // Shown modally, so the editor is blocked until the dialog closes.
            ui.ShowDialog();
        }

        private void bar_btn_terms_arrangement_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container, which owns documentManager1 and tabbedView1.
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
        /// Designer layout. bbi_Convert, bbi_ExcelUploadFromBom, bbi_Code and bbi_ExcelExport are
        /// hidden with Visibility Never. The click handlers for bar_btn_info, user_login and
        /// bar_btn_terms_arrangement are wired here, while the edit buttons are wired in SetEvent.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LibraryEditor));
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.user_status = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_info = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_PartInsert = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_PartRemove = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_PartDetail = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Color = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Convert = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_ExcelUploadFromBom = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Code = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_Customizing = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_ExcelExport = new DevExpress.XtraBars.BarButtonItem();
            this.user_login = new DevExpress.XtraBars.BarButtonItem();
            this.bar_btn_terms_arrangement = new DevExpress.XtraBars.BarButtonItem();
            this.bbi_PartUpdate = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.editPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.utilPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.HomePage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.tileNavCategory1 = new DevExpress.XtraBars.Navigation.TileNavCategory();
            this.documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(this.components);
            this.tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.user_status,
            this.bar_btn_info,
            this.bbi_PartInsert,
            this.bbi_PartRemove,
            this.bbi_PartDetail,
            this.bbi_Color,
            this.bbi_Convert,
            this.bbi_ExcelUploadFromBom,
            this.bbi_Code,
            this.bbi_Customizing,
            this.bbi_ExcelExport,
            this.user_login,
            this.bar_btn_terms_arrangement,
            this.bbi_PartUpdate});
            this.ribbonControl1.MaxItemId = 26;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.PageHeaderItemLinks.Add(this.user_status);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.user_login);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bar_btn_info);
            this.ribbonControl1.PageHeaderItemLinks.Add(this.bar_btn_terms_arrangement);
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowFullScreenButton = DevExpress.Utils.DefaultBoolean.True;
            // 
            // user_status
            // 
            resources.ApplyResources(this.user_status, "user_status");
            this.user_status.Glyph = ((System.Drawing.Image)(resources.GetObject("user_status.Glyph")));
            this.user_status.Id = 17;
            this.user_status.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("user_status.LargeGlyph")));
            this.user_status.Name = "user_status";
            // 
            // bar_btn_info
            // 
            resources.ApplyResources(this.bar_btn_info, "bar_btn_info");
            this.bar_btn_info.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_info.Glyph")));
            this.bar_btn_info.Id = 21;
            this.bar_btn_info.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_info.LargeGlyph")));
            this.bar_btn_info.Name = "bar_btn_info";
            this.bar_btn_info.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_info_ItemClick);
            // 
            // bbi_PartInsert
            // 
            resources.ApplyResources(this.bbi_PartInsert, "bbi_PartInsert");
            this.bbi_PartInsert.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartInsert.Glyph")));
            this.bbi_PartInsert.Id = 4;
            this.bbi_PartInsert.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartInsert.LargeGlyph")));
            this.bbi_PartInsert.Name = "bbi_PartInsert";
            // 
            // bbi_PartRemove
            // 
            resources.ApplyResources(this.bbi_PartRemove, "bbi_PartRemove");
            this.bbi_PartRemove.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartRemove.Glyph")));
            this.bbi_PartRemove.Id = 5;
            this.bbi_PartRemove.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartRemove.LargeGlyph")));
            this.bbi_PartRemove.Name = "bbi_PartRemove";
            // 
            // bbi_PartDetail
            // 
            resources.ApplyResources(this.bbi_PartDetail, "bbi_PartDetail");
            this.bbi_PartDetail.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartDetail.Glyph")));
            this.bbi_PartDetail.Id = 6;
            this.bbi_PartDetail.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartDetail.LargeGlyph")));
            this.bbi_PartDetail.Name = "bbi_PartDetail";
            // 
            // bbi_Color
            // 
            resources.ApplyResources(this.bbi_Color, "bbi_Color");
            this.bbi_Color.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_Color.Glyph")));
            this.bbi_Color.Id = 7;
            this.bbi_Color.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_Color.LargeGlyph")));
            this.bbi_Color.Name = "bbi_Color";
            // 
            // bbi_Convert
            // 
            resources.ApplyResources(this.bbi_Convert, "bbi_Convert");
            this.bbi_Convert.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_Convert.Glyph")));
            this.bbi_Convert.Id = 9;
            this.bbi_Convert.ItemAppearance.Hovered.Font = ((System.Drawing.Font)(resources.GetObject("bbi_Convert.ItemAppearance.Hovered.Font")));
            this.bbi_Convert.ItemAppearance.Hovered.Options.UseFont = true;
            this.bbi_Convert.ItemAppearance.Normal.Font = ((System.Drawing.Font)(resources.GetObject("bbi_Convert.ItemAppearance.Normal.Font")));
            this.bbi_Convert.ItemAppearance.Normal.Options.UseFont = true;
            this.bbi_Convert.ItemAppearance.Pressed.Font = ((System.Drawing.Font)(resources.GetObject("bbi_Convert.ItemAppearance.Pressed.Font")));
            this.bbi_Convert.ItemAppearance.Pressed.Options.UseFont = true;
            this.bbi_Convert.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_Convert.LargeGlyph")));
            this.bbi_Convert.Name = "bbi_Convert";
            this.bbi_Convert.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbi_ExcelUploadFromBom
            // 
            resources.ApplyResources(this.bbi_ExcelUploadFromBom, "bbi_ExcelUploadFromBom");
            this.bbi_ExcelUploadFromBom.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbi_ExcelUploadFromBom.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_ExcelUploadFromBom.Glyph")));
            this.bbi_ExcelUploadFromBom.Id = 10;
            this.bbi_ExcelUploadFromBom.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_ExcelUploadFromBom.LargeGlyph")));
            this.bbi_ExcelUploadFromBom.Name = "bbi_ExcelUploadFromBom";
            this.bbi_ExcelUploadFromBom.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbi_Code
            // 
            resources.ApplyResources(this.bbi_Code, "bbi_Code");
            this.bbi_Code.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbi_Code.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_Code.Glyph")));
            this.bbi_Code.Id = 11;
            this.bbi_Code.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_Code.LargeGlyph")));
            this.bbi_Code.Name = "bbi_Code";
            this.bbi_Code.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbi_Customizing
            // 
            resources.ApplyResources(this.bbi_Customizing, "bbi_Customizing");
            this.bbi_Customizing.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbi_Customizing.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_Customizing.Glyph")));
            this.bbi_Customizing.Id = 12;
            this.bbi_Customizing.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_Customizing.LargeGlyph")));
            this.bbi_Customizing.Name = "bbi_Customizing";
            // 
            // bbi_ExcelExport
            // 
            resources.ApplyResources(this.bbi_ExcelExport, "bbi_ExcelExport");
            this.bbi_ExcelExport.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_ExcelExport.Glyph")));
            this.bbi_ExcelExport.Id = 14;
            this.bbi_ExcelExport.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_ExcelExport.LargeGlyph")));
            this.bbi_ExcelExport.Name = "bbi_ExcelExport";
            this.bbi_ExcelExport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // user_login
            // 
            resources.ApplyResources(this.user_login, "user_login");
            this.user_login.Glyph = ((System.Drawing.Image)(resources.GetObject("user_login.Glyph")));
            this.user_login.Id = 22;
            this.user_login.Name = "user_login";
            this.user_login.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.user_login_ItemClick);
            // 
            // bar_btn_terms_arrangement
            // 
            resources.ApplyResources(this.bar_btn_terms_arrangement, "bar_btn_terms_arrangement");
            this.bar_btn_terms_arrangement.Glyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_terms_arrangement.Glyph")));
            this.bar_btn_terms_arrangement.Id = 23;
            this.bar_btn_terms_arrangement.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bar_btn_terms_arrangement.LargeGlyph")));
            this.bar_btn_terms_arrangement.Name = "bar_btn_terms_arrangement";
            this.bar_btn_terms_arrangement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bar_btn_terms_arrangement_ItemClick);
            // 
            // bbi_PartUpdate
            // 
            resources.ApplyResources(this.bbi_PartUpdate, "bbi_PartUpdate");
            this.bbi_PartUpdate.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.bbi_PartUpdate.Glyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartUpdate.Glyph")));
            this.bbi_PartUpdate.Id = 25;
            this.bbi_PartUpdate.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("bbi_PartUpdate.LargeGlyph")));
            this.bbi_PartUpdate.Name = "bbi_PartUpdate";
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.editPageGroup,
            this.utilPageGroup});
            this.ribbonPage1.Name = "ribbonPage1";
            resources.ApplyResources(this.ribbonPage1, "ribbonPage1");
            // 
            // editPageGroup
            // 
            this.editPageGroup.ItemLinks.Add(this.bbi_PartInsert);
            this.editPageGroup.ItemLinks.Add(this.bbi_PartUpdate);
            this.editPageGroup.ItemLinks.Add(this.bbi_PartRemove);
            this.editPageGroup.ItemLinks.Add(this.bbi_Color);
            this.editPageGroup.Name = "editPageGroup";
            resources.ApplyResources(this.editPageGroup, "editPageGroup");
            // 
            // utilPageGroup
            // 
            this.utilPageGroup.ItemLinks.Add(this.bbi_Customizing);
            this.utilPageGroup.Name = "utilPageGroup";
            resources.ApplyResources(this.utilPageGroup, "utilPageGroup");
            // 
            // HomePage
            // 
            this.HomePage.Name = "HomePage";
            this.HomePage.Visible = false;
            // 
            // tileNavCategory1
            // 
            this.tileNavCategory1.Name = "tileNavCategory1";
            this.tileNavCategory1.OptionsDropDown.BackColor = System.Drawing.Color.Empty;
            this.tileNavCategory1.OwnerCollection = null;
            this.tileNavCategory1.Tile.DropDownOptions.BeakColor = System.Drawing.Color.Empty;
            this.tileNavCategory1.Tile.ItemSize = DevExpress.XtraBars.Navigation.TileBarItemSize.Default;
            // 
            // documentManager1
            // 
            this.documentManager1.ContainerControl = this;
            this.documentManager1.MenuManager = this.ribbonControl1;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // tabbedView1
            // 
            this.tabbedView1.DocumentGroupProperties.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.tabbedView1.PopupMenuShowing += new DevExpress.XtraBars.Docking2010.Views.PopupMenuShowingEventHandler(this.tabbedView1_PopupMenuShowing);
            // 
            // LibraryEditor
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ribbonControl1);
            this.Name = "LibraryEditor";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LibraryEditor_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LibraryEditor_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraBars.Ribbon.RibbonPage HomePage;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.BarButtonItem user_status;
        private DevExpress.XtraBars.BarButtonItem bar_btn_info;
        private DevExpress.XtraBars.Navigation.TileNavCategory tileNavCategory1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup editPageGroup;
        /// <summary>
        /// Public, so code holding this form can toggle the edit buttons; SetButtonAvailableByAuth
        /// sets them from the "Edit Data Library" permission.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem bbi_PartInsert;
        public DevExpress.XtraBars.BarButtonItem bbi_PartRemove;
        public DevExpress.XtraBars.BarButtonItem bbi_PartDetail;
        public DevExpress.XtraBars.BarButtonItem bbi_Color;
        public DevExpress.XtraBars.BarButtonItem bbi_Convert;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem bbi_ExcelUploadFromBom;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup utilPageGroup;
        private DevExpress.XtraBars.BarButtonItem bbi_Code;
        private DevExpress.XtraBars.BarButtonItem bbi_Customizing;
        private DevExpress.XtraBars.BarButtonItem bbi_ExcelExport;
        private DevExpress.XtraBars.BarButtonItem user_login;
        private DevExpress.XtraBars.BarButtonItem bar_btn_terms_arrangement;
        private DevExpress.XtraBars.Docking2010.DocumentManager documentManager1;
        /// <summary>
        /// Hosts every tab. The handlers read its ActiveDocument.Tag to decide which panel is in
        /// front.
        /// </summary>
        private DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView tabbedView1;
        public DevExpress.XtraBars.BarButtonItem bbi_PartUpdate;
    }
}
