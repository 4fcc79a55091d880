// Written from its callers because no file of the tree held it: the project dialog of the
// manufacturing module. The 037 ProjectCreator, ProjectEditorMFG and ProjectCopier create it as the
// logic project dialog (FrmLogicProject), with the shared manufacturing tree after the project and
// the constraint before the users; the tree itself is stored by the project-create request
// (NMCProjectCreate adds the project's node), so the dialog only keeps it. The project it gives
// back carries the logic project it belongs to (RelationId), chosen among the stored logic
// projects: ProjectCreator pulls that project's harness codes right after creating it,
// ProjectEditorMFG resets the report cache when the choice changed, and the logic project's sync
// finds its MFG project by it.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg;

namespace ProjectSystem.UI
{
    public class FrmMfgProject : FrmLogicProject
    {
        private readonly ComboBox _cboLogicProject = new ComboBox { Name = "CboLogicProject", Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };

        public FrmMfgProject(Dictionary<string, ProjectDB> projects, ProjectDB project, CVTreeStructure shareTree,
            ProjectSetting setting, UserConstraint constraint, List<SzUser> users, bool applyRevision, bool canEditSettings, int mode)
            : base(projects, project, setting, users, constraint, applyRevision, canEditSettings, mode)
        {
            ShareTree = shareTree;
            var row = new TableLayoutPanel { Dock = DockStyle.Bottom, Height = 32, ColumnCount = 2, Padding = new Padding(8, 0, 8, 4) };
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            row.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            row.Controls.Add(new Label { Text = "Logic project", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft }, 0, 0);
            row.Controls.Add(_cboLogicProject, 1, 0);
            Controls.Add(row);
            Height += row.Height;

            // None, or one of the logic projects stored in the Logic module's database.
            _cboLogicProject.Items.Add(new LogicProjectItem(null));
            string db = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.Logic.ToString());
            var logicProjects = NetObjGetter.FindDocuments<ProjectDB>(db, CollectionNames.Project, "", "ProjectDB") ?? new Dictionary<string, ProjectDB>();
            foreach (ProjectDB p in logicProjects.Values.OrderBy(p => p.Name))
                _cboLogicProject.Items.Add(new LogicProjectItem(p));
            string relationId = project?.RelationId ?? "";
            _cboLogicProject.SelectedItem = _cboLogicProject.Items.Cast<LogicProjectItem>().FirstOrDefault(i => (i.Project?.Id ?? "") == relationId) ?? _cboLogicProject.Items[0];
        }

        /// <summary>The shared manufacturing tree the project joins.</summary>
        public CVTreeStructure ShareTree { get; }

        /// <summary>The project with the dialog's values and the chosen logic project as its relation.</summary>
        public new ProjectDB GetProject()
        {
            ProjectDB pdb = base.GetProject();
            pdb.RelationId = (_cboLogicProject.SelectedItem as LogicProjectItem)?.Project?.Id ?? string.Empty;
            return pdb;
        }

        /// <summary>A logic project in the choice, shown by name and revision; null is "none".</summary>
        private sealed class LogicProjectItem
        {
            public LogicProjectItem(ProjectDB project) { Project = project; }
            public ProjectDB Project { get; }
            public override string ToString() => Project == null ? "(none)" : Project.Name + " " + Project.Revision;
        }
    }
}
