/*
 * An undoable deletion of one item from the document's topology container, which it delegates to
 * ModelAction. Execute removes the item and undo adds the same item back.
 */
using GuiLabs.Undo;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.SingleAction
{
    public class DeleteFigureActionSample : AbstractAction
    {
        private readonly ModelAction m_action;

        public DeleteFigureActionSample(IHarnessDesign design, BaseItem assignment)
        {
            // The topology container is read from the design once, here, and ModelAction keeps
            // that reference for both execute and undo.
            m_action = new ModelAction( design.Document.Topologies, assignment );
        }

        /// <summary>
        /// Execute removes the item and undo adds it back.
        /// </summary>
        protected override void ExecuteCore()
        {
            m_action.Delete();
        }

        protected override void UnExecuteCore()
        {
            m_action.Create();
        }
    }
}
