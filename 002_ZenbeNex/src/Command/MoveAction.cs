/*
 * Undoable move of an IMovable. Execute moves it by the given offset, and undo moves it by that
 * offset negated.
 */
using GuiLabs.Undo;
// using ZenbeNex.Common; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    /// <summary>
    /// IMovable 이동의 Undo/Redo 명령
    /// </summary>
    public class MoveAction : AbstractAction
    {


        #region Member Vars

        readonly Vector2D m_moveOffset;
        readonly Vector2D m_backOffset;
        readonly IMovable m_mov;
        #endregion



        #region Constructor

        public MoveAction(IMovable mov,Vector2D moveOffset)
        {
            Name = "MoveAction";

            m_mov = mov;
            m_moveOffset=moveOffset;
            // The offset is negated once here, so an offset of (3,-2) stores (-3,2). Both
            // directions then use fixed vectors built at construction.
            m_backOffset = new Vector2D(-moveOffset.X,-moveOffset.Y);

        }

        #endregion
      
        protected override void ExecuteCore()
        {
            m_mov.Move(m_moveOffset);
        }

        protected override void UnExecuteCore()
        {
            m_mov.Move(m_backOffset);
        }

    }
}
