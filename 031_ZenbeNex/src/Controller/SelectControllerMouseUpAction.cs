/*
 * Handles mouse release for the selection tool. It resets the snap state and runs
 * AfterMoveMouseAction. On the left button it finalizes the movement totals and decides whether
 * the drag was a real change. It then lets each controller finish with OnMouseUp and records the
 * queued undo actions in one transaction. After that it resets the controllers, may switch the
 * size method after a click with no movement, and redraws. Other buttons only reset the
 * controllers and the marker. RenderFlagDirty ends at E_NONE, after
 * UpdateViewAfterFigureControlled has already read it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Windows7.Multitouch.WinForms;
using System.Linq;
using GuiLabs.Undo;
using Lemonade;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// MouseUp시 수행할 로직을 정의한다.
    /// </summary>
    public class SelectControllerMouseUpAction : IMouseAction
    {
        /// <summary>
        /// 대상 Controller
        /// </summary>
        private readonly ISelectionService m_svc;

        /// <summary>
        /// 선택객체 표시자
        /// </summary>
        private readonly SelectionMarker m_selectionMarker;

        /// <summary>
        /// 대상 뷰
        /// </summary>
        private readonly IView m_view;

        public SelectControllerMouseUpAction(IView view, ISelectionService svc, SelectionMarker smk)
        {
            m_view = view;
            m_svc = svc;
            m_selectionMarker = smk;
        }

        /// <summary>
        /// MouseUp에서 수행할 로직을 정의한다.
        /// </summary>
        /// <param name="e">좌표정보</param>
        public void Do(MouseEventArgs e)
        {
            // 스냅컨트롤러 초기화.
            ISnapController sctlr = SnapUtil.GetSnapController(m_view);
            if (sctlr != null)
            {
                // Clears the snap state with the same int.MinValue reset as mouse-down.
                sctlr.Init(int.MinValue, int.MinValue);
                sctlr.InitGuideGraphics();
            }

            if (m_svc.AfterMoveMouseAction != null)
                m_svc.AfterMoveMouseAction.Do(e);

            if (e.Button == MouseButtons.Left)
            {
                WriteLineWrapper.Println("");
                WriteLineWrapper.Println("마우스업 로직 수행");
                WriteLineWrapper.Println("");

                // The order is required. Update records AfterMouseUpActions before Cleanup clears
                // them. The size-method switch and the redraw read the marker and the render flag
                // before the marker is reset and the flag set to E_NONE.
                Update(e);
                Cleanup();
                ChangeFigureControlMethod();
                UpdateViewAfterFigureControlled();
                m_selectionMarker.Initialize();
            }
            else
            {
                Cleanup();
                m_selectionMarker.Initialize();
            }

            // 선택된 개체의 동적 상태를 이렌더로 표시함.
            // MouseDown에서 초기화된 기능의 결과를 초기화하는 역활을 함.
            m_svc.RenderFlagDirty = (int)ERenderType.E_NONE;
        }

        private void Update(MouseEventArgs e)
        {
            var fmo = m_svc.FigureMoveOffset;
            // The totals are updated before IsValidMove is asked.
            fmo.UpdateTotalMovements();

            bool changed = fmo.IsValidMove();
            if (changed)
            {
                // A valid move counts as a change only when a qualifying controller exists.
                changed = ConsiderEnableAddActionsOrNot();

                WriteLineWrapper.Println("유효한 움직임 여부 : " + changed.ToString(System.Globalization.CultureInfo.InvariantCulture));
                WriteLineWrapper.Println("도형 컨트롤러 갯수 : " + m_svc.FigureControllers.Count);
                WriteLineWrapper.Println("도형 이동간격 종류 : " + m_svc.FigureMoveOffset.MoveMode);
                WriteLineWrapper.Println("");
            }

            // An exception from any OnMouseUp ends the loop without leaving Update; it is logged
            // and the move is then not recorded.
            try
            {
                foreach (IFigureController fc in m_svc.FigureControllers.Values)
                {
                    if (fc == null)
                        continue;

                    // Every controller receives the same changed flag before its OnMouseUp.
                    fc.IsValidMove = changed;
                    fc.OnMouseUp(e);

                    // 도형 컨트롤 중 선택이 리셋되어 컨트롤러가 모두 제거될 수 있으므로
                    // 이렇게 방어코드가 반드시 필요함.
                    if (m_svc.FigureControllers.Values.Count == 0)
                        break;
                }
            }
            catch (Exception ex)
            {
                WriteLineWrapper.Println("OnMouseUp 예외 : " + ex);
                changed = false;
            }

            // Only a real change runs the CadControl hooks around ExecuteActions.
            if (changed)
            {
                CadControl cc = m_view as CadControl;
                cc.OnEndFigureMove();
                ExecuteActions();
                cc.OnCommitAfterMouseUpAction();
            }
        }

        /// <summary>
        /// Returns false when there are no controllers or no qualifying sample controller.
        /// </summary>
        private bool ConsiderEnableAddActionsOrNot()
        {
            var figureControllers = new List<IFigureController>(m_svc.FigureControllers.Values);

            if (figureControllers.Count <= 0)
            {
                WriteLineWrapper.Println("선택된 도형 없음");
                return false;
            }

            WriteLineWrapper.Println("");

            IFigureController sampleController = GetCompareGeometrySampleController(figureControllers);
            if (sampleController == null)
                return false;

            return true;
        }

        /// <summary>
        /// For a body move this is the first controller that is not a NullFigureController. For a
        /// reshape the controller must also have SizeCatagory &gt;= 0, meaning a grip was chosen.
        /// Example: a selection of only NullFigureControllers yields null, so nothing is recorded.
        /// </summary>
        private IFigureController GetCompareGeometrySampleController(IEnumerable<IFigureController> controllers)
        {
            if (m_selectionMarker.CanBeFigureBodyMove)
            {
                WriteLineWrapper.Println("움직임 종류 : 도형 이동");
                return controllers.Where(
                        figureController => !(figureController is NullFigureController)).FirstOrDefault();
            }

            WriteLineWrapper.Println("움직임 종류 : 도형 변형");
            return controllers.Where(
                    figureController => !(figureController is NullFigureController))
                    .Where(figureController => figureController.SizeCatagory >= 0).FirstOrDefault();
        }

        private void ExecuteActions()
        {
            if (m_svc.AfterMouseUpActions.Count > 0)
            {
                WriteLineWrapper.Println("");
                WriteLineWrapper.Println("유효한 움직임이므로 액션 추가~~~");
                WriteLineWrapper.Println("");

                // Transaction.Create groups every action recorded inside the using block into one
                // unit in the action manager, so a single undo reverts the whole release.
                using (Transaction.Create(m_svc.FigureContainer.ActionManager))
                {
                    foreach (AbstractAction cmd in m_svc.AfterMouseUpActions)
                    {
                        m_svc.FigureContainer.ActionManager.RecordAction(cmd);
                    }
                }
            }
        }

        private void Cleanup()
        {
            #region M<<<<<< 객체 형상/위치 값 리셋 !!! >>>>>>

            // Each controller is reset first, and only then are the relation controllers cleared.
            foreach (IFigureController fc in m_svc.FigureControllers.Values)
            {
                fc.Initialize();
            }

            // Walks a copied list instead of the live dictionary.
            var controllers = new List<IFigureController>(m_svc.FigureControllers.Values);

            foreach (var controller in controllers)
            {
                controller.ClearRelationControllers();
            }

            // Queued actions are dropped on every release, whether or not they were recorded.
            m_svc.AfterMouseUpActions.Clear();

            #endregion
        }

        [SuppressMessage("Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "도형 컨트롤 상태 체크 로직")]
        private void ChangeFigureControlMethod()
        {
            // This applies only to a press with no valid movement, in other words a click: the
            // controller the marker chose switches its size method.
            if (!m_svc.FigureMoveOffset.IsValidMove())
            {
                if (CheckUtil.ExistObject(m_selectionMarker.ChangeControlMethodController))
                {
                    m_selectionMarker.ChangeControlMethodController.ChangeSizeMethod();
                }
            }
        }

        /// <summary>
        /// 도형 모양 변경 후, 화면에 보여지는 개체들을 갱신.
        /// </summary>
        private void UpdateViewAfterFigureControlled()
        {
            // After a valid move, the view is fully re-rendered only when CanRenderAll is set.
            // Otherwise the flag from mouse-down decides: E_DYNAMIC gives RenderAll(false),
            // E_LINEAR gives RenderAll(true), and E_NONE skips the redraw.
            if (m_svc.FigureMoveOffset.IsValidMove())
            {
                if (m_svc.CanRenderAll)
                {
                    m_view.RenderAll(true);
                }
            }
            else
            {
                int mode = m_svc.RenderFlagDirty;

                if (mode == (int)ERenderType.E_DYNAMIC)
                    m_view.RenderAll(false);

                if (mode == (int)ERenderType.E_LINEAR)
                    m_view.RenderAll(true);
            }
        }
    }
}
