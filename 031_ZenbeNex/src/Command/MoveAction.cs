/*
 * Undoable move of an IMovable by a fixed offset. Undo moves it by the negated offset, which is
 * computed once at construction.
 */
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class MoveAction : AbstractAction
    {
        private readonly Vector2D m_moveOffset;
        private readonly Vector2D m_backOffset;
        private readonly IMovable m_mov;

        public MoveAction(IMovable mov, Vector2D moveOffset)
        {
            Name = "MoveAction";
            m_mov = mov;
            m_moveOffset = moveOffset;
            // An offset of (3, -2) gives a back offset of (-3, 2), so execute followed by undo
            // adds up to a zero offset.
            m_backOffset = new Vector2D(-moveOffset.X, -moveOffset.Y);
        }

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
