/*
 * Wraps an already built template figure in a single undoable step that adds it to the Others
 * layer through the selection service. No assignment, relation or fixing entry is made.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
   public  class FBDTemplateCreation : CompositeAction
    {
       private IFigure m_templateCompF;

       public FBDTemplateCreation(IHarnessDesign design,
            IFigure  templateCompF)
            : base(design)
        {
            this.m_templateCompF = templateCompF;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                ILayer layerOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                List<AbstractAction> actionList = new List<AbstractAction>();

                // The figure is added exactly as passed in; its position, category and name are
                // not changed.
                CreateFigureOnLayerAction cof = new CreateFigureOnLayerAction(m_templateCompF, layerOthers, m_design.Presentor.SelectionService);
                actionList.Add(cof); 
             
                  
 
                return actionList;
            }
        }

    }
}
