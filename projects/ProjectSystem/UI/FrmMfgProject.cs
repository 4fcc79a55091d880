// Written from its callers because no file of the tree held it: the project dialog of the
// manufacturing module. The 037 ProjectCreator, ProjectEditorMFG and ProjectCopier create it as the
// logic project dialog (FrmLogicProject), with the shared manufacturing tree after the project and
// the constraint before the users; the tree itself is stored by the project-create request
// (NMCProjectCreate adds the project's node), so the dialog only keeps it.
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using NetDataAccess;

namespace ProjectSystem.UI
{
    public class FrmMfgProject : FrmLogicProject
    {
        public FrmMfgProject(Dictionary<string, ProjectDB> projects, ProjectDB project, CVTreeStructure shareTree,
            ProjectSetting setting, UserConstraint constraint, List<SzUser> users, bool applyRevision, bool canEditSettings, int mode)
            : base(projects, project, setting, users, constraint, applyRevision, canEditSettings, mode)
        {
            ShareTree = shareTree;
        }

        /// <summary>The shared manufacturing tree the project joins.</summary>
        public CVTreeStructure ShareTree { get; }
    }
}
