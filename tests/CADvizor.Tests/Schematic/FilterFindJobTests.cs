using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CADvizor.Tests.Drawing;
using CADvizor.Tests.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Edit;
using Xunit;
using static CADvizor.Tests.Schematic.SchematicJobTests;

namespace CADvizor.Tests.Schematic
{
    [Collection(ServerStandIn.Collection)]
    public class FilterFindJobTests
    {
        public FilterFindJobTests(ServerStandIn servers) { }

        private static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

        // Filter the view by option or harness code: a wire with the project's code H1
        // (harness-code panel, Ctrl+H) is dimmed with the ribbon's harness-code filter once H1 is
        // unchecked in its dialog, and the filter's note is drawn. With every code shown nothing
        // is to be dimmed, and the filter does not start.
        [Fact]
        public void WireOfAnUncheckedHarnessCodeIsDimmed()
        {
            using (var open = new OpenDiagram("Filter harness code"))
            {
                var panel = open.App.Guis.HarnessCodePanel;
                panel.BarBtnRefresh.PerformClick();
                ServerStandIn.WhenShown<PanelUI.ProjectMgr.FrmCode>(f =>
                {
                    f.Controls.Find("teCode", true).Single().Text = "H1";
                    ((DevExpress.XtraEditors.SimpleButton)f.Controls.Find("btnOk", true).Single()).PerformClick();
                });
                panel.BarBtnAddHarnessCode.PerformClick();
                TwoDevices(open);
                open.Click("bar_btn_add_wire");
                foreach (int x in new[] { 200, 400 }) { open.Mouse("Move", x, 130); open.Mouse("Down", x, 130); }
                open.Key(Keys.Escape);
                open.Key(Keys.Control | Keys.A);
                ServerStandIn.WhenShown<CircuitDesignPresentor.Gui.Editor.FrmHarnessCodeEditor>(f =>
                {
                    Field<Control>(f, "Tx_Hnc").Text = "H1";
                    Field<DevExpress.XtraEditors.SimpleButton>(f, "BtnOk").PerformClick();
                });
                open.Key(Keys.Control | Keys.H);
                int dimmed = System.Drawing.Color.LightSlateGray.ToArgb();
                System.Func<int[]> colors = () => Schms(open.Design, MfgConstant.CT_WIRE).Select(w => open.Cad.FigureContainer.FindFigure(w.Id))
                    .Where(f => f != null).Select(f => GraphicsUtil.RealStrokeColor(f).ToArgb()).ToArray();
                Assert.NotEmpty(colors());

                HarnessCodeFilter(open, show: true);
                Assert.IsNotType<CircuitDesignPresentor.Tool.OptionFilterTool>(open.Cad.Controller);
                Assert.DoesNotContain(dimmed, colors());

                HarnessCodeFilter(open, show: false);
                var tool = Assert.IsType<CircuitDesignPresentor.Tool.OptionFilterTool>(open.Cad.Controller);
                Assert.Contains(dimmed, colors());
                var note = NoteCreator.SelectionHarnessCodeFilter(open.Design.Project.Setting)[0].Content;
                Assert.Equal(note, Field<List<NoteGraphics>>(tool, "_ngs")[0].Content);
            }
        }

        // The ribbon's harness-code filter, its dialog answered with H1 shown or not and OK.
        private static void HarnessCodeFilter(OpenDiagram open, bool show)
        {
            List<string> codes = null;
            ServerStandIn.WhenShown<DialogUI.HarnessCodeSelectionFilterDialog>(f =>
            {
                var table = (DataTable)f.gridHarnessCodeFilter.DataSource;
                codes = table.Rows.Cast<DataRow>().Select(r => r[1] as string).ToList();
                table.Rows[0][2] = show;
                Field<DevExpress.XtraEditors.SimpleButton>(f, "sbOk").PerformClick();
            });
            open.Click("bar_btn_HarnessCodefilter_input");
            Assert.Equal(new[] { "H1" }, codes);
        }

        // Find objects and text and navigate the cross-references: a placed device gets a
        // name; Ctrl+F opens the find window, whose find button shows the name found in its title
        // and zooms to the device with its highlight. A name no object has is reported not found.
        [Fact]
        public void PlacedDeviceIsFoundByName()
        {
            using (var open = new OpenDiagram("Find device"))
            {
                TwoDevices(open);
                var device = Schms(open.Design, MfgConstant.CT_D).Last();
                string name = FindQueries.EntityBySchmId<EntityPack>(open.Design, device.Id).Name;
                Assert.False(string.IsNullOrEmpty(name));
                open.Key(Keys.Control | Keys.F);
                var find = Application.OpenForms.OfType<ProjectSystem.UI.FrmFind>().Single();
                try
                {
                    var view = open.Cad.View.ViewHandler;
                    var shown = (view.MinX, view.MaxX, view.MinY, view.MaxY);
                    Search(find, name);
                    Assert.EndsWith(": " + name, find.Text);
                    Assert.IsType<CircuitDesignPresentor.Util.FindZoomFitHilightTool>(open.Cad.Controller);
                    Assert.NotEqual(shown, (view.MinX, view.MaxX, view.MinY, view.MaxY));

                    string seen = null;
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += (s, e) =>
                    {
                        var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "MessageBoxForm");
                        if (box == null) return;
                        timer.Dispose();
                        seen = Field<string>(box, "msgbox_text");
                        box.Close();
                    };
                    timer.Start();
                    Search(find, "NO SUCH NAME");
                    Assert.Equal(open.App.Localizer.GetCaption(LocalizationPackage.MenuStrings.NameNotFound), seen);
                }
                finally { find.Close(); }
            }
        }

        // A name typed in the find window's box and its find button pressed.
        private static void Search(Form find, string name)
        {
            Field<DevExpress.XtraEditors.LookUpEdit>(find, "lueSearch").EditValue = name;
            Field<DevExpress.XtraEditors.SimpleButton>(find, "btnFind").PerformClick();
            Application.DoEvents();
        }
    }
}
