/*
 * Hosts the settings editor for the manufacturing project in the same way as the logic editor, but
 * with a PnlMainBySetting panel and the MachinesMfg project node. The tree events are hooked
 * before the SettingController is built and the settings are loaded. A custom-draw handler hides
 * nodes whose cell shows one particular text. Left clicks send a node key and name to the
 * controller, while key 1 and clicks that hit no node send nothing. Save builds a ProjectSetting
 * from the controller's state.
 */
using CircuitDesignPackage.Setting;
using CommPackage;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevxWrapper;
using System.Windows.Forms;

namespace ProjectSettingUI
{
    public class MfgProjectSettingEditorApp
    {
        private Control _ownerShell;
        private ProjectSetting _ps;
        private SettingController _stcMfg;
        private LeftTreeCxtMenuController _ltc;
        private PnlMainBySetting _pm;
        private string _projectId;

        public MfgProjectSettingEditorApp(Control shell, ProjectSetting initPs, string projectId)
        {
            this._ps = initPs;
            this._ownerShell = shell;
            this._projectId = projectId;
            InitUi();
        }

        public ProjectSetting Save()
        {
            ProjectSetting callback = this._stcMfg.CreateSetting(this._projectId);
            return callback;
        }

        private void InitUi()
        {
            this._pm = new PnlMainBySetting(false);
            this._pm.Dock = DockStyle.Fill;
            this._ownerShell.Controls.Add(this._pm);

            TreeList tl = this._pm.tlMain;
            tl.MouseDown += new MouseEventHandler(tl_MouseDown);
            // Hiding happens while a node's cell is drawn, so it applies to nodes loaded after
            // this hook as well.
            tl.CustomDrawNodeCell += new CustomDrawNodeCellEventHandler(tl_CoustomDrawNodeCell);

            // The controller is bound to the PnlMainBySetting panel instead of a PnlMain, matching
            // the order of the constructor's two panel arguments.
            this._stcMfg = new SettingController((PnlMain)null, this._pm);
            this._ltc = new LeftTreeCxtMenuController(tl, this._stcMfg, false);

            Utility.NewProjectNode(tl, Apps.MachinesMfg);
            Utility.LoadProjectSetting(this._ps, null, this._pm, this._stcMfg);
        }

        private void tl_CoustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // CellValue is checked for null first, because calling ToString on an empty cell would
            // throw.
            if (e.CellValue != null && e.CellValue.ToString() == "이름 위치")
            {
                e.Node.Visible = false;
            }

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

                string nodeName = string.Empty;

                int selKey = UiHelper.GetHitNodeKey(tl, e.Location);

                TreeListNode node = null;
                // 위치에 대한 패널이 없는 경우
                if (selKey == 1)
                    return;

                if (selKey == 6 ||
                    selKey == 12)
                {
                    node = UiHelper.GetHitNode(tl, e.Location);
                    // A click on empty tree space hits no node, so returning here avoids reading a
                    // name from null.
                    if (tl == null || node == null)
                        return;

                    nodeName = UiHelper.GetNodeName(tl, node);
                }
                else if (selKey == 7 ||
                        selKey == 8 ||
                        selKey == 9)
                {
                    node = UiHelper.GetHitNode(tl, e.Location);
                    if (tl == null || node == null)
                        return;

                    // Color keys pass the parent set's name, as the color handlers in the context
                    // menu controller do.
                    nodeName = UiHelper.GetNodeName(tl, node.ParentNode);
                }

                // Keys not handled above, other than 1, reach the controller with an empty name.
                this._stcMfg.Do(selKey, nodeName);
            }
        }
    }
}
