/*
 * Removes the wire specification from every wire used in the project's designs and resets each
 * wire's name label to the bare wire name. Do first runs Init so the project's shared in-memory
 * managers are loaded. It then loads each design and walks its usages, finding each wire in either
 * the shared manager or the design's own entity manager. It blanks the spec fields on that wire
 * and rewrites its label. Finally it passes all designs and the touched shared wires to UpdateDB,
 * which saves them in one message.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using NetDataPkg;
using NetDataAccess;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CommPackage;

namespace ProjectSystem.Util
{
    public class WireSpecInitializer: WireSpecUpdater
    {
        public WireSpecInitializer(IApp app, IProject project)
            :base (app, project)
        {

        }

        public override bool Do()
        {
            bool isInited = Init();
            if (!isInited) return false;
            

            Dictionary<string, DesignDB> diagramDic = _project.FindDesigns();
            Dictionary<string, EntityPack> sharedEntities = new Dictionary<string, EntityPack>();
            PropertyNames pNames = new PropertyNames();
            if (diagramDic == null) return false;
            Dictionary<string, ICircuitDesign> diagrams = new Dictionary<string, ICircuitDesign>();
            foreach (DesignDB db in diagramDic.Values)
            {
                DiagramMsgPackLoader loader = new DiagramMsgPackLoader(_app, db, null);
                ICircuitDesign diagram = loader.Load(true, true);
                // If any design fails to load, the whole run stops before anything is sent, so no
                // design is saved.
                if (null == diagram) return false;
                if (!diagrams.ContainsKey(db.Id)) diagrams.Add(db.Id, diagram);
                Design circuit = diagram.CDocument;
                foreach (ICircuitEntity iEntCir in circuit.UsageMgr.Entities.Values)
                {
                    Usage usage = iEntCir as Usage;
                    if (null == usage) continue;

                    string entityConnectId = usage.EntityConnectivityId;
                    EntityConn entConn = circuit.EntityConnMgr.Find<EntityConn>(entityConnectId);
                    if (null == entConn) continue;

                    WireEntity wire = null;
                    // A shared connection means the wire is kept in the project-wide manager
                    // rather than the design's own. It is recorded once per usage Id so that
                    // UpdateDB writes it back to the shared manager.
                    if (entConn.Shared) wire = _project.ShareEntityMgrFromMemory.Find<WireEntity>(usage.Id);
                    else wire = circuit.EntityMgr.Find<WireEntity>(usage.Id);
                    if (null == wire) continue;

                    if (entConn.Shared && !sharedEntities.ContainsKey(usage.Id)) sharedEntities.Add(usage.Id, wire);
                    wire.HarnessCode = string.Empty;
                    wire.Color = string.Empty;
                    wire.OptionExpression = string.Empty;
                    wire.Dummy = string.Empty;
                    wire.Description = string.Empty;
                    wire.LibraryId = string.Empty;

                    // The label text becomes just the wire name, with no composed spec parts.
                    UpdateWireNameGraphicText(diagram, usage, wire.Name);
                }
            }

            bool saved = UpdateDB(diagrams, sharedEntities, true);
            return saved;
        }

        
    }
}
