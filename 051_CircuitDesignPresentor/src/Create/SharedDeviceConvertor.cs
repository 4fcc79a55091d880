using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 로컬 Device를 공유 Device로 변환하는 클래스
    /// </summary>
    public class SharedDeviceConvertor
    {
        #region Members
        private ICircuitDesign _design;
        private List<AbstractAction> _actions;
        private Pair<EntityManager, List<EntityPack>> _scMgrInfo;

        /// <summary>
        /// Device의 도형
        /// </summary>
        private IFigure _devFigure;

        /// <summary>
        /// TemplateForm의 Grid 값
        /// </summary>
        private double _grid;
        #endregion

        #region Constructor
        /// <summary>
        /// SharedDeviceConvertor의 생성자
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="scMgrInfo">SharedDevice가 저장된 Connectivity, Entity에 대한 EntityManager 및 EntityPack List가 저장된 Pair 개체</param>
        /// <param name="figure">Figure</param>
        public SharedDeviceConvertor(ICircuitDesign design,
            Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure figure)
        {
            _design = design;
            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
            _devFigure = figure;
            _grid = _design.Sheet.GridStepX;
        }
        #endregion

        #region Method
        /// <summary>
        /// Device를 공유 Device로 변환하는 Action List
        /// </summary>
        /// <returns>Step List</returns>
        public List<AbstractAction> Convert()
        {
            // Device의 SchmConn
            SchmConn devSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_devFigure.UniqueName);
            // Any lookup miss returns null, and no step has been queued before these checks.
            if (devSchm == null)
                return null;

            // Device의 EntityConn
            EntityConn devCvty = FindQueries.EntCvtyBySchmId(_design, devSchm.Id);
            if (devCvty == null)
                return null;

            // Device의 EntityPack
            EntityPack devEnt = FindQueries.EntityByCvty<EntityPack>(_design, devCvty);
            if (devEnt == null)
                return null;

            // EntityConn Update
            EntityConn newDevCvty = new EntityConn(devCvty);
            newDevCvty.EntityChar = EntityCharacter.SharedEntity;
            newDevCvty.UpdateCount = 0;
            // The off-page symbol and SchmConn update go first, so undo removes them last.
            UptOffPageSchm(devSchm);

            // Child Entity 변환
            List<EntityPack> childEntities = ConvertChild(devCvty);
            // The device update is queued after its pin updates, matching the connector conversion
            // order.
            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, devCvty, newDevCvty));

            // ShareConn Update
            _scMgrInfo.SecondItem.Add(devEnt);
            _scMgrInfo.SecondItem.AddRange(childEntities);
            AddPinParentShareAction(devEnt, childEntities);
            SharedConvertUtil.AddShareUsedPinNumbers(_design, devEnt, childEntities, _actions);

            // The same list is returned on every call; a second Convert appends the steps again.
            return _actions;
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
                sc.ParentId = parentEnt.Id;
            }
        }

        /// <summary>
        /// Child 일반 Entity를 공유 Entity로 변환
        /// </summary>
        /// <param name="devCvty">Parent Device의 EntityConn</param>
        /// <returns>변환된 Child EntityPack List</returns>
        private List<EntityPack> ConvertChild(EntityConn devCvty)
        {
            // Device의 Child EntityConn 공유화 (일반 Pin만...?)
            List<EntityPack> result = new List<EntityPack>();
            foreach (string id in devCvty.ChildIds.Values)
            {
                EntityConn childCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(id);
                EntityPack childEntity = _design.CDocument.EntityMgr.Find<EntityPack>(childCvty.EntityId);
                // A missing child entity is skipped, but a missing child EntityConn still throws
                // on the line above.
                if (childEntity == null)
                    continue;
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
        /// 공유 OffPage Shared Symbol...
        /// </summary>
        /// <param name="devSchmCvty">Device의 SchmConn</param>
        private void UptOffPageSchm(SchmConn devSchmCvty)
        {
            IFigure offPageFig = new OffPageSymbolCreator(_design)
                .CreateSharedSymbol(_devFigure, Direction.Invalid, _grid);
            offPageFig.Category = (int)CircuitLayerCategory.SymbolOffPage;
            string layerName = CircuitLayerCategory.SymbolOffPage.ToString();
            ILayer layer = _design.Presentor.FigureContainer.GetLayer(layerName);

            // OffPage 도형
            _actions.Add(new CreateFigureOnLayerAction(offPageFig, layer,
                _design.Presentor.SelectionService));

            // OffPage SchmConn 변경
            SchmConn newDevSchmCvty = new SchmConn(devSchmCvty);
            // Add throws if the SchmConn already has an OffPage entry, so an already-shared device
            // cannot be converted twice.
            newDevSchmCvty.FollowSchms.Add(SchmConn.CircuitTextKeys.OffPage, offPageFig.UniqueName);
            _actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr,
                devSchmCvty, newDevSchmCvty));
        }
        #endregion
    }
}
