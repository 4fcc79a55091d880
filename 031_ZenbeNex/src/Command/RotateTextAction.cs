/*
 * Undoable rotation of a text figure. The constructor snapshots the current rotation state into
 * one RotateTextInfo and uses the view handler to compute the target state into another. Execute
 * and undo then only copy one of the two onto the figure. Both snapshots are fixed at
 * construction, so the figure must not change between building the action and running it.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class RotateTextAction<T> : AbstractAction where T : BaseFigure, IText, IHitTestBoundary
    {
        private readonly T m_txtFigure;
        private readonly RotateTextInfo m_oldRotTxtInfo;
        private readonly RotateTextInfo m_newRotTxtInfo;

        public RotateTextAction(T txtFigure, double rotateAngle, IViewHandler vh)
        {
            Name = "RotateTextAction";
            m_txtFigure = txtFigure;
            m_oldRotTxtInfo = new RotateTextInfo(txtFigure.RotationAngle);
            m_newRotTxtInfo = new RotateTextInfo(rotateAngle);
            // The old state must be captured first. SetNewTextBoundaries also reads the figure's
            // current angle as the starting angle for the align box.
            SetOldTextBoundaries();
            SetNewTextBoundaries(vh);
        }

        /// <summary>
        /// Returns the new state's path array itself, not a copy. It is null when the target angle
        /// is 0.
        /// </summary>
        public PointD[] HitTestPath
        {
            get { return m_newRotTxtInfo.HitTestPath; }
        }

        protected override void ExecuteCore()
        {
            Execute(m_newRotTxtInfo);
        }

        protected override void UnExecuteCore()
        {
            Execute(m_oldRotTxtInfo);
        }

        private void SetOldTextBoundaries()
        {
            if (m_txtFigure.PathPoints != null)
            {
                var oldPts = m_txtFigure.PathPoints;
                int num = oldPts.Length;
                var newPts = new PointD[num];
                // A null PathPoints array leaves the old path null, so undo clears PathPoints.
                oldPts.CopyTo(newPts, 0);
                m_oldRotTxtInfo.HitTestPath = newPts;
            }
       
            // Stored as new Rectangle2D objects, while Execute writes them back into the figure's
            // own boxes through Set.
            m_oldRotTxtInfo.FitBox = new Rectangle2D(m_txtFigure.FitBox);
            m_oldRotTxtInfo.VisibleBox = new Rectangle2D(m_txtFigure.VisibleBox);
            var atf = m_txtFigure as AlignBoxTextFigure;
            if (atf != null)
            {
                m_oldRotTxtInfo.AlignBoxX1 = atf.AlignBoxX1;
                m_oldRotTxtInfo.AlignBoxY1 = atf.AlignBoxY1;
                m_oldRotTxtInfo.AlignBoxX2 = atf.AlignBoxX2;
                m_oldRotTxtInfo.AlignBoxY2 = atf.AlignBoxY2;
            }
        }

        private void SetNewTextBoundaries(IViewHandler vh)
        {
            // The unrotated text box, measured through the view handler, is the base for both
            // branches.
            Rectangle2D box = FigureItemUtil.GetTextBoundBox(m_txtFigure, vh);
            // Only a non-zero angle builds a rotated hit-test path. A zero angle uses
            // the unrotated text box as both fit and visible box, and the path stays null.
            if (m_newRotTxtInfo.RotateAngle != 0)
            {
                PointD[] newPathPts = GeometryUtil.GetHitTestBoundary(m_txtFigure.X, m_txtFigure.Y, box, m_newRotTxtInfo.RotateAngle);
                m_newRotTxtInfo.HitTestPath = newPathPts;
                // The fit box is the bound box of the rotated path, and the visible box is built
                // from the fit box.
                m_newRotTxtInfo.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(newPathPts));
                m_newRotTxtInfo.VisibleBox = new Rectangle2D(m_newRotTxtInfo.FitBox);
            }
            else
            {
                m_newRotTxtInfo.FitBox = new Rectangle2D(box);
                m_newRotTxtInfo.VisibleBox = new Rectangle2D(box);
            }

            var atf = m_txtFigure as AlignBoxTextFigure;
            if (atf != null)
            {
                double txtOldAngle = m_txtFigure.RotationAngle;
                double txtNewAngle = m_newRotTxtInfo.RotateAngle;
                double x1 = atf.AlignBoxX1;
                double y1 = atf.AlignBoxY1;
                double x2 = atf.AlignBoxX2;
                double y2 = atf.AlignBoxY2;
                PointD ab1 = new PointD(0f, 0f);
                PointD ab2 = new PointD(0f, 0f);
                // Takes the figure's X and Y, the current corners and both angles, and returns the
                // rotated corners through the ref points ab1 and ab2.
                GeometryUtil.GetRotatedAlignBoxPoints(atf.X, atf.Y, x1, y1, x2, y2, txtOldAngle, txtNewAngle, ref ab1, ref ab2);
                m_newRotTxtInfo.AlignBoxX1 = ab1.X;
                m_newRotTxtInfo.AlignBoxY1 = ab1.Y;
                m_newRotTxtInfo.AlignBoxX2 = ab2.X;
                m_newRotTxtInfo.AlignBoxY2 = ab2.Y;
            }
        }

        /// <summary>
        /// Applies one snapshot. Each call gives the figure a fresh copy of the stored path, so the
        /// snapshot's array is not shared with the figure.
        /// </summary>
        private void Execute(RotateTextInfo txtInfo)
        {
            m_txtFigure.RotationAngle = txtInfo.RotateAngle;
            m_txtFigure.FitBox.Set(txtInfo.FitBox);
            m_txtFigure.VisibleBox.Set(txtInfo.VisibleBox);
            var pathPts = txtInfo.HitTestPath;
            if (pathPts != null)
            {
                var newPts = new PointD[pathPts.Length];
                pathPts.CopyTo(newPts, 0);
                m_txtFigure.PathPoints = newPts;
            }
            else
            {
                m_txtFigure.PathPoints = null;
            }

            var atf = m_txtFigure as AlignBoxTextFigure;
            if (atf != null)
            {
                atf.AlignBoxX1 = txtInfo.AlignBoxX1;
                atf.AlignBoxY1 = txtInfo.AlignBoxY1;
                atf.AlignBoxX2 = txtInfo.AlignBoxX2;
                atf.AlignBoxY2 = txtInfo.AlignBoxY2;
            }
        }
    }
}
