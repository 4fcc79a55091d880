/*
 * An undoable move of an aligned text box's first corner to a new point. The constructor works out
 * the figure's move vector once, from the new corner, the unchanged second corner, the rotation
 * and the alignment. Undo applies the opposite vector and restores the corner stored at
 * construction.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class TextAlignBoxBasePointUptAction : AbstractAction
    {
        readonly AlignBoxTextFigure m_atf;
        readonly PointD m_upt; 
        readonly PointD m_old;
        readonly Vector2D m_fmv; 
        readonly Vector2D m_rmv; 
        public TextAlignBoxBasePointUptAction(AlignBoxTextFigure atf, IViewHandler vh, PointD upt)
        {
            Name = "TextAlignBoxBasePointUptAction";
            m_atf = atf;
            // The old corner is captured before any execute, so undo returns to this exact
            // position.
            m_old = new PointD(atf.AlignBoxX1, atf.AlignBoxY1);
            m_upt = upt;
            m_fmv = FigureItemUtil.GetAlignBoxTextMoveVector(atf, vh, upt.X, upt.Y, atf.AlignBoxX2, atf.AlignBoxY2, atf.RotationAngle, atf.AlignCategory);
            // The reverse vector is the negation, for example (3, -2) becomes (-3, 2).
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
