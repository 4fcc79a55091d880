/*
 * Deletes a design entity from its project and then removes its node from the project tree. Do
 * finds the parent node and the root project through the tree and passes the deletion to
 * DiagramEntityDeletor with delProject false. The tree node is removed only after that deletion
 * succeeds. Do returns false for a null design, an empty id, an unknown project or a failed
 * deletion.
 */
namespace ProjectSystem {
    using CircuitDesignPackage.Document;

    internal class DesignDeletor : IProjectAction {
        private readonly IApp _app;
        private readonly DesignDB _design;
        private readonly string _designId;

        public DesignDeletor(IApp app, DesignDB diagram, string diagramId) {
            _app = app;
            _design = diagram;
            _designId = diagramId;
        } 

        public bool Do() {
            if(_design==null || string.IsNullOrEmpty(_designId)) return false;
           
            #region 3011 container-design-entity
            string parentNodeId = _app.ProjectTree.ParentNodeId(_designId);
            // The tree's root node id is used as the project id for the lookup.
            string projectId = _app.ProjectTree.RootNodeId(_designId);

            IProject project = _app.ProjectTree.FindProject(projectId);
            if (project == null) return false;

            DiagramEntityDeletor delProj = new DiagramEntityDeletor(_app, project, _design, parentNodeId, false);
            bool res = delProj.Do();
            if (!res)
                return false;
            #endregion
            
            if (project != null) _app.ProjectTree.RemoveNode(_designId);
         
            return true;
        }   
    }
}
