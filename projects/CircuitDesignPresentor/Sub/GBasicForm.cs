// Written from its callers (051 Sub/CreateLayoutDrawing and Sub/NestingCommand) because no file of
// the tree held it: the sheet frame of a work drawing. The callers hang the 410 wide title bar
// (GTitle) on its top edge, scale the layout to 95% of it and nest the connector figures inside it,
// so the frame is 410 wide; its height, 260, is chosen so that frame and title (17) fit an A3 sheet
// (297) with margins. The group code is written in its bottom-right corner.
using System.Collections.Generic;
using System.Drawing;
using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Sub
{
    public class GBasicForm
    {
        private const double Width = 410;
        private const double Height = 260;
        private readonly string _group;

        public GBasicForm(string group)
        {
            _group = group;
        }

        public IFigure CreateFigure()
        {
            List<IFigure> figs = new List<IFigure>();
            PointD[] points =
            {
                new PointD(0, 0),
                new PointD(Width, 0),
                new PointD(Width, Height),
                new PointD(0, Height)
            };
            var frame = new PolylineFigure(points, true) { StrokeColor = Color.White };
            frame.SetBoundBoxes();
            figs.Add(frame);

            if (!string.IsNullOrEmpty(_group))
            {
                ViewHandler vh = new ViewHandler(500);
                TextFigure groupText = new TextFigure(_group, "Arial", new PointD(0, 0), 5) { FillColor = SubHelper.GetColorByGroup(_group) };
                groupText.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(groupText, vh));
                groupText.Move(new Vector2D(Width - 3 - groupText.FitBox.Right, 3 - groupText.FitBox.Bottom));
                figs.Add(groupText);
            }

            var form = new CompoundFigure(figs);
            form.SetBoundBoxes();
            return form;
        }
    }
}
