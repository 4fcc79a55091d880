/*
 * Shared base for spec uploaders: a subclass implements Do and uses these helpers to load the
 * project's cached managers, open an Excel workbook, rewrite wire name texts on a drawing and push
 * changed diagrams and shared entities to the server. Init copies the connection, entity and
 * object-creation managers from a CacheProjectManager into the project's in-memory slots. UpdateDB
 * later reads that same shared entity manager, so Init must run first for shared entity updates to
 * go through. UpdateDB collects every query into one NetMessage and sends it in a single call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Network;
using CommPackage;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using NetDataAccess;
using NetDataPkg;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using AccessConfigService;
using CircuitDesignPresentor.Helper;

namespace ProjectSystem.Util
{
    public abstract class SpecUploader
    {
        protected readonly IApp _app;
        protected readonly IProject _project;
        public abstract bool Do();

        public SpecUploader(IApp app, IProject project)
        {
            _app = app;
            _project = project;
        }

        /// <summary>
        /// Returns false when the cache manager yields no entity manager; the cleared state and the
        /// three replaced slots remain either way.
        /// </summary>
        protected bool Init()
        {
            var projectManager = new CacheProjectManager(_project);

            _project.ClearModifiedShareEntityMgr();
            _project.ShareConnMgrFromMemory = projectManager.ShareConnMgr;
            _project.ShareEntityMgrFromMemory = projectManager.EntityMgr;
            _project.ObjectCreationMgrFromMemory = projectManager.ObjectCreationMgr;

            var entityMgr = _project.ShareEntityMgrFromMemory;
            return (entityMgr != null);
        }

        protected IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            // ".xls", in any case, takes the HSSF reader; any other extension is read as XLSX.
            if (fileExtension.Equals(".xls", StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }

        /// <summary>
        /// For each schematic usage item, finds its connector and takes the FollowTexts entry keyed
        /// "Name" as the lookup key for a text figure on the ElectronicTxt layer, then swaps that
        /// figure for one showing updateTxt. An item is skipped without error when its connector is
        /// missing, its Name entry is absent or empty, or its figure is not a BackFillTextFigure.
        /// </summary>
        protected void UpdateWireNameGraphicText(ICircuitDesign d, Usage u, string updateTxt)
        {
            //region find
            foreach (var item in u.SchemUsageItems)
            {
                var schid = item.Id;
                var schConn = d.CDocument.SchematicConnMgr.Find<SchmConn>(schid);
                if (schConn == null || !schConn.FollowTexts.ContainsKey("Name"))
                {
                    continue;
                }
                var followtext = schConn.FollowTexts["Name"];
                if (string.IsNullOrEmpty(followtext))
                {
                    continue;
                }
                var fig = CircuitFindHelper.FindFigure(d, followtext, CircuitLayerCategory.ElectronicTxt);
                var txt = fig as BackFillTextFigure;
                if (txt == null)
                {
                    continue;
                }
                var rotate = txt.RotationAngle;
                // remake figure
                var newTxt = new BackFillTextFigure(updateTxt, new PointD(txt.X, txt.Y), txt.Height, txt.BackgroundColor);
                // Angles within 0.0001 of zero count as unrotated; otherwise the new text is
                // rotated by the same angle about its own X, Y point.
                if (Math.Abs(rotate) > 0.0001) newTxt = newTxt.RotateAt(rotate, new PointD(newTxt.X, newTxt.Y)) as BackFillTextFigure;
                // copy property
                newTxt.SetFont(txt.FontFamilyName, txt.FontStyle);
                newTxt.FillColor = txt.FillColor;
                // replace figure
                var layer = AppHelper.GetLayer(d, CircuitLayerCategory.ElectronicTxt);
                var action = new ChangeFigureAction(txt, newTxt, layer, d.Presentor.SelectionService, null);
                action.Execute();
            }
        }

        /// <summary>
        /// For each diagram, queues its drawing update when updateDrawing is true and always queues
        /// its entity manager. It then queues the shared entity manager and sends everything in one
        /// message, returning the lock result of that send.
        /// </summary>
        protected bool UpdateDB(Dictionary<string, ICircuitDesign> diagrams, Dictionary<string, EntityPack> sharedEntities, bool updateDrawing)
        {
            var msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            var appName = AccessConfigService.AccessConfiguration.ActiveModule;
            var domainName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appName);
            //#5 更新唯一的屬牲文件
            foreach (var d in diagrams.Values)
            {
                // 圖面 update
                if (updateDrawing)
                {
                    var ncmDrawingUpdate = new NMCUpdateDrawing(_app, d, appName);
                    var msg_drawing = ncmDrawingUpdate.Create();
                    msg.Queries.AddRange(msg_drawing.Queries);
                }

                var sc = new NMCContentUpdate<EntityManager>(domainName,
                    CollectionNames.EntityManager, d.CDocument.EntityMgr);
                var msg_entityManager = sc.Create();
                msg.Queries.AddRange(msg_entityManager.Queries);
            }

            var isSharedEntities = sharedEntities.Count > 0;
            var modifyEntityMgr = _project.ShareEntityMgrFromMemory;

            // With shared entities but no in-memory manager, it returns false before sending, so
            // the diagram queries already queued are dropped too.
            if (isSharedEntities && modifyEntityMgr == null)
                return false;

            // 新component和呈現的部分是一致的,因此沒有component mgr update update
            foreach (var c in sharedEntities.Values)
            {
                var newComponent = c as EntityPack;
                if (newComponent == null) continue;
                // Only entities whose id the shared manager already holds are replaced; packs with
                // unknown ids are skipped, not added.
                if (!modifyEntityMgr.Contains(newComponent.Id)) continue;
                modifyEntityMgr.Replace(newComponent);
            }

            // component update
            if (isSharedEntities)
            {
                // One update covers the whole shared manager; it is queued whenever any shared
                // entity was passed, even if none matched.
                var sc = new NMCContentUpdate<EntityManager>(domainName,
                    CollectionNames.EntityManager, (modifyEntityMgr));

                var msg_entityManager = sc.Create();
                msg.Queries.AddRange(msg_entityManager.Queries);
            }

            //#6 這裡的網路只會發送一次,主要是將圖面發送出去

            var lock_success = false;
            NetObjUtil.Send(msg, true, out lock_success);
            // 鎖住失敗,表示redis出了問題
            return lock_success;
        }

    }
}
