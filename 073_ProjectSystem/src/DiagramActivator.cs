/*
 * Switches the application to another live circuit design and rebuilds the GUI around it. Do first
 * picks the target id, taken from the given docking document's CAD control when a document was
 * passed. It then refreshes the grid status for the current design and stops with false when the
 * target is already active. Otherwise it sets the app's active design and CAD control, activates
 * its tab and swaps in its object and share trees. It then marks the design active in its project
 * and applies its grid step, ribbons and a full render. The module name read at construction
 * decides whether the Logic extras run and whether Symbol sheets supply the grid.
 */
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CommPackage;
using AccessConfigService;

namespace ProjectSystem
{
    internal class DiagramActivator : IProjectAction
    {
        private readonly IApp _app;
        private readonly DevExpress.XtraBars.Docking2010.Views.BaseDocument _doc;
        private string _designId = string.Empty;
        /// <summary>
        /// Active module name, read once at construction; later module changes don't affect this
        /// instance.
        /// </summary>
        private readonly string _am;

        public DiagramActivator(IApp app, string designId, DevExpress.XtraBars.Docking2010.Views.BaseDocument doc = null)
        {
            _app = app;
            _designId = designId;
            _doc = doc;
            _am = AccessConfigService.AccessConfiguration.ActiveModule;
        }

        public bool Do()
        {
            // A passed document overrides the id given to the constructor.
            if (_doc != null)
                _designId = FindDesignId();
            
            ICircuitDesign activeDesign = _app.ActiveDesign;

            double gridStepX = CircuitAppSettings.Grid;

            if (activeDesign != null)
            {
                gridStepX = GetSheetGridX(_app.ActiveDesign);
                _app.SetGridGuiStatus(gridStepX);

                // For the same design only the project's active design is set again and false is
                // returned, so callers can tell that nothing was switched.
                if (_app.ActiveDesign.Id.Equals(_designId))
                {
                    IProject project = activeDesign.Project;
                    if (project != null) project.ActiveDesign = _app.ActiveDesign;
                    _app.AppendDbgTxt("Activate to same design!");
                    _app.AppendDbgTxt("");
                    return false;
                }
            }

            ICircuitDesign nextActiveDesign = _app.GetLiveDesign(_designId);
            if (nextActiveDesign == null)
                return false;

            _app.ActiveDesign = nextActiveDesign;
            _app.ActiveCAD = nextActiveDesign.Presentor as ZenbeNex.CadControl;

            AppGuis guis = ((AboveApp)_app).Guis;
            guis.TabView.ActivateDocument(nextActiveDesign.Presentor as System.Windows.Forms.Control);
            // The container is cleared before adding so it holds only the new design's tree; the
            // share tree container below is replaced only when the new project has a share tree,
            // otherwise the old one stays.
            guis.ObjectTreeContainer.Controls.Clear();
            if (nextActiveDesign.ObjectTree != null)
                guis.ObjectTreeContainer.Controls.Add(nextActiveDesign.ObjectTree.TreeGui);

            if (nextActiveDesign.Project != null)
            {
                if (nextActiveDesign.Project.ShareTree != null)
                {
                    guis.ShareTreeContainer.Controls.Clear();
                    guis.ShareTreeContainer.Controls.Add(nextActiveDesign.Project.ShareTree.TreeGui);
                }
            }

            if (_am == Apps.Logic.ToString())
            {
                ((AboveApp) _app).ActivateShareTree(nextActiveDesign, null);
                ((AboveApp) _app).ActivateRequest(nextActiveDesign);
            }

            IProject nextTargetProject = nextActiveDesign.Project;
            if (nextTargetProject != null) nextTargetProject.ActiveDesign = nextActiveDesign;

            // Grid status is set again from the new design, overwriting the value set above for
            // the previous design.
            gridStepX = GetSheetGridX(nextActiveDesign);
            _app.SetGridGuiStatus(gridStepX);
            guis.MainMenus.ActivateRibbons(nextActiveDesign);
            nextActiveDesign.Presentor.View.RenderAll(true);

            return true;
        }

        private string FindDesignId()
        {
            ZenbeNex.CadControl target = null;
            AppGuis guis = ((AboveApp)_app).Guis;
            if (_doc != null )
            {
                target = _doc.Control as ZenbeNex.CadControl;
            }
            else
            {
                if(guis.TabView.ActiveDocument != null)
                target = guis.TabView.ActiveDocument.Control as ZenbeNex.CadControl;
            }

            if (target == null)
                return string.Empty;

            return target.Id;
        }

        /// <summary>
        /// Falls back to CircuitAppSettings.Grid when the design or its sheet is missing or the
        /// sheet step is zero or negative; e.g. a sheet step of 0 yields the app setting, while 2.5
        /// yields 2.5. In the Symbol module the symbol document's sheet, when present, takes the
        /// place of the design sheet.
        /// </summary>
        private double GetSheetGridX(ICircuitDesign design)
        {
            double gridStepX = CircuitAppSettings.Grid;
            if (design == null)
                return gridStepX;

            CircuitSheet targetSheet = null;
            if (design.Sheet != null)
            {
                targetSheet = design.Sheet;
            }
            if (_am == Apps.Symbol.ToString())
            {
                if (design.SymDocument != null && design.SymDocument.Sheet != null)
                {
                    targetSheet = design.SymDocument.Sheet;
                }
            }

            if (targetSheet == null) return gridStepX;

            if (targetSheet.GridStepX <= 0d)
                return gridStepX;
            
            return targetSheet.GridStepX;
        }


    }
}
