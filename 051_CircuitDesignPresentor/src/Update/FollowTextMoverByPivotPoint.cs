/*
 * Builds move actions that carry the title-text figures following a figure along by that figure's
 * offset from its ghost figure. Do gathers the texts, either as passed in or through
 * SetTextFigures. It takes the center of the first text and finds the nearest of the nine
 * bounding-box pivots on the original figure. It then subtracts that pivot from the pivot at the
 * same index on the ghost. Each text gets a MoveAction by this single vector, so the texts move
 * together. The returned list is empty when no text or no original figure is available.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Update
{
    public class FollowTextMoverByPivotPoint
    {
        private readonly ICircuitDesign _design;
        private readonly IFigure _f;
        /// <summary>
        /// Stays null or empty until SetTextFigures runs, unless the constructor received a
        /// non-empty list, which is kept unchanged.
        /// </summary>
        private List<IFigure> _textFs;
        private readonly IFigure _ghostF;

        public FollowTextMoverByPivotPoint(ICircuitDesign design, IFigure f, IFigure ghostF, List<IFigure> textFs = null)
        {
            _design = design;
            _f = f;
            _ghostF = ghostF;
            _textFs = textFs;
        }

        public List<AbstractAction> Do()
        {
            var ret = new List<AbstractAction>();
            if (!SetTextFigures())
                return ret;

            // The pivot choice rests on the first text only; the remaining texts simply reuse its
            // offset.
            var textF = _textFs.First();
            var pt1 = new PointD(textF.FitBox.CenterX,textF.FitBox.CenterY);
            var pivotPoints = PivotPoints(_f);
            if (pivotPoints.Count == 0)
                return ret;
            var ghostPivotPts = PivotPoints(_ghostF);
            // The same index is valid in both lists because PivotPoints always emits its nine
            // points in one fixed order.
            int index = NearPointIndex(pivotPoints, pt1);
            // Computed as ghost pivot minus original pivot. For instance, (0, 5) on the original
            // and (2, 5) on the ghost yield a move of (2, 0).
            var mv = VectorFromTwoPoints(ghostPivotPts[index], pivotPoints[index]);
            foreach (var textFigure in _textFs)
            {
                var action = new MoveAction(textFigure, new Vector2D(mv));
                ret.Add(action);
            }

            return ret;
        }

        private Vector2D VectorFromTwoPoints(PointD pt2,PointD pt1)
        {
            var ret = new Vector2D(0,0);
            var x = pt2.X - pt1.X;
            var y = pt2.Y - pt1.Y;

            ret = new Vector2D(x, y);
            return ret;
        }

        /// <summary>
        /// Linear scan for the smallest Euclidean distance to pt. An empty list yields -1, and on
        /// equal distances the first index found is kept. For example, with pt at (5, -1) and a box
        /// from (0,0) to (10,10), index 1 at (5,0) lies at distance 1 and beats every other pivot.
        /// </summary>
        private int NearPointIndex(List<PointD> pivotPts, PointD pt)
        {
            int ret = -1;
            double dis = 0;
            int i = 0;
            foreach (var p in pivotPts)
            {
                double d = System.Math.Sqrt(System.Math.Pow(p.X - pt.X, 2) + System.Math.Pow(p.Y - pt.Y, 2));
                if (i == 0)
                {
                    dis = d;
                    ret = i;
                }

                if (dis > d)
                {
                    dis = d;
                    ret = i;
                }
                i++;
            }

            return ret;
        }

        /// <summary>
        /// Emits the top, center Y and bottom rows, each ordered left, center X, right; index 4 is
        /// therefore the center. A null figure returns no points.
        /// </summary>
        private List<PointD> PivotPoints(IFigure f)
        {
            var ret = new List<PointD>();
            if (f == null)
                return ret;

            IRectangle2D rt = f.FitBox;
            ret.Add(new PointD(rt.Left, rt.Top));
            ret.Add(new PointD(rt.CenterX, rt.Top));
            ret.Add(new PointD(rt.Right, rt.Top));
            
            ret.Add(new PointD(rt.Left, rt.CenterY));
            ret.Add(new PointD(rt.CenterX, rt.CenterY));
            ret.Add(new PointD(rt.Right, rt.CenterY));

            ret.Add(new PointD(rt.Left, rt.Bottom));
            ret.Add(new PointD(rt.CenterX, rt.Bottom));
            ret.Add(new PointD(rt.Right, rt.Bottom));
            return ret;
        }

        /// <summary>
        /// Looks up the texts on the CompTitle layer; returns false when none qualify, so Do
        /// produces nothing.
        /// </summary>
        private bool SetTextFigures()
        {
            if (_textFs != null && _textFs.Count > 0)
                return true;
            _textFs = new List<IFigure>();
            var textLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.CompTitle.ToString());
            var l = FindQueries.Schm(_design, _f.UniqueName);
            foreach (var text in l.FollowTexts.Values)
            {
                // A text is skipped when AppHelper.NotSelected returns false for it.
                if (!AppHelper.NotSelected(_design, text))
                    continue;
                var f = textLayer.FindFigure(text);
                // Texts without a figure on the CompTitle layer are ignored.
                if (f == null)
                    continue;
                _textFs.Add(f);
            }

            if (_textFs.Count == 0)
                return false;
            return true;
        }
    }
}
