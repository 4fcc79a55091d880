/*
 * Holds the inputs for placing a part into a connector slot and gives two helpers for that
 * placement. The constructor only stores the design, the checked figure, the circuit and etc-part
 * maps, and the connector and slot ids. BoxPositionValue stacks a new box from the checked
 * figure's FitBox by the number of parts the slot already holds. LoadSubMaterialSymbol resolves a
 * symbol name through two settings databases and rebuilds its figures from stored JSON.
 */
using GuiLabs.Undo;
using ZenbeNex;
// using Lemonade.Kernel; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
// using WiringSystem.Presentor.Constants; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    class FuseRelayCreation : CompositeAction
    {


   #region Variables
        private Dictionary<string, EtcPart> m_etcDbMap;
        private FuseRelay m_PartFuseRelay;
        private string m_textOption;
        private string m_subType;

        private string m_connectorId;
        /// <summary>
        /// Slot id that is compared against the parent id of each fuse, relay, diode and default
        /// assignment to count what the slot already holds.
        /// </summary>
        private string m_slotId;
        /// <summary>
        /// Figure whose FitBox left and top edges anchor every position that BoxPositionValue
        /// returns.
        /// </summary>
        private IFigure m_collCheckedFigure;
        private Dictionary<string, string> m_circuitListMap;
        private List<IFigure> m_subFigures { get; set; }
 
        private PartAssignment m_selectedAssignment;
   #endregion

   #region Constructor
        public FuseRelayCreation(IHarnessDesign design, IFigure collCheckFig,Dictionary<string, string> circuitListMap,
            string connId, string stId,Dictionary<string,EtcPart>etcDbMap)
            : base(design)
        {
            m_design = design;
            m_etcDbMap = etcDbMap;
            m_collCheckedFigure = collCheckFig;
            m_circuitListMap = circuitListMap;
            m_connectorId = connId;
            m_slotId = stId;
        }
    
   #endregion


   #region Properties
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                return actions;
            }
        }

        /// <summary>
        /// Counts the assignments already under m_slotId across four assignment types. It returns a
        /// point at the checked figure's left edge, with Y set to FitBox.Top minus height times
        /// that count. For example, with height 20 and two fuses plus one diode in the slot, count
        /// is 3 and Y is Top - 60. An empty slot gives Top itself.
        /// </summary>
        private PointD BoxPositionValue(double height)
        {
            IList<FuseAssignment> fuseassignments = m_design.Document.PartAssignments.GetItems<FuseAssignment>();
            IList<RelayAssignment> relayassignments = m_design.Document.PartAssignments.GetItems<RelayAssignment>();
            IList<DiodeAssignment> diodeassignments = m_design.Document.PartAssignments.GetItems<DiodeAssignment>();
            IList<DefaultAssignment> defaultassignments = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();

            int count = 0;

            if(fuseassignments.Count != 0)
            {
                count += fuseassignments.Count(fuse => fuse.ParentSlotId == m_slotId);
            }
            if (relayassignments.Count != 0)
            {
                count += relayassignments.Count(relay => relay.ParentSlotId == m_slotId);
            }
            if (diodeassignments.Count != 0)
            {
                count += diodeassignments.Count(diode => diode.ParentSlotId == m_slotId);
            }
            if (defaultassignments.Count != 0)
            {
                // Default assignments are matched on ParentId, not on ParentSlotId as the other
                // three types are.
                count += defaultassignments.Count(retainer => retainer.ParentId == m_slotId);
            }
            
            PointD PointValue = count == 0 ? new PointD(m_collCheckedFigure.FitBox.Left, m_collCheckedFigure.FitBox.Top)
                : new PointD(m_collCheckedFigure.FitBox.Left, m_collCheckedFigure.FitBox.Top -(height * count));


            return PointValue;
        }

        /// <summary>
        /// Looks the name up in the symbol manager database, then follows its SymbolId into the
        /// symbol database, and wraps all of that symbol's default figures in one CompoundFigure.
        /// The result replaces m_subFigures and holds one figure, or none when either lookup finds
        /// nothing. An empty name returns null instead of a list.
        /// </summary>
        private List<IFigure> LoadSubMaterialSymbol(string subName)
        {
            if (subName == "")
                return null;

            m_subFigures = new List<IFigure>();
            if (subName != "")
            {
                HarnessDesignSymbolManager referedsymbolmanager = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(ch => ch.Name.Equals(subName));
                HarnessSymbol symbol = referedsymbolmanager == null ? null : HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(ch => ch.Id.Equals(referedsymbolmanager.SymbolId));
                if (symbol != null)
                {

                    // TypeNameHandling.Objects lets Json.NET read the type names stored in the
                    // content, so the interface-typed container and its figures come back as their
                    // concrete classes.
                    var container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content, new JsonSerializerSettings()
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    });
                    m_subFigures.Add(new CompoundFigure(new List<IFigure>(container.DefaultFigures)));
                }

            }

            return m_subFigures;
        }
    #endregion

    }
}
