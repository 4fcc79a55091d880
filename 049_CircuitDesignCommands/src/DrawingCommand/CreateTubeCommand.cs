/*
 * Reads the figures selected under category -6999 through the selection service and returns early
 * when there are none. No controller is installed in either case, and Run returns true whatever
 * the selection holds.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Helper;
using ZenbeNex.View;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using Point = System.Drawing.Point;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateTubeCommand : CircuitCommand
    {
        public CreateTubeCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            PickingSegments();
            return true;
        }

        void PickingSegments()
        {
            IList<IFigure> tubes = _design.Presentor.SelectionService.GetSelectedFigures(-6999);
            if(tubes.Count == 0)
            {
                return;
            }
        }
        
    }
}
