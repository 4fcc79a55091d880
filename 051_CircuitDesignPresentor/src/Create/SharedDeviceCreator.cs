/*
 * Builds the pending changes for placing a shared device on the schematic. Operate turns the ghost
 * figure and direction into the device figure and sets up the collision check. CreateShareDevice
 * then fills one EntityOperationInfo with several parts: new or updated entity connectivity and
 * usage, the device and off-page symbol figures, and name text actions. It also adds linker
 * actions for plugs hit by the collision check and a ShareModelAction for the entity.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using GuiLabs.Undo;
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Create
{
    public class SharedDeviceCreator : DeviceCreator, IOperation
    {
        /// <summary>
        /// Created once in the constructor and filled by every Operate call, so repeated calls add
        /// to and return the same instance.
        /// </summary>
        private EntityOperationInfo _eoi;
        private double _grid;

        public SharedDeviceCreator(ICircuitDesign design, Direction figDirect,
            RectangleFigure gDevFig, EntityPack sharedEntity)
            : base(design, figDirect, gDevFig, sharedEntity)
        {
            _eoi = new EntityOperationInfo();
            _grid = _design.Sheet.GridStepX;
        }

        public EntityOperationInfo Operate()
        {
            if (_entity == null) return null;

            IFigure devFig = GeometryHelper.GetDeviceFigure(_design, _ghostDevFig, _direct, true);

            // Runs before CreateShareDevice, which reads _collCheck for its success flag and hit
            // plugs.
            SetCollisionCheck(devFig);

            EntityOperationInfo eoi = CreateShareDevice(devFig);
            return eoi;
        }

        private EntityOperationInfo CreateShareDevice(IFigure devFig)
        {
            string et = CircuitLayerCategory.Device.ToString();
            string text = _entity.Name;

            EntityConn ec = new EntityConn(_entity.Id) { EntityChar = EntityCharacter.SelfContainedEntity };
            SchmConn sc = new SchmConn(devFig.UniqueName, ec.Id) { Type = PortType.PinOwner };

            Usage entityUsage = _design.CDocument.UsageMgr.Find<Usage>(_entity.Id);
            // An entity that is already used keeps its connectivity. A SelfContained copy replaces
            // the old one through an update pair, and sc is retargeted to the copy's id. The usage
            // is cloned with one more schematic item for sc.
            if (entityUsage != null)
            {
                EntityConn oldEc = FindQueries.Cvty(_design, entityUsage.EntityConnectivityId);
                ec = new EntityConn(oldEc) { EntityChar = EntityCharacter.SelfContainedEntity };
                sc.EntityConnId = ec.Id;

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldEc, ec));

                Usage newUsage = new Usage(entityUsage);
                newUsage.SchemUsageItems.Add(new SchemUsageItem(sc.Id));

                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(entityUsage, newUsage));
            }
            else
            {
                // First use of the entity: the fresh connectivity and a new usage pointing at sc
                // are queued for creation instead.
                _eoi.CreateCvties.Add(ec);
                _eoi.CreateUsages.Add(new Usage(_entity.Id, ec.Id, new SchemUsageItem(sc.Id)));
            }

            Pair<IFigure, string> figureInfo = new Pair<IFigure, string>(devFig, et);

            PinOwnerTextCreator ptc = new PinOwnerTextCreator(_design, sc, devFig.FitBox, _direct);
            _eoi.EtcActions.AddRange(ptc.CreateActions(text, "Name", null));

            // share off page symbol
            UptOffPageSchm(sc, devFig);

            PinOwnerLinkerInfo linkInfo = new PinOwnerLinkerInfo();

            var pointLinkerInfo = new Dictionary<string, SegmentPointLinkerInfo>();

            // The last argument is true only while Control alone is held; Ctrl+Shift compares
            // unequal to Keys.Control.
            PinOwnerCreationInfo poci = new PinOwnerCreationInfo(_entity, ec, sc,
                devFig, _direct, Control.ModifierKeys == Keys.Control);

            // Without a successful collision check, the linker gets an empty point map and a
            // linkInfo with no device or plugs.
            if (_collCheck.Success)
            {
                linkInfo.Device = devFig;
                linkInfo.AddPlug(_collCheck.HitPlugs.Values.ToList(), true);
                pointLinkerInfo = CircuitLinkHelper.GetPinAndWireLinkerActions(_design, _collCheck, devFig);
            }

            Linker linker = new Linker(_design, _cpm, pointLinkerInfo, linkInfo, poci);
            _eoi.EtcActions.AddRange(linker.Do());

            _eoi.EtcActions.Add(new ShareModelAction(_design, poci.Entity));

            // The device figure is queued after the off-page symbol figure that UptOffPageSchm has
            // already added.
            _eoi.CreateFigures.Add(figureInfo);
            _eoi.CreateSchemCvties.Add(sc);
            return _eoi;
        }

        private void UptOffPageSchm(SchmConn devSchmCvty, IFigure devFig)
        {
            // The device's symbol is built with Direction.None whatever the device's own direction
            // is.
            IFigure osFigure = new OffPageSymbolCreator(_design).CreateSharedSymbol(devFig, Direction.None, _grid);
            osFigure.Category = -3000;

            string et = CircuitLayerCategory.OffPageSymbol.ToString();

            Pair<IFigure, string> figureInfo = new Pair<IFigure, string>(osFigure, et);
            // The OffPage entry ties the device's schematic connectivity to the symbol figure by
            // its unique name.
            devSchmCvty.FollowSchms.Add("OffPage", osFigure.UniqueName);
            _eoi.CreateFigures.Add(figureInfo);
        }
    }
}
