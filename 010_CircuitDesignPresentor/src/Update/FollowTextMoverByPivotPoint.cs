/*
 * Builds move actions that carry a figure's follow texts along with it. Do uses the supplied text
 * figures, or else collects the unselected follow texts of the figure's schematic from the text
 * layer. It takes nine box points from the figure and from ghostF and finds the figure point
 * nearest the first text's center. Every text then moves by the offset from that figure point to
 * the ghost point at the same index. An empty list is returned when no texts are found or the
 * figure is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Update
{
    public class FollowTextMoverByPivotPoint
    {
        readonly ICircuitDesign _design;
        readonly IFigure _f;
        readonly IFigure _ghostF;
        List<IFigure> _textFs;

        public FollowTextMoverByPivotPoint(ICircuitDesign design, IFigure f, IFigure ghostF, List<IFigure> textFs = null)
        {
            _design = design;
            _f = f;
            _ghostF = ghostF;
            _textFs = textFs;
        }

        public List<AbstractAction> Do()
        {
            var actions = new List<AbstractAction>();
            if (!SetTextFigures())
                return actions;

            var textF = _textFs.First();
            var textPt = new PointD(textF.FitBox.CenterX, textF.FitBox.CenterY);
            var pivotPts = PivotPoints(_f);
            if (pivotPts.Count == 0)
                return actions;

            var ghostPivotPts = PivotPoints(_ghostF);
            // Example: a text centered at (0,12) beside a box with Left 0, Top 0, Right 20, Bottom
            // 20 is nearest the point (0,10), which is index 3, so all texts move by that one
            // point's offset.
            var index = NearPointIndex(pivotPts, textPt);
            // The result is the ghost point minus the figure point; a figure point (10,10) with a
            // ghost point (15,8) gives (5,-2).
            var vector = VectorFromTwoPoints(ghostPivotPts[index], pivotPts[index]);
            foreach (var textFig in _textFs)
            {
                var action = new MoveAction(textFig, new Vector2D(vector));
                actions.Add(action);
            }

            return actions;
        }

        Vector2D VectorFromTwoPoints(PointD pt2, PointD pt1)
        {
            var vector = new Vector2D(0, 0);
            var x = pt2.X - pt1.X;
            var y = pt2.Y - pt1.Y;
            vector = new Vector2D(x, y);
            return vector;
        }

        int NearPointIndex(List<PointD> pivotPts, PointD pt)
        {
            int index = -1;
            var dis = 0.0;
            int i = 0;
            foreach (var pvPt in pivotPts)
            {
                var tmpDis = Math.Sqrt(Math.Pow(pvPt.X - pt.X, 2) + Math.Pow(pvPt.Y - pt.Y, 2));
                // The first point seeds the minimum, the strict comparison keeps the earliest
                // index on ties, and an empty list returns -1.
                if (i == 0)
                {
                    dis = tmpDis;
                    index = i;
                }

                if (dis > tmpDis)
                {
                    dis = tmpDis;
                    index = i;
                }

                i++;
            }

            return index;
        }

        //     2 5 8
        //pvt  1 4 7
        //     0 3 6
        //鄰近的三個點是本身可被選取的點位
        List<PointD> PivotPoints(IFigure f)
        {
            // Points are added row by row from Top to Bottom, each row going Left, CenterX, Right,
            // so an index means the same spot on both figures.
            var pivotPts = new List<PointD>();
            if (f == null)
                return pivotPts;

            var fig = f.FitBox;
            pivotPts.Add(new PointD(fig.Left, fig.Top));
            pivotPts.Add(new PointD(fig.CenterX, fig.Top));
            pivotPts.Add(new PointD(fig.Right, fig.Top));
            pivotPts.Add(new PointD(fig.Left, fig.CenterY));
            pivotPts.Add(new PointD(fig.CenterX, fig.CenterY));
            pivotPts.Add(new PointD(fig.Right, fig.CenterY));
            pivotPts.Add(new PointD(fig.Left, fig.Bottom));
            pivotPts.Add(new PointD(fig.CenterX, fig.Bottom));
            pivotPts.Add(new PointD(fig.Right, fig.Bottom));
            return pivotPts;
        }

        private bool SetTextFigures()
        {
            // A non-empty list passed to the constructor is used as is, without the selection
            // filter.
            if (_textFs != null && _textFs.Count > 0)
                return true;

            _textFs = new List<IFigure>();
            var textLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Text.ToString());
            var schm = FindQueries.Schm(_design, _f.UniqueName);
            var textAttrs = schm.FollowTexts.Values;
            foreach (var textAttr in textAttrs)
            {
                // Texts for which NotSelected returns false are left out and get no move action.
                if (!AppHelper.NotSelected(_design, textAttr))
                    continue;

                var textFig = textLyr.FindFigure(textAttr);
                if (textFig == null)
                    continue;

                _textFs.Add(textFig);
            }

            if (_textFs.Count == 0)
                return false;

            return true;
        }
    }
}
