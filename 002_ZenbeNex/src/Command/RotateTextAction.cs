/*
 * Makes rotating a text figure an undoable action by storing two complete states in RotateTextInfo
 * objects. The constructor captures the figure's current angle, hit-test path, fit box, visible
 * box and, for align-box text, the align-box corners. It then computes the matching values for the
 * requested angle. ExecuteCore applies the new state and UnExecuteCore applies the old one, both
 * through Execute, so redo and undo swap stored snapshots without recomputing anything. The view
 * handler is used only while building the new state.
 */
using System;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using GuiLabs.Undo;

namespace ZenbeNex.Command
{
    public class RotateTextAction<T> : AbstractAction where T : BaseFigure ,IText,IHitTestBoundary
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
            // The old state must be captured first. Both steps read the figure's current angle and
            // boxes, which must not yet have been changed by this action.
            SetOldTextBoundaries();
            SetNewTextBoundaries(vh);
        }

        public PointD[] HitTestPath
        {
            // Returns the array held by the new snapshot itself, not a copy.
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
                PointD[] pnts = m_txtFigure.PathPoints;
                int len = pnts.Length;
                PointD[] points = new PointD[len];
                // Copied into a new array so the snapshot doesn't share the figure's array object.
                // If PathPoints is null, the old snapshot's path is left at whatever
                // RotateTextInfo starts with.
                pnts.CopyTo(points, 0);
                m_oldRotTxtInfo.HitTestPath = points;
            }
            
            // New Rectangle2D objects are needed because Execute overwrites the figure's boxes in
            // place through Set. Storing the figure's own instances would make the old state
            // change along with them.
            m_oldRotTxtInfo.FitBox = new Rectangle2D(m_txtFigure.FitBox);
            m_oldRotTxtInfo.VisibleBox = new Rectangle2D(m_txtFigure.VisibleBox);
            AlignBoxTextFigure alignBoxTxtFigure = m_txtFigure as AlignBoxTextFigure;
            if (alignBoxTxtFigure != null)
            {
                m_oldRotTxtInfo.AlignBoxX1 = alignBoxTxtFigure.AlignBoxX1;
                m_oldRotTxtInfo.AlignBoxY1 = alignBoxTxtFigure.AlignBoxY1;
                m_oldRotTxtInfo.AlignBoxX2 = alignBoxTxtFigure.AlignBoxX2;
                m_oldRotTxtInfo.AlignBoxY2 = alignBoxTxtFigure.AlignBoxY2;
            }
        }

        private void SetNewTextBoundaries(IViewHandler vh)
        {
            Rectangle2D visibleRect = FigureItemUtil.GetTextBoundBox(m_txtFigure,vh);
            // Only a nonzero angle gets a rotated hit-test outline; zero leaves
            // HitTestPath null, so Execute clears PathPoints and hit testing falls back to the
            // axis-aligned box.
            if (m_newRotTxtInfo.RotateAngle != 0)
            {
                // The outline is rotated about the figure's X and Y. The fit box becomes the box
                // enclosing that outline, and the visible box is set equal to it.
                PointD[] newHitTestPath = GeometryUtil.GetHitTestBoundary(m_txtFigure.X, m_txtFigure.Y, visibleRect, m_newRotTxtInfo.RotateAngle);
                m_newRotTxtInfo.HitTestPath = newHitTestPath;
                m_newRotTxtInfo.FitBox = new Rectangle2D(GeometryUtil.GetFitBoundBox(newHitTestPath));
                m_newRotTxtInfo.VisibleBox = new Rectangle2D(m_newRotTxtInfo.FitBox);
            }
            else
            {
                // With no rotation, both boxes are just the plain text bounds from the view
                // handler.
                m_newRotTxtInfo.FitBox = new Rectangle2D(visibleRect);
                m_newRotTxtInfo.VisibleBox = new Rectangle2D(visibleRect);
            }

            AlignBoxTextFigure alignBoxTxtFigure = m_txtFigure as AlignBoxTextFigure;
            if (alignBoxTxtFigure != null)
            {
                double centerX = m_txtFigure.X;
                double centerY = m_txtFigure.Y;
                double oldRotateAngle = m_txtFigure.RotationAngle;
                double newRotateAngle = m_newRotTxtInfo.RotateAngle;
                double x1 = alignBoxTxtFigure.AlignBoxX1;
                double y1 = alignBoxTxtFigure.AlignBoxY1;
                double x2 = alignBoxTxtFigure.AlignBoxX2;
                double y2 = alignBoxTxtFigure.AlignBoxY2;
                PointD newBoxPoint1 = new PointD(0, 0);
                PointD newBoxPont2 = new PointD(0, 0);
                // The new corners are derived from both the figure's current angle and the target
                // angle. The result therefore depends on the figure's state when the action is
                // built.
                GeometryUtil.GetRotatedAlignBoxPoints(centerX, centerY, x1, y1, x2, y2, oldRotateAngle,newRotateAngle, out newBoxPoint1,out newBoxPont2);
                m_newRotTxtInfo.AlignBoxX1 = newBoxPoint1.X;
                m_newRotTxtInfo.AlignBoxY1 = newBoxPoint1.Y;
                m_newRotTxtInfo.AlignBoxX2 = newBoxPont2.X;
                m_newRotTxtInfo.AlignBoxY2 = newBoxPont2.Y;
            }
        }

        private void Execute(RotateTextInfo txtInfo)
        {
            m_txtFigure.RotationAngle = txtInfo.RotateAngle;
            // The boxes are updated in place with Set, so any code holding the figure's FitBox or
            // VisibleBox objects sees the change.
            m_txtFigure.FitBox.Set(txtInfo.FitBox);
            m_txtFigure.VisibleBox.Set(txtInfo.VisibleBox);
            PointD[] pnts = txtInfo.HitTestPath;
            if (pnts != null)
            {
                // The figure gets its own copy, never the snapshot's array, so repeated undo and
                // redo keep each snapshot intact.
                PointD[] points = new PointD[pnts.Length];
                pnts.CopyTo(points, 0);
                m_txtFigure.PathPoints = points;
            }
            else
            {
                m_txtFigure.PathPoints = null;
            }

            AlignBoxTextFigure alignBoxTxtFigure = m_txtFigure as AlignBoxTextFigure;
            if (alignBoxTxtFigure != null)
            {
                alignBoxTxtFigure.AlignBoxX1 = txtInfo.AlignBoxX1;
                alignBoxTxtFigure.AlignBoxY1 = txtInfo.AlignBoxY1;
                alignBoxTxtFigure.AlignBoxX2 = txtInfo.AlignBoxX2;
                alignBoxTxtFigure.AlignBoxY2 = txtInfo.AlignBoxY2;
            }
          
        }
    }
}
