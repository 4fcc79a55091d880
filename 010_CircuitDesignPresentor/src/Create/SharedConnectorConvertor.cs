/*
 * Turns one connector figure, and its matched partner if it has one, into shared connectors by
 * building a list of undoable actions without running them. Convert resolves the figure to its
 * schematic record, connectivity record and entity. For each side, UptOffPageSchm queues a shared
 * off-page symbol and links it to the schematic record. CreateSharedActions then queues SHARE_MONO
 * updates for the connectivity and its pin children. Share records go into the entity manager held
 * in the pair passed in, and converted entities are appended to that pair's list, so the caller
 * sees both changes.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create
{
    public class SharedConnectorConvertor
    {

        private ICircuitDesign _design;
        private List<AbstractAction> _actions;
        /// <summary>
        /// FirstItem is the manager that receives ShareConn records; SecondItem collects every
        /// entity converted here. Both are changed in place.
        /// </summary>
        private Pair<EntityManager, List<EntityPack>> _scMgrInfo;
        private IFigure _connectorFig;
        /// <summary>
        /// Horizontal grid step of the sheet, taken once and passed to every CreateSharedSymbol
        /// call.
        /// </summary>
        private double _grid;

        public SharedConnectorConvertor(ICircuitDesign design, Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure connector)
        {
            _design = design;
            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
            _connectorFig = connector;
            _grid = _design.Sheet.GridStepX;
        }

        public List<AbstractAction> Convert()
        {
            // Every lookup in Convert runs before any action or share record is made, so a null
            // return leaves _actions and the entity manager untouched.
            SchmConn schmConn = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_connectorFig.UniqueName);
            if (schmConn == null) return null;

            EntityConn connCvty = FindQueries.EntCvtyBySchmId(_design, schmConn.Id);
            if (connCvty == null) return null;

            EntityPack connEntity = FindQueries.EntityByCvty<EntityPack>(_design, connCvty);
            if (connEntity == null) return null;

            EntityType connType = EntityPack.GetRealType(connEntity);
            if (schmConn.ExistMatchs)
            {
                // Only the first entry of MatchIds is used; any further matches are ignored.
                SchmConn matchSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(schmConn.MatchIds.First().Key);
                if (matchSchm == null) return null;

                EntityConn matchCvty = FindQueries.EntCvtyBySchmId(_design, matchSchm.Id);
                if (matchCvty == null) return null;

                EntityPack matchEntity = FindQueries.EntityByCvty<EntityPack>(_design, matchCvty);
                if (matchEntity == null) return null;

                AddMatchShareAction(connEntity, matchEntity);

                // The match gets the opposite role (JACK when this connector is a PLUG, PLUG
                // otherwise), and the plug side is always converted first, so its actions come
                // first in the returned list.
                if (connType == EntityType.OFFPAGE_PLUG)
                {
                    UptOffPageSchm(schmConn, connType);
                    CreateSharedActions(connCvty, connEntity, true);

                    UptOffPageSchm(matchSchm, EntityType.OFFPAGE_JACK);
                    CreateSharedActions(matchCvty, matchEntity, true);
                }
                else
                {
                    UptOffPageSchm(matchSchm, EntityType.OFFPAGE_PLUG);
                    CreateSharedActions(matchCvty, matchEntity, true);

                    UptOffPageSchm(schmConn, connType);
                    CreateSharedActions(connCvty, connEntity, true);
                }
            }
            else
            {
                UptOffPageSchm(schmConn, connType);
                CreateSharedActions(connCvty, connEntity);
            }

            return _actions;
        }

        /// <summary>
        /// Copies the connectivity record, marks it SHARE_MONO with UpdateCount reset to 0, and
        /// queues the replacement. It then records the entity and its pin children in the shared
        /// list, points the children's share records at the parent, and adds the used pin numbers.
        /// </summary>
        public void CreateSharedActions(EntityConn connCvty, EntityPack connEnt, bool inline = false)
        {
            EntityConn tagetCvty = new EntityConn(connCvty);
            tagetCvty.EntityChar = EntityCharacter.SHARE_MONO;
            tagetCvty.UpdateCount = 0;

            // ConvertChild queues the child updates before the parent's update is added, so child
            // actions come earlier in the list.
            List<EntityPack> childEnts = ConvertChild(tagetCvty);
            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, connCvty, tagetCvty));

            _scMgrInfo.SecondItem.Add(connEnt);
            _scMgrInfo.SecondItem.AddRange(childEnts);
            AddPinParentShareAction(connEnt, childEnts);
            SharedConvertUtil.AddShareUsedPinNumbers(_design, connEnt, childEnts, _actions);
        }

        /// <summary>
        /// 메치라서 Master/Child 구별이 불가능하고, 값이 서로 짝짜꿍이어야 함.
        /// </summary>
        private void AddMatchShareAction(EntityPack matchEnt1, EntityPack matchEnt2)
        {
            // Each side's share record receives the other's id, and both records are then added to
            // the manager. For entities X and Y, X lists Y and Y lists X.
            EntityManager em = _scMgrInfo.FirstItem;
            ShareConn sConn1 = ManagerFactory.FindUpdatedShareConn(em, matchEnt1.Id);
            sConn1.AddMatchId(matchEnt2.Id);

            ShareConn sConn2 = ManagerFactory.FindUpdatedShareConn(em, matchEnt2.Id);
            sConn2.AddMatchId(matchEnt1.Id);

            em.Add(sConn1);
            em.Add(sConn2);
        }

        private void AddPinParentShareAction(EntityPack parentEnt, List<EntityPack> childEntities)
        {
            EntityManager em = _scMgrInfo.FirstItem;
            foreach (EntityPack ep in childEntities)
            {
                ShareConn sConn = ManagerFactory.FindUpdatedShareConn(em, ep.Id);
                // Sets the parent on the share record that FindUpdatedShareConn returns for each
                // child pin.
                sConn.ParentId = parentEnt.Id;
            }
        }

        private List<EntityPack> ConvertChild(EntityConn entCvty)
        {
            List<EntityPack> childEntities = new List<EntityPack>();
            foreach (string childCvtyId in entCvty.ChildIds.Values)
            {
                EntityConn childCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(childCvtyId);
                EntityPack childEnt = _design.CDocument.EntityMgr.Find<EntityPack>(childCvty.EntityId);
                // Only PIN children are converted and returned; all other children keep their
                // connectivity unchanged.
                if (childEnt.Type != EntityType.PIN) continue;

                childEntities.Add(childEnt);
                EntityConn tagetCvty = new EntityConn(childCvty);
                tagetCvty.EntityChar = EntityCharacter.SHARE_MONO;
                tagetCvty.UpdateCount = 0;
                _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, childCvty, tagetCvty));
            }

            return childEntities;
        }

        public void UptOffPageSchm(SchmConn connSchm, EntityType type)
        {
            IFigure connFigure = _design.Presentor.FigureContainer.FindFigure(connSchm.Id);

            // The all-bits-set value is kept only when type is neither plug nor jack.
            Direction pivotDir = (Direction)~0;
            if (type == EntityType.OFFPAGE_PLUG) pivotDir = Util.DirectionUtil.GetPlugDirection(connFigure);
            else if (type == EntityType.OFFPAGE_JACK) pivotDir = Util.DirectionUtil.GetJackDirection(_design, connFigure, false);

            OffPageSymbolCreator offPageConverter = new OffPageSymbolCreator(_design);
            IFigure sharedFig = offPageConverter.CreateSharedSymbol(connFigure, pivotDir, _grid);
            sharedFig.Category = -3000;

            // The symbol goes on the layer named after the Harness layer category.
            string name = CircuitLayerCategory.Harness.ToString();
            ILayer layer = _design.Presentor.FigureContainer.GetLayer(name);
            _actions.Add(new CreateFigureOnLayerAction(sharedFig, layer, _design.Presentor.SelectionService));

            // The schematic record is updated through a copy, so the change is recorded as an
            // action. Its "OffPage" follower names the new symbol.
            SchmConn followerSchm = new SchmConn(connSchm);
            followerSchm.FollowSchms.Add("OffPage", sharedFig.UniqueName);
            _actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, connSchm, followerSchm));
        }

    }

}
