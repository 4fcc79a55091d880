/*
 * Starts a search for the shared copies of an entity. Given an entity id, it passes the id
 * straight to a SharedFinderTool. Otherwise it takes the first selected figure and sends off-page
 * jumpers to OffPageJumperTool and every other category to SharedFinderTool, returning that tool's
 * result. With no id and an empty selection it returns false.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
using ZenbeNex;
using DevExpress.XtraBars.Docking;
using CircuitDesignPresentor.Tool;
using CircuitDesignPackage;

namespace CircuitDesignCommands.SharedCommand
{
    public class FindSharedCmd: CircuitCommand
    {
        DockPanel _dock;
        string _entityId;

        public FindSharedCmd(ICircuitDesign design, DockPanel dock, string entityId = null) : base(design)
        {
            _dock = dock;
            _entityId = entityId;
        }

        public override bool Run()
        {
            if (!string.IsNullOrEmpty(_entityId))
            {
                SharedFinderTool tool2 = new SharedFinderTool(_design, _dock);
                return tool2.Find(_entityId);
            }

            var selFigues = _design.Presentor.SelectionService.SelectionFigures;
            if (selFigues.Count == 0)
                return false;

            // Only one figure is used, so with several selected, the order of the selection's
            // values decides which one is searched.
            var f = new List<IFigure>(selFigues.Values)[0];
            EntityType category = (EntityType)f.Category;
            switch (category)
            {
                case EntityType.OffpageJumper:
                    OffPageJumperTool tool1 = new OffPageJumperTool(_design, f);
                    return tool1.Do();
                default:
                    SharedFinderTool tool2 = new SharedFinderTool(_design, _dock, f);
                    return tool2.Do();
            }
        }
    }

}
