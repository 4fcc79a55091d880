/*
 * Two creators draw a seal as a pair of lines offset to either side of a path.
 * SegmentSealSymbolCreator handles one line segment, and MultiSegmentSealSymbolCreator handles
 * each consecutive pair of points in a polypoint. The offset is five times the design's node
 * radius from AppHelper, so seal width follows node size. Both return a compound figure without a
 * pivot. Their PivotBoundaries and CreationInfo members throw NotSupportedException, so code that
 * reads those members through ISymbolCreator cannot use these creators.
 */
using System;
using System.Collections.Generic;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Symbol
{
    public class MultiSegmentSealSymbolCreator : ISymbolCreator
    {
        IHarnessDesign m_design;
        IPolyPoint m_pp;

        public MultiSegmentSealSymbolCreator(IHarnessDesign design, IPolyPoint pp)
        {
            m_design = design;
            m_pp = pp;
        }

        #region ISymbolCreator 멤버

        public IFigure Create()
        {
            // For example, a node radius of 2 gives an offset of 10 on each side of every line.
            double sealLength = AppHelper.GetNodeRadius(m_design) * 5;

            int npoints = m_pp.NumOfPoints;
            // n points give n - 1 lines. With fewer than two points the loop does not run, and an
            // empty compound figure is returned.
            int nlines = npoints - 1;

            List<IFigure> figures = new List<IFigure>();

            for (int i = 0; i < nlines; i++)
            {
                PointD p1 = m_pp.GetPointAt(i);
                PointD p2 = m_pp.GetPointAt(i + 1);

                LineSegment line = new LineSegment(p1, p2);

                // Each segment is offset on its own, so at a bend the offset lines of neighbouring
                // segments are neither joined nor trimmed to meet.
                ILineSegment up = GeometryUtil.GetOffsetLineSegmentOnUpper(line, sealLength);
                ILineSegment down = GeometryUtil.GetOffsetLineSegmentOnLower(line, sealLength);

                SegmentFigure sfUp = new SegmentFigure(up);
                SegmentFigure sfDown = new SegmentFigure(down);

                // Figures are added upper first, then lower, so the list holds two figures per
                // segment in path order.
                figures.Add(sfUp);
                figures.Add(sfDown);
            }

            return new CompoundFigure(figures);
        }

        public IList<IRectangle2D> PivotBoundaries
        {
            get 
            {
                throw new NotSupportedException();
            }
        }

        public SymbolCreationInfo CreationInfo
        {
            get 
            {
                throw new NotSupportedException();
            }
            set 
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }

    public class SegmentSealSymbolCreator : ISymbolCreator
    {
        IHarnessDesign m_design;
        ILineSegment m_segment;

        public SegmentSealSymbolCreator(IHarnessDesign design, ILineSegment segment)
        {
            m_design = design;
            m_segment = segment;
        }

        #region ISymbolCreator 멤버

        public IFigure Create()
        {
            // Same offset rule as the multi-segment creator, applied to a single segment.
            double sealLength = AppHelper.GetNodeRadius(m_design) * 5;

            ILineSegment up = GeometryUtil.GetOffsetLineSegmentOnUpper(m_segment, sealLength);
            ILineSegment down = GeometryUtil.GetOffsetLineSegmentOnLower(m_segment, sealLength);

            SegmentFigure sfUp = new SegmentFigure(up);
            SegmentFigure sfDown = new SegmentFigure(down);

            List<IFigure> figures = new List<IFigure>(); figures.Add(sfUp); figures.Add(sfDown);

            return new CompoundFigure(figures);
        }

        public IList<IRectangle2D> PivotBoundaries
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public SymbolCreationInfo CreationInfo
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }

   
}
