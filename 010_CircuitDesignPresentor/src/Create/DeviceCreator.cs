/*
 * Builds the set of changes that places one new device symbol on the sheet and returns them
 * without applying them. Operate turns the ghost rectangle into a device figure, runs a pin-owner
 * collision check on it, then passes it to CreateDevice. CreateDevice fills an EntityOperationInfo
 * with the entity, its entity and schematic connectivity, a usage linking them, a name text, and
 * linker actions for any pins and wires the figure touches. SetCollisionCheck must run before
 * CreateDevice, because CreateDevice reads the checker's Success and HitPlugs.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Change;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using CircuitDesignPresentor.Create.UnShare;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// resource에 디바이스가 없을 시 defaultDeviceType 으로 유형이 파악되며, Name은 hidden으로 존재할 수밖에 없다
    /// </summary>
    public class DeviceCreator : IOperation
    {
        protected ICircuitDesign _design;
        protected Direction _direct;
        protected RectangleFigure _ghostDevFig;
        /// <summary>
        /// Null means a new device type; CreateDevice then replaces it with a freshly named
        /// DeviceEntity.
        /// </summary>
        protected EntityPack _entity;
        /// <summary>
        /// Set by SetCollisionCheck and null until then.
        /// </summary>
        protected PinOwnerCollisionChecker _collCheck;
        /// <summary>
        /// Taken from the design's project at construction and handed to every Linker built here.
        /// </summary>
        protected CacheProjectManager _cpm;

        public DeviceCreator(ICircuitDesign design, Direction figDirect, RectangleFigure gDevFig, EntityPack entity)
        {
            _design = design;
            _direct = figDirect;
            _ghostDevFig = gDevFig;
            _entity = entity;
            _cpm = CacheProjectManager.FromMemory(design.Project);
        }

        public EntityOperationInfo Operate()
        {
            var temp = _design.Sheet.GridStepX;
            IFigure devFig = GeometryHelper.GetDeviceFigure(_design, _ghostDevFig, _direct, true); // must be to use "X" and "Y" as Grid Size

            // Must come before CreateDevice, which reads the checker this call creates.
            SetCollisionCheck(devFig);

            EntityOperationInfo eoi = CreateDevice(devFig);
            return eoi;
        }

        /// <summary>
        /// A new checker is built on each call, so its result reflects only the figure passed last.
        /// It is protected so the shared creator can reuse it.
        /// </summary>
        protected void SetCollisionCheck(IFigure devFig)
        {
            _collCheck = new PinOwnerCollisionChecker(_design, false);
            _collCheck.Execute(devFig, EntityType.DEVICE);
        }

        private EntityOperationInfo CreateDevice(IFigure devFig)
        {
            string devLevel = CircuitLayerCategory.Devices.ToString();

            if (_entity == null) // 새로운 디바이스 타입
            {
                // The project supplies the name from its creation count for the device type.
                string name = _design.Project.NameByCreationCount((int)EntityType.DEVICE, (int)EntityType.DEVICE, "");
                _entity = new DeviceEntity() { Name = name };
            }

            // The chain runs from the entity to an entity connectivity keyed by the entity Id,
            // then to a schematic connectivity keyed by the figure's unique name.
            EntityConn devCvty = new EntityConn(_entity.Id);
            SchmConn devSchmCvty = new SchmConn(devFig.UniqueName, devCvty.Id, _entity);
            EntityOperationInfo eoi = new EntityOperationInfo();

            Pair<IFigure, string> figureLevelPair = new Pair<IFigure, string>(devFig, devLevel);
            // The name text is attached to the schematic connectivity and placed from the figure's
            // fit box and direction.
            PinOwnerTextCreator textCreator = new PinOwnerTextCreator(_design, devSchmCvty, devFig.FitBox, _direct);
            eoi.EtcActions.AddRange(textCreator.CreateActions(_entity.Name, "Name", null));

            PinOwnerLinkerInfo linkerInfo = new PinOwnerLinkerInfo();
            Dictionary<string, SegmentPointLinkerInfo> wireInfos = new Dictionary<string, SegmentPointLinkerInfo>();

            // DesginerPanel의 ModifierKeys 은 마우스 이벤트가 발생했을 시 동시 입력 되지 않음. 따라서 키보드 이벤트가 순간적으로 실행 되었을 때의 ModifierKeys를 직접 호출하여 Check.
            PinOwnerCreationInfo devCreationInfo = new PinOwnerCreationInfo(_entity, devCvty, devSchmCvty, devFig, _direct, (Control.ModifierKeys == Keys.Control));

            // Pins and wires are linked only when the collision check hit something; otherwise the
            // linker gets empty info.
            if (_collCheck.Success)
            {
                linkerInfo.Device = devFig;
                linkerInfo.AddPlug(_collCheck.HitPlugs.Values.ToList(), true);
                wireInfos = CircuitLinkHelper.GetPinAndWireLinkerActions(_design, _collCheck, devFig);
            }

            // The linker still runs when nothing was hit, and its actions join the name-text
            // actions.
            Linker linker = new Linker(_design, _cpm, wireInfos, linkerInfo, devCreationInfo);
            eoi.EtcActions.AddRange(linker.Do());

            eoi.CreateModels.Add(_entity);
            eoi.CreateFigures.Add(figureLevelPair);
            eoi.CreateCvties.Add(devCvty);
            eoi.CreateSchemCvties.Add(devSchmCvty);
            // The usage ties entity, connectivity and a single schematic usage item, so the new
            // device starts with one schematic occurrence.
            eoi.CreateUsages.Add(new Usage(_entity.Id, devCvty.Id, new SchemUsageItem(devSchmCvty.Id)));

            return eoi;
        }
    }
}
