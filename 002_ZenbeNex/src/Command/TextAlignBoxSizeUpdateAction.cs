/*
 * Makes resizing an AlignBoxTextFigure's align box undoable: the constructor records the current
 * box and computes the figure's move vector for the new box once, from its rotation angle and
 * align category. Execute shifts the figure by that vector and sets the new box; undo shifts it
 * back and restores the recorded box.
 */
using GuiLabs.Undo;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;


namespace ZenbeNex.Command
{
    public class TextAlignBoxSizeUpdateAction : AbstractAction
    {
        private readonly AlignBoxTextFigure m_atf;
        private readonly TextAlignBox m_oldAB;
        private readonly TextAlignBox m_newAB;
        private readonly Vector2D m_fmv;
        private readonly Vector2D m_rmv;

        public TextAlignBoxSizeUpdateAction(AlignBoxTextFigure atf, IViewHandler vh, TextAlignBox ab)
        {
            this.Name = "TextAlignBoxSizeUpdateAction";
            this.m_atf = atf;
            this.m_oldAB = atf.GetAB();
            this.m_newAB = ab;
            this.m_fmv = FigureItemUtil.GetAlignBoxTextMoveVector(
                atf,
                vh,
                ab,
                atf.RotationAngle,
                atf.AlignCategory
            );
            // The reverse vector is the exact negation, e.g. (3, -2) gives (-3, 2), so undo
            // cancels the execute shift.
            m_rmv = new Vector2D(-m_fmv.X, -m_fmv.Y);
        }

        protected override void ExecuteCore()
        {
            m_atf.MoveSelfOnly(m_fmv);
            m_atf.SetAB(m_newAB);
        }

        protected override void UnExecuteCore()
        {
            m_atf.MoveSelfOnly(m_rmv);
            m_atf.SetAB(m_oldAB);
        }
    }
}
