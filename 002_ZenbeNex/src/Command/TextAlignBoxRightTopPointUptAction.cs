/*
 * Undoable action that moves the right-top corner (X2, Y2) of a text's align box to a new point.
 * It also shifts the text by a vector worked out once, when the action is built. Undo applies the
 * negated vector and restores the saved corner.
 */
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
using ZenbeNex.View;
using GuiLabs.Undo;

namespace ZenbeNex.Command
{
    public class TextAlignBoxRightTopPointUptAction : AbstractAction
    {
        readonly AlignBoxTextFigure m_atf;
        readonly PointD m_upt;

        readonly PointD m_old;
        readonly Vector2D m_fmv, m_rmv;

        public TextAlignBoxRightTopPointUptAction(AlignBoxTextFigure atf, IViewHandler vh, PointD upt)
        {
            Name = "TextAlignBoxRightTopPointUptAction";
            m_atf = atf;
            m_old = new PointD(atf.AlignBoxX2, atf.AlignBoxY2);
            m_upt = upt;
            // The move vector is computed from the fixed X1/Y1 corner, the new point, the rotation
            // and the align category as they are at construction time.
            m_fmv = ZenbeNex.Kernel.FigureItemUtil.GetAlignBoxTextMoveVector(atf, vh, atf.AlignBoxX1, atf.AlignBoxY1,
                upt.X, upt.Y,
                atf.RotationAngle, atf.AlignCategory);
            // The reverse vector is the exact negation, so (3, -2) becomes (-3, 2) and undo
            // returns the text to where it was.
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
