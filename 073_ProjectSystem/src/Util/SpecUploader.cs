/*
 * Base for project actions that load spec data from Excel and write the results back to designs.
 * Subclasses implement Do and use the shared helpers. Init reloads the project's in-memory share
 * managers from the cache, and Workbook opens a sheet stream by extension.
 * UpdateWireNameGraphicText replaces name text figures on a design's schematic through a
 * ChangeFigureAction. UpdateDB packs entity manager updates for each diagram and for the project's
 * shared manager into one server message. UpdateDB reads _project.ShareEntityMgrFromMemory, which
 * Init sets, so a subclass passing shared entities needs that manager loaded first.
 */
using AccessConfigService;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Network;
using CommPackage;
using DevExpress.XtraSplashScreen;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using NetDataPkg;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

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
        /// Modified shared entities are cleared before the cache managers replace the in-memory
        /// ones. Returns false when the cache gives no entity manager.
        /// </summary>
        protected bool Init()
        {
            CacheProjectManager cpm = new CacheProjectManager(_project);
            _project.ClearModifiedShareEntityMgr();
            _project.ShareConnMgrFromMemory = cpm.ShareConnMgr;
            _project.ShareEntityMgrFromMemory = cpm.EntityMgr;
            _project.ObjectCreationMgrFromMemory = cpm.ObjectCreationMgr;

            EntityManager sp = _project.ShareEntityMgrFromMemory;
            return sp != null;
        }

        protected IWorkbook Workbook(FileStream fs, string fileExtension)
        {
            // Only an ".xls" extension, in any letter case, uses the legacy HSSF reader; anything
            // else is opened as XSSF.
            if (fileExtension.Equals(".xls", System.StringComparison.OrdinalIgnoreCase))
                return new HSSFWorkbook(fs);
            else
                return new XSSFWorkbook(fs);
        }

        /// <summary>
        /// For each schematic item of the usage, the text figure linked by its "Name" follow text
        /// on the ERSymbol layer is replaced with a new figure showing updateTxt. Items without
        /// that link or figure are skipped.
        /// </summary>
        protected void UpdateWireNameGraphicText(ICircuitDesign d, Usage u, string updateTxt)
        {
            foreach (SchemUsageItem sui in u.SchemUsageItems)
            {
                string schemId = sui.Id;
                var sc = d.CDocument.SchematicConnMgr.Find<SchmConn>(schemId);
                if (sc == null || !sc.FollowTexts.ContainsKey("Name"))
                    continue;

                string figureId = sc.FollowTexts["Name"];
                if (string.IsNullOrEmpty(figureId))
                {
                    continue;
                }

                BackFillTextFigure figure = CircuitFindHelper.FindFigure(d, figureId, CircuitLayerCategory.ERSymbol) as BackFillTextFigure;
                if (figure == null)
                {
                    continue;
                }
                // The new figure keeps the old position, height, background, font and fill. It is
                // rotated about its own position only when the old angle exceeds 0.0001 in
                // magnitude, so smaller angles count as unrotated.
                double angle = figure.RotationAngle;

                //Replacee text
                BackFillTextFigure txtFigure = new BackFillTextFigure(updateTxt, new Lemonade.Mathmatics.PointD(figure.X, figure.Y), figure.Height, figure.BackgroundColor);
                if (System.Math.Abs(angle) > 0.0001)
                    txtFigure = txtFigure.RotateAt(angle, new Lemonade.Mathmatics.PointD(txtFigure.X, txtFigure.Y)) as BackFillTextFigure;
                txtFigure.SetFont(figure.FontFamilyName, figure.FontStyle);
                txtFigure.FillColor = figure.FillColor;
                ILayer layer = AppHelper.GetLayer(d, CircuitLayerCategory.ERSymbol);
                ChangeFigureAction action = new ChangeFigureAction(figure, txtFigure, layer, d.Presentor.SelectionService);
                // The action is executed at once on the ERSymbol layer with the design's selection
                // service.
                action.Execute();
            }
        }

        /// <summary>
        /// All queries go into one message, so designs and shared entities are sent together in a
        /// single Send. Returns the success flag that send reports.
        /// </summary>
        protected bool UpdateDB(
            Dictionary<string, ICircuitDesign> diagrams,
            Dictionary<string, EntityPack> sharedEntities, bool updateDrawing)
        {
            string appID = Apps.CIRCUIT.ToString();

            NetMessage updateNM = new NetMessage(AccessConfiguration.User, appID);

            foreach (ICircuitDesign d in diagrams.Values)
            {
                if (updateDrawing)
                {
                    NMCUpdateDrawing drNMC = new NMCUpdateDrawing(_app, d, appID);
                    NetMessage drNM = drNMC.Create();
                    // With updateDrawing set, a diagram's drawing queries come before its entity
                    // manager queries.
                    updateNM.Queries.AddRange(drNM.Queries);
                }

                NMCUpdate<EntityManager> entityNMC = new NMCUpdate<EntityManager>(d.CDocument.EntityMgr, Tables._entityMgrs, appID);
                NetMessage entityNM = entityNMC.Create();
                updateNM.Queries.AddRange(entityNM.Queries);
            }

            bool hasSharedEntity = sharedEntities.Count > 0;
            EntityManager sharedEManager = _project.ShareEntityMgrFromMemory;
            // Shared entities need the in-memory shared manager. Without it, nothing is sent and
            // false is returned.
            if (hasSharedEntity && sharedEManager == null)
                return false;

            foreach (EntityPack e in sharedEntities.Values)
            {
                EntityPack temp = e;
                if (temp == null)
                    continue;

                // Only entities the shared manager already holds are replaced, and entities with
                // unknown ids are dropped.
                if (!sharedEManager.Contains(temp.Id))
                    continue;

                sharedEManager.Replace(temp);
            }

            // The shared manager is added to the message once, after all replacements.
            if (hasSharedEntity)
            {
                NMCUpdate<EntityManager> mEntityNMC = new NMCUpdate<EntityManager>(sharedEManager, Tables._entityMgrs, appID);
                NetMessage mEntityNM = mEntityNMC.Create();
                updateNM.Queries.AddRange(mEntityNM.Queries);
            }

            bool isUpdateSucc = false;
            // isUpdateSucc starts false and is passed by ref, so it holds whatever the send
            // reports.
            NetObjUtil.Send(updateNM, true, ref isUpdateSucc);

            return isUpdateSucc;
        }
    }
}
