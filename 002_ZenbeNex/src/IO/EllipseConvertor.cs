/*
 * Converts a DXF ellipse into a polyline figure. The ellipse is placed alone in a private DXF
 * model, that model is exploded into wireframe polylines, and their vertices are scaled by the
 * insert's factors. The model is reused across calls, and Dispose releases it and clears the
 * field.
 */
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using WW.Cad.Base;
using WW.Cad.Drawing;
using WW.Cad.Drawing.GDI;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Math;
using WW.Math.Geometry;
using WW.Text;
using WW.Drawing;

namespace ZenbeNex.IO
{
    public class EllipseConvertor : EntityConvertor,ICadEntityConvertor, IDisposable
    {
        private DxfModel m_dxf = new DxfModel(DxfVersion.Dxf14);

        public EllipseConvertor(ICadPresentor cp) : base(cp)
        {
        }

        public IFigure Convert(WW.Cad.Model.Entities.DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfEllipse ellipse = entity as DxfEllipse;

            // Clearing the model first means only this ellipse is exploded, not entities left from
            // an earlier call.
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(ellipse);

            PointD[] pnts = GetExplodePolygon(m_dxf, iti);

            PolylineFigure fig = new PolylineFigure(pnts);

            return fig;
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
}
