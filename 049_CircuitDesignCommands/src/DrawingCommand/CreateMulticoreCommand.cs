/*
 * Creates a multicore from the selected nets of type _mt. Only nets that are not already in a
 * multicore are passed to MulticoreCreator. Its result is executed through
 * CircuitComponentCreation and the view is redrawn.
 */
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create;
using System.Collections.Generic;
using CircuitDesignPresentor;
using LocalizationPackage;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateMulticoreCommand : CircuitCommand
    {
        /// <summary>
        /// Entity type forwarded unchanged to MulticoreCreator.
        /// </summary>
        EntityType _mt;
        public CreateMulticoreCommand(ICircuitDesign design,EntityType mt) : base(design)
        {
            _mt = mt;
        }

        public override bool Run()
        {
            IDictionary<string, IFigure> selectionFigures = _design.Presentor.SelectionService.SelectionFigures;
            // 멀티코어 내 와이어를 중복으로 그리지 않도록 하기 위해서 자동으로 그리게한다.
            List<IFigure> tempFigures = new List<IFigure>();
            foreach (IFigure figure in selectionFigures.Values)
            {
                // Keeps figures whose category is Net and which are not already multicore members.
                // Example: a selection of a device and three nets, one of them already in a
                // multicore, leaves two figures.
                if ((figure.Category == (int)EntityType.Net) && (!BoolQueries.MulticoreMember(_design, figure.UniqueName)))
                    tempFigures.Add(figure);
            }
            
            // When no net qualifies, a failure message is written to the output text and nothing
            // is created.
            if (tempFigures.Count == 0)
            {
                _design.App.AppendOutputTxt(MenuStrings.MulticoreFailure);
                return false;
            }
            MulticoreCreator multicoreCreator = new MulticoreCreator(_design, tempFigures, _mt);
            EntityOperationInfo cc = multicoreCreator.Create();

            // A null creation result returns false before anything is executed.
            if (cc == null) return false;

            CircuitComponentCreation componentCreation = new CircuitComponentCreation(_design, cc);

            componentCreation.Execute();
            _design.Presentor.View.RenderAll(true);

            return true;
        }
    }
}
