using CADvizor.Tests.Network;
using Xunit;

namespace CADvizor.Tests.Drawing
{
    [Collection(ServerStandIn.Collection)]
    public class DrawingJobTests
    {
        public DrawingJobTests(ServerStandIn servers) { }

        // J-48: the line command of the primitive drawing commands sets the segment tool on the
        // canvas; two left clicks draw one line on the sheet.
        [Fact]
        public void LineIsDrawnWithTwoClicks()
        {
            using (var open = new OpenDiagram("Drawing J48"))
            {
                int before = open.Cad.FigureContainer.TotalFigures;
                open.Click("bar_btn_add_line");
                open.Mouse("Down", 100, 100);
                open.Mouse("Move", 300, 100);
                open.Mouse("Down", 300, 100);
                Assert.Equal(before + 1, open.Cad.FigureContainer.TotalFigures);
            }
        }
    }
}
