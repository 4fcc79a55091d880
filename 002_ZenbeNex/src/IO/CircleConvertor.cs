/*
 * Turns a WW.Cad circle entity into a CircleFigure. The centre is scaled by the insert's X and Y
 * factors, the radius by the absolute X factor, and the stroke colour comes from the entity.
 */
using System.Collections.Generic;
using WW.Cad.Model.Entities;

namespace ZenbeNex.IO
{
    public class CircleConvertor : EntityConvertor, ICadEntityConvertor
    {
        public CircleConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

        #region ICadEntityConvertor Members

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var circle = entity as DxfCircle;
            var sx = iti.SX;
            var sy = iti.SY;

            var cx = circle.Center.X;
            var cy = circle.Center.Y;
            var radius = circle.Radius;

            // The radius follows SX only, so a non-uniform insert still gives a round figure: SX =
            // -2, SY = 3 and radius 5 give radius 10.
            var sr = iti.SX;

			if (sr < 0) sr = System.Math.Abs(sr);

            return new CircleFigure(cx * sx, cy * sy, radius * sr) { StrokeColor = GetStrokeColor(circle) };
        }

        #endregion ICadEntityConvertor Members
    }
}
