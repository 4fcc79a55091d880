/*
 * Deletes a diagram from its project. It finds the diagram's parent node and root project in the
 * project tree and runs a DiagramEntityDeletor. Only after that succeeds does it remove the tree
 * node and, if the project still has live designs, refresh the tree.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
// using ProjectSystem.Misc; (no file declares this namespace)

namespace ProjectSystem
{
    class DiagramDeletor : IProjectAction
    {
        private readonly IApp _app;
        private readonly string _diagramId;
        private readonly DesignDB _diagram;

        public DiagramDeletor(IApp app, DesignDB diagram, string diagramId)
        {
            _app = app;
            _diagram = diagram;
            _diagramId = diagramId;
        }

        public bool Do()
        {
            // Nothing is touched for a missing record or id; the caller sees false.
            if (_diagram == null || string.IsNullOrEmpty(_diagramId)) return false;

            //親ID
            string parentId = _app.ProjectTree.ParentNodeId(_diagramId);
            string rootId = _app.ProjectTree.RootNodeId(_diagramId);
            IProject project = _app.ProjectTree.FindProject(rootId);
            if (project == null) return false;

            //エンティティ削除
            DiagramEntityDeletor dlgt
                = new DiagramEntityDeletor(_app, project, _diagram, parentId, false);

            bool b = dlgt.Do();
            // A failed deletion whose error the deletor has already handled is reported as
            // success, yet the tree node stays. A failure it did not handle returns false.
            if (!b && dlgt.HandleErrorMsg) return true;
            if (!b)  return false;

            //TreeNodeの削除

            if (project != null)
                _app.ProjectTree.RemoveNode(_diagramId);

            // The tree is refreshed only while the project still holds a live design.
            if (!project.EmptyLiveDesign)
            {
                UpdateTreeAction updateTreeAction = new UpdateTreeAction(project);
                updateTreeAction.Execute();
            }
            return true;
        }
    }
}
