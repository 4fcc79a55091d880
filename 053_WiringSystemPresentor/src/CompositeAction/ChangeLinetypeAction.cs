/*
 * Replaces a segment figure with a new figure drawn in another line type, as an undoable
 * delete-then-create pair on the segment layer. ExecutionItems starts a new list on each read and
 * fills it through ChangeLinetype. A straight line segment becomes a SegmentFigure or
 * RichSegmentFigure; any other figure goes through its poly points to a PolylineFigure or
 * RichPolylineFigure. Only line types 1, 2 and 3 produce a figure; any other value, or a figure
 * with no poly points, leaves the list empty.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Model.Topology;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;
using WiringSystem.Model.PartAssignments;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using WiringSystem.Presentor.Helper;
using System.Collections;
// using Lemonade.CategoryHelper; (no file declares this namespace)
// using WiringSystem.Presentor.Element; (no file declares this namespace)
using WiringSystem.Model.Connectivity;


namespace WiringSystem.Presentor.CompositeAction
{
    public class ChangeLinetypeAction : CompositeAction
    {
        #region Variables

        private readonly IFigure m_segFigure;
        private readonly int m_lineType;
        /// <summary>
        /// Fraction of the sheet's grid step X used as the double-line spacing, e.g. grid step 10
        /// gives an offset of 1.2.
        /// </summary>
        private readonly double m_Offset;

        #endregion

        #region Constructor

        public ChangeLinetypeAction(IHarnessDesign design, IFigure segmentFigure, int linetype)
            : base(design)
        {
            m_design = design;
            m_segFigure = segmentFigure;
            m_lineType = linetype;
            m_Offset = 0.12;

        }
        #endregion

        #region Methods

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> exeActions = new List<GuiLabs.Undo.AbstractAction>();
                ChangeLinetype(exeActions);
                return exeActions;
            }
        }

        private void ChangeLinetype(List<GuiLabs.Undo.AbstractAction> exeActions)
        {
            var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            var selectionService = m_design.Presentor.SelectionService;
            var newSegF = GetSegmentByLineType(m_segFigure, m_lineType);
            // With no replacement the list stays empty and the original figure is left as it is.
            if (newSegF == null)
                return;
            // The replacement takes over the old figure's unique name, stroke style and category
            // before either action is queued.
            newSegF.UniqueName = m_segFigure.UniqueName;
            newSegF.SetStrokeStyle(m_segFigure);
            newSegF.Category = m_segFigure.Category;

            // The delete is queued before the create, so the old figure leaves the layer before
            // the replacement, which has the same unique name, is added.
            var deleteAction = new DeleteFigureOnLayerAction(m_segFigure, layer, selectionService);
            exeActions.Add(deleteAction);

            var createAction = new CreateFigureOnLayerAction(newSegF, layer, selectionService);
            exeActions.Add(createAction);
        }
        /// <summary>
        /// Get specifical type segement by Linetype
        /// </summary>
        private IFigure GetSegmentByLineType(IFigure f, int lineType)
        {
            //Segment
            ILineSegment ls = f as ILineSegment;
            // Anything that is not a line segment is handled as a poly point figure; a null result
            // from GetPolyPoint returns null further on.
            if (ls == null)
            {
                //polypoint
                IPolyPoint pp = AppHelper.GetPolyPoint(f);
                return GetMultiSegmentsByLineType(pp, lineType);
            }

            double offset = m_design.SheetInformation.GridStepX * m_Offset;
            PointD p1 = new PointD(ls.X1, ls.Y1);
            PointD p2 = new PointD(ls.X2, ls.Y2);
            // Type 1 is a plain segment; type 2 is a double line with ShowBaseLine set to false;
            // type 3 is the same double line with ShowBaseLine left at its default.
            switch (lineType)
            {
                case 1: return new SegmentFigure(p1, p2);
                case 2:
                    var offset1 = RichSegmentFigure.GetOffsets(RichSegmentType.Double, offset);
                    return new RichSegmentFigure(p1, p2, offset1, true, true, true) { ShowBaseLine = false };
                case 3:
                    var offset2 = RichSegmentFigure.GetOffsets(RichSegmentType.Double, offset);
                    return new RichSegmentFigure(p1, p2, offset2, true, true, true);
            }
            return null;
        }

        private IFigure GetMultiSegmentsByLineType(IPolyPoint pp, int lineType)
        {
            if (pp == null)
                return null;
            double offset = m_design.SheetInformation.GridStepX * m_Offset;
            var pList = ZenbeNex.Util.GeometryUtil.CopyPoints(pp);
            // For polylines, types 2 and 3 differ only in the last constructor argument, false for
            // type 2 and true for type 3.
            switch (lineType)
            {
                case 1:
                    return new PolylineFigure(pList);
                case 2:
                    var offset1 = RichPolylineFigure.GetOffsets(RichSegmentType.Double, offset);
                    return new RichPolylineFigure(pList, false, offset1, true, true, false);
                case 3:
                    var offset2 = RichPolylineFigure.GetOffsets(RichSegmentType.Double, offset);
                    return new RichPolylineFigure(pList, false, offset2, true, true, true);
            }
            return null;

        }
        #endregion
    }
}
