using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorMain;
using CADVizorSetting;
using CADVizorSetting.Module;
using CADVizorSetting.Module.Edit;
using CADVizorSetting.Module.Sub.User;
using CADvizor.Tests.Network;
using CADvizor.Tests.Reports;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using NetDataAccess;
using NetDataPkg;
using Xunit;

namespace CADvizor.Tests.Tray
{
    // The setting program as the tray's Setting entry opens it after kim's login:
    // each test picks its module on the left and works it with the module's own buttons.
    [Collection(ServerStandIn.Collection)]
    public class SettingJobTests
    {
        public SettingJobTests() => EnglishCaptions.Install();

        // The administrator makes a role, a user group and a user in that group with the
        // role; the new user logs in with the password typed. An id that exists is refused.
        [Fact]
        public void UserMadeWithRoleAndGroupLogsIn()
        {
            InSetting(setting =>
            {
                var mgr = (PnlUserMgr)Module(setting);
                var tab = Field<XtraTabControl>(mgr, "Tab");

                Click(setting, "New");
                Field<TextEdit>(Field<PnlPermission>(mgr, "_ppm"), "teRole").Text = "Designer";
                Save(setting);

                tab.SelectedTabPageIndex = 1;
                Click(setting, "New");
                Field<TextEdit>(Field<PnlUserGroup>(mgr, "_pug"), "teCode").Text = "ENG";
                Save(setting);

                tab.SelectedTabPageIndex = 2;
                Click(setting, "New");
                Assert.Equal(3, tab.SelectedTabPageIndex);
                var user = Field<PnlUser>(mgr, "_pu");
                Field<TextEdit>(user, "teId").Text = "park";
                Field<TextEdit>(user, "teName").Text = "Park";
                ServerStandIn.WhenShown<FrmPwChange>(f =>
                {
                    Field<TextEdit>(f, "teNewPW").Text = "Parks#123";
                    Field<TextEdit>(f, "teConfirmPW").Text = "Parks#123";
                    Field<SimpleButton>(f, "btnOk").PerformClick();
                });
                Invoke(user, "bePw_ButtonClick", null, null);
                Field<ComboBoxEdit>(user, "cbUserGroup").Text = "ENG";
                var auth = Field<PnlAuth>(mgr, "_pa");
                Field<SimpleButton>(auth, "btnMoveAllItemsToRight").PerformClick();
                Save(setting);

                // The same id again is refused at the id box; nothing is sent (the name stays Park).
                Field<TextEdit>(user, "teId").Text = "park";
                Field<TextEdit>(user, "teName").Text = "Other";
                Field<ButtonEdit>(user, "bePw").Text = "Other#123";
                Click(setting, "Save");
            });

            var db = DatabaseNames.GetName("acme", CommPackage.Apps.CADvizor.ToString());
            var role = NetObjGetter.FindDocuments<SzRole>(db, CollectionNames.Role).Values.Single(r => r.Value == "Designer");
            Assert.Equal("ENG", NetObjGetter.FindDocuments<SzUserGroup>(db, CollectionNames.UserGroup).Values.Single().Code);
            var park = NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.User, "park");
            Assert.Equal(("Park", "acme", "ENG"), (park.Name, park.Domain, park.UserGroupCd));
            Assert.Equal(new[] { role.Id }, NetObjGetter.FindDocument<SzUserDtl>("auth", CollectionNames.UserDtl, "park").Roles.Keys);
            string domain = AccessConfiguration.Domain;
            try
            {
                Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("park", "Parks#123", false));
                Assert.Equal("acme", AccessConfiguration.Domain);
            }
            finally
            {
                NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false);
                AccessConfiguration.Domain = domain;
            }
        }

        // kim, a super administrator, opens his own record from the user list, changes his
        // phone number and saves: he is still a super administrator.
        [Fact]
        public void SuperAdminEditedFromTheUserListStaysSuperAdmin()
        {
            InSetting(setting =>
            {
                var mgr = (PnlUserMgr)Module(setting);
                var tab = Field<XtraTabControl>(mgr, "Tab");
                tab.SelectedTabPageIndex = 2;
                var users = Field<DevExpress.XtraGrid.Views.Grid.GridView>(mgr, "gvUser");
                int kim = Enumerable.Range(0, users.RowCount).Single(i => "kim".Equals(users.GetRowCellValue(i, "Id")));
                typeof(PnlUserMgr).GetField("_dblClk", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mgr, true);
                typeof(PnlUserMgr).GetField("_rowIdx", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mgr, kim);
                tab.SelectedTabPageIndex = 3;
                var user = Field<PnlUser>(mgr, "_pu");
                Field<TextEdit>(user, "teName").Text = "Kim";
                Field<TextEdit>(user, "tePhone").Text = "010-1234-5678";
                Save(setting);
            });
            Assert.Equal("SuperAdmin", NetObjGetter.FindDocument<SzUser>("auth", CollectionNames.User, "kim").Role);
        }

        // A role focused before a switch to another tab and back is the one deleted.
        [Fact]
        public void RoleFocusedBeforeATabSwitchIsTheOneDeleted()
        {
            InSetting(setting =>
            {
                var mgr = (PnlUserMgr)Module(setting);
                var tab = Field<XtraTabControl>(mgr, "Tab");
                foreach (string name in new[] { "Checker", "Drafter" })
                {
                    Click(setting, "New");
                    Field<TextEdit>(Field<PnlPermission>(mgr, "_ppm"), "teRole").Text = name;
                    Save(setting);
                }
                var roles = Field<DevExpress.XtraGrid.Views.Grid.GridView>(mgr, "gvRole");
                roles.FocusedRowHandle = Enumerable.Range(0, roles.RowCount).Single(i => "Drafter".Equals(roles.GetRowCellValue(i, "Value")));
                tab.SelectedTabPageIndex = 1;
                tab.SelectedTabPageIndex = 0;

                // The user confirms the deletion and closes the notice.
                Form answered = null;
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                    if (box == null || box == answered) return;
                    if (answered != null) timer.Dispose();
                    answered = box;
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                Click(setting, "Del");
            });
            var db = DatabaseNames.GetName("acme", CommPackage.Apps.CADvizor.ToString());
            var left = NetObjGetter.FindDocuments<SzRole>(db, CollectionNames.Role).Values.Select(r => r.Value).ToList();
            Assert.Equal((true, false), (left.Contains("Checker"), left.Contains("Drafter")));
        }

        // Three Logic licences for a period are stored for the domain on the licence
        // database (a period without its dates is refused first); the licence server still
        // refuses a seat.
        [Fact]
        public void LicenceRecordIsStoredWhileSeatsAreRefused()
        {
            InSetting(setting =>
            {
                var mgr = Module(setting, "btnLicenseMgr");
                Field<CheckEdit>(mgr, "periodCe").Checked = true;
                Field<DateEdit>(mgr, "startdate").Text = "";
                Field<TextEdit>(mgr, "telogicCnt").Text = "3";
                Save(setting);
                Assert.NotEqual(3, NetObjGetter.GetLicenseManager("acme")?.Licenses["Logic"].Contents.Single().Quantity);

                Field<DateEdit>(mgr, "startdate").Text = "2025-01-01";
                Field<DateEdit>(mgr, "enddate").Text = "2025-12-31";
                Save(setting);
                Assert.Equal(NetDataAccess.Handshakes.Fail, NetObjUtil.ConnectLicenseOnMiddleware("kim", "Logic"));
            });
            var logic = NetObjGetter.GetLicenseManager("acme").Licenses["Logic"].Contents.Single();
            Assert.Equal((3, "2025-12-31"), (logic.Quantity, logic.EndDate));
        }

        // The domain's report plug-in is changed from Standard to IXBELOR; a second tick
        // while one plug-in holds the domain is refused. The design program reads the choice.
        [Fact]
        public void ReportPlugInIsAssignedToTheDomain()
        {
            // The module lists the DLLs of the Plugins folder beside the program.
            string plugins = Path.Combine(Application.StartupPath, "Plugins");
            bool made = !Directory.Exists(plugins);
            if (made)
            {
                string built = Path.Combine(Path.GetDirectoryName(typeof(SettingJobTests).Assembly.Location),
                    "..", "..", "..", "..", "projects", "CircuitDesignMain", "bin", "Debug", "Plugins");
                Directory.CreateDirectory(plugins);
                foreach (string f in Directory.GetFiles(built)) File.Copy(f, Path.Combine(plugins, Path.GetFileName(f)));
            }
            try
            {
                InSetting(setting =>
                {
                    var mgr = Module(setting, "btnPluginMgr");
                    var buttons = Field<System.Collections.Generic.Dictionary<string, CheckButton>>(mgr, "_checkBtns");
                    Assert.True(buttons["Standard"].Checked);

                    var refused = WhenNoticed();
                    buttons["IXBELOR"].Checked = true;
                    Assert.NotNull(refused());
                    Assert.False(buttons["IXBELOR"].Checked);

                    buttons["Standard"].Checked = false;
                    buttons["IXBELOR"].Checked = true;
                    Save(setting);
                });
                Assert.Equal("IXBELOR", NetObjGetter.GetPlugin().Plugins["acme"]);
            }
            finally
            {
                if (made) Directory.Delete(plugins, true);
            }
        }

        // The LOGIC template's sheet gets 12 columns and is saved; a new project takes it.
        [Fact]
        public void SavedSettingTemplateIsTakenByANewProject()
        {
            InSetting(setting =>
            {
                var mgr = Module(setting, "btnSettingMgr");
                var logic = Field<ProjectSettingUI.SettingController>(mgr, "_stcLogic");
                var sheet = Field<System.Collections.Generic.Dictionary<string, Control>>(logic, "_panels").Values.OfType<ProjectSettingUI.PnlSheet>().Single();
                Field<SpinEdit>(sheet, "seHoriSections").Value = 12;
                Save(setting);

                bool found;
                var ps = NetObjGetter.GetProjectSetting(string.Empty, out found, true, CommPackage.Apps.LOGIC.ToString(), true);
                Assert.Equal(12, ps.SheetSet.ColSections);
            });
        }

        // An edit on the LOGIC template's user tab is still what Save takes after the user went
        // back to the setting tab.
        [Fact]
        public void UserTabEditOutlivesASwitchBackToTheSettingTab()
        {
            InSetting(setting =>
            {
                var mgr = Module(setting, "btnSettingMgr");
                var logic = Field<ProjectSettingUI.PnlMainBySetting>(mgr, "_pmsLogic");
                var tab = Field<XtraTabControl>(logic, "Tab");
                tab.SelectedTabPage = Field<XtraTabPage>(logic, "UserTabpage");
                var allowAll = Field<CheckEdit>(Field<ProjectSettingUI.PnlUserConstraint>(logic, "_puc"), "ceAllowAllUser");
                bool edited = !(bool)allowAll.EditValue;
                allowAll.EditValue = edited;
                tab.SelectedTabPage = Field<XtraTabPage>(logic, "SettingTabpage");

                Assert.Equal(edited, logic.GetUserConstraint().NoLimitUserAccess);
            });
        }

        /// <summary>Logs kim in, opens Setting from the tray's menu and runs the job in it.</summary>
        internal static void InSetting(Action<PnlSetting> job)
        {
            string domain = AccessConfiguration.Domain;
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            string shipped = Path.GetDirectoryName(typeof(PnlSetting).Assembly.Location);
            var copied = new[] { "BasePermissions.xml", "default_logic.psf", "default_mfg.psf" }
                .Select(f => Path.Combine(Application.StartupPath, f)).Where(f => !File.Exists(f)).ToList();
            foreach (string f in copied) File.Copy(Path.Combine(shipped, Path.GetFileName(f)), f);
            Form window = null;
            try
            {
                using (var tray = new FrmTray())
                {
                    var menu = (ContextMenuStrip)typeof(FrmTray).GetField("trayMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tray);
                    menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == ModuleNames.Setting).PerformClick();
                    window = Application.OpenForms.Cast<Form>().Single(f => f.Visible && f.Controls.OfType<PnlSetting>().Any());
                    job(window.Controls.OfType<PnlSetting>().Single());
                }
            }
            finally
            {
                window?.Close();
                foreach (string f in copied) File.Delete(f);
                AccessConfiguration.Domain = domain;
            }
        }

        /// <summary>Shows the module of the button on the left and returns it.</summary>
        internal static Control Module(PnlSetting setting, string button = null)
        {
            if (button != null) ((SimpleButton)setting.Controls.Find(button, true).Single()).PerformClick();
            return setting.Controls.Find("menuContainer", false).Single().Controls.Cast<Control>().Single();
        }

        /// <summary>Clicks a command button of the bottom strip.</summary>
        internal static void Click(PnlSetting setting, string name)
        {
            ((SimpleButton)setting.Controls.Find("bottomPanel", false).Single().Controls.Find(name, true).Single()).PerformClick();
        }

        /// <summary>Clicks Save and closes the notice it shows, as a user would.</summary>
        internal static void Save(PnlSetting setting)
        {
            var notice = WhenNoticed();
            Click(setting, "Save");
            Assert.NotNull(notice());
        }

        /// <summary>Closes the next message box shown, as a user would; the function returned
        /// gives its text once it was closed, else null.</summary>
        internal static Func<string> WhenNoticed()
        {
            string text = null;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                if (box == null) return;
                timer.Dispose();
                text = string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)) + box.Text;
                box.Close();
            };
            timer.Start();
            return () => text;
        }

        internal static T Field<T>(object owner, string name)
        {
            for (var t = owner.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        internal static void Invoke(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }
}
