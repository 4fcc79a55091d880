using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CADVizorSetting.Module.Sub.User;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Settings
{
    // The role editor of the user settings: PnlPermission shows a role's permissions as ticks in the
    // tree loaded from BasePermissions.xml beside the exe, and puts the ticked names back into the role.
    public class RolePermissionsJobTests
    {
        [Fact]
        public void TickedPermissionsAreSavedIntoTheRole()
        {
            // The panel reads the file beside the running exe (here the test runner's).
            string shipped = Path.Combine(Path.GetDirectoryName(typeof(PnlPermission).Assembly.Location), "BasePermissions.xml");
            string beside = Path.Combine(Application.StartupPath, "BasePermissions.xml");
            bool copied = !File.Exists(beside);
            if (copied) File.Copy(shipped, beside);
            try
            {
                var designer = new SzRole { Value = "Designer" };
                designer.PermissionMap.Add("Edit Drawing", string.Empty);
                var roles = new List<SzRole> { designer, new SzRole { Value = "Checker" } };

                var panel = new PnlPermission(null, true);
                panel.Set(roles, designer);
                TreeList tree = panel.Controls.OfType<TreeList>().Single();
                TreeListNode elec = App(tree, "ElecMfgDoc");
                Assert.Equal(CheckState.Checked, Child(elec, "Edit Drawing").CheckState);
                Assert.Equal(CheckState.Indeterminate, elec.CheckState);
                Assert.Equal(CheckState.Unchecked, Child(App(tree, "Library"), "Edit Data Library").CheckState);

                // The administrator gives the role the logic report and the data library.
                Child(elec, "Logic Report").CheckState = CheckState.Checked;
                Child(App(tree, "Library"), "Edit Data Library").CheckState = CheckState.Checked;
                Assert.True(panel.SetObjBeforeSave());

                Assert.Equal(new[] { "Edit Data Library", "Edit Drawing", "Logic Report" }, designer.PermissionMap.Keys.OrderBy(k => k));
            }
            finally
            {
                if (copied) File.Delete(beside);
            }
        }

        private static TreeListNode App(TreeList tree, string appId)
        {
            return tree.Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue("Permission") == appId);
        }

        private static TreeListNode Child(TreeListNode app, string name)
        {
            return app.Nodes.Cast<TreeListNode>().Single(n => (string)n.GetValue("Permission") == name);
        }
    }
}
