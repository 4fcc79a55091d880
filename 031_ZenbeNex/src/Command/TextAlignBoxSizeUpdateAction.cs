/*
 * Undoable replacement of an align-box text figure's whole TextAlignBox. The old box comes from
 * GetAB at construction, and the text shift is computed from the new box, the angle and the align
 * category. Execute moves the text by that shift and sets the new box; undo moves back by the
 * negated shift and restores the old box.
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
            Name = "TextAlignBoxSizeUpdateAction";
            m_atf = atf;
            m_oldAB = atf.GetAB(); 
            m_newAB = ab;
            m_fmv = FigureItemUtil.GetAlignBoxTextMoveVector(atf, vh, ab, atf.RotationAngle, atf.AlignCategory);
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
