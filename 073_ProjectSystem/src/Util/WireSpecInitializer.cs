/*
 * Blanks the spec fields of the wire entities reached through each project design's usages, then
 * saves the designs and any touched shared entities in one update. Do first calls the base Init so
 * the project's shared managers are in memory. It then loads every design, walks its usages and
 * finds each wire entity either in the shared entity manager or in the design's own manager,
 * depending on whether the usage's connectivity is shared. After clearing the fields it redraws
 * the wire-name label. Shared entities are gathered by id so UpdateDB replaces each one once.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
// using CircuitDesignPresentor.Props; (no file declares this namespace)

namespace ProjectSystem.Util
{
    public class WireSpecInitializer : WireSpecUpdater
    {
        public WireSpecInitializer(IApp app, IProject project)
            : base(app, project)
        {
        }

        public override bool Do()
        {
            // Init must come first, because it fills ShareEntityMgrFromMemory, which the shared
            // lookup below reads.
            bool init = base.Init();
            if (init == false)
                return false;

            Dictionary<string, DesignDB> designs = this._project.FindDesigns();

            Dictionary<string, EntityPack> modifiedSharedEntities = new Dictionary<string, EntityPack>();

            CircuitDesignPackage.Entity.PropertyNames Properties = new CircuitDesignPackage.Entity.PropertyNames();

            // A null design map ends the run with false before any design is loaded.
            if (designs == null)
                return false;

            Dictionary<string, ICircuitDesign> diagrams = new Dictionary<string, ICircuitDesign>();
            foreach (var item in designs.Values)
            {
                DesignDB d = item;
            
                DiagramMsgPackLoader loader = new DiagramMsgPackLoader(this._app, d, null);

                ICircuitDesign diagram = loader.Load(true, true);//도면 lock설정, 항상 페이지에 씀
                // One design that fails to load aborts the whole run with false. Nothing is
                // written in that case, since UpdateDB runs only after the loop.
                if (diagram == null)
                    return false;

                // Keyed by design id, so a repeated id keeps the first loaded diagram.
                if (diagrams.ContainsKey(d.Id) == false)
                    diagrams.Add(d.Id, diagram);

                CircuitDesignPackage.Document.Design doc = diagram.CDocument;
                foreach (var ent in doc.UsageMgr.Entities.Values)
                {
                    Usage us = ent as Usage;
                    if (us == null)
                        continue;

                    string connId = us.EntityConnectivityId;
                    EntityConn conn = doc.EntityConnMgr.Find<EntityConn>(connId);
                    if (conn == null)
                        continue;

                    WireEntity zEntity = null;
                    // The usage's connectivity decides where the entity lives: shared ones come
                    // from the project-wide manager, others from this design's manager.
                    if (conn.Shared)
                        zEntity = this._project.ShareEntityMgrFromMemory.Find<WireEntity>(us.Id);
                    else
                        zEntity = doc.EntityMgr.Find<WireEntity>(us.Id);

                    if (zEntity == null)
                        continue;

                    // Only shared entities are gathered here. Design-owned entities are saved
                    // through each diagram's own entity manager in UpdateDB.
                    if (conn.Shared)//change shared entity
                        if (modifiedSharedEntities.ContainsKey(us.Id) == false)
                            modifiedSharedEntities.Add(us.Id, zEntity);

                    //harness 사용 안하므로 초기화
                    zEntity.HarnessCode = string.Empty;
                    zEntity.Color = string.Empty;
                    zEntity.OptionExpression = string.Empty;
                    zEntity.Dummy = string.Empty;
                    zEntity.Description = string.Empty;
                    zEntity.LibraryId = string.Empty;

                    // The wire-name label is rebuilt with the entity's name. Because updateDrawing
                    // is passed as true below, the redrawn diagrams are saved too.
                    this.UpdateWireNameGraphicText(diagram, us, zEntity.Name);
                }
            }

            bool isSucceeded = this.UpdateDB(diagrams, modifiedSharedEntities, true);

            return isSucceeded;
        }
    }
}
