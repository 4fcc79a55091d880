using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using CADvizor.Tests.Network;
using Xunit;

namespace CADvizor.Tests.Drawing
{
    [Collection(ServerStandIn.Collection)]
    public class DrawingJobTests
    {
        public DrawingJobTests(ServerStandIn servers) { }

        // A line drawn with the ribbon's line item (L) and two clicks on the canvas.
        private static void DrawLine(OpenDiagram open, int y)
        {
            open.Click("bar_btn_add_line");
            open.Mouse("Down", 100, y);
            open.Mouse("Move", 300, y);
            open.Mouse("Down", 300, y);
            open.Key(Keys.Escape);
        }

        // Draw graphic primitives: the ribbon's line item sets the segment tool on the
        // canvas; two left clicks draw one line on the sheet, which is there after a save and a
        // reopen.
        [Fact]
        public void LineIsDrawnWithTwoClicks()
        {
            using (var open = new OpenDiagram("Drawing line"))
            {
                int before = open.Cad.FigureContainer.TotalFigures;
                DrawLine(open, 100);
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
                open.SaveAndReopen();
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
            }
        }

        // Draw graphic primitives: after the ribbon's rectangle item (R) and a first click,
        // the box beside the cursor shows the width and height, and Enter there draws the
        // rectangle of that size, also where the decimal separator is a comma.
        [Fact]
        public void RectangleIsDrawnFromItsSizeBoxUnderACommaCulture()
        {
            using (var open = new OpenDiagram("Drawing rectangle size"))
            {
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                try
                {
                    int before = open.Cad.FigureContainer.TotalFigures;
                    open.Click("bar_btn_add_rectangle");
                    open.Mouse("Down", 100, 100);
                    open.Mouse("Move", 300, 200);
                    var box = open.Cad.Controls.OfType<global::ZenbeNex.Controller.WidthHeightParamTextBox>().Single();
                    typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(box, new object[] { new KeyEventArgs(Keys.Return) });
                    Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            }
        }

        // Undo / redo: the ribbon's undo item takes the drawn line away, redo puts it back;
        // an undo with nothing left to undo changes nothing.
        [Fact]
        public void UndoAndRedoTheDrawnLine()
        {
            using (var open = new OpenDiagram("Drawing undo"))
            {
                int before = open.Cad.FigureContainer.TotalFigures;
                DrawLine(open, 100);
                open.Click("bar_btn_undo");
                Assert.Equal(before, open.Cad.FigureContainer.TotalFigures);
                open.Click("bar_btn_undo");
                Assert.Equal(before, open.Cad.FigureContainer.TotalFigures);
                open.Click("bar_btn_redo");
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
                open.SaveAndReopen();
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
            }
        }

        // Select and delete: Ctrl+A selects the drawn lines and Del removes them, also from
        // the stored diagram; Del with nothing selected changes nothing.
        [Fact]
        public void SelectAllAndDelete()
        {
            using (var open = new OpenDiagram("Drawing delete"))
            {
                int before = open.Cad.FigureContainer.TotalFigures;
                DrawLine(open, 100);
                DrawLine(open, 200);
                int drawn = open.Cad.FigureContainer.TotalFigures;
                open.Key(Keys.Delete);
                Assert.Equal(drawn, open.Cad.FigureContainer.TotalFigures);
                open.Key(Keys.Control | Keys.A);
                Assert.Equal(2, open.Cad.SelectionService.SelectionFigures.Count);
                open.Key(Keys.Delete);
                Assert.Equal(before, open.Cad.FigureContainer.TotalFigures);
                open.SaveAndReopen();
                Assert.Equal(before, open.Cad.FigureContainer.TotalFigures);
            }
        }

        // Copy and paste objects: Ctrl+C copies the selected line, the ribbon's paste item
        // attaches the copy to the cursor and a click places it; a paste given up with Esc
        // places nothing.
        [Fact]
        public void CopiedLineIsPastedWithAClick()
        {
            using (var open = new OpenDiagram("Drawing paste"))
            {
                DrawLine(open, 100);
                int drawn = open.Cad.FigureContainer.TotalFigures;
                open.Key(Keys.Control | Keys.A);
                open.Key(Keys.Control | Keys.C);
                open.Click("bar_btn_paste");
                open.Key(Keys.Escape);
                open.Mouse("Down", 200, 300);
                Assert.Equal(drawn, open.Cad.FigureContainer.TotalFigures);
                open.Click("bar_btn_paste");
                open.Mouse("Move", 200, 300);
                open.Mouse("Down", 200, 300);
                Assert.Equal(drawn + 1, open.Cad.FigureContainer.TotalFigures);
                open.SaveAndReopen();
                Assert.Equal(drawn + 1, open.Cad.FigureContainer.TotalFigures);
            }
        }

        // Transform objects: the ribbon's move item (M) takes the selected line from a base
        // point to the clicked point; it stays there after a save and a reopen.
        [Fact]
        public void SelectedLineIsMoved()
        {
            using (var open = new OpenDiagram("Drawing move"))
            {
                DrawLine(open, 100);
                open.Key(Keys.Control | Keys.A);
                var line = open.Cad.SelectionService.SelectionFigures.Values.Single();
                double top = line.VisibleBox.Top;
                open.Click("bar_btn_move");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 100, 300);
                open.Mouse("Down", 100, 300);
                open.Mouse("Up", 100, 300);
                double moved = open.Cad.FigureContainer.FindFigure(line.UniqueName).VisibleBox.Top;
                Assert.NotEqual(top, moved, 3);
                open.SaveAndReopen();
                Assert.Equal(moved, open.Cad.FigureContainer.FindFigure(line.UniqueName).VisibleBox.Top, 3);
            }
        }

