/*
 * Turns an existing placed device into a shared one, mostly by queuing undoable actions. Convert
 * resolves the figure to its schematic connectivity, then its entity connectivity, then its
 * entity. It then queues an off-page symbol with its schematic link, Shared copies of the pin
 * children's connectivities and of the device's own, and the pin-number share actions. It also
 * adds the device and its pins to the entity list in _scMgrInfo and sets the pins' ParentId in
 * that manager.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Data;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create
{
    public class SharedDeviceConvertor
    {
        private ICircuitDesign _design;
        private List<AbstractAction> _actions;
        private Pair<EntityManager, List<EntityPack>> _scMgrInfo;
        private IFigure _devFigure;
        private double _grid;

        public SharedDeviceConvertor(ICircuitDesign design, Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure figure)
        {
            _design = design;
            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
            _devFigure = figure;
            _grid = _design.Sheet.GridStepX;
        }
        public List<AbstractAction> Convert()
        {
            SchmConn devSchmCvty = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_devFigure.UniqueName);
            // Each failed lookup returns null rather than an empty list.
            if (devSchmCvty == null) return null;
            EntityConn devCvty = FindQueries.EntCvtyBySchmId(_design, devSchmCvty.Id);
            if (devCvty == null) return null;
            EntityPack devEnt = FindQueries.EntityByCvty<EntityPack>(_design, devCvty);
            if (devEnt == null) return null;
            EntityConn newDevCvty = new EntityConn(devCvty);
            newDevCvty.EntityChar = EntityCharacter.Shared;
            // The copy is marked Shared with UpdateCount restarted at 0, and replaces the original
            // through an UpdateEntityAction.
            newDevCvty.UpdateCount = 0;
            // Actions land in _actions in call order: off-page figure and schematic update first,
            // then the pins, then the device update.
            UptOffPageSchm(devSchmCvty);
            List<EntityPack> chillds = ConvertChild(devCvty) ;

            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, devCvty, newDevCvty));
            _scMgrInfo.SecondItem.Add(devEnt);
            _scMgrInfo.SecondItem.AddRange(chillds);
            AddPinParentShareAction(devEnt, chillds);
            SharedConvertUtil.AddShareUsedPinNumbers(_design, devEnt, chillds, _actions);
            
            return _actions;
        }
        private void AddPinParentShareAction(EntityPack parentEnt,  List<EntityPack> childEntities)
        {
            EntityManager scMgr = _scMgrInfo.FirstItem;
            foreach (EntityPack chieldEnt in childEntities)
            {
                // Sets the parent on the share connectivity held by the share manager directly,
                // not through an action.
                ShareConn chieldShareCvty = ManagerFactory.FindUpdatedShareConn(scMgr, chieldEnt.Id);
                chieldShareCvty.ParentId = parentEnt.Id;
            }
        }
        private List<EntityPack> ConvertChild(EntityConn devCvty)
        {
            List<EntityPack> chieldEnts = new List<EntityPack>();
            foreach (string chieldCvtyId in devCvty.ChildIds.Values)
            {
                EntityConn chieldCvty = _design.CDocument.EntityConnMgr.Find<EntityConn> (chieldCvtyId);
                EntityPack chieldEnt = _design.CDocument.EntityMgr.Find<EntityPack> (chieldCvty.EntityId);
                if (chieldEnt == null) continue;
                // Only PinEntity children are converted and returned; children whose entity is not
                // found are skipped.
                if (chieldEnt.Type != (int) EntityType.PinEntity) continue;
                chieldEnts.Add(chieldEnt);
                EntityConn newChieldCvty = new EntityConn(chieldCvty);
                newChieldCvty.EntityChar = EntityCharacter.Shared;
                newChieldCvty.UpdateCount = 0;
                _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, chieldCvty, newChieldCvty));
            }
            return chieldEnts;
        }
        private void UptOffPageSchm(SchmConn devSchmCvty)
        {
            // The off-page symbol is built with no direction and placed on the OffPageSymbol
            // layer; the device's schematic copy records its name under the "OffPage" follow key.
            IFigure figOP = new OffPageSymbolCreator(_design).CreateSharedSymbol(_devFigure, Direction.None, _grid);
            figOP.Category = (int)RealEntityCategory.OffPage;
            string layer = CircuitLayerCategory.OffPageSymbol.ToString();
            ILayer opLayer = _design.Presentor.FigureContainer.GetLayer(layer);
            _actions.Add(new CreateFigureOnLayerAction(figOP, opLayer, _design.Presentor.SelectionService));

            SchmConn newDevSchmCvty = new SchmConn(devSchmCvty);
            newDevSchmCvty.FollowSchms.Add("OffPage", figOP.UniqueName);
            _actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, devSchmCvty, newDevSchmCvty));
        }
    }
}
