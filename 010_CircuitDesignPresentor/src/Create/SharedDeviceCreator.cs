/*
 * Places one more symbol of an existing device that is shared across schematics. The placement
 * steps match the base class: build the figure, run the collision check, then link pins and wires.
 * The connectivity is handled differently, though. If the entity already has a usage, the stored
 * entity connectivity is copied as shared, and both it and the usage are recorded as update pairs
 * with the new schematic added. Otherwise a new shared connectivity and usage are created. Each
 * placement also draws an off-page symbol recorded as a follow schematic, and ends with a
 * ShareModelAction. All results build up in one EntityOperationInfo created in the constructor.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.Change; (no file declares this namespace)
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using DevExpress.XtraBars.Docking2010.Customization;
using Lemonade;
using ZenbeNex;
// using ZenbeNex.GeometryHelper; (no file declares this namespace)
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create
{
    public class SharedDeviceCreator : DeviceCreator, IOperation
    {
        /// <summary>
        /// Created once per instance and returned by every Operate call, so entries from successive
        /// calls land in the same object.
        /// </summary>
        private EntityOperationInfo _eoi;
        private double _grid;

        public SharedDeviceCreator(ICircuitDesign design, Direction figDirect, RectangleFigure gDevFig, EntityPack sharedEntity) :
            base(design, figDirect, gDevFig, sharedEntity)
        {
            _eoi = new EntityOperationInfo();
            _grid = _design.Sheet.GridStepX;
        }

        /// <summary>
        /// This hides the base Operate rather than overriding it. Because the class lists
        /// IOperation again, calls through that interface reach this method. A variable typed as
        /// DeviceCreator still runs the base version.
        /// </summary>
        public new EntityOperationInfo Operate()
        {
            // Unlike the base class, a missing entity means nothing is created, and the result is
            // null.
            if (_entity == null)
                return null;

            IFigure devFig = GeometryHelper.GetDeviceFigure(_design, _ghostDevFig, _direct, true);
            SetCollisionCheck(devFig);

            EntityOperationInfo eoi = CreateShareDevice(devFig);
            return eoi;
        }

        private EntityOperationInfo CreateShareDevice(IFigure devFig)
        {
            string devLevel = CircuitLayerCategory.Devices.ToString();
            string name = _entity.Name;

            // This is the default for a first placement. It is replaced below when a usage already
            // exists.
            EntityConn devCvty = new EntityConn(_entity.Id) { EntityChar = EntityCharacter.Shared };
            // Unlike the base creator, no entity is passed here; only the device type is set.
            SchmConn devSchmCvty = new SchmConn(devFig.UniqueName, devCvty.Id) { Type = (int)EntityType.DEVICE };
            Usage usage = _design.CDocument.UsageMgr.Find<Usage>(_entity.Id);

            if (usage != null) // 이미 공유 설정된 경우, 이전 Schm 추가
            {
                EntityConn orgCvty = FindQueries.Cvty(_design, usage.EntityConnectivityId);
                // The schematic was built against the connectivity that is now discarded, so its
                // EntityConnId is re-pointed to the copy on the next line.
                devCvty = new EntityConn(orgCvty) { EntityChar = EntityCharacter.Shared };

                devSchmCvty.EntityConnId = devCvty.Id;

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(orgCvty, devCvty));

                // The copied usage keeps the earlier schematic items and gains one for this
                // symbol. The original stays as the "before" half of the pair.
                Usage newUsage = new Usage(usage);
                newUsage.SchemUsageItems.Add(new SchemUsageItem(devSchmCvty.Id));
                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(usage, newUsage));
            }
            else
            {
                // First placement: both connectivity and usage are created rather than updated.
                _eoi.CreateCvties.Add(devCvty);
                _eoi.CreateUsages.Add(new Usage(_entity.Id, devCvty.Id, new SchemUsageItem(devSchmCvty.Id)));
            }

            Pair<IFigure, string> devPair = new Pair<IFigure, string>(devFig, devLevel);
            PinOwnerTextCreator textCreator = new PinOwnerTextCreator(_design, devSchmCvty, devFig.FitBox, _direct);
            _eoi.EtcActions.AddRange(textCreator.CreateActions(name, "Name", null));

            // Called after the schematic connectivity exists, because it adds the off-page figure
            // to that object's FollowSchms.
            UptOffPageSchm(devSchmCvty, devFig);

            PinOwnerLinkerInfo linkerInfo = new PinOwnerLinkerInfo();
            Dictionary<string, SegmentPointLinkerInfo> wireInfos = new Dictionary<string, SegmentPointLinkerInfo>();

            PinOwnerCreationInfo devCreationInfo = new PinOwnerCreationInfo(_entity, devCvty, devSchmCvty, devFig, _direct, (Control.ModifierKeys == Keys.Control)); // shared인 경우, unshare로 deviceEntity를 동일하게 설정해주기 위해 공유 심볼로 그림
            if (_collCheck.Success)
            {
                linkerInfo.Device = devFig;
                linkerInfo.AddPlug(_collCheck.HitPlugs.Values.ToList(), true);
                wireInfos = CircuitLinkHelper.GetPinAndWireLinkerActions(_design, _collCheck, devFig);
            }

            Linker linker = new Linker(_design, _cpm, wireInfos, linkerInfo, devCreationInfo);
            _eoi.EtcActions.AddRange(linker.Do());
            _eoi.EtcActions.Add(new ShareModelAction(_design, devCreationInfo.Entity, 1));

            _eoi.CreateFigures.Add(devPair);
            _eoi.CreateSchemCvties.Add(devSchmCvty);

            return _eoi;
        }

        /// <summary>
        /// Builds the off-page symbol from the device figure with no direction and the sheet's X
        /// grid step. It stores the figure's unique name in the schematic's FollowSchms under
        /// "OffPage" and queues the figure on the Offpages layer.
        /// </summary>
        private void UptOffPageSchm(SchmConn devSchmCvty, IFigure devFig) // shared일 (장치) 심볼 생성할 시 차지하는 OffPage 심볼 그림
        {
            OffPageSymbolCreator opsCreator = new OffPageSymbolCreator(_design);
            IFigure opFig = opsCreator.CreateSharedSymbol(devFig, Direction.None, _grid);
            opFig.Category = -3000; // 방향성 있는 fig 를 위해 Category = -3000 으로 하여 연장 그림자 표시
            string opLevel = CircuitLayerCategory.Offpages.ToString();

            Pair<IFigure, string> opPair = new Pair<IFigure, string>(opFig, opLevel);
            devSchmCvty.FollowSchms.Add("OffPage", opFig.UniqueName);

            _eoi.CreateFigures.Add(opPair);
        }
    }
}
