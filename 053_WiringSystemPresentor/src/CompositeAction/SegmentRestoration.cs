/*
 * Redraws an existing segment figure in a chosen line type by returning a delete-then-create
 * action pair on the segment layer. The new figure takes the old one's unique name, stroke style
 * and category, so it stands in its place. A straight ILineSegment becomes a SegmentFigure or
 * RichSegmentFigure, and any other figure is rebuilt from its poly points as a PolylineFigure or
 * RichPolylineFigure. Type 1 is plain, while types 2 and 3 are rich figures whose offsets scale
 * with the sheet's horizontal grid step. A null figure, unknown type or missing poly points yields
 * an empty list.
 */
using System.Collections.Generic;
using WiringSystem.Presentor.Helper;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.Contract; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using GuiLabs.Undo;
using System.Diagnostics;

namespace WiringSystem.Presentor.CompositeAction
{
    public class SegmentRestoration : CompositeAction
    {
        private readonly IFigure orgFigure;
        private readonly int m_lineType;
        private readonly double m_Offset;

        public SegmentRestoration(IHarnessDesign design, IFigure lineFigure, int linetype)
            : base(design)
        {
            orgFigure = lineFigure;
            m_lineType = linetype;
            // Fraction of GridStepX used as the rich offset; with GridStepX 10, offsetAmount is 10
            // * 0.12 = 1.2.
            m_Offset = 0.12;
        }
        #region IHarnessAction 成员

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                if( orgFigure == null ) return actions;
                ILayer layer = AppHelper.GetLayer( m_design, HarnessLayerType.Segment );
                ISelectionService selectService = m_design.Presentor.SelectionService;

                IFigure newFigure = GetSegmentByLineType( orgFigure, m_lineType );
                // An empty list means the original figure is left untouched.
                if( newFigure == null ) return actions;
                newFigure.UniqueName = orgFigure.UniqueName;
                newFigure.SetStrokeStyle( orgFigure );
                newFigure.Category = orgFigure.Category;
                // The delete comes first and the create second, so after both run a single figure
                // with the original UniqueName remains on the layer.
                DeleteFigureOnLayerAction deleteAction = new DeleteFigureOnLayerAction( orgFigure, layer, selectService );
                actions.Add( deleteAction );
                CreateFigureOnLayerAction createAction = new CreateFigureOnLayerAction( newFigure, layer, selectService );
                actions.Add( createAction );
                return actions;

            }
        }
        private IFigure GetSegmentByLineType( IFigure lineFigure, int lineType )
        {
            ILineSegment segment = lineFigure as ILineSegment;
            if( segment == null )
            {
                // Non-line figures fall back to their poly points; a null result is caught in
                // GetMultiSegmentsByLineType.
                IPolyPoint poly = AppHelper.GetPolyPoint( lineFigure );
                return GetMultiSegmentsByLineType( poly, lineType );
            }
            double offsetAmount = m_design.SheetInformation.GridStepX * m_Offset;
            PointD p1 = new PointD( segment.X1, segment.Y1 );
            PointD p2 = new PointD( segment.X2, segment.Y2 );
            switch( lineType )
            {
                case 1:
                    return new SegmentFigure( p1, p2 );
                case 2:
                    List<double> offsetValues = RichSegmentFigure.GetOffsets( RichSegmentType.TypeA, offsetAmount);
                    RichSegmentFigure richLine = new RichSegmentFigure( p1, p2, offsetValues, true, true, true );
                    // Types 2 and 3 use the same offsets and arguments; only type 2 hides the base
                    // line.
                    richLine.ShowBaseLine = false;
                    return richLine;
                case 3:
                    List<double> offsetValues2 = RichSegmentFigure.GetOffsets( RichSegmentType.TypeA, offsetAmount );
                    return new RichSegmentFigure( p1, p2, offsetValues2, true, true, true );
            }
            // The logged value is the field, which equals lineType here because the getter passes
            // m_lineType.
            Debug.WriteLine( "Not support line type : " + m_lineType );
            return null;
        }
        private IFigure GetMultiSegmentsByLineType( IPolyPoint pp, int lineType )
        {
            if( pp == null )
                return null;
            double offsetAmount = m_design.SheetInformation.GridStepX * m_Offset;
            // The polyline path reads geometry from the figure's poly points rather than
            // X1/Y1/X2/Y2.
            PointD[] poly = GeometryUtil.CopyPoints( pp );
            switch( lineType )
            {
                case 1:
                    return new PolylineFigure( poly );
                case 2:
                    List<double> offsetValues = RichPolylineFigure.GetOffsets( RichSegmentType.TypeA, offsetAmount );
                    // Types 2 and 3 differ only in the last constructor flag, false here and true
                    // below.
                    return new RichPolylineFigure( poly, false, offsetValues, true, true, false );
                case 3:
                    List<double> offsetValues2 = RichPolylineFigure.GetOffsets( RichSegmentType.TypeA, offsetAmount );
                    return new RichPolylineFigure( poly, false, offsetValues2, true, true, true );
            }
            Debug.WriteLine( "Not support line type : " + m_lineType );
            return null;
        }
        #endregion
    }
}
