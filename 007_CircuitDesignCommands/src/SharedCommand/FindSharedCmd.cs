/*
 * Locates a shared entity either by an explicit id or from the current selection. With an id, a
 * SharedFinderTool without a figure searches for it with an undefined entity type and ignores the
 * selection. Otherwise, the first selected figure goes to OffPageJumperTool if it is an off-page
 * jumper, or to SharedFinderTool if it is not. Run returns the tool's result.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Document; (no file declares this namespace)
using CircuitDesignPresentor.Tool;
using ZenbeNex;
using DevExpress.XtraBars.Docking;
using CircuitDesignPackage;
using CircuitDesignPresentor;

namespace CircuitDesignCommands.SharedCommand
{
    public class FindSharedCmd : CircuitDesignCommands.CircuitCommand
    {
        private DockPanel _dock;
        private String _entityId;

        public FindSharedCmd(ICircuitDesign design, DockPanel dock,String entityId=null)
            : base(design)
        {
            _dock = dock;
            _entityId = entityId;
        }

        public override bool Run()
        {
            SharedFinderTool t;
            if (!string.IsNullOrEmpty(_entityId))
            {
                t = new SharedFinderTool(_design, _dock, null);

                return t.Find(_entityId, EntityType.TYPE_UNDEFINED);
            }
            var selectionFigures = this._design.Presentor.SelectionService.SelectionFigures;
            if (selectionFigures.Count == 0)
                return false;

            // Only one figure is used; when several are selected, it is whichever one the
            // selection dictionary enumerates first.
            IFigure selectionFigure = new List<IFigure>(selectionFigures.Values)[0];
            EntityType category = (EntityType)selectionFigure.Category;
            if (category == EntityType.OffPageJumper)
            {
                OffPageJumperTool tool = new OffPageJumperTool(_design,selectionFigure);
                return tool.Do();
            }

            t = new SharedFinderTool(_design, _dock, selectionFigure);
            return t.Do();
        }
    }
}
