/*
 * Finishes a mouse gesture on selected figures when the button is released. It first resets the
 * view's snap controller and runs any pending after-move action. On a left release it checks the
 * move, lets each figure controller finish, and records the queued actions as one undo
 * transaction. It then resets the controllers and repaints according to the move and the render
 * flag; any other button only resets. State is shared through the ISelectionService (controllers,
 * move offset, action queue, render flag) and the SelectionMarker, and the order of the private
 * calls matters.
 */
namespace ZenbeNex.Controller
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    using GuiLabs.Undo;

    using ZenbeNex.Kernel;
    using ZenbeNex.View;

    public class SelectControllerMouseUpAction
        : IMouseAction
    {
        public SelectControllerMouseUpAction(
            IView view,
            ISelectionService svc,
            SelectionMarker smk)
        {
            this.m_view = view;
            this.m_svc = svc;
            this.m_selectionMarker = smk;
        }

        private readonly ISelectionService m_svc;
        private readonly SelectionMarker m_selectionMarker;
        private readonly IView m_view;

        public void Do(MouseEventArgs e)
        {
            // 스냅 설정 가능 상태로 초기화
            var snapController = SnapUtil.GetSnapController(this.m_view);

            if (snapController != null)
            {
                // Passes int.MinValue for both coordinates as the reset value, then clears the
                // guide drawing left from the drag.
                snapController.Init(int.MinValue, int.MinValue);
                snapController.InitGuideGraphics();
            }

            if (this.m_svc.AfterMoveMouseAction != null)
            {
                this.m_svc.AfterMoveMouseAction.Do(e);
            }

            if (e.Button == MouseButtons.Left)
            {
                WriteLineWrapper.Println(string.Empty);
                WriteLineWrapper.Println("마우스업 로직 수행");
                WriteLineWrapper.Println(string.Empty);

                // Update must come before Cleanup, because Cleanup reinitializes the controllers
                // and empties AfterMouseUpActions, which ExecuteActions needs to record.
                this.Update(e);
                this.Cleanup();

                // These two calls query FigureMoveOffset.IsValidMove again rather than using the
                // narrowed result computed inside Update.
                this.ChangeFigureControlMethod();
                this.UpdateViewAfterFigureControlled();
                this.m_selectionMarker.Initialize();
            }
            else
            {
                this.Cleanup();
                this.m_selectionMarker.Initialize();
            }

            // Reset only after UpdateViewAfterFigureControlled has read the flag to choose its
            // repaint.
            this.m_svc.RenderFlagDirty = RenderFlagKind.NotDirty;
        }
        
        private void Update(MouseEventArgs e)
        {
            // Totals must be refreshed first, since IsValidMove is judged on them.
            this.m_svc.FigureMoveOffset.UpdateTotalMovements();
            var isValidMove = this.m_svc.FigureMoveOffset.IsValidMove();

            if (isValidMove)
            {
                // A geometrically valid move is downgraded to invalid when no controller qualifies
                // as a comparison sample.
                isValidMove = this.ConsiderEnableAddActionsOrNot();

                WriteLineWrapper.Println("유효한 움직임 여부 : " + isValidMove);
                WriteLineWrapper.Println("도형 컨트롤러 갯수 : " + this.m_svc.FigureControllers.Count);
                WriteLineWrapper.Println("도형 이동간격 종류 : " + this.m_svc.FigureMoveOffset.MoveMode);
                WriteLineWrapper.Println(string.Empty);
            }

            // An exception from a controller's OnMouseUp is logged and the move is then not
            // recorded; the remaining cleanup and view reset still run.
            try
            {
                foreach (var figureController in this.m_svc.FigureControllers.Values)
                {
                    // Every controller receives the same validity flag before its OnMouseUp runs.
                    figureController.IsValidMove = isValidMove;

                    figureController.OnMouseUp(e);

                    // OnMouseUp can empty the controller collection; the loop stops then instead
                    // of advancing over the changed collection.
                    if (this.m_svc.FigureControllers.Values.Count == 0)
                    {
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                WriteLineWrapper.Println("OnMouseUp 예외 : " + ex);
                isValidMove = false;
            }

            if (isValidMove)
            {
                var view = this.m_view as CadControl;
                // The end-of-move notice comes before the actions are recorded, and the commit
                // notice after them.
                view.OnEndFigureMove();

                this.ExecuteActions();

                view.OnCommitAfterMouseUpAction();
            }
        }
        
        private bool ConsiderEnableAddActionsOrNot()
        {
            // Only the count and the sample lookup use this copy.
            var ctrList = new List<IFigureController>(this.m_svc.FigureControllers.Values);

            if (!(ctrList.Count > 0))
            {
                WriteLineWrapper.Println("선택된 도형 없음");
                return false;
            }

            WriteLineWrapper.Println(string.Empty);

            // Only whether a sample exists matters; the sample itself is discarded.
            var sampleCtrl = this.GetCompareGeometrySampleController(ctrList);
            if (sampleCtrl == null)
            {
                return false;
            }

            return true;
        }

        private IFigureController GetCompareGeometrySampleController(IEnumerable<IFigureController> controllers)
        {
            // Example: controllers [NullFigureController, A with SizeCatagory -1, B with
            // SizeCatagory 2] give A for a body move but B for a resize, because a resize also
            // requires SizeCatagory >= 0.
            if (this.m_selectionMarker.CanBeFigureBodyMove)
            {
                WriteLineWrapper.Println("움직임 종류 : 도형 이동");

                return controllers.FirstOrDefault(figureController => !(figureController is NullFigureController));
            }

            WriteLineWrapper.Println("움직임 종류 : 도형 변형");
            return
                controllers.Where(figureController => !(figureController is NullFigureController)).FirstOrDefault(
                    figureController => figureController.SizeCatagory >= 0);
        }

        private void ExecuteActions()
        {
            if (this.m_svc.AfterMouseUpActions.Count > 0)
            {
                WriteLineWrapper.Println(string.Empty);
                WriteLineWrapper.Println("유효한 움직임이므로 액션 추가~~~");
                WriteLineWrapper.Println(string.Empty);
                // All queued actions are recorded inside one transaction on the container's action
                // manager, so they are grouped together as a single undoable step.
                using (Transaction.Create(this.m_svc.FigureContainer.ActionManager))
                {
                    foreach (var action in this.m_svc.AfterMouseUpActions)
                    {
                        this.m_svc.FigureContainer.ActionManager.RecordAction(action);
                    }
                }
            }
        }

        private void Cleanup()
        {
            // Each controller is reinitialized first; relation controllers are cleared afterwards
            // in a separate pass.
            foreach (var figureController in this.m_svc.FigureControllers.Values)
            {
                IFigureController controller = figureController;
                controller.Initialize();
            }

            // 연관도형 컨트롤러 초기화
            var controllers = new List<IFigureController>(this.m_svc.FigureControllers.Values);

            foreach (var figureController in controllers)
            {
                IFigureController controller = figureController;
                controller.ClearRelationControllers();
            }

            // Clearing the queue keeps actions from this gesture from being recorded by a later
            // one.
            this.m_svc.AfterMouseUpActions.Clear();
        }

        private void ChangeFigureControlMethod()
        {
            // The control method is switched only when the move was not valid and the marker holds
            // a controller to switch.
            if (!this.m_svc.FigureMoveOffset.IsValidMove()
                && CheckUtil.ExistObject(this.m_selectionMarker.ChangeControlMethodController))
            {
                this.m_selectionMarker.ChangeControlMethodController.ChangeSizeMethod();
            }
        }

        private void UpdateViewAfterFigureControlled()
        {
            // For a valid move the full repaint with true happens only if CanRenderAll is set. For
            // an invalid move the dirty flag decides: ChangedStandard3dPoint repaints with false
            // and ChangedAttributes with true. Any other flag leaves the view as it is.
            if (this.m_svc.FigureMoveOffset.IsValidMove())
            {
                if (this.m_svc.CanRenderAll)
                {
                    this.m_view.RenderAll(true);
                }
            }
            else
            {
                var flag = this.m_svc.RenderFlagDirty;

                switch (flag)
                {
                    case RenderFlagKind.ChangedStandard3dPoint:
                        this.m_view.RenderAll(false);
                        break;
                    case RenderFlagKind.ChangedAttributes:
                        this.m_view.RenderAll(true);
                        break;
                }
            }
        }
    }
}
