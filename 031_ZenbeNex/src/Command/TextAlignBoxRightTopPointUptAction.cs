/*
 * Undoable move of an align-box text figure's second corner (AlignBoxX2, AlignBoxY2) to a new
 * point, the counterpart of TextAlignBoxBasePointUptAction. The shift is computed once in the
 * constructor from the unchanged first corner, the new second corner, the angle and the align
 * category, so the figure must stay as it is until execute. Undo moves by the negated shift and
 * puts the old corner back.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class TextAlignBoxRightTopPointUptAction : AbstractAction
    {
        private readonly AlignBoxTextFigure m_atf;
        private readonly PointD m_upt;
        private readonly PointD m_old;
        private readonly Vector2D m_fmv;
        private readonly Vector2D m_rmv;

        public TextAlignBoxRightTopPointUptAction(AlignBoxTextFigure atf, IViewHandler vh, PointD upt)
        {
            Name = "TextAlignBoxRightTopPointUptAction";
            m_atf = atf;
            m_old = new PointD(atf.AlignBoxX2, atf.AlignBoxY2);
            m_upt = upt;
            m_fmv = FigureItemUtil.GetAlignBoxTextMoveVector(atf, vh, atf.AlignBoxX1, atf.AlignBoxY1, upt.X, upt.Y, atf.RotationAngle, atf.AlignCategory);
            m_rmv = new Vector2D(-m_fmv.X, -m_fmv.Y);
        }

        protected override void ExecuteCore()
        {
            m_atf.MoveSelfOnly(m_fmv);
            m_atf.AlignBoxX2 = m_upt.X;
            m_atf.AlignBoxY2 = m_upt.Y;
        }

        protected override void UnExecuteCore()
        {
            m_atf.MoveSelfOnly(m_rmv);
            m_atf.AlignBoxX2 = m_old.X;
            m_atf.AlignBoxY2 = m_old.Y;
        }
    }
}
