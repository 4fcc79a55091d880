using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorMain;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Lemonade.Core;
using MongoRepository;
using NetDataAccess;
using WiringSystem.Model.Foundation;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Gui.ProjectUI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;
using Xunit;
using ZenbeNex;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    /// <summary>
    /// The tray's harness windows (FBD, Cost) after kim's login, and the harness records they show,
    /// made as the harness program makes them.
    /// </summary>
    internal static class HarnessStore
    {
        /// <summary>
        /// Logs kim in and runs the job on the module window the tray's menu opens, with the
        /// config files shipped beside CADVizorMain.exe beside the running program (the test
        /// runner) and kim in the harness user store, as the harness program's user
        /// administration (not in the tree) keeps him.
        /// </summary>
        internal static void InWindow(string module, Action<FrmModuleScreens> job)
        {
            string domain = AccessConfiguration.Domain;
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            new MongoRepository<UserMgr_M>("mongodb://127.0.0.1:" + ServerStandIn.DatabasePort + "/UserAuthManager")
                .Update(new UserMgr_M { Id = "0000000000000000000000c1", UserId = "kim", UserNm = "Kim" });
            string shipped = Path.GetDirectoryName(typeof(FrmTray).Assembly.Location);
            var copied = new[] { "config.ini", "config_benchmarker.ini" }
                .Select(f => Path.Combine(Application.StartupPath, f)).Where(f => !File.Exists(f)).ToList();
            foreach (string f in copied) File.Copy(Path.Combine(shipped, Path.GetFileName(f)), f);
            FrmModuleScreens window = null;
            try
            {
                using (var tray = new FrmTray())
                {
                    var menu = (ContextMenuStrip)typeof(FrmTray).GetField("trayMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tray);
                    menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == module).PerformClick();
                    window = Application.OpenForms.OfType<FrmModuleScreens>().Single(f => f.Visible && f.Text == module);
                    job(window);
                }
            }
            finally
            {
                window?.Close();
                foreach (string f in copied) File.Delete(f);
                AccessConfiguration.Domain = domain;
            }
        }

        /// <summary>
        /// Makes, in the stores the window connected, a project with a section item of the part
        /// number, its MFG revision 01 and a design made by kim, through the panels and classes
        /// that make them (pnlProject, pnlSectionItem, pnlConfigRevision, DesignCreator,
        /// DesignSaver); the harness program's project form that stores what the panels give is
        /// not in the tree, so the test stores it, and writes the model year and step, which no
        /// screen of the tree makes.
        /// </summary>
        internal static Design MakeDesign(FrmModuleScreens window, string partNumber)
        {
            var store = HarnessAppSettings.ProjectDB;
            var projectPanel = new pnlProject();
            projectPanel.Init(DbOperationType.Create, "", false, window.User);
            Field<VGridControl>(projectPanel, "vGridControl1").SetCellValue(Field<BaseRow>(projectPanel, "m_rowName"), 0, "Project " + partNumber);
            Project project = projectPanel.GetProject();
            store.Create(project);
            var year = new ProjectModelYear(project.Id, "MY24", "");
            store.Create(year);
            var step = new ProjectStep(year.Id, "Proto", "", "");
            store.Create(step);

            var itemPanel = new pnlSectionItem();
            itemPanel.Init(DbOperationType.Create, "", false);
            Field<ComboBoxEdit>(itemPanel, "m_cbeSectionName").Text = "Main";
            Field<TextEdit>(itemPanel, "te_PartNumber").Text = partNumber;
            SectionItem item = itemPanel.GetNewSectionItem(step.Id);
            store.Create(item);

            var revisionPanel = new pnlConfigRevision();
            revisionPanel.InitCellValues(DbOperationType.Create, "");
            var grid = Field<VGridControl>(revisionPanel, "m_vGridControl");
            grid.SetCellValue(Field<BaseRow>(revisionPanel, "m_rowName"), 0, "01");
            grid.SetCellValue(Field<BaseRow>(revisionPanel, "m_rowDefaultTape"), 0, "B");
            grid.SetCellValue(Field<BaseRow>(revisionPanel, "m_rowConfig"), 0, "Standard");
            Revision revision = revisionPanel.GetNewRevision(item.Id, false);
            store.Create(revision);

            IHarnessDesign harness = new DesignCreator(new CadControl()).Create();
            harness.Category = revision.Category;
            var design = new Design(partNumber, project.Id, item.Id, revision.Id, revision.Category) { Id = harness.Id };
            design.SheetInformation.Creator = new Creation { Id = window.User.Id, UserId = window.User.Id, Name = window.User.UserNm };
            Assert.True(new DesignSaver(design, harness).Save(true));
            return design;
        }
    }
}
