using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.Rendering; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using System.Collections.Generic;
using WiringSystem.Model;
// using WiringSystem.Model.Design; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
// using WiringSystem.Presentor.CompositeAction.CreateAction; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.CreationTool;
// using WiringSystem.Presentor.GUI.Part; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.UserItem; (no file declares this namespace)
// using WiringSystem.Presentor.View; (no file declares this namespace)
using Lemonade.Core;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Composite action that currently produces no steps. Running it changes nothing in the design.
    /// </summary>
    public class CircuitInsertRangeCreation : CompositeAction
    {
        public CircuitInsertRangeCreation(IHarnessDesign design)
            : base(design)
        {
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> executionItems = new List<GuiLabs.Undo.AbstractAction>();

                return executionItems;
            }
        }
    }
}
