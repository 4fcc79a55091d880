/*
 * Changes the text of a figure that carries text and can be hit-tested, as an undoable step,
 * together with its fit box, visible box and hit-test path. The constructor first saves the
 * figure's current state in one ChangeTextInfo. It then sets the new text on the figure, measures
 * it and stores the resulting boundaries in a second ChangeTextInfo. Execute applies the new
 * snapshot and undo applies the old one, both through the same private Execute.
 */
using System;

using GuiLabs.Undo;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Command
{
    public class ChangeTextAction<T> : AbstractAction
        where T : BaseFigure, IText, IHitTestBoundary
    {
        private readonly T m_txtFigure;
        private readonly ChangeTextInfo m_oldTxtInfo;
        private readonly ChangeTextInfo m_newTxtInfo;

        public ChangeTextAction(T txtFigure, string txt, IViewHandler vh)
        {
            this.m_txtFigure = txtFigure;
            m_oldTxtInfo = new ChangeTextInfo(txtFigure.Text);
            m_newTxtInfo = new ChangeTextInfo(txt);

            // Must run before SetNewTextBoundaries, which overwrites the figure's Text in order to
            // measure the new string.
            this.SetOldTextBoundaries();
            this.SetNewTextBoundaries(vh, txt);
        }

        protected override void ExecuteCore()
        {
            this.Execute(this.m_newTxtInfo);
        }
        protected override void UnExecuteCore()
        {
            this.Execute(this.m_oldTxtInfo);
        }
        private void SetOldTextBoundaries()
        {
            if (this.m_txtFigure.PathPoints != null)
            {
                var pathPoints = this.m_txtFigure.PathPoints;
                int len = pathPoints.Length;
                var oldPathPoints = new PointD[len];
                // Copied into a new array so the snapshot does not share the array instance that
                // the figure holds.
                pathPoints.CopyTo(oldPathPoints, 0);
                this.m_oldTxtInfo.HitTestPath = oldPathPoints;
            }

            this.m_oldTxtInfo.FitBox = new Rectangle2D(this.m_txtFigure.FitBox);
            this.m_oldTxtInfo.VisibleBox = new Rectangle2D(this.m_txtFigure.VisibleBox);
        }

        private void SetNewTextBoundaries(IViewHandler vh, string text)
        {
            // From here on the figure already carries the new text, before ExecuteCore is ever
            // called.
            this.m_txtFigure.Text = text;
            Rectangle2D newVisibleBox = FigureItemUtil.GetTextBoundBox((IText)m_txtFigure, vh);

            // Only a positive angle builds a rotated hit-test polygon; otherwise both boxes equal
            // the measured box and HitTestPath stays null.
            if (m_txtFigure.RotationAngle > 0)
            {
                double centerX = m_txtFigure.X;
                double centerY = m_txtFigure.Y;
                PointD[] pts = GeometryUtil.GetHitTestBoundary(centerX, centerY, newVisibleBox, m_txtFigure.RotationAngle);
                m_newTxtInfo.HitTestPath = pts;
                m_newTxtInfo.FitBox = new Rectangle2D((IMinMaxBox)GeometryUtil.GetFitBoundBox(pts));
                m_newTxtInfo.VisibleBox = new Rectangle2D((IRectangle2D)m_newTxtInfo.FitBox);
            }
            else
            {
                m_newTxtInfo.FitBox = new Rectangle2D((IRectangle2D)newVisibleBox);
                m_newTxtInfo.VisibleBox = new Rectangle2D((IRectangle2D)newVisibleBox);
            }
        }

        private void Execute(ChangeTextInfo txtInfo)
        {
            this.m_txtFigure.Text = txtInfo.Text;
            this.m_txtFigure.FitBox.Set((IRectangle2D)txtInfo.FitBox);
            this.m_txtFigure.VisibleBox.Set((IRectangle2D)txtInfo.VisibleBox);
            // When no path was stored, the figure's PathPoints are left as they are.
            if (txtInfo.HitTestPath != null)
            {
                var pts = new PointD[txtInfo.HitTestPath.Length];
                txtInfo.HitTestPath.CopyTo(pts, 0);
                this.m_txtFigure.PathPoints = pts;
            }
        }
    }
}
