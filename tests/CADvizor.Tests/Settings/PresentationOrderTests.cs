using System.Linq;
using CircuitDesignPackage.Setting;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using ProjectSettingUI;
using Xunit;
using static CADvizor.Tests.Tray.SettingJobTests;

namespace CADvizor.Tests.Settings
{
    // The presentation order page of the project settings (PnlPresentationOrder): the setting
    // program loads a project setting into it with LoadData (Utility.LoadProjectSetting does so on
    // every panel each time a setting is loaded), the user picks a row of the wire name order and a
    // front character from the button's menu, and SaveData writes the wire name pattern.
    public class PresentationOrderTests
    {
        // The setting loaded a second time into the same page: each code stands once, and the
        // last row takes a front bracket (its mirror goes behind it).
        [Fact]
        public void WireNameRowsStandOnceWhenTheSettingIsLoadedAgain()
        {
            var ps = new ProjectSetting();
            using (var panel = new PnlPresentationOrder())
            {
                panel.LoadData(ps);
                panel.LoadData(ps);

                var rows = Field<ListBoxControl>(panel, "lbcWireNameOrder");
                Assert.Equal(new[] { "NAME", "HARCODE", "SQ", "COLOR", "OPTIONEXP", "MAT" }, rows.Items.Cast<object>().Select(o => o.ToString()));

                rows.SelectedIndex = rows.ItemCount - 1;
                FrontChar(panel, "(").GenerateClickEvent();
                panel.SaveData(ps);
                Assert.Equal("NAME HARCODE SQ COLOR [OPTIONEXP] (MAT)", ps.WireNameCompositionOrderPattern);
            }
        }

        // A front character picked before any row is chosen changes no row.
        [Fact]
        public void AFrontCharacterPickedBeforeARowIsChosenChangesNoRow()
        {
            var ps = new ProjectSetting();
            using (var panel = new PnlPresentationOrder())
            {
                panel.LoadData(ps);
                Assert.Equal(-1, Field<ListBoxControl>(panel, "lbcWireNameOrder").SelectedIndex);

                FrontChar(panel, "{").GenerateClickEvent();
                panel.SaveData(ps);
                Assert.Equal("NAME HARCODE SQ COLOR [OPTIONEXP] MAT", ps.WireNameCompositionOrderPattern);
            }
        }

        private static DXMenuItem FrontChar(PnlPresentationOrder panel, string caption)
        {
            var menu = (DXPopupMenu)Field<DropDownButton>(panel, "ddbFrontChar").DropDownControl;
            return menu.Items.Cast<DXMenuItem>().Single(i => i.Caption == caption);
        }
    }
}
