/*
 * Finds the node figure under a point by enlarging each figure on the MfgLayerCategory.Node layer
 * about its fit-box center and returning the first enlarged figure whose circle contains the
 * point. The returned figure is the one ScaleAt produced, with the original's unique name, tag and
 * category assigned to it. The result is null when there is no node layer, the layer is empty or
 * nothing contains the point.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Collision
{
    public class MFGNodeCollisionChecker
    {
        protected ICircuitDesign _design = null;

        public MFGNodeCollisionChecker(ICircuitDesign design)
        {
            _design = design;
        }

        /// <summary>
        /// 점을 포함하는 노드 Figure을 검출한다
        /// 검출범위가 중복되면 레이어 순서상 앞선 것을 선택한다
        /// </summary>
        public IFigure Execute(PointD pt)
        {
            var scaledCircles = new List<IFigure>();    // 팽창된 원
            var names = new List<string>();
            var figSets = new Dictionary<string, List<IFigure>>();
            var nodesLay = AppHelper.GetLayer(_design, MfgLayerCategory.Node);
            var terminalsLay = AppHelper.GetLayer(_design, MfgLayerCategory.Terminal);
            var circles = new List<IFigure>();
            IFigure node = null;

            if (null != nodesLay)
                circles = nodesLay.Figures.ToList();

            // A missing node layer and an empty one both end here with null.
            if (0 == circles.Count) return null;


            foreach (var f in circles)
            {
                var circle = f;
                // The factor 8 widens the hit area, so a node circle of radius 1.5 centered at
                // (10, 10) accepts points up to 12 units from its center.
                var scaled = circle.ScaleAt(8, 
                    new PointD
                    (circle.FitBox.CenterX, circle.FitBox.CenterY));

                scaled.UniqueName = circle.UniqueName;
                scaled.Tag = circle.Tag;
                scaled.Category = circle.Category;
                scaled.SetBoundBoxes();
                scaledCircles.Add(scaled);
            }

            foreach (var sc in scaledCircles)
            {
                var center = sc;
                var isContainsBox = GeometryUtil.Contains(center as ICircle, pt.X, pt.Y);

                // The first hit in layer order wins, which keeps the summary's rule that
                // overlapping ranges pick the earlier entry.
                if (isContainsBox)
                {
                    node = center;
                    break;
                }
            }
            return node;
        }
    }
}
