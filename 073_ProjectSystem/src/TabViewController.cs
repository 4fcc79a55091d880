using System;
using System.Windows.Forms;

using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;

using CircuitDesignPackage.Document;
using AccessConfigService;
using CommPackage;

namespace ProjectSystem
{
    /// <summary>
    /// Handles the events of the tabbed document view.
    /// </summary>
    public class TabViewController : CmdMgr
    {
        DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView _tabView;

        /// <summary>
        /// Constructs <see cref="TabViewController"/> object.
        /// </summary>
        /// <param name="app">Application.</param>
        public TabViewController(IApp app) : base(app)
        {
            _tabView = (app as AboveApp).Guis.TabView;
            // Subscriptions are made once in the constructor and never removed, so the controller
            // lives as long as the tab view.
            _tabView.DocumentActivated += new DocumentEventHandler(_tabView_DocumentActivated);
            _tabView.GotFocus += new EventHandler(_tabView_GotFocus);
            _tabView.DocumentClosing += new DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventHandler(_tabView_DocumentClosing);
            _tabView.DocumentClosed += new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(_tabView_DocumentClosed);
            _tabView.DocumentDeactivated+=new DevExpress.XtraBars.Docking2010.Views.DocumentEventHandler(_tabView_DocumentDeactivated);
            _tabView.ControlReleasing += new DevExpress.XtraBars.Docking2010.Views.ControlReleasingEventHandler(_tabView_ControlReleasing);
        }

        /// <summary>
        /// Sets the activated document as the active design and updates the related UI.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        void _tabView_DocumentActivated(object sender, DocumentEventArgs e)
        {
            BaseDocument doc = e.Document;
            _app.SetActiveDesign(doc);
            _app.AppendDbgTxt("Active document is: " + doc.Caption);
            _app.AppendDbgTxt("");
            
            // SetActiveDesign may leave no active design for this document, so the toolbar,
            // gallery and property updates below run only when one was set.
            if (_app.ActiveDesign == null) return;

            if (_app.ActiveDesign.SymDocument != null)
                _app.UpdateSymbolToolbarUIs(true);

            _app.UpdateBackColorGallery();
            _app.UpdateGridStepGallery();

            _app.ActivateProperty(true);

            // Grid panels are refreshed only when the active module is Mfg; other modules skip
            // the data panels entirely.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
                TreeUpdateBySelectDeisgn();
        }

        /// <summary>
        /// Updates grid data when active design is changed.
        /// </summary>
        private void TreeUpdateBySelectDeisgn()
        {
            // Both checks are needed because the panels read project data through the active
            // design.
            if (_app.ActiveDesign == null) return;
            if (_app.ActiveDesign.Project == null) return;
            AboveApp app = _app as AboveApp;

            app.Guis.ConnectorDataPanel.Localize(_app);
            app.Guis.ConnectorDataPanel.SetGridData(_app);

            app.Guis.WireDataPanel.Localize(_app);
            app.Guis.WireDataPanel.SetGridData(_app);

            app.Guis.PartNumberDataPanel.Localize(_app);
            app.Guis.PartNumberDataPanel.SetGridData(_app);

            app.Guis.ItemDataPanel.Localize(_app);
            app.Guis.ItemDataPanel.SetAllitemChart("");

            // The Work module's group list, as the 037 copy refreshes it.
            app.Guis.GroupDataPanel.Localize(_app);
            app.Guis.GroupDataPanel.SetGridData(_app);
        }

        /// <summary>
        /// Updates grid data when no active design is exist.
        /// </summary>
        private void TreeUpdateByCloseDesign()
        {
            AboveApp app = _app as AboveApp;

            // Only clears or reloads the grids in the Mfg module, matching the refresh done on
            // activation.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                app.Guis.ConnectorDataPanel.SetGridData(_app);

                app.Guis.WireDataPanel.SetGridData(_app);

                app.Guis.PartNumberDataPanel.SetGridData(_app);

                app.Guis.ItemDataPanel.SetAllitemChart("");
            }
        }

