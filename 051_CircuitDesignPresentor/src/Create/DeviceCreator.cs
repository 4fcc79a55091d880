/*
 * Creates a device from a ghost rectangle figure in the same order as connector creation. It
 * builds the device figure, runs a collision check for the Device type, then gathers the entity,
 * connectivity records, name text, link actions and usage into one EntityOperationInfo. Unlike the
 * connector path, the new figure itself is the linked device and every hit plug is attached to it.
 * When no entity is supplied, a DeviceEntity is created and exposed through GetEntity.
 */
using System.Windows.Forms;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.CreationTool; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Connection;
using Lemonade;
using System.Linq;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create
{
    public class DeviceCreator : IOperation
    {
        // Required members
        protected ICircuitDesign      _design;
        protected Direction           _direct;
        protected RectangleFigure     _ghostDevFig;          
        // Must be initialized to work
        protected EntityPack          _entity;
        /// <summary>
        /// Set only when this class creates the entity itself; if an entity was passed to the
        /// constructor, it stays null.
        /// </summary>
        protected EntityPack          _requestEntity;
        // Optional members
        protected PinOwnerCollisionChecker _collCheck;
        protected CacheProjectManager _cpm;


        public DeviceCreator( ICircuitDesign design, Direction figDirect, RectangleFigure gDevFig, EntityPack entity)
        {
            _design      = design;
            _direct      = figDirect;
            _ghostDevFig = gDevFig;
            _entity      = entity;
            _cpm         = CacheProjectManager.FromMemory(design.Project);
        }

        public EntityOperationInfo Operate()
        {
            double cellSize = _design.Sheet.GridStepX;
            // Converts the ghost rectangle into the placed device figure using the current
            // direction.
            var devFig = GeometryHelper.GetDeviceFigure( _design, _ghostDevFig, _direct, true);
            // Must run before CreateDevice, which reads _collCheck.Success and HitPlugs.
            SetCollisionCheck( devFig);
            
            EntityOperationInfo info = CreateDevice(devFig);

            return info;
        }

        /// <summary>
        /// Returns null before Operate, and also whenever the caller supplied the entity.
        /// </summary>
        public EntityPack GetEntity()
        {
            return _requestEntity;
        }

        #region Protected

        ///////////////////////////////////////////////////////////////////////
        //                                                       Create helpers
        protected void SetCollisionCheck(IFigure devFig)
        {
            // A new checker on each call, run against the figure as the Device entity type.
            _collCheck = new PinOwnerCollisionChecker(_design, false);
            _collCheck.Execute(devFig, EntityType.Device);
        }

        private EntityOperationInfo CreateDevice(IFigure devFig)
        {
            var logicalFigureCategory = CircuitLayerCategory.Device.ToString();

            if (_entity == null)
            {
                // Both arguments are the Device type, unlike connectors, which pass a separate
                // subtype; no SubType is set on the entity.
                var name = _design.Project.NameByCreationCount((int)EntityType.Device, (int)EntityType.Device);

                _entity = new DeviceEntity{ Name = name};
                _requestEntity = _entity;
            }

            var ec = new EntityConn( _entity.Id);
            var sc = new SchmConn( devFig.UniqueName, ec.Id, _entity);

            var info      = new EntityOperationInfo();
            var fig       = new Pair<IFigure,string>( devFig, logicalFigureCategory);
            
            ////////////////////////////////
            // Text update
            var textCreator = new PinOwnerTextCreator( _design, sc, devFig.FitBox, _direct);
            // Name text actions are queued ahead of the linker actions in EtcActions.
            info.EtcActions.AddRange( textCreator.CreateActions( _entity.Name, "Name"));

            var linkInfo  = new PinOwnerLinkerInfo();
            var linkerAct = new Dictionary<string, SegmentPointLinkerInfo>();
            // The flag is true only when Control is the sole modifier held.
            var createInfo = new PinOwnerCreationInfo( _entity, ec, sc, devFig, _direct, Control.ModifierKeys == Keys.Control);

            if ( _collCheck.Success)
            {
                // On a hit, the new figure is the device side of the link and every collided plug
                // is attached. Without a hit, linkInfo has no device and linkerAct stays empty.
                linkInfo.Device = devFig;
                // 회로 연결
                linkInfo.AddPlug( _collCheck.HitPlugs.Values.ToList());
                linkerAct = CircuitLinkHelper.GetPinAndWireLinkerActions( _design, _collCheck, devFig);
            }
            
            var linker = new Linker( _design, _cpm,
                                         linkerAct,
                                         linkInfo,
                                         createInfo);
            // Set undo actions.
            info.EtcActions.AddRange( linker.Do());
            info.CreateModels.Add( _entity);
            info.CreateFigures.Add( fig);
            info.CreateCvties.Add( ec);
            info.CreateSchemCvties.Add( sc);
            // One entry per Create list, and the Usage links the entity, entity connection and
            // schematic connection ids.
            info.CreateUsages.Add( new CircuitDesignPackage.Manager.Usage( _entity.Id, ec.Id, new CircuitDesignPackage.Manager.SchemUsageItem( sc.Id)));
            return info;
        }

        #endregion
    }
}
