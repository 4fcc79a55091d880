using System;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;
using CommPackage;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using ZenbeNex;
using NetDataPkg;
using System.Windows.Forms;

namespace ProjectSystem
{    
    /// <summary>
    /// Follows the tabbed design view: activating a tab makes its design active and reloads the
    /// module's data panels, and closing a tab picks the tab to activate next.
    /// </summary>
    public class TabViewController : CmdMgr
    {
        private TabbedView _tabView;

        public TabViewController(IApp app)
            : base(app)
        {
            _tabView = ((AboveApp)app).Guis.TabView;

            _tabView.DocumentActivated += _tabView_DocumentActivated;
            _tabView.GotFocus += _tabView_GotFocus;
            _tabView.DocumentClosing += _tabView_DocumentClosing;
            _tabView.DocumentClosed += _tabView_DocumentClosed;
            _tabView.DocumentDeactivated += _tabView_DocumentDeactivated;
            _tabView.ControlReleasing += _tabView_ControlReleasing;
        }


        private void _tabView_DocumentActivated(object sender, DocumentEventArgs e)
        {
            BaseDocument document = e.Document;
            // The active design has to be set first; every update below reads _app.ActiveDesign,
            // and they are skipped when the tab has no design.
            _app.SetActiveDesign(document);
            _app.AppendDbgTxt("Active document is: " + document.Caption);
            _app.AppendDbgTxt("");
            if (_app.ActiveDesign == null) return;
            if (_app.ActiveDesign.SymDocument != null)
                _app.UpdateSymbolToolbarUIs(true);
            _app.UpdateBackColorGallery();
            _app.UpdateGridStepGallery();
            _app.ActivateProperty(true);
            TreeUpdateBySelectDeisgn();
        }

        private void TreeUpdateBySelectDeisgn()
        {
            if (_app.ActiveDesign == null) return;
            if (_app.ActiveDesign.Project == null) return;
            AboveApp app= ((AboveApp)_app);
            // Only the ItemMaster and MFG modules have data panels to refresh; other modules skip
            // this.
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.ItemMaster.ToString())
            {
                app.Guis.ConnectorDataPanel.Localize(_app);
                app.Guis.ConnectorDataPanel.SetGridData(_app);
                app.Guis.ConnectorDataPanel.ItemRefresh();

                app.Guis.WireDataPanel.Localize(_app);
                app.Guis.WireDataPanel.SetGridData(_app);

                app.Guis.PartNumberDataPanel.Localize(_app);
                app.Guis.PartNumberDataPanel.SetGridData(_app);

                app.Guis.ItemDataPanel.Localize(_app);
                app.Guis.ItemDataPanel.SetAllitemChart("");

            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
            {
                app.Guis.ConnectorDataPanel.Localize(_app);
                app.Guis.ConnectorDataPanel.SetGridData(_app);

                app.Guis.WireDataPanel.Localize(_app);
                app.Guis.WireDataPanel.SetGridData(_app);

                app.Guis.PartNumberDataPanel.Localize(_app);
                app.Guis.PartNumberDataPanel.SetGridData(_app);

                app.Guis.GroupDataPanel.Localize(_app);
                app.Guis.GroupDataPanel.SetGridData(_app);
            }
        }

        private void TreeUpdateByCloseDesign()
        {
            if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.ItemMaster.ToString())
            {
                AboveApp app = ((AboveApp)_app);
                app.Guis.ConnectorDataPanel.SetGridData(_app);

                app.Guis.WireDataPanel.SetGridData(_app);

                app.Guis.PartNumberDataPanel.SetGridData(_app);

                app.Guis.ItemDataPanel.SetAllitemChart("");
            }
            else if (AccessConfigService.AccessConfiguration.ActiveModule == CommPackage.Apps.Mfg.ToString())
            {
                AboveApp app = ((AboveApp)_app);
                app.Guis.GroupDataPanel.SetGridData(_app);
                SubHelper.CurrentPartnumber = null;
                MFGGuiHelper.Tree_LC_Partnumber.Text = "ALL";
                MFGGuiHelper.Tree_LC_GroupCnt.Text = "";
                
            }
        }

