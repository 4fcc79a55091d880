/*
 * Finds the first circle figure on the harness-node layer whose visible box contains a point, and
 * passes the point and that figure to the inherited SetProperties; the base class's Initialize
 * runs before every scan.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Report;
using DialogUI.Dialog.Warning;

namespace CircuitDesignPresentor.Collision
{
    public class NodeCollisionChecker : HarnessCollisionChecker
    {
        private double m_checkRadius;

        public NodeCollisionChecker(ICircuitDesign design, double checkRadius)
            : base(design)
        {
            m_checkRadius = checkRadius;
        }

        public override void Execute(List<PointD> checkLocations)
        {
            //丟棄此方法
        }

        public override void Execute(PointD checkLocation)
        {
            Initialize();

            var layerName = HarnessLayerType.HarnessNode.ToString();
            var layer = m_design.Presentor.FigureContainer.GetLayer(layerName);
            if (layer == null)
                return;

            // Non-circle figures are skipped, and the test uses the axis-aligned visible box, so a
            // point in a box corner outside the circle still counts as a hit.
            foreach (var f in layer.Figures)
            {
                var circle = f as ICircle;
                if (circle == null)
                    continue;

                //近似碰撞: 只碰撞 figure's VisibleBox inside.
                var x = checkLocation.X;
                var y = checkLocation.Y;
                var fL = f.VisibleBox.Left;
                var fR = f.VisibleBox.Right;
                var fT = f.VisibleBox.Top;
                var fB = f.VisibleBox.Bottom;
                if (GeometryUtil.IsPointInRectangle(x, y, fL, fR, fT, fB))
                {
                    SetProperties(checkLocation, f);
                    // Stopping here keeps the first hit in layer order; overlapping nodes later in
                    // the layer are not reported.
                    break;
                }
            }
        }
    }
}
