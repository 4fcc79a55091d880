/*
 * Handles a mouse press for the selection tool. It resets the redraw flag and snap state, stops
 * unless the left button is down, and records the hit-test point and the start position for
 * moving. Each existing figure controller is asked whether the press triggers it. Ctrl on a
 * triggered controller deselects that figure. Otherwise the selection marker decides whether the
 * press drives a figure control. If not, a hit test picks, toggles or clears the selection and a
 * clip-rectangle drag starts. The redraw flag that is left on the shared SelectionController tells
 * the caller what to repaint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex.View;
// using Lemonade.Geometry.Controller; (no file declares this namespace)
using GeometryUtil = ZenbeNex.Util.GeometryUtil;
// using Lemonade.Geometry; (no file declares this namespace)
using CheckUtil = Lemonade.CheckUtil;
using ZenbeNex.Kernel;
// using Lemonade.Geometry.Graphic; (no file declares this namespace)
using Lemonade.Mathmatics;
using DrawingUtil = ZenbeNex.Kernel.FigureItemUtil;
using System.Drawing;
using ZenbeNex.Util;

namespace ZenbeNex.Controller
{
    public class SelectControllerMouseDownAction : IMouseAction
    {
        private readonly IView m_view;
        private readonly SelectionController m_svc;
        private readonly SelectionMarker m_selectionMarker;
        private readonly IClipRectDraw m_clipDrawTool;
        private readonly HitTester m_hitTester;

        public SelectControllerMouseDownAction(IView view, SelectionController svc, SelectionMarker smk, IClipRectDraw clipDraw)
        {
            m_view = view;
            m_svc = svc;
            m_selectionMarker = smk;
            m_clipDrawTool = clipDraw;
            m_hitTester = new HitTester(m_view, 12);
        }

        public void Do(MouseEventArgs e)
        {
            // Starts every press at no redraw, so only later steps that change the selection raise
            // the flag.
            m_svc.RenderFlagDirty = (int)RedrawFlag.NoRedraw;
            ISnapController sc = Kernel.SnapUtil.GetSnapController(m_view);
            if (null != sc)
            {
                // The snap controller is reset for every button, before the left-button check.
                sc.Init(int.MinValue, int.MinValue);
                sc.InitGuideGraphics();
            }

            if (e.Button != MouseButtons.Left)
                return;

            m_svc.SetupHitTestInfo(e.Location);
            SetupOffsetInitialPositions(e.Location);
            // Marker and offset state are reset before any controller sees the press, so nothing
            // left over from the last press carries into this one.
            m_selectionMarker.Initialize();

            IFigureController fc = GetHitTestPassFigureController(e);
            // With Ctrl held, pressing on a controller that is already selected removes it from
            // the selection instead of starting a control.
            bool released = ReleaseSelectedFigure(fc);
            if (released)
            {
                SetFigureMoveMode();
                if (m_svc.ApplySelectionLineDash) m_svc.RenderFlagDirty = (int)RedrawFlag.FigureNeedRedraw;
            }
            else
            {
                m_selectionMarker.SetValues(fc, true);
                m_selectionMarker.SetControlFiguresReadyToMoveStatus(m_svc, e);

                if (!m_selectionMarker.CanBeFigureControl)
                {
                    // The single selected id is captured before and after the change. With one
                    // figure selected, as A, clicking figure B without Ctrl leaves the count at 1
                    // but changes the id from A to B. That triggers a full redraw only when
                    // selection line dashes are on, because dashed outlines have to move to B.
                    int beforeSelectionFigureCount = m_svc.SelectionFigures.Count;
                    string prevFigureId = "";
                    if (beforeSelectionFigureCount == 1)
                        prevFigureId = new List<String>(m_svc.SelectionFigures.Keys)[0];
                    bool refreshGraphic = false;
                    SelectFigure(e, out refreshGraphic);
                    int currSelectionFigureCount = m_svc.SelectionFigures.Count;
                    string currFigureId = "";
                    if (currSelectionFigureCount == 1)
                        currFigureId = new List<String>(m_svc.SelectionFigures.Keys)[0];

                    if (beforeSelectionFigureCount != currSelectionFigureCount
                        || (currSelectionFigureCount == 1
                        && !currFigureId.Equals(prevFigureId)
                        && m_svc.ApplySelectionLineDash))
                    {
                        m_svc.RenderFlagDirty = (int)RedrawFlag.FigureNeedRedraw;
                    }
                    else
                    {
                        // When the count and id are unchanged, only a Ctrl toggle or a cleared
                        // selection sets refreshGraphic, and then only anchors are redrawn.
                        if (refreshGraphic) m_svc.RenderFlagDirty = (int)RedrawFlag.AnchorNeedRedraw;
                    }
                }
                // ClipDrawTool 사용
                if (!m_selectionMarker.CanBeFigureControl)
                {
                    StartClipDrawTool(e);
                }
            }
        }

        private void SetupOffsetInitialPositions(Point mouseLocation)
        {
            // Screen and world positions of the press are saved together, so a later drag can turn
            // pointer movement into a world offset.
            var wx = m_svc.HitTestInfo.WorldPointX;
            var wy = m_svc.HitTestInfo.WorldPointY;
            IFigureMoveOffset offset = m_svc.FigureMoveOffset;
            offset.SaveInitPositions(mouseLocation.X, mouseLocation.Y, wx, wy);
        }

        /// <summary>
        /// Returns the first controller whose OnMouseDown reports a trigger, in the dictionary's
        /// enumeration order, or null when none reports one.
        /// </summary>
        private IFigureController GetHitTestPassFigureController(MouseEventArgs e)
        {
            foreach (IFigureController item in m_svc.FigureControllers.Values)
            {
                var tfc = item as TableFigureController;
                // Table controllers get HitTestDirty set only while they handle the press, and it
                // is cleared again right after.
                if (null != tfc) tfc.HitTestDirty = true;
                item.OnMouseDown(e, m_svc.HitTestInfo);
                if (null != tfc) tfc.HitTestDirty = false;

                if (item.IsControllingTriggered)
                {
                    return item;
                }
            }
            return null;
        }

        private bool ReleaseSelectedFigure(IFigureController fc)
        {
            // Needs both a triggered controller and Ctrl held. A plain press on a controller
            // returns false and leaves the selection alone.
            if (CheckUtil.ExistObject(fc) && KeyHelper.IsControlKeyDown())
            {
                // selection 마커 내부에서 삭제
                m_svc.DeleteFigureController(fc.Figure);
                m_svc.UnSelectFigure(fc.Figure);
                return true;
            }
            else return false;
        }

        /// <summary>
        /// The mode stays RefOthers unless at least one selected figure has Category 0 or above.
        /// One such figure switches the whole selection to DisplayUs.
        /// </summary>
        private void SetFigureMoveMode()
        {
            m_svc.FigureMoveOffset.MoveMode = MoveMode.RefOthers;
            // 선택된 것들 중 Category가 0 이상인 것들이 있으면 그것들을 처리해줘야 한다.
            foreach (IFigure selectFigure in m_svc.SelectionFigures.Values)
            {
                if (selectFigure.Category >= 0)
                {
                    m_svc.FigureMoveOffset.MoveMode = MoveMode.DisplayUs;
                    break;
                }
            }
        }

        private void SelectFigure(MouseEventArgs e, out bool refresh)
        {
            refresh = false;
            m_svc.InitCollisionFigure();
            DefaultHitTest();

            IFigure hitTestedFigure = m_svc.CollisionFigure;

            if (CheckUtil.ExistObject(hitTestedFigure))
            {
                string id = hitTestedFigure.UniqueName;
                // Figures listed as uneditable are treated as a miss, so clicking one behaves like
                // clicking empty space.
                if (m_svc.UnEditableFigureIds.ContainsKey(id))
                {
                    m_svc.CollisionFigure = null;
                    hitTestedFigure = null;
                }
            }

            if (CheckUtil.ExistObject(hitTestedFigure))
            {
                if (hitTestedFigure.Category >= 0)
                {
                    m_svc.FigureMoveOffset.MoveMode = MoveMode.DisplayUs;
                }
                IFigureController fc = null;
                // selection을 ctrl누르지 않고 진행했을 때
                if (!KeyHelper.IsControlKeyDown())
                {
                    // The controller is created first so it can be fetched. ClearAllSelections
                    // then drops every selection, and the figure is added again so it ends up as
                    // the only selection.
                    m_svc.AddFigureController(hitTestedFigure);
                    fc = m_svc.FigureControllers[hitTestedFigure.UniqueName];
                    m_svc.FigureMoveOffset.MoveMode = hitTestedFigure.Category >= 0 ? MoveMode.DisplayUs : MoveMode.RefOthers;

                    m_svc.ClearAllSelections();
                    m_svc.AddFigureController(hitTestedFigure);
                    m_svc.SetClickFigure(hitTestedFigure);
                }
                else
                {
                    // Ctrl toggles the figure. If it is already selected, its controller and its
                    // selection entry are removed, and the method returns before OnMouseDown, so
                    // no control starts on it.
                    if (m_svc.SelectionFigures.ContainsKey(hitTestedFigure.UniqueName))
                    {
                        m_svc.DeleteFigureController(hitTestedFigure);
                        if (m_svc.SelectionFigures.ContainsKey(hitTestedFigure.UniqueName))
                            m_svc.SelectionFigures.Remove(hitTestedFigure.UniqueName);
                        m_svc.UnSelectFigure(hitTestedFigure);
                        refresh = true;
                        return;
                    }
                    else
                    {
                        m_svc.AddFigureController(hitTestedFigure);
                        if (!m_svc.SelectionFigures.ContainsKey(hitTestedFigure.UniqueName))
                            m_svc.SelectionFigures.Add(hitTestedFigure.UniqueName, hitTestedFigure);
                        fc = m_svc.FigureControllers[hitTestedFigure.UniqueName];
                        m_svc.SetClickFigure(hitTestedFigure);
                        refresh = true;
                    }
                }

                if (null == fc) return;

                if (CheckUtil.NotExistObject(fc))
                {
                    MessageBox.Show("선택 개체의 컨트롤러가 존재하지 않습니다.");
                    return;
                }

                // The fresh controller gets the same press, so a drag can begin on the same click
                // that selected the figure.
                fc.OnMouseDown(e, m_svc.HitTestInfo);
                m_selectionMarker.SetValues(fc, false);
                m_selectionMarker.SetControlFiguresReadyToMoveStatus(m_svc, e);
            }
            else
            {

                // hittest되지 않았지만 shift키가 눌러져 있으면 그 상태를 유지할 수 있도록 해줌 ==> 목적 : 전체 selection 서브 이동시키기 위해
                if (KeyHelper.IsShiftKeyDown() && m_svc.FigureControllers.Count == 1)
                {
                    SetFigureMoveMode();
                }
                else
                {
                    m_svc.FigureMoveOffset.MoveMode = MoveMode.RefOthers;

                    // The selection is cleared and a refresh requested only when controllers
                    // exist, so a miss with nothing selected changes nothing.
                    if (CheckUtil.ExistItem(m_svc.FigureControllers.Count))
                    {
                        m_svc.SetClickFigure(null);
                        m_svc.ClearAllSelections();
                        refresh = true;
                    }
                }
            }

        }

        private void DefaultHitTest()
        {
            m_svc.CollisionFigure = m_hitTester.Hit(m_svc.HitTestInfo);
        }

        private void StartClipDrawTool(MouseEventArgs e)
        {
            // The clicked figure is cleared before the rectangle drag starts, so the drag is not
            // tied to a figure.
            m_svc.SetClickFigure(null);
            m_clipDrawTool.OnMouseDown(e);
        }
    }

}
