/*
 * Converts a WW.Cad DxfEllipse into a PolylineFigure. It places the ellipse alone in a private
 * scratch DxfModel and lets the base class's GetExplodePolygon approximate it with points, given
 * the insert transform.
 */
using System.Collections.Generic;
using Lemonade.Mathmatics;
using WW.Cad.Model.Entities;
using WW.Cad.Model;
// using ZenbeNex.Control; (no file declares this namespace)


namespace ZenbeNex.IO  
{  
    public class EllipseConvertor : EntityConvertor, ICadEntityConvertor, System.IDisposable  
    {
        /// <summary>
        /// The scratch model is reused and cleared on each call, so it holds one entity at a time.
        /// After Dispose sets it to null, Convert can no longer be used.
        /// </summary>
        DxfModel m_dxf = new DxfModel(DxfVersion.AutoCad2007);
        public EllipseConvertor(ICadPresentor cp)
            : base(cp)
        {
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var ellipseEntity = entity as DxfEllipse;
            m_dxf.Entities.Clear();
            m_dxf.Entities.Add(ellipseEntity);
            PointD[] explodePoints = GetExplodePolygon(m_dxf, iti); 

            return new PolylineFigure(explodePoints);
        }

        public void Dispose()
        {
            m_dxf.Dispose();
            m_dxf = null;
        }
    }
} 
