/*
 * Places a prepared stamp figure as one undoable step. The getter queues a single action that
 * creates the assignment figure from the part-addition info on the Others layer, using the
 * design's selection service.
 */
using GuiLabs.Undo;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
    public class StampCreation :CompositeAction
    {
        #region Private Fields
        /// <summary>
        /// Holds the figure to place. It is read each time the getter runs, so every read builds a
        /// new create action for the same figure.
        /// </summary>
        private readonly PartAdditionInfo m_partaddtioninfo;
        #endregion

        #region public Constructor
        public StampCreation(IHarnessDesign design,  PartAdditionInfo pai)
            : base(design)
        {
            m_partaddtioninfo = pai;
        }
        #endregion
        #region Public Properties
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get 
            {
                List<AbstractAction> execuationItems = new List<AbstractAction>();

                CompoundFigure fig = m_partaddtioninfo.AssignmentFigure as CompoundFigure;
                CreateFigureOnLayerAction cf =
                               new CreateFigureOnLayerAction(
                               m_partaddtioninfo.AssignmentFigure,
                         m_design.GetLayer(HarnessLayerType.Others), m_design.Presentor.SelectionService);
                execuationItems.Add(cf);              
           

               
                return execuationItems;
            }
        }
        
        #endregion

    }
}