        /// <summary>
        /// Restores the active design from the tab view when it gets focus. A floating active
        /// document is applied last and wins over the docked one.
        /// </summary>
        private void _tabView_GotFocus(object sender, EventArgs e)
        {
            _app.AppendDbgTxt("Tabview got focus event fired...");
            if (_tabView.ActiveDocument != null)
            {
                _app.SetActiveDesign(_tabView.ActiveDocument);
                _app.AppendDbgTxt("[In GotFocus event]Active document is: " + _tabView.ActiveDocument.Caption);
            }

            if (_tabView.ActiveFloatDocument != null)
            {
                _app.SetActiveDesign(_tabView.ActiveFloatDocument);
                _app.AppendDbgTxt("[In GotFocus event]Floting active document is: " + _tabView.ActiveFloatDocument.Caption);
            }
            _app.AppendDbgTxt("");
        }
        private void _tabView_DocumentDeactivated(object sender, DocumentEventArgs e)
        {
            BaseDocument document = e.Document;
            _app.AppendDbgTxt("Deactivated document is: " + document.Caption);
            if (_tabView.ActiveDocument != null)
                _app.AppendDbgTxt("[In DocumentDeactivated event] Active document is: " + _tabView.ActiveDocument.Caption);
            if (_tabView.ActiveFloatDocument != null)
                _app.AppendDbgTxt("[In DocumentDeactivated event] Floting active document is: " + _tabView.ActiveFloatDocument.Caption);
            _app.AppendDbgTxt("");
        }

        private void _tabView_DocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            // BeginUpdate and EndUpdate wrap the whole close so that activating a neighbour and
            // closing the tab are drawn once.
            _tabView.BeginUpdate();
            int index = _tabView.Documents.IndexOf(e.Document);
            BaseDocument documentToActivate = null;
            // The tab to the left is activated next; when the first tab closes, the one to its
            // right is chosen.
            if (index > 0)
                documentToActivate = _tabView.Documents[index - 1];

            if (index == 0 && _tabView.Documents.Count > 1)
                documentToActivate = _tabView.Documents[1];

            // A negative index means the closing document is floating, so the first docked tab is
            // activated if there is one.
            if (index < 0 && _tabView.Documents.Count > 0)
                documentToActivate = _tabView.Documents[0];

            // With no docked tabs, a floating neighbour is chosen the same way, but only when more
            // than one floating document exists.
            if (index < 0 && _tabView.Documents.Count == 0 && _tabView.FloatDocuments.Count > 1)
            {
                int floatIndex = _tabView.FloatDocuments.IndexOf(e.Document);
                if (floatIndex > 0)
                    documentToActivate = _tabView.FloatDocuments[floatIndex - 1];

                if (floatIndex == 0 && _tabView.FloatDocuments.Count > 1)
                    documentToActivate = _tabView.FloatDocuments[1];
            }

            // The design may ask the user to confirm; Cancel keeps the tab open and activates
            // nothing.
            DialogResult result = _app.CloseDesignTab(e.Document);
            if (result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                if (documentToActivate != null)
                {
                    _tabView.Controller.Activate(documentToActivate);
                }
                else TreeUpdateByCloseDesign();
            }
            _tabView.EndUpdate();
        }

        // 닫기한 후 관련 이벤트 등록 해제 적용됨
        private void _tabView_DocumentClosed(object sender, DocumentEventArgs e)
        {
            // Try to cast the document's Control to the CadControl
           
            if (e.Document.Control is CadControl cadCoControl)
            {
                
                // Detaching the app's handlers before disposing keeps the app from holding
                // references to the closed control.
                _app.RemoveEvents(cadCoControl);

                // This is necessary to quickly delete all subcontrols
                cadCoControl.Dispose();
                // Remove the reference
                cadCoControl = null;
            }
        }

        private void _tabView_ControlReleasing(object sender, ControlReleasingEventArgs e)
        {
            // The tab view disposes the released control instead of keeping it for reuse.
            e.DisposeControl = true;
            e.KeepControl = false;
        }
    }
}
