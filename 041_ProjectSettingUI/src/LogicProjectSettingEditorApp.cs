/*
 * Hosts the settings editor for the logic design project. It docks a PnlMain into the shell,
 * builds a SettingController bound to that panel, fills the tree with the project node and the
 * loaded settings, and then routes tree clicks. A right click reselects the node under the cursor
 * and opens the context menu. A left click tells the controller which node key and name to show.
 * Save asks the same controller to build a ProjectSetting from the edited state.
 */
using CircuitDesignPackage.Setting;
using CommPackage;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevxWrapper;
using System.Windows.Forms;
namespace ProjectSettingUI
{
    public class LogicProjectSettingEditorApp
    {
        private Control _ownerShell;
        private ProjectSetting _ps;
        private SettingController _stc;
        private LeftTreeCxtMenuController _ltc;
        private PnlMain _pm;
        private string _projectId;

        public LogicProjectSettingEditorApp(Control shell, ProjectSetting initPs, string projectId)
        {
            this._ps = initPs;
            this._ownerShell = shell;
            this._projectId = projectId;
            InitUi();
        }

        public ProjectSetting Save()
        {
            // Works only after InitUi has run, which the constructor guarantees, because _stc is
            // created there.
            ProjectSetting callback = this._stc.CreateSetting(this._projectId);
            return callback;
        }

        private void InitUi()
        {
            this._pm = new PnlMain();
            this._pm.Dock = DockStyle.Fill;
            this._ownerShell.Controls.Add(this._pm);

            TreeList tl = this._pm.tlMain;

            // The controller is created before the context menu controller and the loading step,
            // since both are given it.
            this._stc = new SettingController(this._pm, (PnlMainBySetting)null);
            this._ltc = new LeftTreeCxtMenuController(tl, this._stc, false);

            Utility.NewProjectNode(tl, Apps.CircuitDesign);

            Utility.LoadProjectSetting(this._ps, this._pm, null, this._stc);

            tl.MouseDown += new MouseEventHandler(tl_MouseDown);
        }

        private void tl_MouseDown(object sender, MouseEventArgs e)
        {
            TreeList tl = sender as TreeList;

            if (e.Button == MouseButtons.Right)
            {
                DevxTreeUtil.ReSelectionOnCxtMenu(tl, e.Location);
                this._ltc.Do(e.Location);
            }
            if (e.Button == MouseButtons.Left)
            {
                if (this._pm == null)
                    return;

                int selKey = UiHelper.GetHitNodeKey(tl, e.Location);

                // Keys other than those below pass an empty name, so the controller gets the key
                // alone.
                string nodeName = "";
                if (selKey == 6 ||
                    selKey == 12)
                {
                    // Set nodes (6) and page-size nodes (12) are identified by their own name.
                    TreeListNode node = UiHelper.GetHitNode(tl, e.Location);
                    nodeName = UiHelper.GetNodeName(tl, node);
                }
                else if (selKey == 7 ||
                        selKey == 8 ||
                        selKey == 9)
                {
                    TreeListNode node = UiHelper.GetHitNode(tl, e.Location);
                    // Color nodes (7, 8, 9) take the name of their parent color set node, because
                    // one key exists under every set.
                    nodeName = UiHelper.GetNodeName(tl, node.ParentNode);
                }

                this._stc.Do(selKey, nodeName);

            }
        }
    }
}
