/*
 * Deletes a design by resolving its parent node and root project from the project tree. The actual
 * deletion is handed to DiagramEntityDeletor. The design's tree node is removed only when that
 * deletion succeeds.
 */
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    internal class DesignDeletor : IProjectAction
    {
        private readonly IApp _app;
        private readonly DesignDB _design;
        private readonly string _designId;

        public DesignDeletor(IApp app, DesignDB diagram, string diagramId)
        {
            _app = app;
            _design = diagram;
            _designId = diagramId;
        }

        public bool Do()
        {
            if (_design == null || string.IsNullOrEmpty(_designId)) return false;

            var parentId = _app.ProjectTree.ParentNodeId(_designId);

            var rootId = _app.ProjectTree.RootNodeId(_designId);

            var prj = _app.ProjectTree.FindProject(rootId);

            if (prj == null) return false;

            var action = new DiagramEntityDeletor(_app, prj, _design, parentId, false);
            var result = action.Do();

            // The tree keeps the node when the entity deletion fails.
            if (!result) return false;


            if (prj != null) 
                _app.ProjectTree.RemoveNode(_designId);            
           
            return true; 
        }
    } 
}
