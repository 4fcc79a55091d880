/*
 * Undoable move of an align-box text figure's first corner (AlignBoxX1, AlignBoxY1) to a new
 * point. The constructor computes, once, the shift the text needs from the new first corner, the
 * unchanged second corner, the rotation angle and the align category. Execute applies that shift
 * with MoveSelfOnly and sets the corner; undo applies the negated shift and restores the saved
 * corner.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class TextAlignBoxBasePointUptAction : AbstractAction
    {
        private readonly AlignBoxTextFigure m_atf;
        private readonly PointD m_upt;
        private readonly PointD m_old;
        private readonly Vector2D m_fmv;
        private readonly Vector2D m_rmv;

        public TextAlignBoxBasePointUptAction(AlignBoxTextFigure atf, IViewHandler vh, PointD upt)
        {
            Name = "TextAlignBoxBasePointUptAction";
            m_atf = atf;
            m_old = new PointD(atf.AlignBoxX1, atf.AlignBoxY1);
            m_upt = upt;
            m_fmv = FigureItemUtil.GetAlignBoxTextMoveVector(atf, vh, upt.X, upt.Y, atf.AlignBoxX2, atf.AlignBoxY2, atf.RotationAngle,
                atf.AlignCategory);
            m_rmv = new Vector2D(-m_fmv.X, -m_fmv.Y);
        }

        protected override void ExecuteCore()
        {
            m_atf.MoveSelfOnly(m_fmv);
            m_atf.AlignBoxX1 = m_upt.X;
            m_atf.AlignBoxY1 = m_upt.Y;
        }

        protected override void UnExecuteCore()
        {
            m_atf.MoveSelfOnly(m_rmv);
            m_atf.AlignBoxX1 = m_old.X;
            m_atf.AlignBoxY1 = m_old.Y;
        }
    }
}
