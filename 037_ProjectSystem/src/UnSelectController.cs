/*
 * Reverses SelectController's tree sync when a figure is deselected. It refreshes the toolbar from
 * the remaining selection, removes the figure's node from the object tree, and uses the entity id
 * that call returns to deselect the share-tree node.
 */
using ZenbeNex;
using System.Collections.Generic;


namespace ProjectSystem
{
    class UnSelectController : ProjectAction, IProjectAction
    {
        private readonly IFigure _figure;
        public UnSelectController(AboveApp app, IFigure f) : base(app)
        {
            _figure = f;
        }

        public bool Do()
        {
            CadControl cad = _app.ActiveCAD;
            if (cad == null) return false;
            if (_figure == null) return false;

            var selectedFigures = new List<IFigure>(cad.SelectionService.SelectionFigures.Values);

            //update properties
            _app.UpdateToolbarUIs(selectedFigures);


            var iDesign = _app.FindLiveDesign(cad.Name);
            if (iDesign == null) return false;
            if (iDesign.CDocument == null) return false;


            //highlight the object on the designtree
            string entId = iDesign.ObjectTree.UnSelectNodeBySchemId(_figure.UniqueName);
            // An empty id means there is no linked node, so the method returns false and leaves
            // the share tree alone.
            if (string.IsNullOrEmpty(entId)) return false;

            if (iDesign.Project.ShareTree == null) return false;
            
            iDesign.Project.ShareTree.UnSelectNodeByEntityId(entId);
            return true;
        }

    }   
}
