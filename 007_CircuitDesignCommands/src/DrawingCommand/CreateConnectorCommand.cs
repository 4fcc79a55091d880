/*
 * Starts connector creation by installing a drawing or picking tool as the presentor's controller,
 * with the branch chosen by the active module. In the topology designer, the entity type selects
 * either a ConnectorDrawTool, possibly preloaded with an entity built from a pending unit request,
 * or a RingTerminalDrawTool. In the MFG new-cable module, a ConnectorTool is installed on a
 * selected node. If no node is selected, a node-picking tool is installed first, and the connector
 * step runs from its collision event. The file also holds CreateTubeCommand, which reads the
 * selected Schema figures and reports success.
 */
using CircuitDesignPresentor.CreationTool;
using System;
using CircuitDesignPresentor;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Gui;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using Localization;
using LocalizationPackage;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.CreationTool.MFG;
using Lemonade.Mathmatics;
using ZenbeNex.Controller;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using CircuitDesignPresentor.Gui.MFG.Component;
using CircuitDesignPresentor.Helper.MFG;
using System.Linq;
using CircuitDesignPresentor.Create;
using AccessConfigService;
using CommPackage;
using Lemonade.Core;
using CircuitDesignPresentor.CompositeAction;
using System.Collections.Generic;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateConnectorCommand : CircuitCommand
    {
        EntityType _et;
        string _requestId;
        CreateConnectorInfo _cci;
        IApp _app;

        /// <summary>
        /// Used for the topology designer path. The entity type selects the tool, and the request
        /// id can supply a preset entity; _cci and _app stay null.
        /// </summary>
        public CreateConnectorCommand(ICircuitDesign design, EntityType et, string requestId)
            : base(design)
        {
            _et = et;
            _requestId = requestId;
        }

        /// <summary>
        /// Used for the MFG new-cable path, which reads the connector data and the app's active
        /// design from these fields; _et keeps its default value.
        /// </summary>
        public CreateConnectorCommand(ICircuitDesign design, CreateConnectorInfo cci, IApp app)
            : base(design)
        {
            _cci = cci;
            _app = app;
        }

        public override bool Run()
        {
            if (this._design == null) return false;

            // Run returns true whenever the design exists, even when no branch matches the module
            // or entity type. It returns false only for a null design or, in the MFG module, a
            // null CreateConnectorInfo.
            if (AccessConfiguration.ActiveModule == Apps.TopologyDesigner.ToString())
            {
                if (_et == EntityType.Location || _et == EntityType.Connector || _et == EntityType.PseudoConnector)
                {
                    // A null entity, whether from a missing request or a rejected name, still
                    // starts the ConnectorDrawTool, just without a preset entity.
                    EntityPack entity = GetLogicRequestEntity();

                    // 기존의 이름 허용여부를 재 점검.
                    if (entity != null && !IsAllowName(entity)) entity = null;

                    // Create Connector 
                    ConnectorDrawTool dct = new ConnectorDrawTool(this._design, entity);
                    _design.Presentor.Controller = dct;
                }

                if (_et == EntityType.MultiPair)
                {
                    RingTerminalDrawTool dct = new RingTerminalDrawTool(this._design, _et);
                    _design.Presentor.Controller = dct;
                }

                if (_et == EntityType.SinglePair)
                {
                    RingTerminalDrawTool dct = new RingTerminalDrawTool(this._design, _et);
                    _design.Presentor.Controller = dct;
                }
            }

            if (AccessConfiguration.ActiveModule == Apps.MFGConnectNewCable.ToString())
            {
                bool isAdd = false;
                if (_cci == null) return false;
                if (_cci.EntityType == EntityType.MFGConnector)
                    isAdd =  CreateMfgConnector();
            }

            return true;
        }
        
        /// <summary>
        /// Builds a ConnectorEntity only when a request manager exists, the id is non-empty, no
        /// entity with that id exists yet and the request is found. The result copies the request's
        /// id, name and library id and is given the PseudoConnector subtype.
        /// </summary>
        EntityPack GetLogicRequestEntity()
        {
            if (_design.CDocument.UnitRequestMgr == null || string.IsNullOrEmpty(_requestId)) return null;
            
            EntityPack device = FindQueries.EntityById<EntityPack>(_design, _requestId);
            if (device != null) return null;
            
            UnitRequest request = _design.CDocument.UnitRequestMgr.Find<UnitRequest>(_requestId);
            if (request == null) return null;

            ConnectorEntity ce = new ConnectorEntity();

            ce.Id = request.Id;
            ce.Name = request.Name;
            ce.LibraryId = request.LibraryId;
            ce.SubType = (int)EntityType.PseudoConnector;
            return ce;
        }

        bool CreateMfgConnector()
        {
            // A single selected Node figure is used directly. Otherwise a picking tool for the
            // Work layer is installed, and the connector is created from whichever figure that
            // tool reports in its collision event.
            var nodeF = _design.Presentor.SelectionService.GetSingleSelectedFigure((int)ConnMenu.Node);
            // Node 를 선택하고 온경우
            if (nodeF == null)
            {
                //Highlight Node 찾는 Tool
                HilightPickingTool_MFGNode hpt = new HilightPickingTool_MFGNode(_design, ((int)MfgLayerCategory.Work).ToString(), true);
                _design.Presentor.Controller = hpt;
                hpt.CollisionOccured += AddConnOccured;
            }
            else
            {
                MFGCreateConnector(nodeF);
            }

            return true;
        }

        /// <summary>
        /// Follows the same flow as CreateMfgConnector but ends in CreateConnectorAlike. A directly
        /// selected node is accepted only when a SchmConn is found for it, and the picking tool
        /// here is built without the extra true argument.
        /// </summary>
        bool CreateMfgConnectorAlike()
        {
            var nodeF = _design.Presentor.SelectionService.GetSingleSelectedFigure((int)ConnMenu.Node);
            // Node 를 선택하고 온경우
            if (nodeF == null)
            {
                //Highlight Node 찾는 Tool
                HilightPickingTool_MFGNode hpt = new HilightPickingTool_MFGNode(_design, ((int)MfgLayerCategory.Work).ToString());
                _design.Presentor.Controller = hpt;
                hpt.CollisionOccured += AddConnAlikeOccured;
            }
            else
            {
                SchmConn sc = FindQueries.Schm(_design, nodeF.UniqueName);
                if (sc == null) return false;

                CreateConnectorAlike(nodeF);
            }

            return true;
        }

        /// <summary>
        /// Shows FrmAddObject. On OK, a connector figure is built at the origin and handed to the
        /// form's PartAdditionInfo; on cancel, the view returns to selection mode.
        /// </summary>
        private void CreateConnectorAlike(IFigure fig)
        {
            //Form
            FrmAddObject frm = new FrmAddObject(_design, fig, _et);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                List<PartAdditionInfo> infos = new List<PartAdditionInfo>();

                // ConnFigure는 나중에 교체 된다.
                PartAdditionInfo info = new PartAdditionInfo();
                infos.Add(info);


                double w = 4.5;
                var l = CreationHelper.CavitySpecCols(w);
                // The height is the sum of the first items of the cavity spec columns computed for
                // the fixed width 4.5, so it grows with each column CavitySpecCols returns.
                double h = l.Sum(p => p.FirstItem);

                // infos holds exactly one PartAdditionInfo here, so the connector is created with
                // a row count of one.
                var cf = CreationHelper.CreateConnectorByRow(0, 0, w, h, infos.Count);

                frm.Pai.AssignmentFigure = cf;
            }
            else
            {
                _design.Presentor.View.RestoreSelectionMode();
            }
        }

        private void AddConnOccured(ICollisionChecker collCheck)
        {
            MFGCreateConnector(collCheck.CollisionFigure);
        }

        private void AddConnAlikeOccured(ICollisionChecker collCheck)
        {
            CreateConnectorAlike(collCheck.CollisionFigure);
        }
        
        private void MFGCreateConnector(IFigure nodeF)
        {
            // The lookup runs against the app's active design, while the tool is installed on this
            // command's design. When the lookup returns false, no tool is installed and the
            // current controller stays.
            if (MFGHelper.FindEntityByConnName(_app.ActiveDesign, _cci.connData.LocationName, _cci.connData.Opt))
                _design.Presentor.Controller
                        = new ConnectorTool(_app, _design, nodeF, _cci);
        }
    }


    public class CreateTubeCommand : CircuitCommand
    {
        public CreateTubeCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            PickingSegments();
            return true;
        }

        // 3번 이상에서도 가능하도록
        void PickingSegments()
        {
            var selFigs = _design.Presentor.SelectionService.GetSelectedFigures((int)WireMenu.Schema);

            if (selFigs.Count == 0)
            {

            }
            else
            {

            }
        }
    }
}
