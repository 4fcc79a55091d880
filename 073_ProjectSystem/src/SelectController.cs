/*
 * Carries a CAD figure selection out to the rest of the UI. Do updates the toolbars for all
 * selected figures and selects the figure's node in the live design's object tree, which also
 * returns the entity Id. In the Schematic module it then selects that entity in the project's
 * shared tree and selects the request rows for the figure. Do returns false when there is no
 * active CAD control or figure, or when the CAD control's design is not live.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CommPackage;

namespace ProjectSystem
{
    class SelectController : ProjectAction, IProjectAction
    {
        readonly IFigure _figure;

        public SelectController(AboveApp app, IFigure f)
            : base(app)
        {
            _figure = f;
        }

        public bool Do()
        {
            CadControl cad = _app.ActiveCAD;
            if (cad == null || _figure == null) return false;

            // Computed once from the selection service and passed to both tree selections.
            bool isSelectMulti = cad.SelectionService.SelectionFigures.Count > 1;
            List<IFigure> selectionFigures = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);
            _app.UpdateToolbarUIs(selectionFigures);

            ICircuitDesign design = _app.FindLiveDesign(cad.Name);
            if (design == null) return false;

            string entityId = string.Empty;
            // entityId stays empty when there is no object tree, and the shared tree step is then
            // skipped.
            if (design.ObjectTree != null) design.ObjectTree.SelectNodeBySchemId(_figure.UniqueName, isSelectMulti, out entityId); 

            string activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
            // The shared tree and the request rows are updated only in the Schematic module.
            if (activeModule.Equals(Apps.Schematic.ToString()))
            {
                if (design.Project != null)
                {
                    if (design.Project.ShareTree != null && !string.IsNullOrEmpty(entityId))
                        design.Project.ShareTree.SelectNodeByEntityId(entityId, isSelectMulti);
                }
                _app.SelectRequestRowByFigureIds(design, new List<string> { _figure.UniqueName });
            }
            return true;
        }
    }
}
