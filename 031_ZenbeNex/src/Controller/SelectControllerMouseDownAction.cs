/*
 * Handles the left-button press of the selection tool. It first resets the render flag and the
 * snap state. It then records the hit-test info and the move start positions, and asks each
 * existing figure controller whether the press lands on it. A Ctrl-press on a controlled figure
 * only deselects that figure. Otherwise the scene is hit-tested to change the selection. The
 * selection size and the single selected id are compared before and after to choose the render
 * flag: E_LINEAR when the selection changed, E_DYNAMIC when only a refresh was asked for. If no
 * figure can be controlled afterwards, the press starts a clip-rectangle draw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Windows7.Multitouch.WinForms;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// MouseDown시 수행할 로직을 정의한다.
    /// </summary>
    public class SelectControllerMouseDownAction : IMouseAction
    {
        /// <summary>
        /// 대상 뷰
        /// </summary>
        private readonly IView m_view;

        /// <summary>
        /// 대상 Controller
        /// </summary>
        private readonly SelectionController m_svc;

        /// <summary>
        /// 선택객체 표시자
        /// </summary>
        private readonly SelectionMarker m_selectionMarker;

        /// <summary>
        /// Receives the press whenever no figure ends up under control.
        /// </summary>
        private readonly IClipRectDraw m_clipDrawTool;
        private readonly HitTester m_hitTester;

        public SelectControllerMouseDownAction(IView view, SelectionController svc, SelectionMarker smk, IClipRectDraw clipDraw)
        {
            m_view = view;
            m_svc = svc;
            m_selectionMarker = smk;
            // Used by DefaultHitTest to find the figure under the press when no existing
            // controller claimed it.
            m_hitTester = new HitTester(m_view, 12);

            m_clipDrawTool = clipDraw;
        }

        public void Do(MouseEventArgs e)
        {
            // 선택된 개체의 동적 상태를 이렌더로 표시함.
            m_svc.RenderFlagDirty = (int)ERenderType.E_NONE;

            // 스냅컨트롤러 초기화.
            ISnapController sctlr = SnapUtil.GetSnapController(m_view);
            if (sctlr != null)
            {
                // Resetting with int.MinValue coordinates clears any snap left from a previous
                // gesture; mouse-up does the same reset.
                sctlr.Init(int.MinValue, int.MinValue);
                sctlr.InitGuideGraphics();
            }

            if (e.Button == MouseButtons.Left)
            {
                // This must come before SetupOffsetInitialPositions, which reads the world point
                // from HitTestInfo.
                m_svc.SetupHitTestInfo(e.Location);
                SetupOffsetInitialPositions(e.Location);

                // The marker is cleared so that state from an earlier press cannot decide this
                // one.
                m_selectionMarker.Initialize();

                // 먼저 자신이 히트된 개체가 있는지 확인.
                IFigureController fc = GetHitTestPassFigureController(e);

                // 컨트롤 키가 눌러진 상태에서 이미 선택된 개체를 다시 선택했으면
                // 해당 개체 선택 해제.
                bool reseased = ReleaseSelectedFigure(fc);
                // A Ctrl-press on a controlled figure removes it, recomputes the move mode from
                // the figures still selected, asks for a full redraw and stops; no new selection
                // and no clip draw follow.
                if (reseased)
                {
                    SetFigureMoveMode();
                    m_svc.RenderFlagDirty = (int)ERenderType.E_LINEAR;
                    return;
                }

                // fc is null when no controller claimed the press.
                m_selectionMarker.SetValues(fc, true);
                m_selectionMarker.SetControlFiguresReadyToMoveStatus(m_svc, e);

                // The scene is hit-tested only when no existing controller took the press.
                if (!m_selectionMarker.CanBeFigureControl)
                {
                    // Mouse Down 시점에서 선택이 해제된 개체가 있는 경우에만 그림
                    // 다시 그림.
                    int desiredControllerSize = m_svc.SelectionFigures.Count;
                    // Example: with "A" selected, clicking "B" without Ctrl keeps the count at 1
                    // but changes the id, giving E_LINEAR. Clicking empty space with two selected
                    // drops the count from 2 to 0, also E_LINEAR. Ctrl-adding a figure raises the
                    // count, again E_LINEAR.
                    string previousFigureId = "";
                    if (desiredControllerSize == 1)
                        previousFigureId = new List<string>(m_svc.SelectionFigures.Keys)[0];

                    bool selected_flag = false;
                    SelectFigure(e, out selected_flag);

                    int currentControllerSize = m_svc.SelectionFigures.Count;
                    string currentFigureId = "";
                    if (currentControllerSize == 1)
                        currentFigureId = new List<string>(m_svc.SelectionFigures.Keys)[0];

                    if (desiredControllerSize != currentControllerSize
                        || currentControllerSize == 1 && !currentFigureId.Equals(previousFigureId))
                    {
                        m_svc.RenderFlagDirty = (int)ERenderType.E_LINEAR;
                    }
                    else if (selected_flag)
                    {
                        m_svc.RenderFlagDirty = (int)ERenderType.E_DYNAMIC;
                    }
                }

                // Checked again because SelectFigure may have updated the marker through
                // SetValues.
                if (!m_selectionMarker.CanBeFigureControl)
                {
                    StartClipDrawTool(e);
                }
            }
        }

        private void SetupOffsetInitialPositions(Point mouseLocation)
        {
            double worldPointX = m_svc.HitTestInfo.WorldPointX;
            double worldPointY = m_svc.HitTestInfo.WorldPointY;

            var fmo = m_svc.FigureMoveOffset;
            fmo.SaveInitPositions(mouseLocation.X, mouseLocation.Y, worldPointX, worldPointY);
        }

        /// <summary>
        /// Asks the controllers in dictionary order. The first one whose OnMouseDown sets
        /// IsControllingTriggered is returned, and the ones after it are never asked. Returns null
        /// when none claims the press.
        /// </summary>
        private IFigureController GetHitTestPassFigureController(MouseEventArgs e)
        {
            IFigureController figController = null;
            foreach (IFigureController fc in m_svc.FigureControllers.Values)
            {
                var tfc = fc as TableFigureController;
                if (tfc != null)
                    tfc.HitTestDirty = true;

                fc.OnMouseDown(e, m_svc.HitTestInfo);

                if (tfc != null)
                    tfc.HitTestDirty = false;

                if (fc.IsControllingTriggered)
                {
                    figController = fc;
                    break;
                }
            }

            return figController;
        }

        /// <summary>
        /// Returns true only when a controller claimed the press and Ctrl is down.
        /// </summary>
        private bool ReleaseSelectedFigure(IFigureController fc)
        {
            if (CheckUtil.ExistObject(fc) && KeyHelper.IsControlKeyDown())
            {
                m_svc.DeleteFigureController(fc.Figure);
                m_svc.UnSelectFigure(fc.Figure);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The mode is Free unless at least one selected figure has Category &gt;= 0, in which case
        /// it is GridStep. An empty selection stays Free.
        /// </summary>
        private void SetFigureMoveMode()
        {
            m_svc.FigureMoveOffset.MoveMode = MoveMode.Free;
            foreach (IFigure sf in m_svc.SelectionFigures.Values)
            {
                // 유니크 ID의 Category인덱스가 음수인 경우는 셀이나
                // Header임을 나타낸다.
                // 선택 도형 중 셀 또는 헤더가 아닌 도형이 포함된 경우 MoveMode를 그리드로 설정함,
                if (sf.Category >= 0)
                {
                    m_svc.FigureMoveOffset.MoveMode = MoveMode.GridStep;
                    break;
                }
            }
        }

        /// <summary>
        /// 도형을 선택한다.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="refresh">화면갱신여부</param>
        private void SelectFigure(MouseEventArgs e, out bool refresh)
        {
            // refresh tells the caller that the selection changed or needs repainting.
            refresh = false;

            // 컬리젼(-_-)...
            m_svc.InitCollisionFigure();

            // 테이블과 같은 Composite같은 형태를 대응하기 위해 컬리젼 탐색 대상을 교체함.
            DefaultHitTest();

            IFigure collisionFigure = m_svc.CollisionFigure;

            if (CheckUtil.ExistObject(collisionFigure))
            {
                string fid = collisionFigure.UniqueName;
                // A figure listed in UnEditableFigureIds counts as no hit, so clicking it acts
                // like clicking empty space.
                if (m_svc.UnEditableFigureIds.ContainsKey(fid))
                {
                    m_svc.CollisionFigure = null;
                    collisionFigure = null;
                }
            }

            if (CheckUtil.ExistObject(collisionFigure))
            {
                // 선택된 도형 중 셀 또는 헤더가 포함되었는지 확인하기 위한 로직.
                // 선택된 도형이 Cell Type인지를 구분하여 컨트롤러를 Grid로 설정함.
                // 수정된 도형이 헤더도 선택되면(셀인경우 false, 헤더인경우 true) 테이블 이동으로 같이 컨틀롤돼야하는데, 셀만 있는 경우 MoveMode=Cell가 되어 이동 간격이 다르게 돼서 테이블 이동 간격으로 바뀌게 변경함.
                if (collisionFigure.Category >= 0)
                {
                    m_svc.FigureMoveOffset.MoveMode = MoveMode.GridStep;
                }

                IFigureController fc = null;
                // Without Ctrl the press replaces the selection. The controller is fetched before
                // ClearAllSelections, and the figure is added again after the clear so it becomes
                // the only selection.
                if (!KeyHelper.IsControlKeyDown())
                {
                    // 도형의 컨트롤러를 컬렉션에 추가함.
                    m_svc.AddFigureController(collisionFigure);
                    fc = m_svc.FigureControllers[collisionFigure.UniqueName];

                    // This overrides the GridStep set above: a negative category gives Free
                    // movement.
                    m_svc.FigureMoveOffset.MoveMode = collisionFigure.Category >= 0
                        ? MoveMode.GridStep
                        : MoveMode.Free;

                    m_svc.ClearAllSelections();
                    m_svc.AddFigureController(collisionFigure);

                    m_svc.SetClickFigure(collisionFigure);

                    refresh = true;
                }
                else
                {
                    // Ctrl on a figure that is already selected toggles it off, and the method
                    // returns before any controller receives the press.
                    if (m_svc.SelectionFigures.ContainsKey(collisionFigure.UniqueName))
                    {
                        m_svc.DeleteFigureController(collisionFigure);

                        if (m_svc.SelectionFigures.ContainsKey(collisionFigure.UniqueName))
                            m_svc.SelectionFigures.Remove(collisionFigure.UniqueName);

                        m_svc.UnSelectFigure(collisionFigure);

                        refresh = true;

                        return;  // 중요!
                    }
                    else
                    {
                        // Ctrl on a figure that is not selected adds it to the current selection.
                        m_svc.AddFigureController(collisionFigure);

                        if (!m_svc.SelectionFigures.ContainsKey(collisionFigure.UniqueName))
                            m_svc.SelectionFigures.Add(collisionFigure.UniqueName, collisionFigure);

                        fc = m_svc.FigureControllers[collisionFigure.UniqueName];

                        m_svc.SetClickFigure(collisionFigure);

                        refresh = true;
                    }
                }

                if (fc == null)
                    return;

                if (CheckUtil.NotExistObject(fc))
                {
                    MessageBox.Show("선택 개체의 컨트롤러가 존재하지 않습니다.");
                }
                else
                {
                    // The newly selected figure's controller gets the same press, so a press that
                    // also lands on one of its grips can start a drag at once.
                    fc.OnMouseDown(e, m_svc.HitTestInfo);
                    m_selectionMarker.SetValues(fc, false);
                    m_selectionMarker.SetControlFiguresReadyToMoveStatus(m_svc, e);
                }
            }
            else
            {
                // On empty space, Shift with exactly one controller keeps the selection and only
                // recomputes the move mode. Otherwise any existing selection is cleared.
                if (KeyHelper.IsShiftKeyDown() && m_svc.FigureControllers.Count == 1)
                {
                    SetFigureMoveMode();
                }
                else
                {
                    m_svc.FigureMoveOffset.MoveMode = MoveMode.Free;

                    if (CheckUtil.ExistItem(m_svc.FigureControllers.Count))
                    {
                        m_svc.SetClickFigure(null);
                        m_svc.ClearAllSelections();
                        refresh = true;
                    }
                }
            }
        }

        /// <summary>
        /// 컬리젼 여부 확인을 위한 히트테스팅.
        /// </summary>
        private void DefaultHitTest()
        {
            m_svc.CollisionFigure = m_hitTester.Hit(m_svc.HitTestInfo);
        }

        private void StartClipDrawTool(MouseEventArgs e)
        {
            // The click figure is cleared before the clip tool takes the press.
            m_svc.SetClickFigure(null);
            m_clipDrawTool.OnMouseDown(e);
        }
    }
}
