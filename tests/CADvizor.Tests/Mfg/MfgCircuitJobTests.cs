using System.Linq;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using LocalizationPackage;
using Xunit;

namespace CADvizor.Tests.Mfg
{
    [Collection(ServerStandIn.Collection)]
    public class MfgCircuitJobTests
    {
        public MfgCircuitJobTests(ServerStandIn servers) { }

        // J-81 Add or edit circuits (wires) and cavity rows in an MFG drawing: the MFG command pool
        // binds Ctrl+1 (insert a cavity row) and Ctrl+2 (remove one) on the drawing. With a bundle
        // segment selected, which is no connector and no cavity row, each key only writes its
        // message; the drawing keeps what it had, also after a save and a reopen.
        [Fact]
        public void CavityRowKeysRefuseASegment()
        {
            using (var mfg = new MfgDiagram("Harness J81"))
            {
                MfgLayoutJobTests.Segment(mfg, 100, 100, 300, 100, 250);
                MfgLayoutJobTests.Key(mfg, Keys.Escape);
                var segment = AppHelper.GetLayer(mfg.Design, MfgLayerCategory.Segment).Figures.Single();
                mfg.Cad.SelectionService.Selects(new[] { segment });
                int figures = mfg.Cad.FigureContainer.TotalFigures;

                MfgLayoutJobTests.Key(mfg, Keys.Control | Keys.D1);
                Assert.Contains(mfg.App.Localizer.GetCaption(MenuStrings.None_Connector), mfg.App.Guis.OutputTxtBox.Text);
                MfgLayoutJobTests.Key(mfg, Keys.Control | Keys.D2);
                Assert.Contains(mfg.App.Localizer.GetCaption(MenuStrings.PleaseSelectTheRowYouWantToDelete), mfg.App.Guis.OutputTxtBox.Text);
                Assert.Equal(figures, mfg.Cad.FigureContainer.TotalFigures);

                MfgLayoutJobTests.SaveAndReopen(mfg);
                Assert.Equal(figures, mfg.Cad.FigureContainer.TotalFigures);
            }
        }
    }
}
