using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Collision
{
    /// <summary>
    /// CadView의 FindFigure 함수를 확장하여 구현했다.
    /// 특정 한 좌표값을 체크되므로 단일 좌표값만 체크 가능하다.
    /// 또한, Scale 변화로 인한 체크 영역이 변하지 않고 고정된 값으로 설정된다.
    /// </summary>
    public class NodeCollisionChecker : HarnessCollisionChecker
    {
        /// <summary>
        /// A fixed radius given in the constructor; the hit test below uses each node's VisibleBox
        /// instead.
        /// </summary>
        private double m_checkRadius;

        public NodeCollisionChecker(ICircuitDesign design, double checkRadius) : base(design)
        {
            m_checkRadius = checkRadius;
        }

        public override void Execute(List<PointD> checkLocations)
        {
            // A list of points is not handled; only the single-point overload does any work.
            ;
        }

        public override void Execute(PointD checkLocation)
        {
            // 초기화
            Initialize();

            // 노드 레이어가 있는지 확인
            string layerName = HarnessLayerType.Node.ToString();
            ILayer nodeLayer = m_design.Presentor.FigureContainer.GetLayer(layerName);
            if (nodeLayer == null)
                return;

            // 놓은 위치가 노드(Figure)를 포함하는지 확인
            foreach (IFigure fig in nodeLayer.Figures)
            {
                ICircle node = fig as ICircle;
                // Only circle figures on the node layer count as nodes.
                if (node == null)
                    continue;

                double x = checkLocation.X;
                double y = checkLocation.Y;

                double left = fig.VisibleBox.Left;
                double right = fig.VisibleBox.Right;

                double top = fig.VisibleBox.Top;
                double bottom = fig.VisibleBox.Bottom;


                // The test uses the node's visible bounding rectangle, so points just outside the
                // circle but inside its box's corners still hit.
                if (GeometryUtil.IsPointInRectangle(x, y, left, right, top, bottom))
                {
                    // Stops at the first matching node in layer order, so overlapping nodes
                    // resolve to the earliest one.
                    SetProperties(checkLocation, fig);
                    break;
                }
            }


        }
    }
}
