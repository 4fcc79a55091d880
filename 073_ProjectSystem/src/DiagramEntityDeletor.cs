/*
 * Deletes a diagram, or removes it as part of deleting its whole project, after checking that it
 * is neither a live design nor open by any user. It then sends a delete request to the server and,
 * once the server confirms, closes any locally loaded copy. Do returns false for every refusal or
 * failed handshake. HandleErrorMsg tells the caller whether Do already showed an error dialog
 * itself.
 */
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using CommPackage;
using DevExpress.XtraEditors;
using LocalizationPackage;
using NetDataPkg;
using ProjectSystem.Util;
using AccessConfigService;
using CircuitDesignPresentor.Network;

namespace ProjectSystem
{
    internal class DiagramEntityDeletor : IProjectAction
    {
        private readonly IApp _app;
        private readonly IProject _project;
        private readonly DesignDB _design;
        private readonly string _parentNodeId;
        private readonly bool _delProject;
        /// <summary>
        /// Set to true only where Do shows its own message box. It stays false for null inputs, a
        /// missing open list or a failed handshake.
        /// </summary>
        private bool _handleErrorMsg = false;

        public DiagramEntityDeletor(IApp app, IProject project, DesignDB design, string parentNodeId, bool delProject)
        {
            _app = app;
            _project = project;
            _design = design;
            _parentNodeId = parentNodeId;

            _delProject = delProject;
        }

        public bool Do()
        {
            string module = AccessConfigService.AccessConfiguration.ActiveModule;
            if (_design == null || _project == null) return false;

            string designId = _design.Id;

            //-- If project is live design exist, cannot delete project
            if (_project.ContainsLiveDesign(designId))
            {
                _handleErrorMsg = true;

                string Caption = _app.Localizer.GetCaption(MenuStrings.ERROR_DELETE_PROJECT);
                string Title = _app.Localizer.GetCaption(MenuStrings.CAUTION);
                XtraMessageBox.Show(Caption, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            OpenDiagramList openListMem = null;
            // The open-diagram check runs only when a single diagram is deleted. When _delProject
            // is true, openListMem stays null and is passed to the request as null.
            if (_delProject == false)
            {
                //-- If project is opened by anyone, cannot delete any diagram in project
                openListMem = NetObjGetter.GetOpenDiagramList(_project.Id, module);
                // If the open list cannot be fetched, the deletion is refused without any message.
                if (openListMem == null) return false;
                if (openListMem.DiagramIDs.ContainsKey(_design.Id))
                {
                    _handleErrorMsg = true;

                    string Caption = _app.Localizer.GetCaption(MenuStrings.ERROR_DELETE_DIAGRAM);
                    string Title = _app.Localizer.GetCaption(MenuStrings.CAUTION);
                    XtraMessageBox.Show(Caption, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            //-- Request to server
            NMCDiagramDelete NMCDiagram = new NMCDiagramDelete(_project, _design, openListMem, _parentNodeId, _delProject);
            bool handshake = false;
            NetObjUtil.Send(NMCDiagram, true, out handshake);
            // Without a handshake nothing is removed locally, so the client keeps matching the
            // server.
            if (handshake == false) return false;

            //-- Remove live designs
            if (_app.ContainsDiagram(designId))
            {
                // Runs only after the server confirmed. The tab is removed before ProjectUtil
                // cleans up the design, and the cast below requires _app to be an AboveApp.
                ICircuitDesign liveDesign = _app.FindLiveDesign(designId);
                ZenbeNex.CadControl CadControl = liveDesign.Presentor as ZenbeNex.CadControl;

                AppGuis Guis = (_app as AboveApp).Guis;
                Guis.TabView.RemoveDocument(CadControl);
                ProjectUtil.ClearAfterDesignDeleteOrClose(_app, liveDesign);
            }

            return true;
        }

        public bool HandleErrorMsg
        {
            get { return _handleErrorMsg; }
        }
    }
}
