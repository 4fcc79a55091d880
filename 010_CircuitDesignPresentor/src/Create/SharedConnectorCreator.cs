/*
 * Builds the shared connector placed when sheets are merged, collecting every resulting change in
 * one EntityOperationInfo instead of applying it. Operate turns the ghost rectangle into a plug
 * figure, runs the inherited collision check, and hands the figure to CreateSharedConnector. That
 * method reuses or creates connectivity and usage records, adds name and library part texts, adds
 * an off-page symbol, and links the connector to the first hit device and to any touched wires.
 * The collision result stored in _collCheck by SetCollisionCheck must exist before
 * CreateSharedConnector reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Segmentation;
using ZenbeNex.RuleCheck.CollCheck;
using ZenbeNex.Command;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Manager;

using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Util;
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Sheet 합치기시 공유 Connector를 생성하는 기능
    /// </summary>
    public class SharedConnectorCreator : ConnectorCreator, IOperation
    {
        /// <summary>
        /// Accumulator returned by Operate; it is created once in the constructor, so each Operate
        /// call on the same instance adds to the same lists.
        /// </summary>
        private EntityOperationInfo _eoi;
        private double _grid;

        public SharedConnectorCreator(ICircuitDesign design, Direction figDirect, RectangleFigure gConnFig, EntityPack sharedEntity)
            : base(design, figDirect, gConnFig, sharedEntity)
        {
            _eoi = new EntityOperationInfo();

            // Horizontal grid step of the current sheet, passed to the off-page symbol creator so
            // that symbol is sized on the sheet grid.
            _grid = _design.Sheet.GridStepX;
        }

        public EntityOperationInfo Operate()
        {
            //1. Create Entity
            //2. Check Collide DrawingItem
            //3. Create Connector Figure
            //	Entity가 Symbol인경우 Text 보정(Symbol<>Name, Pin<>PinNo)
            //4. Draw Connector
            if (_entity == null)
                return null;

            // Converts the ghost rectangle into a plug figure facing _figDirect; a null result
            // ends the operation with null and nothing collected.
            PlugFigure pinFig = GeometryHelper.ConvertPlugConnectorFigure(_design, _ghostConnFig, _figDirect, true);
            if (pinFig == null)
                return null;

            // Marks the plug as a shared figure; the off-page symbol later gets the negated value
            // of this same category.
            pinFig.Category = (int)FigureCategory.Shared;

            //Collision 검사(이 후 Prop 업데이트 시에는 사용하지 않는다.)
            SetCollisionCheck(pinFig);

            //Add Wire And Plug
            CreateSharedConnector(pinFig);

            // Returns the operation info without executing it; the caller applies the collected
            // creates, updates and actions.
            return _eoi;
        }

        /// <summary>
        /// Produces every record, text, link and figure for one shared connector and adds them to
        /// _eoi, with the off-page figure added before the connector figure.
        /// </summary>
        private void CreateSharedConnector(IFigure connFig)
        {
            //Figure
            string layer = CircuitLayerCategory.Shared.ToString();

            //Device에 배치된 Pin의 경우 Entity의 Name,Id가 상이할 수 있다
            //Pin - Device관계를 깨지 않기 위해
            string pnoName = _entity.Name;

            //Entity는 신규로 붙인다.
            EntityConn updateCvty = new EntityConn(_entity.Id) { EntityChar = EntityCharacter.Symbol };
            // The schematic record is tied to the figure by its UniqueName and starts out pointing
            // at the freshly built connectivity.
            SchmConn updateSymSchm = new SchmConn(connFig.UniqueName, updateCvty.Id) { Type = (int)CircuitDesignPackage.SchmType.SharedConnector };

            //Usage
            Usage usage = _design.CDocument.UsageMgr.Find<Usage>(_entity.Id);
            // With an existing usage the entity already has connectivity, so a copy of it is used
            // and the new record above is dropped.
            if (usage != null)
            {
                EntityConn oldCvty = FindQueries.Cvty(_design, usage.EntityConnectivityId);
                updateCvty = new EntityConn(oldCvty) { EntityChar = EntityCharacter.Symbol };
                updateSymSchm.EntityConnId = updateCvty.Id;

                // Old and updated connectivity are stored as a pair so the update can replace the
                // original record.
                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldCvty, updateCvty));

                Usage updateUsage = new Usage(usage);
                // The updated usage keeps its existing schematic items and gains one for this
                // connector.
                updateUsage.SchemUsageItems.Add(new SchemUsageItem(updateSymSchm.Id));

                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(usage, updateUsage));
            }
            else
            {
                // Without a usage, both a new connectivity and a new usage that already refers to
                // this connector's schematic record are queued for creation.
                _eoi.CreateCvties.Add(updateCvty);
                _eoi.CreateUsages.Add(new Usage(_entity.Id, updateCvty.Id,
                    new SchemUsageItem(updateSymSchm.Id)));
            }

            //Figre
            Pair<IFigure, string> createFigInfo = new Pair<IFigure, string>(connFig, layer);

            //Text
            PinOwnerTextCreator nameTC = new PinOwnerTextCreator(_design, updateSymSchm, connFig.FitBox, _figDirect);
            // The name text uses the entity's own Name, kept as is so a pin already placed on a
            // device keeps its relation to that device.
            _eoi.EtcActions.AddRange(nameTC.CreateActions(pnoName, CommonCol.Name));

            Pair<System.Data.DataTable, System.Data.DataRow> lstDtDr = MemCachedPartLib.LstDtDr(_entity.LibraryId);
            // Part number, customer number and serial number texts are added only when the
            // entity's library part is in the memory cache.
            if (MemCachedPartLib.Exists(lstDtDr))
            {
                DataTable libGridDT = lstDtDr.FirstItem;
                DataRow libGridDr = lstDtDr.SecondItem;

                string cName = MemCachedPartLib.CellValue<string>(libGridDT, libGridDr, CommonCol.PartNo);
                string cPartNo = MemCachedPartLib.CellValue<string>(libGridDT, libGridDr, CommonCol.CustomerNo);
                string cSerialNo = MemCachedPartLib.CellValue<string>(libGridDT, libGridDr, CommonCol.SerialNo);

                var sizeTc = new PinOwnerTextCreator(_design, updateSymSchm, connFig.FitBox, _figDirect);
                _eoi.EtcActions.AddRange(sizeTc.CreateActions(cName, "PartNo"));
                _eoi.EtcActions.AddRange(sizeTc.CreateActions(cPartNo, "CustomerNo"));
                _eoi.EtcActions.AddRange(sizeTc.CreateActions(cSerialNo, "SerialNo"));
            }

            // Must run while updateSymSchm is still being filled, because it records the off-page
            // figure in that record's FollowSchms.
            UptOffPageSchm(updateSymSchm, connFig);

            //Linker(Link Device And updateSymFig)
            PinOwnerLinkerInfo device = new PinOwnerLinkerInfo();
            Dictionary<string, SegmentPointLinkerInfo> connAndWire = new Dictionary<string, SegmentPointLinkerInfo>();

            // Ctrl 키를 누른 상태로 공유 커넥터를 이동시킨 경우, Move 할 목표 좌표에 있는 Device 에 자동으로 연결시키지 않는다.
            PinOwnerCreationInfo newOne = new PinOwnerCreationInfo(this._entity, updateCvty, updateSymSchm, connFig, this._figDirect, Control.ModifierKeys == Keys.Control);

            if (_collCheck.Success)
            {
                // Only the first hit device is linked, even if the collision check reports
                // several.
                List<IFigure> collDevices = _collCheck.HitDevices.Values.ToList();
                if (collDevices.Count > 0)
                {
                    IFigure collDevice = collDevices.First();
                    device.Device = collDevice;
                    device.AddPlug(connFig, true);
                }

                // For a library-backed entity the stored segment end points are replaced by an
                // empty map before wire linking reads them.
                if (!string.IsNullOrEmpty(_entity.LibraryId))
                    _collCheck.SegmentEndPoints = new System.Collections.Generic.Dictionary<string, Pair<EdgePoint, EdgePoint>>();

                // Builds the connector-to-wire link data from the collision result; if the check
                // failed, connAndWire stays empty.
                connAndWire = CircuitLinkHelper.GetPinAndWireLinkerActions(_design, _collCheck, connFig);
            }

            // The Linker gets the device link, the wire links and the new connector data, and its
            // actions go into the shared action list.
            Linker linker = new Linker(_design, _cpm, connAndWire, device, newOne);
            _eoi.EtcActions.AddRange(linker.Do());

            //EventHistoryAction
            _eoi.EtcActions.Add(new ShareModelAction(_design, newOne.Entity, (int)SharedModelActionType.AddSharedConnection));

            //Draw
            _eoi.CreateFigures.Add(createFigInfo);
            // The connector figure and its schematic record are queued last, after the off-page
            // figure queued in UptOffPageSchm.
            _eoi.CreateSchemCvties.Add(updateSymSchm);
        }

        /// <summary>
        /// Off-Page 방향에 대한 도면 보강이 있는 경우 Instance 보강해주세요.
        /// </summary>
        /// <param name="connSchmCvty"></param>
        /// <param name="connFig"></param>
        private void UptOffPageSchm(SchmConn connSchmCvty, IFigure connFig)
        {
            // The off-page symbol faces the direction computed from the plug figure itself rather
            // than from _figDirect.
            Direction offPageDirection = DirectionUtil.GetPlugDirection(connFig);
            IFigure offPageFig = new OffPageSymbolCreator(_design).CreateSharedSymbol(connFig, offPageDirection, _grid);
            // The negative category lets the off-page symbol be deleted together with the device.
            offPageFig.Category = -(int)FigureCategory.Shared; //Device와 함께 삭제되어야 하므로 category를 (-)로 세팅해준다.

            string followLayer = CircuitLayerCategory.SymbolDrawingBase.ToString();
            Pair<IFigure, string> createFigInfo = new Pair<IFigure, string>(offPageFig, followLayer);

            // Registers the off-page figure under the "OffPage" key of the connector's follow list
            // so it can be found from the connector's schematic record.
            connSchmCvty.FollowSchms.Add("OffPage", offPageFig.UniqueName);
            _eoi.CreateFigures.Add(createFigInfo);
        }
    }
}
