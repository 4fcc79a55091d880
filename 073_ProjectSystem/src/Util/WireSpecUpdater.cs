/*
 * Base for passes that change wire entities across a project and save the result. Init loads the
 * project's shared connection, entity and object-creation managers into memory.
 * UpdateWireNameGraphicText swaps wire-name label figures in a loaded diagram. UpdateDB batches
 * drawing, entity and shared-entity queries into one network message and sends it. UpdateDB reads
 * the shared entity manager that Init set up, so a subclass's Do calls Init before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Entity;

namespace ProjectSystem.Util
{
    public abstract class WireSpecUpdater
    {
        protected readonly IApp _app;
        protected readonly IProject _project;

        public WireSpecUpdater(IApp app, IProject project)
        {
            this._app = app;
            this._project = project;
        }

        /// <summary>
        /// Returns false only when the cache gives no shared entity manager. The connection and
        /// object-creation managers are assigned but not checked.
        /// </summary>
        protected bool Init()
        {
            CacheProjectManager mgrCache = new CacheProjectManager(this._project);//project 로딩
            // Modified shared-entity tracking is cleared before the managers are replaced with the
            // newly loaded ones.
            this._project.ClearModifiedShareEntityMgr();
            this._project.ShareConnMgrFromMemory = mgrCache.ShareConnMgr;
            this._project.ShareEntityMgrFromMemory = mgrCache.EntityMgr;
            this._project.ObjectCreationMgrFromMemory = mgrCache.ObjectCreationMgr;

            EntityManager shareEntityMgr = this._project.ShareEntityMgrFromMemory;
            return shareEntityMgr != null;
        }

        /// <summary>
        /// For each schematic usage item, reads its connection's Name follow-text, which is the id
        /// of a label figure on the WireName layer. That figure is replaced by a new one carrying
        /// updateTxt at the same position, height and background. The swap goes through
        /// ChangeFigureAction with the design's selection service rather than editing the old
        /// figure.
        /// </summary>
        protected void UpdateWireNameGraphicText(ICircuitDesign d, Usage u, string updateTxt)
        {
            foreach (var uitem in u.SchemUsageItems)
            {
                string connId = uitem.Id;
                SchmConn conn = d.CDocument.SchematicConnMgr.Find<SchmConn>(connId);
                // Items without a connection, connections without a "Name" follow-text, or with an
                // empty id, have no label to change and are skipped.
                if (conn == null || conn.FollowTexts.ContainsKey("Name") == false)
                    continue;

                string id = conn.FollowTexts["Name"];
                if (string.IsNullOrEmpty(id))
                    continue;

                BackFillTextFigure text = CircuitDesignPresentor.Helper.CircuitFindHelper.FindFigure(d, id, CircuitLayerCategory.WireName) as BackFillTextFigure;
                if (text == null)
                    continue;

                double angle = text.RotationAngle;
                BackFillTextFigure copy = new BackFillTextFigure(
                    updateTxt,
                    new Lemonade.Mathmatics.PointD(text.X, text.Y),
                    text.Height,
                    text.BackgroundColor
                );
                // Rotation is reapplied only when the old angle exceeds 0.0001 in magnitude, about
                // the copy's own X,Y. For example, an angle of 90 turns the copy 90 around its
                // position, while an angle of 0 leaves it upright.
                if (Math.Abs(angle) > 0.0001)
                    copy = copy.RotateAt(angle, new Lemonade.Mathmatics.PointD(copy.X, copy.Y)) as BackFillTextFigure;

                ILayer layer = AppHelper.GetLayer(d, CircuitLayerCategory.WireName);
                var action = new CircuitDesignPresentor.Action.ChangeFigureAction(text, copy, layer, d.Presentor.SelectionService);
                action.Execute();
            }
        }

        public abstract bool Do();

        /// <summary>
        /// Builds one message. For each diagram it adds the optional drawing-update queries, then
        /// queries from its entity manager. If any shared entities were passed, it replaces them in
        /// the project's shared manager and adds that manager's queries. Returns the success flag
        /// set by the send.
        /// </summary>
        protected bool UpdateDB(Dictionary<string, ICircuitDesign> diagrams, Dictionary<string, EntityPack> sharedEntities, bool updateDrawing)
        {
            string user = CommPackage.Apps.IDMS.ToString();
            NetDataAccess.NetMessage netMsg = new NetDataAccess.NetMessage(AccessConfigService.AccessConfiguration.User, user);
            foreach (var d in diagrams.Values)
            {
                if (updateDrawing)
                {
                    CircuitDesignPresentor.Network.NMCUpdateDrawing zCUpdateDrawing = new CircuitDesignPresentor.Network.NMCUpdateDrawing(this._app, d, user);//도면
                    NetDataAccess.NetMessage msgUpdateDrawing = zCUpdateDrawing.Create();
                    netMsg.Queries.AddRange(msgUpdateDrawing.Queries);
                }

                var zcUpdateUsage = new CircuitDesignPresentor.Network.NMCUpdate<EntityManager>(d.CDocument.EntityMgr, NetDataPkg.Tables.Entity, user);//usage
                NetDataAccess.NetMessage msgUpdateUsage = zcUpdateUsage.Create();
                netMsg.Queries.AddRange(msgUpdateUsage.Queries);
            }

            bool hasShareEntity = sharedEntities.Count > 0;
            EntityManager shareEntityMgr = this._project.ShareEntityMgrFromMemory;
            // Checked before any replace, so a missing manager returns false without sending, and
            // the queries already built are dropped.
            if (hasShareEntity && shareEntityMgr == null)
                return false;

            foreach (EntityPack pack in sharedEntities.Values)
            {
                EntityPack zp = pack as EntityPack;
                if (zp == null)
                    continue;

                // Only ids already present in the shared manager are replaced. Unknown ids are
                // skipped but still count toward hasShareEntity.
                if (shareEntityMgr.Contains(zp.Id) == false)
                    continue;

                shareEntityMgr.Replace(zp);
            }

            if (hasShareEntity)//공유 entity
            {
                // Queries are built from the shared manager after the replaces above, so they
                // reflect the changed entities.
                var cuSharedEntityMgr = new CircuitDesignPresentor.Network.NMCUpdate<EntityManager>(shareEntityMgr, NetDataPkg.Tables.Entity, user);
                NetDataAccess.NetMessage msgSharedEntityMgr = cuSharedEntityMgr.Create();
                netMsg.Queries.AddRange(msgSharedEntityMgr.Queries);
            }

            bool isSucceeded = false;
            // Every query goes out in a single Send. isSucceeded starts false and Send sets it
            // through ref.
            CircuitDesignPresentor.Network.NetObjUtil.Send(netMsg, true, ref isSucceeded);

            return isSucceeded;
        }
    }
}
