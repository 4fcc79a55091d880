/*
 * Wire-drawing tool that, on each mouse move, tries an automatic routed path first and falls back
 * to the plain polyline when routing fails, then updates the cursor state and dynamic view.
 */
using CircuitDesignPresentor.Helper.MFG.Arrage;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex.View;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.CreationTool
{
    public class WireDrawTool2 : WireDrawTool
    {
        public WireRouting WireRouting { get; set; }
        public WireDrawTool2(ICircuitDesign design) : base(design) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            #region 폴리라인그리기
            List<PointD> pathPoints = new List<PointD>();

            // A false result from auto routing means no routed path, so the straight polyline
            // build runs instead.
            if (!MakeAutoRoutePolyLineByMoving(e.Location, pathPoints))
                MakePolyLineByMoving(e.Location);

            // Both the raw and the snapped cursor positions are kept after the path is built.
            _moveLocation = e.Location;
            _movePoint = GetSnapPoint(e.Location);
            _design.Presentor.View.UpdateDynamicView();
            #endregion
        }
        /// <summary>
        /// Only forwards to the base routine and returns its result unchanged.
        /// </summary>
        protected bool MakeAutoRoutePolyLineByMoving(Point p, List<PointD> pathPoints)
        {
            var result = base.MakeAutoRoutePolyLineByMoving(p, pathPoints);

            return result;
        }
    }
}
