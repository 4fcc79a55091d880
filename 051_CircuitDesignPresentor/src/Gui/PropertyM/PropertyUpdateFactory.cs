// using CadDataTypes; (no file declares this namespace)
using CircuitDesignPackage;
// using CircuitDesignPackage.App; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using GuiLabs.Undo;
using ZenbeNex;
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Manager;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    /// <summary>
    /// Static caches of original and edited copies of schematic connections, entities and figures,
    /// keyed by id or UniqueName, plus the undo actions recorded when each copy is first made. All
    /// of this state is static and lasts until the matching Clear method runs. An edit session that
    /// does not clear first gets the copies and actions left by the previous one.
    /// </summary>
    public static class PropertyUpdateFactory
    {
        #region *** Schm ***

        static Dictionary<string, SchmConn> _orgSchms = new Dictionary<string, SchmConn>();
        static Dictionary<string, SchmConn> _uptSchms = new Dictionary<string, SchmConn>();
        static List<AbstractAction> _uptSchmActions = new List<AbstractAction>();
        /// <summary>
        /// Returns the cached copy for this id if there is one; otherwise it looks up the original
        /// and passes it to the overload below, which returns null when the lookup gives null.
        /// </summary>
        public static SchmConn UptSchm(ICircuitDesign design, string schmId)
        {
            if (_uptSchms.ContainsKey(schmId)) return _uptSchms[schmId];

            SchmConn orgSchm = FindQueries.Schm(design, schmId);

            return UptSchm(design, orgSchm);
            
        }
        /// <summary>
        /// The first request for an id copies the original with the SchmConn copy constructor,
        /// caches both under orgSchm.Id and records one UpdateEntityAction on SchematicConnMgr.
        /// Later requests return that same copy, so repeated edits land on one object with one
        /// action per id.
        /// </summary>
        public static SchmConn UptSchm(ICircuitDesign design,SchmConn orgSchm)
        {
            if (orgSchm == null) return null;
            if (_uptSchms.ContainsKey(orgSchm.Id)) return _uptSchms[orgSchm.Id];

            _orgSchms.Add(orgSchm.Id, orgSchm);
            SchmConn uptSchm = new SchmConn(orgSchm);

            _uptSchms.Add(orgSchm.Id, uptSchm);
           
            _uptSchmActions.Add(new UpdateEntityAction(design.CDocument.SchematicConnMgr, orgSchm, uptSchm));

            return uptSchm;
        }
        public static void ClearSchm()
        {
            _orgSchms.Clear();
            _uptSchms.Clear();
            _uptSchmActions.Clear();
        }
        /// <summary>
        /// Returns the live list rather than a copy, so a caller that changes it changes the
        /// recorded actions.
        /// </summary>
        public static List<AbstractAction> UptSchmActions()
        {
            return _uptSchmActions;
        }
        public static Dictionary<string, SchmConn> OrgSchms
        {
            get { return _orgSchms; }
        }
        public static Dictionary<string, SchmConn> NewSchms
        {
            get { return _uptSchms; }
        }
        #endregion

        #region *** Entity ***

        static Dictionary<string, EntityPack> _orgEntities = new Dictionary<string, EntityPack>();
        static Dictionary<string, EntityPack> _uptEntities = new Dictionary<string, EntityPack>();
        static List<AbstractAction> _uptEntyActions = new List<AbstractAction>();

        /// <summary>
        /// Uses the cached copy when present; otherwise it resolves the id to an EntityPack and
        /// lets the overload below build and record the copy.
        /// </summary>
        public static EntityPack UptEnty(ICircuitDesign design, string entyId)
        {
            if (_uptEntities.ContainsKey(entyId)) return _uptEntities[entyId];

            EntityPack orgEnty = FindQueries.EntityById<EntityPack>(design, entyId);

            return UptEnty(design, orgEnty);
          
        }
        /// <summary>
        /// Copies through NewCircuitEntity, caches both objects and records an UpdateEntityAction
        /// on EntityMgr. When the entity's usage leads to a connectivity marked Shared, it also
        /// records an UpdateShareModelAction on the project, so an id adds one or two actions.
        /// </summary>
        public static EntityPack UptEnty(ICircuitDesign design, EntityPack orgEnty)
        {
            if (orgEnty == null) return null;
            if (_uptEntities.ContainsKey(orgEnty.Id)) return _uptEntities[orgEnty.Id];

            _orgEntities.Add(orgEnty.Id, orgEnty);
            EntityPack uptEnty = NewCircuitEntity(orgEnty);

            _uptEntities.Add(orgEnty.Id, uptEnty);

            _uptEntyActions.Add(new UpdateEntityAction(design.CDocument.EntityMgr, orgEnty, uptEnty));

            Usage usage = FindQueries.Usage(design, orgEnty.Id);
            EntityConn entyCnty = FindQueries.Cvty(design, usage);
            if (entyCnty != null && entyCnty.Shared)
                _uptEntyActions.Add(new UpdateShareModelAction(design.Project, orgEnty, uptEnty));
            return uptEnty;
        }
        /// <summary>
        /// Does the same bookkeeping as the overload above, but the caller supplies the edited
        /// object; if the id is already cached, the cached copy is returned and the supplied one is
        /// ignored.
        /// </summary>
        public static EntityPack UptEnty(ICircuitDesign design, EntityPack orgEnty, EntityPack uptEnty)
        {
            if (orgEnty == null) return null;
            if (_uptEntities.ContainsKey(orgEnty.Id)) return _uptEntities[orgEnty.Id];

            _orgEntities.Add(orgEnty.Id, orgEnty);            

            _uptEntities.Add(orgEnty.Id, uptEnty);

            _uptEntyActions.Add(new UpdateEntityAction(design.CDocument.EntityMgr, orgEnty, uptEnty));

            Usage usage = FindQueries.Usage(design, orgEnty.Id);
            EntityConn entyCnty = FindQueries.Cvty(design, usage);
            if (entyCnty != null && entyCnty.Shared)
                _uptEntyActions.Add(new UpdateShareModelAction(design.Project, orgEnty, uptEnty));
            return uptEnty;
        }
        public static void ClearEnty()
        {
            _orgEntities.Clear();
            _uptEntities.Clear();
            _uptEntyActions.Clear();
        }
        /// <summary>
        /// Picks the copy constructor from the numeric Type, covering device, connector, pin, wire,
        /// net, multicore and splice types. Any other Type leaves newEnty null, and UptEnty then
        /// caches and returns that null.
        /// </summary>
        private static EntityPack NewCircuitEntity(EntityPack enty)
        {
            EntityPack newEnty = null;
            if (enty.Type == MfgConstant.CT_D || enty.Type == MfgConstant.CT_D_ELE)
                newEnty = new DeviceEntity(enty as DeviceEntity);
            else if (enty.Type == (int)EntityType.Connector || enty.Type == MfgConstant.CT_PLUG || enty.Type == MfgConstant.CT_PER)
                newEnty = new ConnectorEntity(enty as ConnectorEntity);
            else if (enty.Type == MfgConstant.CT_P)
                newEnty = new PinEntity(enty as PinEntity);
            else if (enty.Type == MfgConstant.CT_WIRE)
                newEnty = new WireEntity(enty as WireEntity);
            else if (enty.Type == MfgConstant.CT_NET)
                newEnty = new NetEntity(enty as NetEntity);
            else if (enty.Type == 6000)
                newEnty = new MulticoreEntity(enty as MulticoreEntity);
            else if (enty.Type == (int)EntityType.Splice)
                newEnty = new SpliceEntity(enty as SpliceEntity);
            return newEnty;
        }
        public static List<AbstractAction> UptEntyActions()
        {
            return _uptEntyActions;
        }
        public static Dictionary<string, EntityPack> OrgEntities
        {
            get { return _orgEntities; }
        }
        public static Dictionary<string, EntityPack> UptEntities
        {
            get { return _uptEntities; }
        }
        #endregion

        #region *** Figure ***
        static Dictionary<string, IFigure> _orgFigs = new Dictionary<string, IFigure>();
        static Dictionary<string, IFigure> _uptFigs = new Dictionary<string, IFigure>();
        static List<AbstractAction> _uptEtcActions = new List<AbstractAction>();
        /// <summary>
        /// Keys by UniqueName. A text figure is renamed through TextUpdator.ChangeName with reName,
        /// and the result replaces the plain Copy when it is not null; other figures are only
        /// copied. The recorded ChangeFigureAction uses the given layer lyr and carries a
        /// ControllerMaintainAction built from the selection service and the original figure's
        /// controller.
        /// </summary>
        public static IFigure UptFig(ICircuitDesign design, IFigure orgFig, ILayer lyr, string reName = "")
        {
            if (orgFig == null) return null;
            if (_uptFigs.ContainsKey(orgFig.UniqueName)) return _uptFigs[orgFig.UniqueName];

            ZenbeNex.Controller.ISelectionService ss = design.Presentor.SelectionService;
            IFigureContainer fc = design.Presentor.FigureContainer;
            ZenbeNex.Controller.IFigureController ctrl = AppHelper.Controller(design, orgFig.UniqueName);
            ILayer orgLayer = AppHelper.GetLayer(design, CircuitLayerCategory.Text);

            IFigure uptFigure = orgFig.Copy();

            ZenbeNex.CadControl cad = design.Presentor as ZenbeNex.CadControl;
            if (orgFig is ZenbeNex.Kernel.IText)
            {
                TextUpdator txtUptor = new TextUpdator(null, null);
                IFigure f = txtUptor.ChangeName(cad.ViewHandler, orgFig, reName, true);
                if (f != null) uptFigure = f;
            }

            _orgFigs.Add(orgFig.UniqueName, orgFig);
            _uptFigs.Add(orgFig.UniqueName, uptFigure);

            _uptEtcActions.Add(new ChangeFigureAction(orgFig, uptFigure, lyr, ss, fc) { ControllerMaintainAction = new ControllerMaintainAction(ss, ctrl, orgFig, uptFigure) });

            return uptFigure;

        }
        public static Dictionary<string, IFigure> OrgFIgs
        {
            get { return _orgFigs; }
        }
        public static Dictionary<string, IFigure> UptFigs
        {
            get { return _uptFigs; }
        }
        #endregion

        #region *** Etc ***
        /// <summary>
        /// Clears the figure caches together with the etc actions, because figure actions are
        /// stored in that same list.
        /// </summary>
        public static void ClearEtc()
        {
            _uptEtcActions.Clear();
            _orgFigs.Clear();
            _uptFigs.Clear();

        }

        /// <summary>
        /// Appended after any figure actions already in the list, and dropped by ClearEtc like
        /// them.
        /// </summary>
        public static void AddEtcActions(List<AbstractAction> etcActions)
        {

            _uptEtcActions.AddRange(etcActions);

        }
        public static void AddEtcAction(AbstractAction etcAction)
        {


            _uptEtcActions.Add(etcAction);
        }
        public static List<AbstractAction> UptEtcActions()
        {
            return _uptEtcActions;
        }

        public static void ClearAll()
        {
            ClearSchm();
            ClearEnty();
            ClearEtc();
        }
        /// <summary>
        /// Builds a new list on each call in a fixed order: schematic actions, then entity actions,
        /// then figure and other actions. It clears nothing, so the caches and lists stay until
        /// ClearAll or the separate Clear methods run.
        /// </summary>
        public static List<AbstractAction> UptActions()
        {
            List<AbstractAction> actions = new List<AbstractAction>();
            actions.AddRange(_uptSchmActions);
           
            actions.AddRange(_uptEntyActions);
            actions.AddRange(_uptEtcActions);
            return actions;
        }
        #endregion
    }
}
