/*
 * Converts a multiline to figures along one of two paths, chosen by the style name. A style named
 * "ONE_LINE" is drawn directly from its segment positions scaled by SX and SY, as one segment for
 * two positions or a polyline otherwise. Any other style is put in a fresh model and passed with
 * the scale factors to the base class's GetExplodeSegments.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using WW.Cad.Drawing;
    using WW.Cad.Model;
    using WW.Cad.Model.Entities;
    using WW.Cad.Model.Tables;
    using WW.Math.Geometry;

    public class MultiLineConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
    {
        private DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2000);

        public MultiLineConvertor(ICadPresentor cp)
            : base(cp)
        {

        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfMLine mLine = entity as DxfMLine;
            double sx = iti.SX;
            double sy = iti.SY;

            // The style name must match exactly, including case; any other name takes the explode
            // path.
            if (mLine.Style.Name.Equals("ONE_LINE"))
            {
                int ptCount = mLine.Segments.Count;
                // Exactly two positions give a single segment; zero, one or three or more
                // positions all take the polyline path with that many points.
                if (ptCount == 2)
                {
                    var pt1 = mLine.Segments[0].Position;
                    var pt2 = mLine.Segments[1].Position;
                    return new SegmentFigure(pt1.X * sx, pt1.Y * sy, pt2.X * sx, pt2.Y * sy);
                }
                else
                {
                    List<PointD> pts = new List<PointD>();
                    for (int p = 0; p < ptCount; p++)
                    {
                        pts.Add(new PointD(mLine.Segments[p].Position.X * sx, mLine.Segments[p].Position.Y * sy));
                    }
                    return new PolylineFigure(pts.ToArray());
                }
            }
            else
            {
                // A new model is built for each such call and receives this one multiline.
                DxfModel multiLineTestDxf = new DxfModel(DxfVersion.AutoCad2000);
                multiLineTestDxf.Entities.Add(mLine);

                return this.GetExplodeSegments(multiLineTestDxf, mLine, sx, sy);
            }
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
}
