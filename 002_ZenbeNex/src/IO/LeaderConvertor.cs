/*
 * Converts a DXF leader into a CompoundFigure. The leader is placed alone in a reused DxfModel and
 * turned into 2D polylines by PolygonWireframeGraphicsFactory, and every vertex is scaled by the
 * insert's X and Y scale. Convert must not be called after Dispose, which disposes the model and
 * clears the field.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Drawing;

using WW.Cad.Drawing;
using WW.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Math.Geometry;

using Lemonade.Mathmatics;

namespace ZenbeNex.IO
{
	public class LeaderConvertor : EntityConvertor, ICadEntityConvertor, IDisposable
	{
		private DxfModel m_dxf = new DxfModel(DxfVersion.Dxf14);
		
		public LeaderConvertor(ICadPresentor cp ) : base(cp)
		{
		}

		public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
		{
			DxfLeader leader = entity as DxfLeader;

		    Color strokeColor = GetStrokeColor(leader);

            m_dxf.Entities.Clear();
			m_dxf.Entities.Add(leader);
            List<Polyline2D> polylines = PolygonWireframeGraphicsFactory.ConvertModelToPolylines(m_dxf, new WW.Cad.Drawing.GraphicsConfig(WW.Drawing.ArgbColor.FromRgb(0, 0, 0)));

			List<IFigure> figures = new List<IFigure>();
		    double sx = iti.SX;
		    double sy = iti.SY;
		    for (int i = 0; i < polylines.Count; i++)
			{
				Polyline2D line = polylines[i];
				int numVertex = ((List<WW.Math.Point2D>)(line)).Count;

				// The first polyline, and any polyline with two or fewer vertices, becomes a plain
				// polyline. Later polylines with more vertices become filled polylines in the
				// stroke colour, so polylines of 5, 3 and 2 vertices give plain, filled, plain.
				if (i > 0 && numVertex>2)
				{
					PointD[] ptList = line.Select(p => new PointD(p.X * sx,  p.Y * sy) ).ToArray();
					FillPolylineFigure fline = new FillPolylineFigure(ptList, strokeColor);
					figures.Add(fline);
				}
				else
				{
					PointD[] ptList = line.Select(p => new PointD(p.X * sx, p.Y * sy)).ToArray();
					PolylineFigure pline = new PolylineFigure(ptList);
					figures.Add(pline);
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
