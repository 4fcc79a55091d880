/*
 * Finds the figures under a mouse position in a design's CAD view. Execute runs the view's hit
 * tester around the pointer and keeps the figures of one category. ExecuteNode converts the
 * pointer to CAD coordinates, enlarges each node-layer figure about its box centre, and returns
 * the first enlarged copy that contains the point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Collision
{
    public class DefaultCollisionChecker
    {
        protected ICircuitDesign _design;
        protected HitTestInfo _hitInfo;

        int _filterCategory;
        public DefaultCollisionChecker(ICircuitDesign design)
        {
            _design = design;
        }

        public DefaultCollisionChecker(ICircuitDesign design, int filterCategory)
        {
            _design = design;
            // The hit rectangle is 12 pixels wide, reaching 6 pixels on each side of the pointer.
            _hitInfo = new HitTestInfo(new Point(0,0), new PointD(0,0), new ZenbeNex.Kernel.Rectangle2D(0,0,0,0));
            _hitInfo.HitTestRectHalfPixelWidth = 6;
            _hitInfo.HitTestRectPixelWidth = 12;

            _filterCategory = filterCategory;
        }

        public List<IFigure> Execute(Point mouseLocation)
        {
            List<IFigure> res = new List<IFigure>();
            CadControl cadCtrl = _design.Presentor.View as CadControl;
            if (cadCtrl == null) return res;
            if (cadCtrl.HitTester.CanHitTest == false) return res;

            // Only the screen point changes between calls, so the same hit settings are reused for
            // every test.
            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;

            List<IFigure> hitFigs = cadCtrl.HitTester.Hits(_hitInfo);
            // A figure is kept only when its Category equals the filter exactly.
            IEnumerable<IFigure> filteredFigs = hitFigs.Where(f => f.Category == _filterCategory);
            return new List<IFigure>(filteredFigs);
        }

        public List<IFigure> ExecuteNode(Point mouseLocation, double nodeScale = 10)
        {
            PointD logicPt = default(PointD);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, mouseLocation, ref logicPt);
            ILayer nodeLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Node);
            // This returns null rather than an empty list, so callers must check for null.
            if (nodeLayer == null) return null;

            List<IFigure> nodeFigs = nodeLayer.Figures.ToList();
            Dictionary<IFigure, IFigure> scaleTmpFigMapToOrigFig = new Dictionary<IFigure, IFigure>();

            foreach (IFigure nodeFig in nodeFigs)
            {
                // Scaling about the centre enlarges the pick target; for example, a radius of 0.5
                // with the default scale of 10 becomes 5.
                IFigure fig = nodeFig.ScaleAt(nodeScale, new PointD(nodeFig.FitBox.CenterX, nodeFig.FitBox.CenterY));
                fig.UniqueName = nodeFig.UniqueName;
                fig.Tag = nodeFig.Tag;
                fig.Category = nodeFig.Category;
                fig.SetBoundBoxes();

                scaleTmpFigMapToOrigFig.Add(fig, nodeFig);
            }
            foreach (KeyValuePair<IFigure, IFigure> kv in scaleTmpFigMapToOrigFig)
            {
                bool hit = GeometryUtil.Contains(kv.Key as ICircle, logicPt.X, logicPt.Y);
                // The first hit in enumeration order wins, and the scaled copy is returned rather
                // than the original.
                if (hit) return new List<IFigure>() { kv.Key };
            }
            return new List<IFigure>();
        }
    }
}
