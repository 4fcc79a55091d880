using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.Commands.New; (no file declares this namespace)
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 로컬 커넥터를 공유 커넥터로 변환하는 클래스
    /// </summary>
    public class SharedConnectorConvertor
    {
        #region Members
        /// <summary>
        /// The design is read in the constructor for the sheet grid, so a null design fails at
        /// construction, not in Convert.
        /// </summary>
        private ICircuitDesign _design;
        private List<AbstractAction> _actions;
        /// <summary>
        /// FirstItem holds the ShareConn records and SecondItem collects every entity made shared;
        /// both are filled in place and never copied.
        /// </summary>
        private Pair<EntityManager, List<EntityPack>> _scMgrInfo;

        /// <summary>
        /// Connector의 도형
        /// </summary>
        private IFigure _connectorFig;

        /// <summary>
        /// TemplateForm의 Grid 값
        /// </summary>
        private double _grid;
        #endregion

        #region Constructor
        /// <summary>
        /// SharedConnectorConvertor의 생성자
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="scMgrInfo">SharedConnector가 저장된 Connectivity, Entity에 대한 EntityManager 및 EntityPack List가 저장된 Pair 개체</param>
        /// <param name="connector">Connector의 도형</param>
        public SharedConnectorConvertor(ICircuitDesign design,
            Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure connector)
        {
            _design = design;
            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
            _connectorFig = connector;
            // The off-page symbol is sized from the X grid step alone, read once here, so a later
            // grid change does not reach this instance.
            _grid = _design.Sheet.GridStepX;
        }
        #endregion

        #region Method
        /// <summary>
        /// Connector를 공유 Connector로 변환하는 Action List
        /// </summary>
        /// <returns>Step List</returns>
        public List<AbstractAction> Convert()
        {
            // Connector의 SchmConn
            SchmConn connSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_connectorFig.UniqueName);
            // Any lookup miss returns null rather than an empty list, so callers must tell
            // "nothing to do" apart from "no actions".
            if (connSchm == null)
                return null;

            // Connector의 EntityConn
            EntityConn connCvty = FindQueries.EntCvtyBySchmId(_design, connSchm.Id);
            if (connCvty == null)
                return null;

            // Connector의 EntityPack
            EntityPack connEnt = FindQueries.EntityByCvty<EntityPack>(_design, connCvty);
            if (connEnt == null)
                return null;

            // SharedType 결정
            EntityType realType = EntityPack.GetRealType(connEnt);

            // EntityConn Update
            if (connSchm.ExistMatchs)
            {
                // Only the first match is used; a connector with several matches pairs with just
                // one of them.
                SchmConn matchSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(connSchm.MatchIds.First().Key);
                // Returning here leaves _actions empty, because no step has been added before the
                // match lookups succeed.
                if (matchSchm == null)
                    return null;

                EntityConn matchCvty = FindQueries.EntCvtyBySchmId(_design, matchSchm.Id);
                if (matchCvty == null)
                    return null;

                EntityPack matchEnt = FindQueries.EntityByCvty<EntityPack>(_design, matchCvty);
                if (matchEnt == null)
                    return null;

                // Both ShareConn records are written to the manager at once, not queued as
                // undoable actions, so they are not rolled back with the returned steps.
                AddMatchShareAction(connEnt, matchEnt);

                // The plug side is always converted before the jack side, so its off-page symbol
                // and pin numbers come first in the action list.
                if (realType == EntityType.SharedPlug)
                {
                    UptOffPageSchm(connSchm, realType);
                    CreateSharedActions(connCvty, connEnt, true);

                    // The match is forced to the opposite role; a plug's partner becomes a jack
                    // even if its own type says otherwise.
                    UptOffPageSchm(matchSchm, EntityType.SharedJack);
                    CreateSharedActions(matchCvty, matchEnt, true);
                }
                else
                {
                    // Here the match is forced to be the plug and is converted first, which keeps
                    // plug-before-jack order when the selected connector is the jack.
                    UptOffPageSchm(matchSchm, EntityType.SharedPlug);
                    CreateSharedActions(matchCvty, matchEnt, true);

                    UptOffPageSchm(connSchm, realType);
                    CreateSharedActions(connCvty, connEnt, true);
                }
            }
            else
            {
                // EntityConn Update
                UptOffPageSchm(connSchm, realType);
                // A connector without a match still goes through the same conversion, but marked
                // as not inline.
                CreateSharedActions(connCvty, connEnt, false);
            }

            // The same list is returned on every call and keeps growing, so calling Convert twice
            // repeats the steps.
            return _actions;
        }

        /// <summary>
        /// 공유 Connector를 생성하는 Action List
        /// </summary>
        /// <param name="connCvty">Connector의 EntityConn</param>
        /// <param name="connEnt">Connector의 EntityPack</param>
        /// <param name="inline">Inline SharedConnector의 여부</param>
        public void CreateSharedActions(EntityConn connCvty, EntityPack connEnt, bool inline = false)
        {
            // EntityConn Update
            EntityConn newConnCvty = new EntityConn(connCvty);
            // Reset to zero because the copy becomes a new shared record; the original keeps its
            // own count for undo.
            newConnCvty.EntityChar = EntityCharacter.SharedEntity;
            newConnCvty.UpdateCount = 0;

            // Child Entity 변환
            List<EntityPack> childEntities = ConvertChild(newConnCvty);
            // The parent update is queued after its child pin updates, so undo reverses the parent
            // before the pins.
            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, connCvty, newConnCvty));

            // ShareConn Update
            _scMgrInfo.SecondItem.Add(connEnt);
            // The parent is added before its children so the shared list keeps parent-then-pins
            // order.
            _scMgrInfo.SecondItem.AddRange(childEntities);
            AddPinParentShareAction(connEnt, childEntities);
            SharedConvertUtil.AddShareUsedPinNumbers(_design, connEnt, childEntities, _actions);
        }

        /// <summary>
        /// 하나의 Match에 대한 ShareConn 관련 Action 추가
        /// </summary>
        /// <param name="matchEnt1">첫 번째 Match의 EntityPack</param>
        /// <param name="matchEnt2">두 번째 Match의 EntityPack</param>
        private void AddMatchShareAction(EntityPack matchEnt1, EntityPack matchEnt2)
        {
            // FindUpdatedShareConn's result is edited and then added again with Add, so the edits
            // take effect only when the record is re-added.
            EntityManager mgr = _scMgrInfo.FirstItem;

            ShareConn sc1 = ManagerFactory.FindUpdatedShareConn(mgr, matchEnt1.Id);
            sc1.AddMatchId(matchEnt2.Id);

            ShareConn sc2 = ManagerFactory.FindUpdatedShareConn(mgr, matchEnt2.Id);
            sc2.AddMatchId(matchEnt1.Id);

            mgr.Add(sc1);
            mgr.Add(sc2);
        }

        /// <summary>
        /// Parent에 대한 ShareConn 관련 Action을 추가 
        /// </summary>
        /// <param name="parentEnt">Parent의 ShareConn Id</param>
        /// <param name="childEntities">Child Entity List</param>
        private void AddPinParentShareAction(EntityPack parentEnt, List<EntityPack> childEntities)
        {
            EntityManager mgr = _scMgrInfo.FirstItem;

            foreach (EntityPack child in childEntities)
            {
                ShareConn sc = ManagerFactory.FindUpdatedShareConn(mgr, child.Id);
                // The edit is made in place on the found record and is not re-added with mgr.Add,
                // unlike AddMatchShareAction.
                sc.ParentId = parentEnt.Id;
            }
        }

        /// <summary>
        /// Child 일반 Entity를 공유 Entity로 변환
        /// </summary>
        /// <param name="entCvty">Parent Device의 EntityConn</param>
        /// <returns>변환된 Child EntityPcak List</returns>
        private List<EntityPack> ConvertChild(EntityConn entCvty)
        {
            // Device의 Child EntityConn 공유화 (일반 Pin만...?)
            List<EntityPack> result = new List<EntityPack>();
            // Children are looked up without null checks, so a dangling child id throws here;
            // SharedDeviceConvertor skips a missing entity instead.
            foreach (string id in entCvty.ChildIds.Values)
            {
                EntityConn childCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(id);
                EntityPack childEntity = _design.CDocument.EntityMgr.Find<EntityPack>(childCvty.EntityId);

                // Only pins become shared; other child types stay local and are left out of the
                // result.
                if (childEntity.Type != (int)EntityType.Pin)
                    continue;

                result.Add(childEntity);

                // Child EntityConn 수정
                EntityConn newChildCvty = new EntityConn(childCvty);
                newChildCvty.EntityChar = EntityCharacter.SharedEntity;
                newChildCvty.UpdateCount = 0;
                _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, childCvty, newChildCvty));
            }

            return result;
        }

        /// <summary>
        /// 공유 OffPage Shared Symbol
        /// </summary>
        /// <param name="type">도형 타입</param>
        /// <param name="connSchm">Connector의 SchmConn</param>
        public void UptOffPageSchm(SchmConn connSchm, EntityType type)
        {
            // 도형
            IFigure connFig = _design.Presentor.FigureContainer.FindFigure(connSchm.Id);

            // OffPage SchmConn 수정
            Direction direct = Direction.Invalid;
            // Any type other than plug or jack keeps Direction.Invalid and relies on the symbol
            // creator's default placement.
            if (type == EntityType.SharedPlug)
                direct = DirectionUtil.GetPlugDirection(connFig);
            else if (type == EntityType.SharedJack)
                direct = DirectionUtil.GetJackDirection(_design, connFig, false);

            // This flag is computed but never passed on; jack direction comes only from
            // GetJackDirection.
            bool rotate = type == EntityType.SharedJack;
            IFigure offPageFig = new OffPageSymbolCreator(_design).CreateSharedSymbol(connFig, direct, _grid);
            offPageFig.Category = (int)CircuitLayerCategory.SymbolOffPage;
            string layerName = CircuitLayerCategory.SymbolOffPage.ToString();
            ILayer layer = _design.Presentor.FigureContainer.GetLayer(layerName);

            // OffPage 도형
            _actions.Add(new CreateFigureOnLayerAction(offPageFig, layer,
                _design.Presentor.SelectionService));

            // OffPage SchmConn 변경
            SchmConn newConnSchm = new SchmConn(connSchm);
            // Add throws if an OffPage key already exists, so a connector that already has an
            // off-page symbol cannot be converted again.
            newConnSchm.FollowSchms.Add(SchmConn.CircuitTextKeys.OffPage, offPageFig.UniqueName);
            _actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, connSchm, newConnSchm));
        }
        #endregion
    }
}
