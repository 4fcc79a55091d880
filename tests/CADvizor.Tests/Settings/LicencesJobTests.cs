using System.IO;
using System.Reflection;
using System.Windows.Forms;
using AccessConfigService;
using CADVizorSetting.Module;
using CADvizor.Tests.Network;
using CircuitDesignPresentor.Network;
using DevExpress.XtraEditors;
using Localization;
using NetDataAccess;
using Xunit;

namespace CADvizor.Tests.Settings
{
    // The licence settings of the setting program: PnlLicenseMgr saves the licences of the domain
    // chosen (one per application, time-limited when the period is ticked, with the counts typed)
    // on the licence database, and shows them again when it is opened next.
    [Collection(ServerStandIn.Collection)]
    public class LicencesJobTests
    {
        [Fact]
        public void SavedLicencesOfADomainAreShownAgain()
        {
            // The panel names its domain column with the shipped caption, as the program (which
            // reads the captions beside its exe) does.
            LocalizerUtil.GetMenuLocalizer().Load(Path.Combine(Path.GetDirectoryName(typeof(LicencesJobTests).Assembly.Location), "menu_languages", "en.csv"));
            string domain = AccessConfiguration.Domain;
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));
            try
            {
                var panel = new PnlLicenseMgr();
                Field<CheckEdit>(panel, "periodCe").Checked = true;
                Field<DateEdit>(panel, "startdate").Text = "2024-01-01";
                Field<DateEdit>(panel, "enddate").Text = "2024-12-31";
                Field<TextEdit>(panel, "telibCnt").Text = "5";
                Field<TextEdit>(panel, "telogicCnt").Text = "-2";
                // The "saved" notice is closed as a user would.
                ServerStandIn.WhenShown<Form>(f => f.Close());
                typeof(PnlLicenseMgr).GetMethod("SaveMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(panel, new object[] { panel, System.EventArgs.Empty });

                var next = new PnlLicenseMgr();
                Assert.True(Field<CheckEdit>(next, "periodCe").Checked);
                Assert.Equal("5", Field<TextEdit>(next, "telibCnt").Text);
                // A negative count is kept as none.
                Assert.Equal("0", Field<TextEdit>(next, "telogicCnt").Text);
            }
            finally
            {
                AccessConfiguration.Domain = domain;
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }
    }
}
