/*
 * Clears the selection state that mirrors the canvas. It refreshes the toolbars from the active
 * CAD's current selection, then empties the design's per-wire nearest-segment cache and the object
 * tree's selection. In the import module it also clears the share tree and the request
 * controller's selections.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.ObjectTree; (no file declares this namespace)
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ProjectSystem
{
    class ClearSelController : ProjectAction, IProjectAction
    {
        #region 생성
        public ClearSelController(AboveApp app) : base(app)
        {
        }
        #endregion

        #region IProjectAction 멤버

        /// <summary>
        /// Returns false without changing anything when there is no active CAD or no live design
        /// under the CAD's name; otherwise it always returns true.
        /// </summary>
        public bool Do()
        {
            CadControl activeCAD = _app.ActiveCAD;
            if (activeCAD == null) return false;            
            
            ICircuitDesign icd = _app.FindLiveDesign(activeCAD.Name);
            if (icd == null) return false;

            // The selection values are copied into a new list, so the toolbar update gets a
            // snapshot rather than the selection service's own collection.
            List<IFigure> selectedFigs = new List<IFigure>(activeCAD.SelectionService.SelectionFigures.Values);
            _app.UpdateToolbarUIs(selectedFigs);

            icd.MinDistSegmentIdPerWireSchm.Clear();

            /*1. objectTree와 연동 */
            if (icd.ObjectTree != null)
                icd.ObjectTree.ClearSelect();

            /*2. 공유기와 연동 */
            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            if (activeModule.Equals(Apps.ImportApp.ToString()))
            {
                if (icd.Project != null && icd.Project.ShareTree != null)
                    icd.Project.ShareTree.ClearSelect();

                AboveApp aApp = _app as AboveApp;
                if (aApp != null && aApp.RequestController != null)
                   aApp.RequestController.ClearSelections();
            }                       
            

            return true;                   
        }
        #endregion
    }
}
