/*
 * Creates a shared inline connector pair. The plug and the jack each get a Shared entity
 * connectivity, a schematic connectivity, name and part-number texts and an off-page symbol, all
 * gathered into one EntityOperationInfo. Operate builds both sides with CreateSharedConnector and
 * cross-links their connectivities through Match. It then runs the inherited link actions, with
 * pin owner info for the plug in _direct and for the jack in the reversed direction, and finally
 * queues one share step per side. It returns null when either entity is missing or CanCreate
 * refuses.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Util;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using CircuitDesignPackage.Manager;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create
{
    public class SharedInlineConnectorCreator: InlineConnectorCreator, IOperation
    {
        private EntityPack _plugEntity;
        private EntityPack _jackEntity;
        private double _grid;

        public SharedInlineConnectorCreator(ICircuitDesign design, Pair<IFigure, IFigure> inline, Direction figDirect, EntityPack plugEntity, EntityPack jackEntity): base(design, inline, figDirect)
        {
            _plugEntity = plugEntity;
            _jackEntity = jackEntity;
            _grid = _design.Sheet.GridStepX;
        }
        public EntityOperationInfo Operate()
        {
            if (_plugEntity == null || _jackEntity == null) return null;
            if (!CanCreate()) return null;
            EntityOperationInfo eoi = new EntityOperationInfo();

            // Runs before _plugConnFig and _jackConnFig are read below.
            SetConnectorFigureInfo();

            // 생성
            Pair<EntityConn, SchmConn> plugCvties = CreateSharedConnector(eoi, _plugEntity, _plugConnFig);
            Pair<EntityConn, SchmConn> jackCvties = CreateSharedConnector(eoi, _jackEntity, _jackConnFig);
            
            // 매칭정보 설정 
            Match(plugCvties.FirstItem, jackCvties.FirstItem);
            Match(plugCvties.SecondItem, jackCvties.SecondItem);

            Direction dir = DirectionUtil.ReverseDirection(_direct);
            // Whether Control is held at the time of the call is passed in as the last flag.
            PinOwnerCreationInfo poci = new PinOwnerCreationInfo(_plugEntity, plugCvties.FirstItem, plugCvties.SecondItem, _plugConnFig, _direct, Control.ModifierKeys == Keys.Control);
            poci.AddMatchInfoFromInline(_jackEntity, jackCvties.FirstItem, jackCvties.SecondItem, _jackConnFig, dir);
            ExcuteLInkActions(eoi, poci);

           
            // Both sides are marked shared only after the link actions, so those actions see the
            // full match info.
            // Each side takes one share more, as SharedDeviceCreator adds it.
            eoi.EtcActions.Add(new ShareModelAction(_design, poci.Entity, 1));
            eoi.EtcActions.Add(new ShareModelAction(_design, poci.MatchEntity, 1));

            return eoi;
        }

        /// <summary>
        /// Records each connectivity's Id in the other's MatchIds, keyed and valued by that Id; the
        /// ContainsKey checks keep a repeated match from adding the same key again.
        /// </summary>
        private void Match(Connectivity cvty1, Connectivity cvty2)
        {
            if (!cvty1.MatchIds.ContainsKey(cvty2.Id))
                cvty1.MatchIds.Add(cvty2.Id, cvty2.Id);
            if (!cvty2.MatchIds.ContainsKey(cvty1.Id))
                cvty2.MatchIds.Add(cvty1.Id, cvty1.Id);
        }
        private Pair<EntityConn, SchmConn> CreateSharedConnector(EntityOperationInfo eoi, EntityPack entity, IFigure fig)
        {
            string category = CircuitLayerCategory.Connectivity.ToString();
            string libName = entity.Name;

            // Starts from a new Shared connectivity; if the entity already has a Usage, this is
            // replaced below by a Shared copy of the connectivity that the usage points to.
            EntityConn entCvty = new EntityConn(entity.Id);
            entCvty.EntityChar = EntityCharacter.Shared;

            SchmConn connSchmCvty = new SchmConn(fig.UniqueName, entCvty.Id, entity);

            Usage usage = _design.CDocument.UsageMgr.Find<Usage>(entity.Id);
            EntityConn prevEntCvty;
            Usage newUsage;
            if (usage != null)
            {
                prevEntCvty = FindQueries.Cvty(_design, usage.EntityConnectivityId);
                entCvty = new EntityConn(prevEntCvty);
                entCvty.EntityChar = EntityCharacter.Shared;
                // The schematic connectivity is repointed to the copy, which is queued as an
                // update of the previous one, and the existing usage gains this schematic item
                // instead of a new usage being made.
                connSchmCvty.EntityConnId = entCvty.Id;
                eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(prevEntCvty, entCvty));

                newUsage = new Usage(usage);
                newUsage.SchemUsageItems.Add(new SchemUsageItem(connSchmCvty.Id));
                eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(usage, newUsage));
            }
            else
            {
                // First use of the entity: the new connectivity and a usage holding only this
                // schematic item are both created.
                eoi.CreateCvties.Add(entCvty);
                eoi.CreateUsages.Add(new Usage(entity.Id, entCvty.Id, new SchemUsageItem(connSchmCvty.Id)));
            }

            // 커넥터
            Pair<IFigure, string> c = new Pair<IFigure,string>(fig, category);

            // 커넥터 텍스트

            PinOwnerTextCreator name = new PinOwnerTextCreator(_design, connSchmCvty, fig.FitBox, _direct);
            eoi.EtcActions.AddRange(name.CreateActions(libName, "Name"));

            // 품번, 사급, S/N 텍스트 생성
            Pair<DataTable, DataRow> pairDtDr = MemCachedPartLib.LstDtDr(entity.LibraryId);
            // Part, customer and serial number texts are only added when the entity's library row
            // exists; the name text is requested in every case.
            if (MemCachedPartLib.Exists(pairDtDr))
            {
                var mDt = pairDtDr.FirstItem;
                var mDr = pairDtDr.SecondItem;
                string PartNo = MemCachedPartLib.CellValue<string>(mDt, mDr, CommonCol.PartNo);
                string CustomerNo = MemCachedPartLib.CellValue<string>(mDt, mDr, CommonCol.CustomerNo);
                string SerialNo = MemCachedPartLib.CellValue<string>(mDt, mDr, CommonCol.SerialNo);
                PinOwnerTextCreator text = new PinOwnerTextCreator(_design, connSchmCvty, fig.FitBox, _direct);
                eoi.EtcActions.AddRange(text.CreateActions(PartNo, "PartNo"));
                eoi.EtcActions.AddRange(text.CreateActions(CustomerNo, "CustomerNo"));
                eoi.EtcActions.AddRange(text.CreateActions(SerialNo, "SerialNo"));
            }

            // The off-page figure is queued before the connector figure, and connSchmCvty gets its
            // follow link before it is queued as a new schematic connectivity.
            UptOffPageSchm(eoi, connSchmCvty, fig, EntityPack.GetRealType(entity));

            eoi.CreateFigures.Add(c);
            eoi.CreateSchemCvties.Add(connSchmCvty);

            return new Pair<EntityConn, SchmConn>(entCvty, connSchmCvty);
        }
        /// <summary>
        /// Queues one share step for the parent and one for all its children together, each with a
        /// count of 1.
        /// </summary>
        private void AddShareModelAction(EntityOperationInfo eoi, EntityPack parentEnt, List<EntityPack> chieldEnts)
        {
            eoi.EtcActions.Add(new ShareModelAction(_design, parentEnt, 1));
            eoi.EtcActions.Add(new ShareModelAction(_design, chieldEnts, 1));
        }
        private void UptOffPageSchm(EntityOperationInfo eoi, SchmConn connSchmCvty, IFigure connFig, EntityType type)
        {
            IFigure figOP = new OffPageSymbolCreator(_design).CreateSharedSymbol(connFig, _direct, _grid);
            figOP.Category = FigureType.SchmSymbolFigure;   // the off-page symbol (-3000), as the 051 copy draws it
            string layer = CircuitLayerCategory.OffPageSymbol.ToString();
            Pair<IFigure, string> figOPpair = new Pair<IFigure, string>(figOP, layer);
            // connSchmCvty is created within this same info, so its follow link is set on the
            // object directly rather than through an old/new update pair.
            connSchmCvty.FollowSchms.Add("OffPage", figOP.UniqueName);
            eoi.CreateFigures.Add(figOPpair);
        }
    }
}
