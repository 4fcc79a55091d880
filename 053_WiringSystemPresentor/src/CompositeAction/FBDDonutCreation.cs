/*
 * Wraps the creation of one already built donut figure as a composite action. Reading
 * ExecutionItems yields a one-element list that adds the figure to the presentor's figure
 * container, with no layer, part assignment or relation involved.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using System.Collections.Generic;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 도넛 작성 액션
    /// </summary>
    public class FBDDonutCreation : CompositeAction
    {
        #region member

        /// <summary>
        /// 도넛 Figure
        /// </summary>
        private IFigure m_donutFigure;

        #endregion member

        #region constructor

        /// <summary>
        /// 도넛 작성 액션
        /// </summary>
        /// <param name="design">Harness편집기 Docuement</param>
        public FBDDonutCreation(IHarnessDesign design, IFigure donutFigure)
            : base(design)
        {
            m_donutFigure = donutFigure;
        }

        #endregion constructor

        #region implemented abstract members of CompositeAction

        /// <summary>
        /// 도넛 작성 액션
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                // The figure is added straight into the figure container with the selection
                // service and -1, the same call pattern used for the option image in clip
                // creation.
                CreateFigureAction figureCreation = new CreateFigureAction(m_donutFigure, m_design.Presentor.FigureContainer, m_design.Presentor.SelectionService, -1);
                actions.Add(figureCreation);

                return actions;
            }
        }

        #endregion implemented abstract members of CompositeAction
    }
}
