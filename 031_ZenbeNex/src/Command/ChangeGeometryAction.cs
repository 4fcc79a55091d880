/*
 * Changes a figure's geometry in place, so the original object keeps its identity. Execute
 * overwrites its data from the new figure, and undo overwrites it from a copy taken at
 * construction. After each Save, SetBoundBoxes copies the fit and visible boxes from the source
 * onto the original, walking compound children and polyline sub-boxes by index.
 */
using System.Diagnostics;
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    public class ChangeGeometryAction : AbstractAction
    {
        private readonly IFigure m_originFigure;
        private readonly IFigure m_oldFigure;
        private readonly IFigure m_newFigure;
        
        public ChangeGeometryAction(IFigure originFigure, IFigure newFigure)
        {
            Name = "ChangeGeometryAction";
            m_originFigure = originFigure;
            m_newFigure = newFigure;
            // The snapshot is taken here, so the action must be built before the original is
            // edited.
            m_oldFigure = originFigure.Copy();
        }

        protected override void ExecuteCore()
        {
            m_originFigure.Save(m_newFigure);
            SetBoundBoxes(m_newFigure);
        }

        protected override void UnExecuteCore()
        {
            m_originFigure.Save(m_oldFigure);
            SetBoundBoxes(m_oldFigure);
        }

        /// <summary>
        /// Pairs items by position and uses the destination's counts, so the source needs at least
        /// as many children and sub fit boxes as the destination.
        /// </summary>
        protected void SetBoundBoxes(IFigure figure)
        {
            m_originFigure.FitBox.Set(figure.FitBox);
            m_originFigure.VisibleBox.Set(figure.VisibleBox);
            SetBoundBoxesRecursively(m_originFigure, figure);
            if (figure is IPolyPoint)
            {
                var dstPoly = m_originFigure as IPolyPoint;
                Debug.Assert(dstPoly != null, "dstPoly != null");
                int count = dstPoly.SubFitBoxes.Count;
                var srcPoly = figure as IPolyPoint;
                for (int i = 0; i < count; i++)
                {
                    dstPoly.SubFitBoxes[i].Set(srcPoly.SubFitBoxes[i]);
                }
            }
        }

        private void SetBoundBoxesRecursively(IFigure orgFigure, IFigure srcFigure)
        {
            var dstCompound = orgFigure as CompoundFigure;
            var srcCompound = srcFigure as CompoundFigure;
            // Stops unless both figures are compound. Leaf figures have already received their
            // boxes in SetBoundBoxes.
            if (dstCompound == null || srcCompound == null) return;

            int cnt = dstCompound.Figures.Count;
            for (int i = 0; i < cnt; i++)
            {
                var dstF = dstCompound.Figures[i];
                var scrF = srcCompound.Figures[i];
                dstF.FitBox.Set(scrF.FitBox);
                dstF.VisibleBox.Set(scrF.VisibleBox);
                SetBoundBoxesRecursively(dstF, scrF);
            }
        }
    }
}
