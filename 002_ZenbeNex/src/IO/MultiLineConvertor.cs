/*
 * Converts a DXF multiline into a figure. Multilines in the ONE_LINE style become a single segment
 * or a polyline through their vertex positions, scaled by the insert scale; any other style is
 * placed alone in a new model and exploded into segments.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
// using Lemonade.Geometry; (no file declares this namespace)
// using ZenbeNex.Mathmatics; (no file declares this namespace)
using WW.Cad.Model;
using Lemonade.Mathmatics;

namespace ZenbeNex.IO
{
    public class MultiLineConvertor : EntityConvertor, ICadEntityConvertor
        , IDisposable
    {
        DxfModel m_dxf = new DxfModel(WW.Cad.Model.DxfVersion.AutoCAD2000);

        public MultiLineConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var mline = entity as DxfMLine;
            double scaleX = iti.SX;
            double scaleY = iti.SY;
            if (mline.Style.Name.Equals("ONE_LINE"))
            {
                // Exactly two vertices give one segment, so (1, 2) and (3, 4) at scale 2 become
                // (2, 4) to (6, 8); any other count, including 0 or 1, builds a polyline.
                int count = mline.Segments.Count;
                if (count == 2)
                {
                    var p1 = mline.Segments[0].Position;
                    var p2 = mline.Segments[1].Position;
                    return new SegmentFigure(p1.X * scaleX, p1.Y * scaleY, p2.X * scaleX, p2.Y * scaleY);
                }
                else
                {
                    // These polyline points are scaled by the insert scale, like the two-vertex segment.
                    List<PointD> lpd = new List<PointD>();
                    for (var i = 0; i < count; i++)
                    {
                        lpd.Add(new PointD(mline.Segments[i].Position.X * scaleX, mline.Segments[i].Position.Y * scaleY));
                    }
                    return new PolylineFigure(lpd.ToArray());
                }
            }
            else
            {
                DxfModel newModel = new DxfModel(DxfVersion.AutoCAD2000);
                // The explode helper receives the multiline inside its own model together with the
                // same scales.
                newModel.Entities.Add(mline);
                return GetExplodeSegments(newModel, mline, scaleX, scaleY);
            }
        }
        public void Dispose()
        {
            // Releases the model held by this convertor and clears the reference.
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
}
