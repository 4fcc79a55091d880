/*
 * Produces the undoable steps for removing a figure from the Others layer, dropping its one-to-one
 * relation first when one is registered under the figure's unique name.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core.Action;
using System.Collections.Generic;
using WiringSystem.Presentor.Helper;


namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
   public class OtherLayerFigureDeletion : CompositeAction
    {
       private IFigure m_figure;
       public OtherLayerFigureDeletion(IHarnessDesign design, IFigure figure) : base(design)
       {
           m_figure = figure;
       }
       public override IEnumerable<AbstractAction> ExecutionItems
       {
           get
           {
               List<AbstractAction> retList = new List<AbstractAction>();
               ISelectionService selectService = m_design.Presentor.SelectionService;
               IFigureContainer container = m_design.Presentor.FigureContainer;
               ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
               // Figures without a relation entry skip this block and get only the figure
               // deletion; checking ContainsKey first keeps the indexer below from being read for
               // an absent key.
               if (m_design.RelationContainer.OneToOneRelations.ContainsKey(m_figure.UniqueName))
               {
                   Lemonade.Core.IRelationContainer relationContainer = m_design.RelationContainer;
                   Lemonade.Core.IOneToOneRelation relation = m_design.RelationContainer.OneToOneRelations[m_figure.UniqueName];
                   retList.Add(new DeleteOneToOneRelation(relationContainer, relation));
               }

               // The figure deletion is queued last, after any relation removal.
               retList.Add(new DeleteFigureOnLayerAction(m_figure, layer, selectService));

               return retList;
           }
       }
    }
}
