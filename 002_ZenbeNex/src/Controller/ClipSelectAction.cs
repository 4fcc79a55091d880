/*
 * Handles the end of a rubber-band selection. When clip selection is allowed, it may first clear
 * the current selection, then adds every hit-testable visible figure whose fit box lies wholly
 * inside the clip rectangle. In intersect mode it passes that result on to intersection selection.
 * A child of a parent figure is replaced by its top-most parent, and each parent is taken once.
 * After the clip tool's own mouse-up, the selection is compared with the one from before: a change
 * restyles and fully renders, otherwise only the dynamic view is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class ClipSelectAction : IMouseAction
    {
        #region - Constructor -
        public ClipSelectAction(IView view, ISelectionService svc, IClipRectDraw clipDraw)
        {
            m_view = view;
            m_cad = view as CadControl;
            m_svc = svc;
            m_clipDrawTool = clipDraw;
        }
        #endregion
        #region - Process -
        public void Do(MouseEventArgs e)
        {
            // The flag is read once, so the refresh at the end follows the same decision as the
            // selection step.
            bool canSelect = m_svc.CanClipSelect;
            int previousSelectionFigureNumber = m_svc.SelectionFigures.Count;
            // The ids are copied before anything changes, for the comparison after the clip.
            var previousSelectionFigureIds = new List<string>(m_svc.SelectionFigures.Keys);
            if (canSelect)
            {
                m_svc.InitCollisionFigure();
                // Move mode starts free and becomes grid step once any added figure has a
                // non-negative category.
                m_svc.FigureMoveOffset.MoveMode = MoveMode.Free;
                // Without Ctrl or Shift the clip replaces the selection; table controllers drop
                // their selected cells before the selection is cleared.
                if (!KeyHelper.IsControlKeyDown() && !KeyHelper.IsShiftKeyDown())
                {
                    foreach (IFigureController svc in m_svc.FigureControllers.Values)
                    {
                        var tableCtrl = svc as TableFigureController;
                        tableCtrl?.InitSelectedCell();
                    }

                    m_svc.ClearAllSelections();
                }

                if (m_clipDrawTool.IntersectAndContainsSelect)
                {
                    // The gathered figures and the same-category settings are handed to
                    // intersection selection.
                    var resultPair = AddClipContainsFigure(true);
                    var intersectionSelection = new IntersectSelection(m_view, m_svc, m_clipDrawTool,
                        resultPair.FirstItem, resultPair.SecondItem.FirstItem, resultPair.SecondItem.SecondItem);
                    intersectionSelection.Select();
                }
                else
                {
                    AddClipContainsFigure(false);
                }
            }

            // The clip tool's mouse-up runs whether or not selecting was allowed.
            m_clipDrawTool.OnMouseUp(e);
            int currentSelectionFigureNumber = m_svc.SelectionFigures.Count;
            // The count and the members are compared, so a selection that changes members but
            // keeps its size is also restyled and fully rendered.
            bool same = previousSelectionFigureNumber == currentSelectionFigureNumber
                && previousSelectionFigureIds.TrueForAll(m_svc.SelectionFigures.ContainsKey);
            if (!same)
            {
                foreach (IFigure figure in m_svc.SelectionFigures.Values)
                {
                    m_svc.SetSelectionDashStyle(figure);
                }

                m_view.RenderAll(true);
            }
            else
            {
                if (canSelect) m_view.UpdateDynamicView();
            }
        }

        Pair<Dictionary<string, IFigure>, Pair<bool, int>> AddClipContainsFigure(bool intersectionClip)
        {
            IRectangle2D clipRange = m_clipDrawTool.ClipRectangle;
            int visibleLayerCount = m_view.NumberOfVisibleLayerCount;
            var selFigures = new Dictionary<string, IFigure>();

            bool sameFigureFilter = false;
            int currentSelFigureType = 0;
            // Holding Shift with exactly one controlled figure restricts additions to figures of
            // that figure's category.
            if (KeyHelper.IsShiftKeyDown() && m_svc.FigureControllers.Count == 1)
            {
                sameFigureFilter = true;
                currentSelFigureType = new List<IFigureController>(m_svc.FigureControllers.Values)[0].Figure.Category;
            }

            // Seeding with the figures already under control makes them count as duplicates, and
            // the count taken next lets the event fire only when something new was added.
            foreach (IFigureController fc in m_svc.FigureControllers.Values)
            {
                if(!selFigures.ContainsKey(fc.Figure.UniqueName)) selFigures.Add(fc.Figure.UniqueName, fc.Figure);
            }
            int previousSelFigCount = selFigures.Count;

            // Parents already handled in this pass, so a parent with many children inside the clip
            // is tested once. The stored values are unused.
            Dictionary<string, int> containedParentFigureIds = new Dictionary<string, int>();

            // Layers are scanned from the highest index down to zero.
            for (int j = visibleLayerCount - 1; j >= 0; j--)
            {
                List<IFigure> figureInLayer = new List<IFigure>(m_view.GetHitTestableVisibleFigures(j));
                foreach (IFigure f in figureInLayer)
                {
                    var selFig = f;

                    if (m_svc.ExceptClipSelections.ContainsKey(f.Category))
                    {
                        continue;
                    }
                    if (m_svc.UnEditableFigureIds.ContainsKey(f.UniqueName))
                    {
                        continue;
                    }
                    else if (m_cad.IdToParentFigures.ContainsKey(f.UniqueName))
                    {
                        // Walks the parent map up to the top-most parent.
                        var parentFigureId = RealParentId(f.UniqueName);
                        if (containedParentFigureIds.ContainsKey(parentFigureId))
                        {
                            //already processed....
                            continue;
                        }

                        // if this figure' direct parent is contained, then select parent instead.
                        var parentFig = m_cad.FigureContainer.FindFigure(parentFigureId);
                        if (parentFig == null) continue;
                        selFig = parentFig;
                        containedParentFigureIds.Add(selFig.UniqueName, 0);
                    }


                    if (selFig == null) continue;
                    // The whole fit box must lie inside; partial overlap selects nothing in this
                    // method.
                    if (clipRange.Contains(selFig.FitBox))
                    {
                        if (m_svc.SelectFigureFilter != null)
                        {
                            #region - clip 한쪽만 선택된 경우 두꺼운선 예외 -
                            // While a filter is set, a figure whose tag contains DimAligned is
                            // skipped once more than one figure has already been gathered.
                            if(selFig.Tag != null && selFigures.Count > 1 && selFig.Tag.ToString().Contains("DimAligned"))
                                continue;
                            #endregion
                            if (m_svc.SelectFigureFilter.IsFilterd(selFig)) AddSelectFigure(selFigures, selFig, sameFigureFilter, currentSelFigureType);
                        }
                        else
                        {
                            AddSelectFigure(selFigures, selFig, sameFigureFilter, currentSelFigureType);
                        }
                    }
                }
            }

            if (m_svc.SelectFigureFilter != null)
            {
                // A filter marked apply-once is cleared after this single pass.
                if (m_svc.SelectFigureFilter.IsApplyOnce) m_svc.SelectFigureFilter = null;
            }

            var cadView = m_view as CadControl;

            // The event is raised only for a plain clip, not an intersect clip, and only when the
            // count grew.
            if (cadView != null && !intersectionClip)
            {
                if (selFigures.Count > previousSelFigCount)
                    cadView.OnClipSelect(new List<IFigure>(selFigures.Values));
            }

            // Returns the gathered figures together with the same-category flag and its category.
            return new Pair<Dictionary<string, IFigure>, Pair<bool, int>>(selFigures, new Pair<bool, int>(sameFigureFilter, currentSelFigureType));
        }

        /// <summary>
        /// Follows the parent map upward until an id is missing from the map or maps to itself. For
        /// example, a→b and b→c with c absent returns c.
        /// </summary>
        string RealParentId(string id)
        {
            if (m_cad.IdToParentFigures.ContainsKey(id))
            {
                var parentFig = m_cad.IdToParentFigures[id];
                var parentId = parentFig.UniqueName;
                if (id.Equals(parentId)) return id;
                return RealParentId(parentId);
            }
            else
            {
                return id;
            }

        }

        void AddSelectFigure(Dictionary<string, IFigure> selFigures, IFigure f, bool sameFigureFilter, int filterCatg)
        {
		    // Figures already gathered are ignored, so no controller is added twice.
		    if (selFigures.ContainsKey(f.UniqueName)) return;

            if (sameFigureFilter && f.Category != filterCatg) return;

		    selFigures.Add(f.UniqueName, f);
		    m_svc.AddFigureController(f);
            // Any added figure with a non-negative category switches the move mode to grid steps.
            if (f.Category >= 0) m_svc.FigureMoveOffset.MoveMode = MoveMode.GridStep;
        }

        /// <summary>
        /// Adds figures that are either contained in the clip rectangle or pass ClipTest against
        /// it. This variant applies no filters and builds no result.
        /// </summary>
        void AddClipContainsOrIntersectionFigure()
        {
            IRectangle2D clipRange = m_clipDrawTool.ClipRectangle;
            // The rectangle's four corner points are passed by ref to each figure's ClipTest.
            PointD[] linePts = GeometryUtil.GetRect4Points(clipRange);
            int visibleLayerCount = m_view.NumberOfVisibleLayerCount;
            for (int j = visibleLayerCount - 1; j >= 0; j--)
            {
                foreach (IFigure f in m_view.GetHitTestableVisibleFigures(j))
                {
                    if (clipRange.Contains(f.FitBox))
                    {
                        if (f.Category >= 0)
                        {
                            m_svc.FigureMoveOffset.MoveMode = MoveMode.GridStep;
                        }
                        m_svc.AddFigureController(f);
                    }
                    else if (f.ClipTest(clipRange, ref linePts))
                    {
                        if (f.Category >= 0)
                        {
                            m_svc.FigureMoveOffset.MoveMode = MoveMode.GridStep;
                        }
                        m_svc.AddFigureController(f);
                    }
                }
            }
        }
        #endregion

        #region - Members -
        private readonly IView m_view;
        private readonly CadControl m_cad;
        private readonly ISelectionService m_svc;
        private readonly IClipRectDraw m_clipDrawTool;
        
        #endregion
 
    }

}
