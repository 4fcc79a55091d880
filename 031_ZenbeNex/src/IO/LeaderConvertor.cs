/*
 * Turns a DXF leader into a compound figure. The CAD library draws the leader as wireframe
 * polylines, and each polyline is mapped to scaled points. One reusable model holds the leader
 * during the call. It is cleared first, so each conversion draws only its own entity. Polylines
 * after the first that have more than two points become fills in the entity's stroke color, and
 * the rest become plain polylines. Dispose releases the model, and Convert cannot be used after
 * that.
 */
namespace ZenbeNex.IO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using ZenbeNex.Kernel;
    using ZenbeNex.Util;
    using Lemonade.Mathmatics;
    using WW.Cad.Drawing;
    using WW.Cad.Model;
    using WW.Cad.Model.Entities;
    using WW.Math.Geometry;
    using Color = System.Drawing.Color;

    public class LeaderConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
    {
        /// <summary>
        /// Scratch model shared by every Convert call on this instance; its entity list is emptied
        /// and refilled with one leader each time.
        /// </summary>
        private DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2000);

        public LeaderConvertor(ICadPresentor cp)
            : base(cp)
        {

        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfLeader leader = entity as DxfLeader;
            Color color = this.GetStrokeColor(leader);

            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(leader);

            // The library is given black as its drawing color; fills below take the stroke color
            // read from the entity instead.
            List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(
                m_dxf, new GraphicsConfig(WW.Drawing.ArgbColor.FromRgb(0, 0, 0)));
            List<IFigure> figures = new List<IFigure>();

            var sx = iti.SX;
            var sy = iti.SY;

            for (int p = 0; p < polylines.Count; p++)
            {
                Polyline2D polyLine = polylines[p];
                int ptCount = polyLine.Count;
                // Index 0 is always an outline whatever its size; a later polyline with 3 or more
                // points becomes a fill, and one with 2 points stays a line.
                if (p > 0 && ptCount > 2)
                {
                    var pts = from pt in polyLine
                              select new PointD(pt.X * sx, pt.Y * sy);
                    IFigure fill = new FillPolylineFigure(pts.ToArray(), color);
                    figures.Add(fill);
                }
                else
                {
                    var pts = from pt in polyLine
                              select new PointD(pt.X * sx, pt.Y * sy);
                    IFigure pl = new PolylineFigure(pts.ToArray());
                    figures.Add(pl);
                }
            }

            return new CompoundFigure(figures);
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
}
