/*
 * Converts a WW.Cad DxfCircle into a CircleFigure. The center is scaled per axis by the insert
 * transform, the radius by the X scale only, and the stroke color comes from the base converter.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using WW.Cad.Model.Entities;
// using ZenbeNex.Control; (no file declares this namespace)


namespace ZenbeNex.IO
{
    public class CircleConvertor : EntityConvertor, ICadEntityConvertor
    {
        public CircleConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // The entity must be a DxfCircle; otherwise circle is null and the next property read
            // throws.
            var circle = entity as DxfCircle;
            double sx = iti.SX;
            double sy = iti.SY;
            double x = circle.Center.X;
            double y = circle.Center.Y;
            double radius = circle.Radius;
            // The scale is made positive so a mirrored insert still gives a positive radius: SX =
            // -2 with radius 5 gives 10.
            double scale = iti.SX;
            if (scale < 0)
                scale = System.Math.Abs(scale);
            var circleF = new CircleFigure(x * sx, y * sy, radius * scale);
            circleF.StrokeColor = this.GetStrokeColor(circle);
            return circleF;
        }
    }
}
