/*
 * Switches the application to a given design and updates the shared GUI to show it. Do takes the
 * design id from a passed document's CadControl when one is given. It refreshes the grid status
 * for the current design and returns false when that design is already active. Otherwise it gets
 * the live design, makes it the active design and CAD control, and activates its tab. It then
 * swaps in its object tree and share tree panels, sets the project's active design, applies its
 * grid step, activates the ribbons and redraws the view. The active module, read once at
 * construction, decides whether the shared-tree activation runs and which sheet supplies the grid.
 */
namespace ProjectSystem {
    using System;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Data;
    using CircuitDesignPackage.Document;

    using Lemonade;
    using ZenbeNex;
    // using Lemonade.Geometry; (no file declares this namespace)
    
    using CircuitDesignPresentor;
    using CommPackage;

    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Docking2010.Views;

    using System.Windows.Forms;
    using System.Drawing.Printing;
    
    using WireNumberingTool;

    internal class DiagramActivator : IProjectAction {
        private readonly IApp _app;
        private readonly BaseDocument _doc;
        /// <summary>
        /// Read once, so a module change after construction does not affect this activator.
        /// </summary>
        private string _am;
        private string _designId = string.Empty;

        public DiagramActivator(IApp app, string designId, BaseDocument doc=null) {
            _app = app;
            _designId = designId; 
            _doc = doc;
            _am = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public bool Do() {
            // A document overrides the constructor's id; if its control is not a CadControl the id
            // becomes empty and the live-design lookup below gets an empty id.
            if (_doc != null)
                _designId = FindDesignId();

            ICircuitDesign currDesign = _app.ActiveDesign;
            double gridX = CircuitAppSettings.Grid;
            if (currDesign != null) {
                gridX = this.GetSheetGridX(_app.ActiveDesign);
                _app.SetGridGuiStatus(gridX); 

                // Activating the design that is already active only refreshes the project's
                // active-design pointer and returns false, so the caller can tell that nothing
                // switched.
                if (_app.ActiveDesign.Id.Equals(_designId)) {
                    IProject project0 = currDesign.Project;
                    if (project0 != null) project0.ActiveDesign = _app.ActiveDesign;
                    _app.AppendDbgTxt("Activate to same design!");
                    _app.AppendDbgTxt("");
                    
                    return false;
                }
            }

            ICircuitDesign design = _app.GetLiveDesign(_designId); 
            if (design == null) return false;
            _app.ActiveDesign = design;
            _app.ActiveCAD = design.Presentor as CadControl;
                      
            AppGuis guis = ((AboveApp)_app).Guis;
            guis.TabView.ActivateDocument(design.Presentor as Control);
            
            // The panel is cleared first so only one object tree shows; a design without an object
            // tree leaves it empty.
            guis.ObjectTreeContainer.Controls.Clear();
            if (design.ObjectTree != null)
                guis.ObjectTreeContainer.Controls.Add(design.ObjectTree.TreeGui);

            if (design.Project!=null) {
                // The share tree panel is replaced only when the project has a share tree;
                // otherwise the previous design's share tree stays shown.
                if (design.Project.ShareTree != null) {
                    guis.ShareTreeContainer.Controls.Clear();
                    guis.ShareTreeContainer.Controls.Add(design.Project.ShareTree.TreeGui);
                }   
            }

            //只有開啟共用元件與說明圖時才activate
            if (_am == Apps.Shared.ToString()) {
                ((AboveApp)_app).ActivateShareTree(design, null); 
                ((AboveApp)_app).ActivateRequest(design);
            }

            
            IProject project = design.Project;
            if (project != null) project.ActiveDesign = design;
            
            // Recomputed because the earlier call used the previously active design's sheet.
            gridX = this.GetSheetGridX(design);
            _app.SetGridGuiStatus(gridX);
            
            guis.MainMenus.ActivateRibbons(design);
            design.Presentor.View.RenderAll(true);
            
            

            return true;
        }

        /// <summary>
        /// Returns the CadControl's Id, or an empty string when the control is not a CadControl.
        /// </summary>
        private string FindDesignId() {
            CadControl cad = null;
            AppGuis guis = ((AboveApp)_app).Guis;
            if (_doc != null) {
                cad = _doc.Control as CadControl;
            } else {
                if (guis.TabView.ActiveDocument != null) cad = guis.TabView.ActiveDocument.Control as CadControl;
            }

            if (cad == null) return string.Empty;

            return cad.Id;
        }

        /// <summary>
        /// Uses the sheet's GridStepX when it is positive and falls back to CircuitAppSettings.Grid
        /// otherwise; for example, GridStepX 2.5 gives 2.5, while 0 or a missing sheet gives the
        /// app default. In the CableLegend module the symbol document's sheet takes precedence when
        /// it exists.
        /// </summary>
        private double GetSheetGridX(ICircuitDesign design) { 
            double defaultGridX = CircuitAppSettings.Grid;
            if (design == null) return defaultGridX;

            CircuitSheet sheet = null;
            if(design.Sheet != null){ 
                sheet = design.Sheet;
            }

            if(_am == Apps.CableLegend.ToString()){
                if(design.SymDocument != null && design.SymDocument.Sheet != null){
                    sheet = design.SymDocument.Sheet;
                }
            }            

            if (sheet == null) return defaultGridX;
            if (sheet.GridStepX <= 0d) return defaultGridX;

            return sheet.GridStepX;   
        }
    }
}
