/*
 * Brings the rest of the UI in line after a figure is selected on the canvas. It updates the
 * toolbar state and the design's object tree, and in OptionSetting also the share tree and request
 * rows, then the drawing helper's library type and the property panel. Do returns false when there
 * is no canvas, figure or live design, and true otherwise.
 */
using ZenbeNex;
using System;
using System.Collections.Generic;


namespace ProjectSystem
{

    /// <summary>
    /// it is a precedure to be exceuted when
    /// a figure gets selected from #A1: "A figure selected by canvas (not by tree)"
    /// </summary>
    class SelectController : ProjectAction, IProjectAction
    {
        private readonly IFigure _figure;
        public SelectController(AboveApp app, IFigure f) : base(app)
        {
            _figure = f;
        }

        public bool Do()
        {
            CadControl cad = _app.ActiveCAD;
            if (cad == null || _figure == null)
                return false;

            // allowMulti is passed to both tree selections and becomes true once more than one
            // figure is selected.
            bool allowMulti = (cad.SelectionService.SelectionFigures.Count > 1);

            var selectedFigures = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);

            //update properties
            _app.UpdateToolbarUIs(selectedFigures);

            var iDesign = _app.FindLiveDesign(cad.Name);
            if (iDesign == null) return false;

            //highlight the object on the designtree
            string shareFigureID = string.Empty;
            // The object tree returns the linked share-tree entity id through shareFigureID. The
            // id stays empty when the tree is missing, and the share tree is then not touched.
            if (iDesign.ObjectTree != null)
                iDesign.ObjectTree.SelectNodeBySchemId(_figure.UniqueName, allowMulti, out shareFigureID);

            //request tree
            string moduleType = AccessConfigService.AccessConfiguration.ActiveModule;
            if (moduleType.Equals(CommPackage.Apps.OptionSetting.ToString()))
            {
                //2-1. sync design tree
                if (iDesign.Project != null)
                {
                    if (iDesign.Project.ShareTree != null && !string.IsNullOrEmpty(shareFigureID))
                        iDesign.Project.ShareTree.SelectNodeByEntityId(shareFigureID, allowMulti);
                }

                //2-2. sync request tree
                _app.SelectRequestRowByFigureIds(iDesign, new List<string>() { _figure.UniqueName});
            }

            // DrawHelper.Instance may be null, so the library type is changed only when an
            // instance exists.
            CircuitDesignPresentor.CreationTool.DrawHelper dh = CircuitDesignPresentor.CreationTool.DrawHelper.Instance;
            if (dh != null)
            {
                dh.ChangeLibraryType();
            }

            _app.ActivateProperty(false);
            return true;
        }

    }   
}
