/*
 * Deletes a diagram entity on the server, but first refuses while the diagram is open. Do warns
 * the user and stops when the project still holds the design live. Unless a whole project is being
 * deleted, it also fetches the server's open-diagram list for the project and active module, and
 * stops when the design is listed there. It then sends an NMCDiagramDelete message. On success,
 * any local tab for the design is removed and the design is cleaned up. HandleErrorMsg tells
 * callers whether Do already showed its own warning.
 */
namespace ProjectSystem {
    using CircuitDesignPackage;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;

    using Lemonade;
    using ZenbeNex;
    // using Lemonade.Geometry; (no file declares this namespace)
    
    using CircuitDesignPresentor;
    using CircuitDesignPresentor.Network;
    using CommPackage;
    using NetDataPkg;
    using LocalizationPackage;
    using ProjectSystem.Util;
    
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking2010.Views;

    using System.Windows.Forms;
    using System.Drawing.Printing;
    using DevExpress.XtraEditors;


    internal class DiagramEntityDeletor : IProjectAction {
        private readonly IApp _app;
        private readonly IProject _project;
        private readonly DesignDB _design;
        private readonly string _parentNodeId;
        private readonly bool _delProject = false;
        /// <summary>
        /// Set only when Do showed a warning box, so a caller can tell a refusal that was already
        /// reported from a silent failure.
        /// </summary>
        private bool _handleErrorMsg = false;

        public DiagramEntityDeletor(IApp app, IProject project, DesignDB design, string parentNodeId, bool delProject) {
            _app = app;
            _project = project;
            _design = design;
            _parentNodeId = parentNodeId;
            _delProject = delProject;
        }

        public bool Do() {
            string am = AccessConfigService.AccessConfiguration.ActiveModule;
            if (_design == null || _project == null) return false;

            string designId = _design.Id;
            if (_project.ContainsLiveDesign(designId)) {
                _handleErrorMsg = true;
                
                string message = _app.Localizer.GetCaption(MenuStrings.strDelDiagramOpenAlert);
                string caption = _app.Localizer.GetCaption(MenuStrings.strDoNotAllow);
                XtraMessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            OpenDiagramList odl = null;
            // When a whole project is deleted the open-list check is skipped and a null list goes
            // into the delete message.
            if (!_delProject) {
                odl = NetObjGetter.GetOpenDiagramList(_project.Id, am);
                // A failed fetch of the open list aborts without a message, so HandleErrorMsg
                // stays false.
                if (odl == null) return false;

                if (odl.DiagramIDs.ContainsKey(_design.Id)) {
                    _handleErrorMsg = true;
                    string err0 = _app.Localizer.GetCaption(MenuStrings.msgDesignAlreadyOpened);
                    string err1 = _app.Localizer.GetCaption(MenuStrings.strDoNotAllow);
                    XtraMessageBox.Show(err0, err1, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }

            NMCDiagramDelete nmcDLD = new NMCDiagramDelete(_project, _design, odl, _parentNodeId, _delProject);

            bool res = false;
            // Send reports success through res; on false nothing local is touched.
            IMetaRectPkg entityfrm = NetObjUtil.Send(nmcDLD, true, ref res) as IMetaRectPkg;
            if (!res) return false;
             
            // The local tab and its state are removed only after the server has accepted the
            // delete.
            if (_app.ContainsDiagram(designId)) {
                ICircuitDesign design = _app.FindLiveDesign(designId);
                CadControl cad = design.Presentor as CadControl;
                AppGuis guis = ((AboveApp)_app).Guis;
                guis.TabView.RemoveDocument(cad);
                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, design);
            }

            return true; 
        }

        public bool HandleErrorMsg {
            get { return _handleErrorMsg; }
        }
    }
}
