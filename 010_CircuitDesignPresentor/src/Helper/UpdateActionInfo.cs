using System.Collections.Generic;
using System.Security.Permissions;

using GuiLabs.Undo;
using CircuitDesignPackage.Document;
// using Lemonade.ControlEvent; (no file declares this namespace)
// using Lemonade.LogEvent; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper
{
    /// <summary>
    /// 액션매니저 관련 처리 클래스
    /// 시스템의 BeginUpdate(), EndUpdate() 등을 사용할 경우
    /// 몇 가지 멤버 변경에 관하여 Undo/Redo가 제대로 처리되지 않는 문제가 발생한다.
    /// 예를 들어,
    /// 부품번호가 AA에서 AB로 변경되는 명령어를 사용자가 Undo/Redo할 경우
    /// 이를 처리하지 못하는 경우가 대부분이다.
    /// 이를 해결하기 위하여 본 클래스를 따로 만들었다.
    /// 본 클래스는 ComponentUpdateService 클래스에서 사용한다.
    /// </summary>
    public class UpdateActionInfo
    {
        /// <summary>
        /// Null when the parameterless constructor is used, so ExcuteActions() must not be called
        /// in that case.
        /// </summary>
        private readonly ICircuitDesign _design;

        #region Properties
        
        /// <summary>
        /// 기록해야 하는 액션 리스트
        /// </summary>
        public List<AbstractAction> Actions { get; set; }

        #endregion

        #region Constructor

        public UpdateActionInfo()
        {
            Actions = new List<AbstractAction>();
        }

        public UpdateActionInfo(ICircuitDesign design, List<AbstractAction> actions)
        {
            _design = design;
            Actions = actions;
        }

        public UpdateActionInfo(ICircuitDesign design)
        {
            _design = design;
            Actions = new List<AbstractAction>();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// 마우스 UP 이벤트 상황에 트랜잭션이 실행되도록 함.
        /// Updater 클래스에서 사용하고 있으며 해당 부분은 Figure가 Was Added, Removed 된 뒤 SchemaEvent의 Undo, Redo가 실행되고 있기 때문에
        /// 그 이후 컴포넌트 번호의 자동 변경 등의 작업이 일어나는 Updater 클래스에서 사용됨
        /// </summary>
        /// <param name="design"></param>
        /// <param name="actions"></param>
        public void AddActionsOnMouseUpEvent(ICircuitDesign design, List<AbstractAction> actions)
        {
            // Actions are deferred until the mouse-up point in the selection service instead of
            // being recorded now.
            foreach (AbstractAction action in actions)
            {
                design.Presentor.SelectionService.AfterMouseUpActions.Add(action);
            }
        }

        /// <summary>
        /// 액션을 실행하는 메서드
        /// </summary>
        /// <param name="design"></param>
        /// <param name="actions"></param>
        public void ExcuteActions(ICircuitDesign design, List<AbstractAction> actions)
        {
            // The given actions are recorded on the given design's manager.
            ActionManager am = design.ActionManager;

            // The transaction groups all recorded actions into a single undo step.
            using (Transaction.Create(am))
            {
                foreach (AbstractAction action in actions)
                {
                    am.RecordAction(action);
                }
            }
        }

        /// <summary>
        /// 기록할 액션리스트를 실행하는 메서드
        /// Presentor에서 실행됨
        /// </summary>
        public void ExcuteActions()
        {
            ActionManager am = _design.ActionManager;
            // Iterates over a copy, so recording cannot change the list while it is being walked.
            // Returns early when there is nothing to record.
            var backUp = new List<AbstractAction>(Actions);
            if(backUp.Count == 0) return;

            using (Transaction.Create(am))
            {
                foreach (AbstractAction action in backUp)
                {
                    am.RecordAction(action);
                }
            }

            // Cleared only after the transaction ends, so the same actions are never recorded
            // twice.
            Actions.Clear();
        }
        /// <summary>
        /// 참조할 액션리스트의 Execute() 실행하는 메서드
        /// Updater / ComponentUpdateService에서 실행됨
        /// </summary>
        public void NoneUndoableExecuteActions()
        {
            // Runs the actions directly with no undo entry, and does not clear Actions.
            foreach (AbstractAction action in Actions)
            {
                action.Execute();
            }
        }

        #endregion
    }
}
