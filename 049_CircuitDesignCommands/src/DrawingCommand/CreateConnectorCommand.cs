/*
 * Starts connector placement by making a drawing tool the design's controller, with the tool
 * chosen by the active module. In the Plant and Logic modules, the entity type from the first
 * constructor selects a tool. The connector types get a connector tool, optionally preset from a
 * pending unit request, and the ring terminal types get a ring terminal tool. In the Mfg module,
 * the connector info and app from the second constructor are used instead. A selected figure, or
 * one hit later by a picking tool, goes to a name check, and only that check installs the
 * ConnectorTool.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor.CreationTool;
using CircuitDesignPresentor.CreationTool.MFG;
using CircuitDesignPresentor.Helper.MFG;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using AccessConfigService;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateConnectorCommand : CircuitCommand
    {
        /// <summary>
        /// Only the first constructor sets this field and only the Plant/Logic branch reads it; the
        /// Mfg branch relies on _cci and _app from the second constructor.
        /// </summary>
        private EntityType _et;
        private string _requestId;

        private CreateConnectorInfo _cci;
        private IApp _app;

        public CreateConnectorCommand(ICircuitDesign design, EntityType et, string requestId)
            : base(design)
        {
            _et = et;
            _requestId = requestId;
        }

        public CreateConnectorCommand(ICircuitDesign design, CreateConnectorInfo cci, IApp app) : base(design)
        {
            _cci = cci;
            _app = app;
        }

        public override bool Run()
        {
            if (_design == null) return false;

            // Both module checks are independent ifs, but at most one can match the active module;
            // the Logic module places its connectors with the Plant branch's tool (as the 007 copy's
            // designer branch does), any other module still returns true without setting a tool.
            if (AccessConfiguration.ActiveModule == Apps.Plant.ToString() || AccessConfiguration.ActiveModule == Apps.Logic.ToString())
            {
                // All four connector entity types share one tool. If IsAllowName rejects the
                // request entity's name, the entity is dropped to null, so the tool still starts
                // but has no preset entity.
                if (_et == EntityType.Connector || _et == EntityType.PlantOutputConnector || _et == EntityType.PlantInputConnector || _et == EntityType.PlantInternalConnector)
                {
                    EntityPack entity = GetLogicRequestEntity();
                    if (entity != null && !IsAllowName(entity))
                        entity = null;
                    ConnectorDrawTool tool = new ConnectorDrawTool(_design, entity, false);
                    _design.Presentor.Controller = tool;
                }

                if (_et== EntityType.RingTreminalPoint)
                {
                    var rtdt = new RingTerminalDrawTool(_design, _et);
                    _design.Presentor.Controller = rtdt;
                }
                if (_et == EntityType.RingTreminalGround)
                {
                    var rtdt = new RingTerminalDrawTool(_design, _et);
                    _design.Presentor.Controller = rtdt;
                }
            }

            if (AccessConfiguration.ActiveModule == Apps.Mfg.ToString())
            {
                var clickOn = false;
                // Without connector info there is nothing to place, so the Mfg branch fails. If
                // the info holds any type other than MFGNodeConnector, the controller is left
                // alone and Run still returns true.
                if (_cci == null) return false;

                if (_cci.EntityType == EntityType.MFGNodeConnector)
                {
                    clickOn = CreateMfgConnector();
                }
            }
           
            return true;
        }

        private EntityPack GetLogicRequestEntity()
        {
            // This yields an entity only when a request manager exists, the id is non-empty, no
            // entity with that id is in the design yet, and a UnitRequest with that id is found.
            // Any failed check returns null. The new ConnectorEntity copies the request's Id, Name
            // and LibraryId and gets SubType 3002.
            if (_design.CDocument.UnitRequestMgr == null || string.IsNullOrEmpty(_requestId)) return null;

            var entity = FindQueries.EntityById<EntityPack>(_design, _requestId);
            if (entity != null) return null;

            var unitReq = _design.CDocument.UnitRequestMgr.Find<UnitRequest>(_requestId);
            if (unitReq == null) return null;

            var item = new ConnectorEntity {Id = unitReq.Id, Name = unitReq.Name, LibraryId = unitReq.LibraryId, SubType = 3002};
            return item;
        }


        private bool CreateMfgConnector()
        {
            var fig = _design.Presentor.SelectionService.GetSingleSelectedFigure(-7000);  // 다중 검사시 하나의 피겨만 표시하도록 변경

            // If no single figure is selected, the picking tool becomes the controller. When it
            // reports a collision, AddConnOccured passes the hit figure to MFGCreateConnector.
            if (fig == null)
            {
                var pickingTool = new HilightPickingTool_MFGNode(_design, MfgLayerCategory.ConnectorLayerId.ToString(), true);
                _design.Presentor.Controller = pickingTool;
                pickingTool.CollisionOccured += new HilightPickingTool_MFGNode.CollisionOccurHandler(AddConnOccured);
            }
            else
            {
                //메뉴 누르기전에 커넥터, 노드 좌표 충돌 체크
                MFGCreateConnector(fig);

            }
            return true;
        }

        private void AddConnOccured(ICollisionChecker collCheck)
        {
            //메뉴 누르기전에 커넥터, 노드 좌표 충돌 체크
            MFGCreateConnector(collCheck.CollisionFigure);
        }

        private void MFGCreateConnector(IFigure nodeF)
        {
            // The check runs against the app's active design, not against _design. ConnectorTool
            // becomes the controller only when FindEntityByConnName returns true for the
            // connector's location name and option; otherwise the earlier controller stays.
            bool dupCheck = MFGHelper.FindEntityByConnName(_app.ActiveDesign, _cci.connData.LocationName, _cci.connData.Opt);
            if (dupCheck)
                _design.Presentor.Controller = new ConnectorTool(_app, _design, nodeF, _cci);
        }
    }
}
