/*
 * Replaces the ghost plug or jack connector with a new shared-plug connector and records every
 * change in an EntityOperationInfo instead of applying it. Operate converts the ghost figure, sets
 * its layer category and runs the collision check; then CreateSharedConnector builds the
 * EntityConn and SchmConn, reusing the entity's existing connectivity and usage if it has any. It
 * then adds name and library texts, an off-page symbol and links to an overlapped device, pins and
 * wires. The caller gets _eoi back and applies its create lists, update pairs and EtcActions.
 */
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using GuiLabs.Undo;
using Lemonade;
using System.Data;
using System.Windows.Forms;
using CircuitDesignPackage.Manager;
using System.Linq;
// using ZenbeNex.Structure; (no file declares this namespace)

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// 공유 Connector 생성
    /// </summary>
    public class SharedConnectorCreator : ConnectorCreator, IOperation
    {
        #region Member
        /// <summary>
        /// EntityOperationInfo
        /// </summary>
        private EntityOperationInfo _eoi;

        /// <summary>
        /// TemplateForm Entity의 Grid Step 값
        /// </summary>
        private double _grid;
        #endregion

        #region Constructor
        /// <summary>
        /// SharedConnectorCreator의 생성자
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="figDirect">도형 방향</param>
        /// <param name="gConnFig">Go에서 생성된 Connector 도형</param>
        /// <param name="sharedEntity">Select된 공유 EntityPack</param>
        public SharedConnectorCreator(ICircuitDesign design, Direction figDirect,
            RectangleFigure gConnFig, EntityPack sharedEntity)
            : base(design, figDirect, gConnFig, sharedEntity)
        {
            // Collects every figure, connectivity record and action that this creator produces;
            // Operate hands this one instance back to the caller.
            _eoi = new EntityOperationInfo();
            // The sheet's horizontal grid step is passed to the off-page symbol creator for sizing
            // and placement.
            _grid = _design.Sheet.GridStepX;
        }
        #endregion

        #region Method
        /// <summary>
        /// Operation 수행, 
        /// Go에서 생성한 Plug/Jack Connector를 새롭게 생성해서 교체
        /// </summary>
        /// <returns>Operation을 수행한 EntityOperationInfo</returns>
        public EntityOperationInfo Operate()
        {
            // With no selected entity nothing is recorded and null tells the caller to abort.
            if (_entity == null)
                return null;

            // Go에서 나온 Plug/Jack 도형 변경
            PlugFigure plugFig = GeometryHelper.ConvertPlugConnectorFigure(_design, _ghostConnFig, _figDirect, true);
            // If the ghost figure can't be turned into a plug, null is returned and _eoi stays
            // empty.
            if (plugFig == null)
                return null;

            // Connector 생성.
            plugFig.Category = (int)CircuitLayerCategory.DeviceAndPinSymbol2D;
    

            // Add for find overlapped device.
            SetCollisionCheck(plugFig);
             
            // Entitiy, Usage, EntityConn, SchmConnd을 가짐
            CreateSharedConnector(plugFig);  

      

            // Nothing has been written to the document yet; the caller applies the returned lists
            // and actions.
            return _eoi;
        }

        /// <summary>
        /// 공유 Connector 생성
        /// </summary>
        /// <param name="connFig">Connector의 Figure</param>
        private void CreateSharedConnector(IFigure connFig)
        {
            // Layer 이름
            string layerName = CircuitLayerCategory.ConnectorSymbol.ToString();

            // Connector Entity의  Name
            string name = _entity.Name;

            // EntityConn
            EntityConn entityCvty = new EntityConn(_entity.Id) { EntityChar = EntityCharacter.SharedEntity };
             
            // SchmConn
            SchmConn schmCvty = new SchmConn(connFig.UniqueName, entityCvty.Id) { Type = (int)EntityType.SharedPlug };

            // Entity가 사용된 여부 판단하기 
            Usage entityUsage = _design.CDocument.UsageMgr.Find<Usage>(_entity.Id);
            // An entity that already has a Usage keeps a single EntityConn. A shared copy of that
            // EntityConn replaces the one built above, which is discarded.
            if (entityUsage != null)
            {
                // Entity conn를 업데이트
                EntityConn findExistEnitityCnnt = FindQueries.Cvty(_design, entityUsage.EntityConnectivityId);
                entityCvty = new EntityConn(findExistEnitityCnnt) { EntityChar = EntityCharacter.SharedEntity };
                // Without this, the SchmConn would point at the discarded EntityConn, whose Id is
                // never created.
                schmCvty.EntityConnId = entityCvty.Id;
                // The pair holds the old and new EntityConn, so applying it replaces the stored
                // record.
                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(findExistEnitityCnnt, entityCvty));

                // 사용된 Usage를 업데이트
                Usage updateEntityUsage = new Usage(entityUsage);
                // The usage copy gains one schematic item for this connector; earlier items stay
                // as they are.
                updateEntityUsage.SchemUsageItems.Add(new SchemUsageItem(schmCvty.Id));
                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(entityUsage, updateEntityUsage));
            }
            else
            {
                // 1. EntityConn 생성
                _eoi.CreateCvties.Add(entityCvty);

                // 2. Usage 생성
                _eoi.CreateUsages.Add(new Usage(_entity.Id, entityCvty.Id, new SchemUsageItem(schmCvty.Id)));
            }

            // 도형
            Pair<IFigure, string> figFtLayerName = new Pair<IFigure, string>(connFig, layerName);

            // PlugConn 이름
            PinOwnerTextCreator pinOwnerTxtCreater
                = new PinOwnerTextCreator(_design, schmCvty, connFig.FitBox, _figDirect);
            // The entity name becomes the connector's name text, placed from the figure's fit box
            // and direction.
            _eoi.EtcActions.AddRange(
                pinOwnerTxtCreater.CreateActions(name, CircuitText.NameId));

            // 라이브러리 정보
            Pair<DataTable, DataRow> temp = MemCachedPartLib.LstDtDr(_entity.LibraryId);
            // Library texts are added only when the part is found in the cached part list;
            // otherwise the connector has just its name text.
            if (MemCachedPartLib.Exists(temp))
            {
                DataTable partLst = temp.FirstItem;
                DataRow partInfo = temp.SecondItem;
                string serialNo = MemCachedPartLib.CellValue<string>(partLst, partInfo, CommonCol.PartNumber);
                string partNo = MemCachedPartLib.CellValue<string>(partLst, partInfo, CommonCol.Series);
                string customerNo = MemCachedPartLib.CellValue<string>(partLst, partInfo, CommonCol.CustomerNumber);

                // A fresh text creator is built on the same SchmConn, fit box and direction, so
                // the three library texts attach to this connector like the name.
                pinOwnerTxtCreater
                    = new PinOwnerTextCreator(_design, schmCvty, connFig.FitBox, _figDirect);
                _eoi.EtcActions.AddRange(
                    pinOwnerTxtCreater.CreateActions(serialNo, CircuitText.SerialNoId));

                _eoi.EtcActions.AddRange(
                    pinOwnerTxtCreater.CreateActions(partNo, CircuitText.PartNoId));
                _eoi.EtcActions.AddRange(
                    pinOwnerTxtCreater.CreateActions(customerNo, CircuitText.CustomerNoId));
            }

            // Offpage 설정
            UptOffPageSchm(schmCvty, connFig);

            // PinOwner Linker info
            PinOwnerLinkerInfo plInfo = new PinOwnerLinkerInfo();
            // Stays empty when the collision check fails, so the Linker then gets no pin or wire
            // links.
            Dictionary<string, SegmentPointLinkerInfo> sPlInfo
                = new Dictionary<string, SegmentPointLinkerInfo>();
            // Holding Control while placing is passed along as a flag in the creation info.
            PinOwnerCreationInfo pocInfo
                = new PinOwnerCreationInfo(_entity, entityCvty, schmCvty, connFig, _figDirect
                , Control.ModifierKeys == Keys.Control);

            // Overlapped device, link wire, pin            
            if (_collCheck.Success)
            {
                // Overlapped device
                List<IFigure> hitDevices = _collCheck.HitDevices.Values.ToList();
                // Only the first hit device in the dictionary's order is linked, even when several
                // overlap.
                if (hitDevices.Count != 0)
                {
                    IFigure device = hitDevices.First();
                    plInfo.Device = device;
                    plInfo.AddPlug(connFig, true);
                }

                // For a library part, the segment end points gathered by the collision check are
                // cleared before pin and wire links are computed.
                if (!string.IsNullOrEmpty(_entity.LibraryId))
                    _collCheck.SegmentEndPoints = new Dictionary<string, Pair<EdgePoint, EdgePoint>>();

                // Replaces the empty default with the pin and wire link data for this connector.
                sPlInfo = CircuitLinkHelper.GetPinAndWireLinkerActions(_design, _collCheck, connFig);
            }

            // Linker
            Linker liner = new Linker(_design, _cpm, sPlInfo
                , plInfo, pocInfo);
            // The Linker's actions join EtcActions; they run after the figure and connectivity
            // creations only if the caller applies them in that order.
            _eoi.EtcActions.AddRange(liner.Do());

            // Entity Iteration
            _eoi.EtcActions.Add(new ShareModelAction(_design, pocInfo.Entity, ShareAction.InputParent));

            // EntityOperationInfo의 Create List에 Add
            _eoi.CreateFigures.Add(figFtLayerName);
            // schmCvty is recorded after UptOffPageSchm has added the off-page key, so the stored
            // SchmConn already references the symbol.
            _eoi.CreateSchemCvties.Add(schmCvty);
        }

        /// <summary>
        /// OffPage 전원 관련 도형 그리기
        /// </summary>
        /// <param name="connSchmCvty">Connector의 SchmConn</param>
        /// <param name="connFig">Connector의 Figure</param>
        private void UptOffPageSchm(SchmConn connSchmCvty, IFigure connFig)
        {
            // Plug direction is used because this creator always makes a SharedPlug.
            Direction direct = DirectionUtil.GetPlugDirection(connFig);

            // The off-page symbol is built from the connector figure, its direction and the grid
            // step.
            IFigure offPageFig = new OffPageSymbolCreator(_design).CreateSharedSymbol(connFig, direct, _grid);
            offPageFig.Category = (int)CircuitLayerCategory.SymbolOffPage;
            string layerName = CircuitLayerCategory.SymbolOffPage.ToString();
            Pair<IFigure, string> pair = new Pair<IFigure, string>(offPageFig, layerName);

            // SchmConn 수정
            connSchmCvty.FollowSchms.Add(SchmConn.CircuitTextKeys.OffPage, offPageFig.UniqueName);
            // schmCvty is a new object that is not yet stored, so it is changed in place here
            // rather than through an update pair.
            _eoi.CreateFigures.Add(pair);
        }
        #endregion
    }
}
