/*
 * Base for operations that rewrite wire entities across a project's designs and then save the
 * result. WireSpecInitializer shows the order of calls. Init comes first, so that the shared
 * in-memory managers exist. UpdateWireNameGraphicText then runs for each usage to replace its name
 * label. UpdateDB comes last and sends every changed design and shared wire in a single network
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using NetDataAccess;
using NetDataPkg;
using AccessConfigService;
using CircuitDesignPresentor.Network;
using CommPackage;
using Lemonade.Mathmatics;
using ZenbeNex;

namespace ProjectSystem.Util
{
    public abstract class WireSpecUpdater
    {
        protected readonly IApp _app;
        protected readonly IProject _project;

        public abstract bool Do();

        public WireSpecUpdater(IApp app, IProject project)
        {
            _app = app;
            _project = project;
        }

        /// <summary>
        /// Calls ClearModifiedShareEntityMgr, then copies the shared connectivity, entity and
        /// object-creation managers from a new CacheProjectManager onto the project. Returns false
        /// when no shared entity manager results, because callers look up shared wires there.
        /// </summary>
        protected bool Init()
        {
            CacheProjectManager cpm = new CacheProjectManager(_project);
            _project.ClearModifiedShareEntityMgr();
            _project.ShareConnMgrFromMemory = cpm.ShareConnMgr;
            _project.ShareEntityMgrFromMemory = cpm.EntityMgr;
            _project.ObjectCreationMgrFromMemory = cpm.ObjectCreationMgr;

            EntityManager se = _project.ShareEntityMgrFromMemory;
            return null != se;
        }

        protected void UpdateWireNameGraphicText(ICircuitDesign d, Usage u, string updateTxt)
        {
            // One usage can appear in several schematic items. Each item's connection can point,
            // through its "Name" follow text, to a text figure on the wire-name layer.
            foreach (SchemUsageItem sui in u.SchemUsageItems)
            {
                string id = sui.Id;
                SchmConn sConn = d.CDocument.SchematicConnMgr.Find<SchmConn>(id);
                // Schematic items without a connection or a "Name" follow text have no label to change.
                if (null == sConn || !sConn.FollowTexts.ContainsKey("Name")) continue;
                string txtId = sConn.FollowTexts["Name"];
                if (string.IsNullOrEmpty(txtId)) 
                    continue;

                BackFillTextFigure bft = 
                    CircuitFindHelper.FindFigure(d, txtId, CircuitLayerCategory.YgWireNameText)
                    as BackFillTextFigure;
                if (null == bft) 
                    continue;

                double angle = bft.RotationAngle;

                // The replacement figure keeps the old one's position, height and background
                // colour. It is created unrotated, so any angle above 0.0001 in magnitude is
                // applied again around the same anchor point; smaller angles are ignored as
                // rounding noise.
                BackFillTextFigure uft = new BackFillTextFigure(updateTxt, new PointD(bft.X, bft.Y), bft.Height, bft.BackgroundColor);
                if (Math.Abs(angle) > 0.0001) uft = uft.RotateAt(angle, new PointD(uft.X, uft.Y)) as BackFillTextFigure;

                ILayer layer = AppHelper.GetLayer(d, CircuitLayerCategory.YgWireNameText);
                // Applies the change through a ChangeFigureAction built from the old and new
                // figures, the wire-name layer and the design's selection service.
                ChangeFigureAction action = new ChangeFigureAction(bft, uft, layer, d.Presentor.SelectionService);
                action.Execute();
            }
        }

        /// <summary>
        /// Collects every query into one message created for AccessConfiguration.User. For each
        /// design it adds an optional drawing update and a content update of that design's entity
        /// manager in the active module's database.
        /// </summary>
        protected bool UpdateDB(Dictionary<string, ICircuitDesign> diagrams, Dictionary<string, EntityPack> sharedEntities, bool updateDrawing)
        {
            NetMessage msg = new NetMessage(AccessConfiguration.User);
            string cn = AccessConfiguration.ActiveModule;
            string db = DatabaseNames.GetName(AccessConfiguration.Domain, cn);
            foreach (ICircuitDesign diagram in diagrams.Values)
            {
                if (updateDrawing)
                {
                    NMCUpdateDrawing nm = new NMCUpdateDrawing(_app, diagram, cn);
                    NetMessage dMsg = nm.Create();
                    msg.Queries.AddRange(dMsg.Queries);
                }

                NMCContentUpdate<EntityManager> nmc2 = 
                    new NMCContentUpdate<EntityManager>(db, CollectionNames.EntityManager, diagram.CDocument.EntityMgr);
                NetMessage msgSharedEntUpdate = nmc2.Create();
                msg.Queries.AddRange(msgSharedEntUpdate.Queries);
            }

            bool hasShared = sharedEntities.Count > 0;
            EntityManager sharedEntityMgr = _project.ShareEntityMgrFromMemory;
            // If shared wires are pending but there is no shared manager, the method returns false
            // before anything is sent. Otherwise a shared wire is replaced only when its Id is
            // already in the manager. The manager is then written once, after all replacements.
            if (hasShared && null == sharedEntityMgr) return false;
            foreach (EntityPack wire in sharedEntities.Values)
            {
                EntityPack sEnt = wire;
                if (null == sEnt) continue;
                if (!sharedEntityMgr.Contains(sEnt.Id)) continue;
                sharedEntityMgr.Replace(sEnt);
            }

            if (hasShared)
            {
                NMCContentUpdate<EntityManager> nmc2 = new NMCContentUpdate<EntityManager>(db, CollectionNames.EntityManager, sharedEntityMgr);
                NetMessage msgSharedEntUpdate = nmc2.Create();
                msg.Queries.AddRange(msgSharedEntUpdate.Queries);
            }

            bool saved = false;
            // All queries go out in a single call, and the method returns the saved flag reported
            // by NetObjUtil.Send.
            NetObjUtil.Send(msg, true, out saved);
            return saved;
        }
    }
}