        /// <summary>
        /// Sets the active docked or floating document as the active design.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        void _tabView_GotFocus(object sender, EventArgs e)
        {
            _app.AppendDbgTxt("Tabview got focus event fired...");
            
            // The docked check runs first and the floating check second, so when both exist the
            // floating document wins as active design.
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

        void _tabView_DocumentDeactivated(object sender, DocumentEventArgs e)
        {
            BaseDocument doc = e.Document;

            _app.AppendDbgTxt("Deactivated document is: " + doc.Caption);  
            
            if (_tabView.ActiveDocument != null)
                _app.AppendDbgTxt("[In DocumentDeactivated event] Active document is: " + _tabView.ActiveDocument.Caption);


            if (_tabView.ActiveFloatDocument != null) 
                _app.AppendDbgTxt("[In DocumentDeactivated event] Floting active document is: " + _tabView.ActiveFloatDocument.Caption);

            _app.AppendDbgTxt(""); 
        }

        /// <summary>
        /// Closes the design of the document and activates the next document.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        void _tabView_DocumentClosing(object sender, DevExpress.XtraBars.Docking2010.Views.DocumentCancelEventArgs e)
        {
            // BeginUpdate must be balanced by EndUpdate at the end on every path, including a
            // cancelled close, or the view stays frozen.
            _tabView.BeginUpdate();

            // The next document is chosen before the close, because closing changes the document
            // list and its indices.
            int idx = _tabView.Documents.IndexOf(e.Document);
            DevExpress.XtraBars.Docking2010.Views.BaseDocument next = null;

            // 현재 닫히는 문서의 인덱스 부터 그 다음 수를 다음 문서로 지정합니다.
            if (idx > 0) next = _tabView.Documents[idx - 1];
            if (idx == 0 && _tabView.Documents.Count > 1) next = _tabView.Documents[1];

            // A negative index means the closing document is not docked (it floats), so the first
            // docked tab is taken if any exists.
            if(idx < 0 && _tabView.Documents.Count > 0) next = _tabView.Documents[0];

            // 현재 도킹된 문서도 없고 플로팅 되서 도킹된 문서도 없다면,
            // 플로팅 된 다른 문서를 가져옵니다.  
            if (idx < 0 && _tabView.Documents.Count == 0 && _tabView.FloatDocuments.Count > 1)
            {
                int uidx = _tabView.FloatDocuments.IndexOf(e.Document);
                if (uidx > 0) next = _tabView.FloatDocuments[uidx - 1];
                if (uidx == 0 && _tabView.FloatDocuments.Count > 1) next = _tabView.FloatDocuments[1]; 
            }

            // CloseDesignTab may ask the user; Cancel keeps the tab open and the next document is
            // not activated.
            DialogResult isClosed = _app.CloseDesignTab(e.Document);
            
            if (isClosed == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else
            {
                if (next != null)
                {
                    _tabView.Controller.Activate(next);
                }
                else TreeUpdateByCloseDesign();
            }

            _tabView.EndUpdate();
        }

        /// <summary>
        /// Disposes a <see cref="ZenbeNex.CadControl"/> object.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        void _tabView_DocumentClosed(object sender, DocumentEventArgs e)
        {
            ZenbeNex.CadControl control = e.Document.Control as ZenbeNex.CadControl;
            if (control != null)
            {
                // Events are detached before Dispose so the app holds no handlers into a disposed
                // control.
                _app.RemoveEvents(control);
                control.Dispose();
                control = null;
            } 
        }

        /// <summary>
        /// Makes the released control be disposed.
        /// </summary>
        /// <param name="sender">Event source.</param>
        /// <param name="e">Event data.</param>
        void _tabView_ControlReleasing(object sender, ControlReleasingEventArgs e)
        {
            // The view disposes released controls rather than keeping them, which works alongside
            // the explicit dispose on close.
            e.DisposeControl = true;
            e.KeepControl = false;
        }
    }
}
