/*
 * Finds the first node circle whose center lies within a fixed radius of a point. Execute scans
 * the design's Node layer, while Execute2 scans a list the caller supplies. Both reset the result
 * first, skip figures that are not ICircle and stop at the first hit, so figure order decides
 * which node wins.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using System.Collections.Generic;
using WiringSystem.Presentor.Helper;
using Mathmatics = Lemonade.Mathmatics;
namespace WiringSystem.Presentor.Collision
{
	public class NodeCollisionChecker : HarnessCollisionChecker
	{
		/// <summary>
		/// Hit radius measured around each circle's center; the circle's own radius is not used.
		/// </summary>
		private double m_checkRadius;

		public NodeCollisionChecker(IHarnessDesign design, double checkRadius)
			: base(design)
		{
			m_checkRadius = checkRadius;
		}

		public override void Execute(Mathmatics.PointD checkLocation)
		{
            Initialize();
            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
           
            // With no Node layer, Success stays false because Initialize already ran.
            if (layer == null)
				return;

			foreach (IFigure figure in layer.Figures)
			{
				var circle = figure as ICircle;
				if (circle == null)
					continue;
				var distanceX = checkLocation.X;
				var distanceY = checkLocation.Y;
				var centerX = circle.CenterX;
				var centerY = circle.CenterY;
				var Radius = m_checkRadius;

				// For example, with m_checkRadius 5, a point 3 units from a center hits and a
				// point 6 units away does not.
				if (GeometryUtil.IsPointInCircle(distanceX, distanceY, centerX, centerY, Radius))
				{
					SetProperties(checkLocation, figure);
					break;
				}
			}
		}
        public override void Execute2(Mathmatics.PointD checkLocation, List<IFigure> NodeFigureList)
        {
            Initialize();
            foreach (IFigure figure in NodeFigureList)
            {
                var circle = figure as ICircle;
                if (circle == null)
                    continue;
                var distanceX = checkLocation.X;
                var distanceY = checkLocation.Y;
                var centerX = circle.CenterX;
                var centerY = circle.CenterY;
                var Radius = m_checkRadius;

                if (GeometryUtil.IsPointInCircle(distanceX, distanceY, centerX, centerY, Radius))
                {
                    SetProperties(checkLocation, figure);
                    break;
                }
            }
        }
       
	}
}
