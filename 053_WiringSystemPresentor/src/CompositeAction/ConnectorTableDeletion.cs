/*
 * Builds the undoable steps that remove a connector's table figure and hands the work to a
 * TableProcessor. When a connector id is given and its ConnectorAssignment still exists, the table
 * is deleted through that assignment. When the id is null or empty, or no assignment is found, the
 * figure is treated as a leftover table and removed on its own.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class ConnectorTableDeletion : CompositeAction
    {
        private string m_connectorId;
        private IFigure m_tableFigure;
        /// <summary>
        /// Created once per instance with the design and used by whichever delete path the getter
        /// picks.
        /// </summary>
        private TableProcessor m_tableProcessor;

        public ConnectorTableDeletion(IHarnessDesign design, string connectorId, IFigure figure)
            : base(design)
        {
            m_connectorId = connectorId;
            m_tableFigure = figure;
            m_tableProcessor = new TableProcessor(design);
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                if (string.IsNullOrEmpty(m_connectorId))
                {
                    m_tableProcessor.DeleteGarbageTable(actions, m_tableFigure);
                }
                else
                {
                    ConnectorAssignment se = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(m_connectorId);
                    if (se != null)
                    {
                        // Every branch passes the same list to the processor, which fills in the
                        // actions that are returned.
                        m_tableProcessor.DeleteTable(actions, se, true);
                    }
                    else
                    {
                        m_tableProcessor.DeleteGarbageTable(actions, m_tableFigure);
                    }
                }
                return actions;
            }
        }
    }
}
