/*
 * Completes a rubber-band selection on mouse-up. Figures whose fit box lies inside the clip
 * rectangle are added to the selection service, optionally followed by an intersection pass. The
 * view is then fully re-rendered or only dynamically updated, depending on whether the selection
 * changed. Without Ctrl or Shift the old selection is cleared first; with Shift and exactly one
 * selected figure, only figures of the same category and tag are taken. A child figure is replaced
 * by its topmost parent from the control's parent table, so a group is selected once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{
    public class ClipSelectAction : IMouseAction
    {
        private readonly IView m_view;
        private readonly CadControl m_cad;
        private readonly ISelectionService m_svc;
        private readonly IClipRectDraw m_clipDrawTool;

        public ClipSelectAction(IView view, ISelectionService svc, IClipRectDraw clipDraw)
        {
            m_view = view;
            // The view must also be a CadControl; its parent table and figure container are used
            // when mapping children to parents.
            m_cad = view as CadControl;
            m_svc = svc;
            m_clipDrawTool = clipDraw;
        }
        public void Do(MouseEventArgs e)
        {
            // These values are taken before selection changes so that afterwards we can decide
            // between a full render and a dynamic update.
            var previouslyCanSelect = m_svc.CanClipSelect;
            // The count and the key list are snapshotted before any change so they can be compared
            // with the selection afterwards.
            var previousCnt = m_svc.SelectionFigures.Count;
            var previousKeys = m_svc.SelectionFigures.Keys.ToList();

            if (previouslyCanSelect)
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();

                m_svc.InitCollisionFigure();
                // Starts in ONEDITABLE mode; AddSelectFigure switches it to MOVING when it adds a
                // figure with Category 0 or higher.
                m_svc.FigureMoveOffset.MoveMode = MoveMode.ONEDITABLE;
                // Check figures and add...
                if (!KeyHelper.IsControlKeyDown() && !KeyHelper.IsShiftKeyDown())
                {
                    // Without Ctrl or Shift the clip replaces the selection, so selected table
                    // cells are reset before all selections are cleared.
                    foreach (var fc in m_svc.FigureControllers.Values)
                    {
                        var fcTable = fc as TableFigureController;
                        if (fcTable != null)
                        {
                            fcTable.InitSelectedCell();
                        }
                    }
                    m_svc.ClearAllSelections();
                }

                // In intersect mode the contained figures are selected first, and
                // IntersectSelection receives them together with the same-figure flag and filter
                // category.
                if (m_clipDrawTool.IntersectAndContainsSelect)
                {
                    // 먼저 Clip 영역에 포함되는 피규어만 선택
                    var pair = AddClipContainsFigure(true); // Intesection clip...
                                                            // 그리고 IntersectSelection을 수행한다.

                    var inersectionSelection = new IntersectSelection(
                        m_view,
                        m_svc,
                        m_clipDrawTool,
                        pair.FirstItem,
                        pair.SecondItem.FirstItem,
                        pair.SecondItem.SecondItem);

                    inersectionSelection.Select();
                }
                else
                {
                    AddClipContainsFigure(false);
                }        
            }

            // Clip Rectangle Out...
            m_clipDrawTool.OnMouseUp(e);
            
            // Either test can catch a change: previous {A, B} and current {A, C} have equal
            // counts, but Except yields B, so the full render still runs.
            var currentCnt = m_svc.SelectionFigures.Count;
            // The dash style is reapplied and a full render done only when the selection
            // changed.
            if (previousCnt != currentCnt || previousKeys.Except(m_svc.SelectionFigures.Keys).Any())
            {
                foreach (var sv in m_svc.SelectionFigures.Values)
                {
                    m_svc.SetSelectionDashStyle(sv);
                }
                m_view.RenderAll(true);
            }
            else
            {
                // With no change, the dynamic view is refreshed only if a clip selection was
                // active.
                if (previouslyCanSelect)
                    m_view.UpdateDynamicView();
            }
        }

        /// <summary>
        /// 클립 영역에 포함되는 피규어 추가
        /// </summary>
        private Pair<Dictionary<string, IFigure>, Pair<bool, int>> AddClipContainsFigure(bool intersectionClip)
        {
            var clipArea = m_clipDrawTool.ClipRectangle;
            var visibleLayerCnt = m_view.NumberOfVisibleLayerCount;

            var selFigures = new Dictionary<string, IFigure>();

            // Filter state that stays off unless Shift is held with exactly one controller
            // selected.
            var sameFigureFilter = false;
            var filterCatg = 0;
            var filterTag = string.Empty;

            // Case 존재...
            if (KeyHelper.IsShiftKeyDown() && m_svc.FigureControllers.Count == 1)
            {
                sameFigureFilter = true;
                filterCatg = new List<IFigureController>(m_svc.FigureControllers.Values)[0].Figure.Category;

                var fig = m_svc.FigureControllers.Values.First().Figure;
                if (fig.Tag != null)
                    filterTag = fig.Tag.ToString();
            }

            // Seeded with the current selection so existing figures are skipped as duplicates and
            // prevSelCnt tells whether anything new was added.
            foreach (var fc in m_svc.FigureControllers.Values)
            {
                if (!selFigures.ContainsKey(fc.Figure.UniqueName))
                    selFigures.Add(fc.Figure.UniqueName, fc.Figure);
            }
            var prevSelCnt = selFigures.Count;

            // Parent ids already handled, so several children of one group add their parent only
            // once.
            var parentIds = new Dictionary<string, int>();
            // Layers are walked from the highest index down to 0.
            for (var i = visibleLayerCnt - 1; i >= 0; i--)
            {
                var listFigs = new List<IFigure>(m_view.GetHitTestableVisibleFigures(i));

                foreach (var f in listFigs)
                {
                    IFigure figure = f;

                    // Lock 상태의 피규어면, 선택이 되지 않아야 한다.
                    if (m_svc.ExceptClipSelections.ContainsKey(figure.Category))
                        continue;

                    if (m_svc.UnEditableFigureIds.ContainsKey(figure.UniqueName))
                        continue;

                    // A child figure stands in for its topmost parent; if that parent was already
                    // handled or cannot be found, the child is skipped.
                    if (m_cad.IdToParentFigures.ContainsKey(figure.UniqueName))
                    {
                        var parentId = RealParentId(figure.UniqueName);

                        if (parentIds.ContainsKey(parentId))
                        {
                            continue;
                        }
                        var parentFig = m_cad.FigureContainer.FindFigure(parentId);
                        if (parentFig == null)
                        {
                            continue;
                        }
                        figure = parentFig;
                        parentIds.Add(figure.UniqueName, 0);
                    }
                    if (figure == null)
                        continue;

                    // The whole fit box must lie inside the clip rectangle; touching it is not
                    // enough here.
                    if (clipArea.Contains(figure.FitBox))
                    {
                        if (m_svc.SelectFigureFilter != null)
                        {
                            // With a filter set, only figures it accepts are added.
                            if (m_svc.SelectFigureFilter.IsFilterd(figure))
                                AddSelectFigure(selFigures, figure,
                                                 sameFigureFilter, filterCatg, filterTag);
                        }
                        else
                        {
                            AddSelectFigure(selFigures, figure,
                                    sameFigureFilter, filterCatg, filterTag);
                        }
                    }
                }
            }

            if (m_svc.SelectFigureFilter != null)
            {
                // A filter marked apply-once is cleared after this one pass.
                if (m_svc.SelectFigureFilter.IsApplyOnce)
                    m_svc.SelectFigureFilter = null;
            }
            var cad = m_view as CadControl; // temp
            // OnClipSelect is raised only in contains-only mode and only when at least one new
            // figure was added.
            if (cad != null && !intersectionClip)
            {
                if (selFigures.Count > prevSelCnt)
                    cad.OnClipSelect(new List<IFigure>(selFigures.Values));
            }
            return new Pair<Dictionary<string, IFigure>, Pair<bool,int>>(selFigures, 
                new Pair<bool, int>(sameFigureFilter, filterCatg));
        }

        /// <summary>
        /// Follows the parent table until it reaches an id with no entry or one mapped to itself;
        /// with c to b and b to a, and no entry for a, c yields a.
        /// </summary>
        private string RealParentId(string id)
        {
            if (m_cad.IdToParentFigures.ContainsKey(id))
            {
                var parentFigure = m_cad.IdToParentFigures[id];

                var parentId = parentFigure.UniqueName;

                if (id.Equals(parentId))
                    return id;

                return RealParentId(parentId);
            }
            return id;
        }
            
        // Only Select Controller.
        private void AddSelectFigure(Dictionary<string, IFigure> selFigures, IFigure f, bool sameFigureFilter, int filterCatg, string filterTag)
        {
            // A figure already in the dictionary is ignored, so it is never registered twice.
            var canSelect = !selFigures.ContainsKey(f.UniqueName);
            if (!canSelect) return;

            if (sameFigureFilter)
            {
                if (f.Category != filterCatg)
                    return;
            }
            // The tag filter rejects only figures whose tag text differs; a figure with no tag
            // passes.
            if (!string.IsNullOrEmpty(filterTag))
            {
                if (f.Tag != null)
                {
                    if (f.Tag.ToString() != filterTag)
                        return;
                }
            }

            selFigures.Add(f.UniqueName, f);

            // Registers the figure with the selection service as well as recording it locally.
            m_svc.AddFigureController(f);  
            
            if (f.Category >= 0)
                m_svc.FigureMoveOffset.MoveMode = MoveMode.MOVING;
        }

        // Figure는 선택 가능한 Layer의 Figure..
        private void AddClipContainsOrIntersectionFigure()
        {
            var clipArea = m_clipDrawTool.ClipRectangle;
            var clipAreaPnts = GeometryUtil.GetRect4Points(clipArea);
            var visibleLayerCnt = m_view.NumberOfVisibleLayerCount;
            for (var i = visibleLayerCnt - 1; i >= 0; i--)
            {
                foreach (var fig in m_view.GetHitTestableVisibleFigures(i))
                {                       
                    if (clipArea.Contains(fig.FitBox))
                    {
                        if (fig.Category >= 0)
                        {
                            m_svc.FigureMoveOffset.MoveMode = MoveMode.MOVING;
                        }
                        m_svc.AddFigureController(fig);
                    }
                    else if (fig.ClipTest(clipArea, ref clipAreaPnts))
                    {
                        if (fig.Category >= 0)
                        {
                            m_svc.FigureMoveOffset.MoveMode = MoveMode.MOVING;
                        }
                        m_svc.AddFigureController(fig);
                    }
                }
            }
        }

    }   
}
