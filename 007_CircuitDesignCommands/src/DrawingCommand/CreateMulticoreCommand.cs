/*
 * Builds a multicore from the selected multicore-category figures that do not already belong to a
 * multicore. MulticoreCreator turns them into an EntityOperationInfo, CircuitComponentCreation
 * executes it, and the view is redrawn. Run returns false when no eligible figure is selected or
 * the creator returns null.
 */
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPackage.Entity;
using ZenbeNex;
using System.Collections.Generic;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.CompositeAction;
using LocalizationPackage;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateMulticoreCommand : CircuitCommand
    {
        EntityType _mt;

        public CreateMulticoreCommand(ICircuitDesign design, EntityType mt) : base(design)
        {
            _mt = mt;
        }

        public override bool Run()
        {
            IDictionary<string, IFigure> sf = _design.Presentor.SelectionService.SelectionFigures; 

            List<IFigure> inputFigs = new List<IFigure>();

            foreach (IFigure fig in sf.Values)
            {
                if (fig.Category == (int)ConnMenu.Multicore)
                {
                    if (!BoolQueries.MulticoreMember(_design, fig.UniqueName))
                        inputFigs.Add(fig);
                }
            }

            // No eligible figure, including the case where every selected figure is already a
            // member, writes a message to the output pane instead of creating anything.
            if (inputFigs.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.NoNodesSelectedOutPut);
                return false;
            }

            MulticoreCreator creator = new MulticoreCreator(_design, inputFigs, _mt);
            EntityOperationInfo newEntitys = creator.Create();

            if (newEntitys == null) return false;

            CircuitComponentCreation comActions = new CircuitComponentCreation(_design, newEntitys);
            comActions.Execute();

            this._design.Presentor.View.RenderAll(true);
            return true;
        }
    }
}
