/*
 * Builds a mosaic hatch for a circle: a grid of horizontal and vertical segments clipped to the
 * circle. The constructor stores the circle and sets m_polyBoundary to the circle's bounding box
 * scaled by GeomDefine.BoundBoxScale. Figures creates a fresh list and fills it through
 * AddSlashElements, which sweeps lines across that box and keeps each chord the circle cuts from
 * them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenbeNex.Kernel
{
    // using Geometry; (no file declares this namespace)
    using Lemonade.Mathmatics;
    using Util;

    public class CircleMosaicHatch : BaseSlashHatch,IHatchInstance
    {
        readonly ICircle m_circle = null;

        /// <summary>
        /// The base gets a single origin point; the hatch region is the circle's box set below.
        /// </summary>
        public CircleMosaicHatch( Vector2D slope, ICircle circle ) : base( slope, new PointD[] { new PointD( 0, 0 ) } )
        {
            m_circle = circle;

            m_polyBoundary = new Rectangle2D( GeometryUtil.GetFitBoundBox( circle.CenterX - circle.Radius, circle.CenterY - circle.Radius, circle.CenterX + circle.Radius, circle.CenterY + circle.Radius ) );
            m_polyBoundary.Scale( GeomDefine.BoundBoxScale );
        }

        #region properties
        public List<IFigure> Figures
        {
            get
            {
                List<IFigure> result = new List<IFigure>();

                if( m_circle == null )
                    return result;

                AddSlashElements( result );

                return result;
            }
        }
        #endregion

        #region method
        protected override void AddSlashElements( IList<IFigure> figures )
        {
            // The row loop runs from Bottom up to Top and adds nothing unless Bottom is less than
            // Top.
            PointD leftTop = new PointD( m_polyBoundary.Left, m_polyBoundary.Bottom );
            PointD rightBottom = new PointD( m_polyBoundary.Right, m_polyBoundary.Top );
            PointD p1 = new PointD( 0, 0 ), p2 = new PointD( 0, 0 );

            // Rows are spaced by m_slope.Y; for a box from y = -2 to 2 with a step of 1 the rows
            // sit at -2, -1, 0 and 1, since the top edge is excluded.
            for( double y = leftTop.Y; y < rightBottom.Y; y += m_slope.Y )
            {
                // p1 and p2 are reused for each line, and a segment is added only when both come
                // back marked as existing.
                IntersectionAlgorithm.SegmentCircle( leftTop.X, y, rightBottom.X, y, m_circle.CenterX, m_circle.CenterY, m_circle.Radius, ref p1, ref p2 );
                if( p1.IsExist && p2.IsExist )
                {
                    BaseFigure fig = new SegmentFigure( p1, p2 );
                    figures.Add( fig );
                }
            }

            // Columns are spaced by m_slope.X, from Left up to but not including Right.
            for( double x = leftTop.X; x < rightBottom.X; x += m_slope.X )
            {
                IntersectionAlgorithm.SegmentCircle( x, leftTop.Y, x, rightBottom.Y, m_circle.CenterX, m_circle.CenterY, m_circle.Radius, ref p1, ref p2 );
                if( p1.IsExist && p2.IsExist )
                {
                    BaseFigure fig = new SegmentFigure( p1, p2 );
                    figures.Add( fig );
                }
            }
        }
        #endregion
    }
}
