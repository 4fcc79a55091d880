/*
 * An undoable geometry change. On execute, the target figure takes the new figure's data. On undo,
 * it takes back a snapshot copied when the action was built. In both directions the bounding boxes
 * are then copied from the same source figure, walking nested compound figures and, for polypoint
 * figures, their per-segment boxes. Because the snapshot is taken in the constructor, the action
 * has to be built before the target is altered.
 */
using GuiLabs.Undo;
using ZenbeNex.Kernel;

namespace ZenbeNex.Command
{
    public class ChangeGeometryAction : AbstractAction
    {
        #region - Constructor -
        public ChangeGeometryAction(IFigure originFigure, IFigure newFigure)
        {
            Name = "ChangeGeometryAction";
            m_originFigure = originFigure;
            m_newFigure = newFigure;
            
            // Undo restores the state as it stood at construction, however many times Execute and
            // UnExecute alternate.
            m_oldFigure = originFigure.Copy();


        }


        #endregion
        #region - Functions -
        protected override void ExecuteCore()
        {
            m_originFigure.Save(m_newFigure);

            // The boxes are set explicitly after Save, from the same figure that was saved, so
            // FitBox and VisibleBox match it down through nested figures.
            SetBoundBoxes(m_newFigure);
        }

        protected override void UnExecuteCore()
        {
            m_originFigure.Save(m_oldFigure);

            SetBoundBoxes(m_oldFigure);
        }

        #endregion

        #region - Member Functions -
        protected void SetBoundBoxes(IFigure figure)
        {
            m_originFigure.FitBox.Set(figure.FitBox);
            m_originFigure.VisibleBox.Set(figure.VisibleBox);

            SetBoundBoxesRecursively(m_originFigure, figure);

            if (figure is IPolyPoint)
            {
                var dstPoly = m_originFigure as IPolyPoint;
                System.Diagnostics.Debug.Assert(dstPoly != null, "dstPoly != null");
                var cnt = dstPoly.SubFitBoxes.Count;
                var srcPoly = figure as IPolyPoint;
                // The destination's SubFitBoxes count drives the loop, so the source must hold at
                // least as many entries. srcPoly is used because figure already passed the
                // IPolyPoint test.
                for (int i = 0; i < cnt; i++)
                {
                    dstPoly.SubFitBoxes[i].Set(srcPoly.SubFitBoxes[i]);
                }
            }
        }

        void SetBoundBoxesRecursively(IFigure orgFigure, IFigure srcFigure)
        {
            var orgCf = orgFigure as CompoundFigure;
            var cf = srcFigure as CompoundFigure;
            // Recursion stops at the first level where either side is not a compound figure.
            if (orgCf == null || cf == null) return;

            // Children are paired by index, using the target's child count, so the source needs at
            // least as many children in the same order.
            var subFigCount = orgCf.Figures.Count;
            for (int i = 0; i < subFigCount; i++)
            {
                IFigure orgSubFigure = orgCf.Figures[i];
                IFigure subFigure = cf.Figures[i];
                orgSubFigure.FitBox.Set(subFigure.FitBox);
                orgSubFigure.VisibleBox.Set(subFigure.VisibleBox);
                SetBoundBoxesRecursively(orgSubFigure, subFigure);
            }
        }
        #endregion

        #region - Members -
        readonly IFigure m_oldFigure;

        readonly IFigure m_originFigure;

        readonly IFigure m_newFigure;
        #endregion
    }

}
