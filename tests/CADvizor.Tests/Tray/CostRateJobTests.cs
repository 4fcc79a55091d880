using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CADVizorMain;
using CADvizor.Tests.Network;
using DevExpress.XtraEditors;
using WiringSystem.Presentor;
using WiringSystem.Presentor.Gui.Cost_UI;
using WiringSystem.Presentor.OptionBom_CostTeam;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Tray
{
    // The cost team's rate library (CostRateSettingPanel) as the tray's Cost window hosts it
    // after kim's login.
    [Collection(ServerStandIn.Collection)]
    public class CostRateJobTests
    {
        // A revision added and a loss rate typed under it are stored in the option BOM store and
        // shown when the screen is opened again; removing a revision while there is none only
        // tells so.
        [Fact]
        public void RatesOfANewRevisionAreStoredAndShownAgain()
        {
            HarnessStore.InWindow(ModuleNames.Cost, window =>
            {
                CostRateSettingPanel panel = Open(window);
                string told = null;
                When<MessBox>(box => told = box.Message);
                Field<SimpleButton>(panel, "simpleButtonRemoveRev").PerformClick();
                Assert.Equal("차수정보가 없습니다.", told);

                When<InsertOrderNumberForm>(form => form.textEdit1.Text = "2024");
                Field<SimpleButton>(panel, "simpleButtonAddRev").PerformClick();
                ((DataTable)panel.gridControlLossRate.DataSource).Rows.Add("L1", "Wire loss", "1.5");
                When<YesNoBox>(box => When<MessBox>(done => { }));
                Field<SimpleButton>(panel, "simpleButtonSaveDB").PerformClick();
                panel.FindForm().Dispose();

                Assert.Single(HarnessAppSettings.OptionBomDB.Items<CostRateDbModel>());
                panel = Open(window);
                var loss = (DataTable)panel.gridControlLossRate.DataSource;
                Assert.Equal(new[] { "코드", "항목", "2024" }, loss.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
                Assert.Equal(new object[] { "L1", "Wire loss", "1.5" }, loss.Rows[0].ItemArray);
                Assert.Equal("2024", ((DataTable)panel.gridControlWageRate.DataSource).Rows[0]["항목"]);
                panel.FindForm().Dispose();
            });
        }

        private static CostRateSettingPanel Open(FrmModuleScreens window)
        {
            ((SimpleButton)window.Controls.Find("btnCostrates", true).Single()).PerformClick();
            return Application.OpenForms.Cast<Form>().Single(f => f.Visible && f.Text == "Cost rates").Controls.OfType<CostRateSettingPanel>().Single();
        }

        /// <summary>Answers the next dialog of the type shown, as a user does: the answer fills it,
        /// then Yes or OK closes it.</summary>
        private static void When<T>(Action<T> answer) where T : Form
        {
            EventHandler look = null;
            look = (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                Application.Idle -= look;
                answer(dialog);
                (dialog.Controls.Find("Yes", true).OfType<IButtonControl>().FirstOrDefault() ?? dialog.AcceptButton).PerformClick();
            };
            Application.Idle += look;
        }
    }
}
