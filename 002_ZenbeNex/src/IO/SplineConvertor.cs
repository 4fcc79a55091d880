/*
 * Converts a CAD spline entity into a BezierSplineFigure. It uses the fit points when there are
 * any and the control points otherwise. X is scaled by the insert's SX and Y by SY, with no offset
 * added; Z is dropped. The entity must be a DxfSpline, since the cast result is used unchecked.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using WW.Math;
// using Lemonade.Extension; (no file declares this namespace)
using System.Linq;
using Mathmatics = Lemonade.Mathmatics;

namespace ZenbeNex.IO
{
    /// <summary>
    /// Represents a bezier spline converter.
    /// </summary>
    public class SplineConvertor : ICadEntityConvertor
    {
        /// <summary>
        /// Converts.
        /// </summary>
        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfSpline spline = entity as DxfSpline;
            if (spline.FitPoints.Count == 0)
                return new BezierSplineFigure(spline.ControlPoints.Select(cp => new Mathmatics.PointD(cp.X * iti.SX, cp.Y * iti.SY)).ToArray());
            else
                return new BezierSplineFigure(spline.FitPoints.Select(fp => new Mathmatics.PointD(fp.X * iti.SX, fp.Y * iti.SY)).ToArray());
        }
    }
}