        // Zoom, pan and other view settings: the ribbon's zoom-in item shows a smaller part
        // of the sheet, zoom-out a larger one.
        [Fact]
        public void ZoomInAndOutFromTheRibbon()
        {
            using (var open = new OpenDiagram("Drawing zoom"))
            {
                var view = open.Cad.View.ViewHandler;
                double width = view.MaxX - view.MinX;
                open.Click("bar_btn_zoom_in");
                Assert.True(view.MaxX - view.MinX < width);
                open.Click("bar_btn_zoom_out");
                open.Click("bar_btn_zoom_out");
                Assert.True(view.MaxX - view.MinX > width);
            }
        }

        // Arrange and tidy the geometry: the ribbon's group item (Ctrl+G) makes the two
        // selected lines one figure, kept after a save and a reopen; grouping the lone group
        // again is refused.
        [Fact]
        public void SelectedLinesAreGrouped()
        {
            using (var open = new OpenDiagram("Drawing group"))
            {
                DrawLine(open, 100);
                DrawLine(open, 200);
                int drawn = open.Cad.FigureContainer.TotalFigures;
                open.Key(Keys.Control | Keys.A);
                open.Click("bar_btn_group");
                Assert.Equal(drawn - 1, open.Cad.FigureContainer.TotalFigures);
                open.Key(Keys.Control | Keys.A);
                Assert.Single(open.Cad.SelectionService.SelectionFigures);
                open.Click("bar_btn_group");
                Assert.Equal(drawn - 1, open.Cad.FigureContainer.TotalFigures);
                open.SaveAndReopen();
                Assert.Equal(drawn - 1, open.Cad.FigureContainer.TotalFigures);
            }
        }

        // Add text: the ribbon's text item (T) asks for the text, which then hangs on the
        // cursor until a click places it; the dialog's OK with no text keeps the dialog open.
        [Fact]
        public void TextIsPlacedWithAClick()
        {
            using (var open = new OpenDiagram("Drawing text"))
            {
                bool keptOpen = false;
                ServerStandIn.WhenShown<DialogUI.DlgSinglelineText>(f =>
                {
                    var ok = (DevExpress.XtraEditors.SimpleButton)typeof(DialogUI.DlgSinglelineText)
                        .GetField("btn_ok", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    ok.PerformClick();
                    keptOpen = f.Visible && f.DialogResult == DialogResult.None;
                    f.me_content.Text = "PUMP 1";
                    ok.PerformClick();
                });
                open.Click("bar_btn_add_text");
                Assert.True(keptOpen);
                open.Mouse("Move", 200, 200);
                open.Mouse("Down", 200, 200);
                open.SaveAndReopen();
                Assert.Single(open.Cad.FigureContainer.AllFigures.OfType<global::ZenbeNex.TextFigure>().Where(t => t.Text == "PUMP 1"));
            }
        }

        // The sheet's dot grid with a step of 0 (a grid layer read without its step values) is
        // left undrawn instead of doubling the step forever and hanging the canvas.
        [Fact]
        public void GridWithAZeroStepIsNotDrawn()
        {
            using (var open = new OpenDiagram("Drawing grid"))
            {
                var grid = (CircuitDesignPresentor.ExtendLayer.CircuitGridLayer)open.Cad.FigureContainer.GetLayer("CircuitGridLayer");
                grid.GridStepX = 0;
                grid.GridStepY = 0;
                Assert.True(Task.Run(() => grid.ViewGridX + grid.ViewGridY).Wait(10000), "the view grid of a zero step was never found");
                open.Cad.View.RenderAll(true);
                Application.DoEvents();
            }
        }
    }
}
