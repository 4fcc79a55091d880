/*
 * Builds the pending changes for a shared inline connector made of a plug figure and a jack
 * figure. Operate checks both entities and CanCreate, then prepares the connector figures. It runs
 * CreateSharedConnector once for the plug and once for the jack, each adding connectivity, usage,
 * figures, text and an off-page symbol to one EntityOperationInfo. The resulting connectivities
 * are matched pairwise and combined into one PinOwnerCreationInfo with the jack facing the reverse
 * direction. That info drives the link actions and one ShareModelAction per side.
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
using System.Collections.Generic;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPresentor.Action;
using System.Windows.Forms;
using System.Data;

namespace CircuitDesignPresentor.Create
{
    public class SharedInlineConnectorCreator : InlineConnectorCreator, IOperation
    {
        private EntityPack _plugEntity;
        private EntityPack _jackEntity;
        private double _grid;

        public SharedInlineConnectorCreator(ICircuitDesign design, Pair<IFigure, IFigure> inline,
            Direction figDirect, EntityPack plugEntity, EntityPack jackEntity)
            : base(design, inline, figDirect)
        {
            _plugEntity = plugEntity;
            _jackEntity = jackEntity;
            _grid = _design.Sheet.GridStepX;
        }

        public EntityOperationInfo Operate()
        {
            if (_plugEntity == null || _jackEntity == null) return null;
            // Returns null, not an empty record, when either entity is missing or CanCreate
            // refuses.
            if (!CanCreate()) return null;

            EntityOperationInfo eoi = new EntityOperationInfo();

            // create inlines fig
            SetConnectorFigureInfo();

            // sc plug
            Pair<EntityConn, SchmConn> plugInfo = CreateSharedConnector(eoi, _plugEntity, _plugConnFig);

            // sc jack
            Pair<EntityConn, SchmConn> jackInfo = CreateSharedConnector(eoi, _jackEntity, _jackConnFig);

            // matching
            Match(plugInfo.FirstItem, jackInfo.FirstItem);
            // Links the schematic connectivities the same way; the line above links the entity
            // connectivities, which may be copies of existing ones.
            Match(plugInfo.SecondItem, jackInfo.SecondItem);

            // The jack is placed facing the plug, so it uses the reverse of _direct.
            Direction jackDirect = DirectionUtil.ReverseDirection(_direct);

            PinOwnerCreationInfo poci =
                new PinOwnerCreationInfo(_plugEntity, plugInfo.FirstItem, plugInfo.SecondItem, _plugConnFig, _direct, Control.ModifierKeys == Keys.Control);
            // The jack side, with its reversed direction, is added to the plug's creation info as
            // match data.
            poci.AddMatchInfoFromInline(_jackEntity, jackInfo.FirstItem, jackInfo.SecondItem, _jackConnFig, jackDirect);

            // linker
            ExcuteLInkActions(eoi, poci);

            // model action
            eoi.EtcActions.Add(new ShareModelAction(_design, poci.Entity));
            // One ShareModelAction for each side: the plug entity and the matched entity.
            eoi.EtcActions.Add(new ShareModelAction(_design, poci.MatchEntity));

            return eoi;
        }

        /// <summary>
        /// Links two connectivities both ways, storing each other's id as both key and value; the
        /// ContainsKey checks make a repeated call add nothing.
        /// </summary>
        private void Match(Connectivity cvty1, Connectivity cvty2)
        {
            if (!cvty1.MatchIds.ContainsKey(cvty2.Id))
                cvty1.MatchIds.Add(cvty2.Id, cvty2.Id);
            if (!cvty2.MatchIds.ContainsKey(cvty1.Id))
                cvty2.MatchIds.Add(cvty1.Id, cvty1.Id);
        }

        /// <summary>
        /// Usage handling matches the shared device case. An existing usage leads to a
        /// SelfContained copy of its connectivity plus updated usage; otherwise new connectivity
        /// and usage are created. The returned pair holds the connectivity actually used, so Match
        /// links the final ids.
        /// </summary>
        private Pair<EntityConn, SchmConn> CreateSharedConnector(EntityOperationInfo eoi, EntityPack entity, IFigure fig)
        {
            string et = CircuitLayerCategory.Connector.ToString();
            string text = entity.Name;

            EntityConn ec = new EntityConn(entity.Id) { EntityChar = EntityCharacter.SelfContainedEntity };
            // Unlike the device case, the SchmConn also receives the entity itself, and no port
            // type is set here.
            SchmConn sc = new SchmConn(fig.UniqueName, ec.Id, entity);

            Usage entityUsage = _design.CDocument.UsageMgr.Find<Usage>(entity.Id);
            if (entityUsage != null)
            {
                EntityConn oldEc = FindQueries.Cvty(_design, entityUsage.EntityConnectivityId);
                ec = new EntityConn(oldEc) { EntityChar = EntityCharacter.SelfContainedEntity };
                sc.EntityConnId = ec.Id;

                eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(oldEc, ec));

                Usage newUsage = new Usage(entityUsage);
                newUsage.SchemUsageItems.Add(new SchemUsageItem(sc.Id));

                eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(entityUsage, newUsage));
            }
            else
            {
                eoi.CreateCvties.Add(ec);
                eoi.CreateUsages.Add(new Usage(entity.Id, ec.Id, new SchemUsageItem(sc.Id)));
            }

            Pair<IFigure, string> figureInfo = new Pair<IFigure, string>(fig, et);

            PinOwnerTextCreator ptc = new PinOwnerTextCreator(_design, sc, fig.FitBox, _direct);
            eoi.EtcActions.AddRange(ptc.CreateActions(text, "Name", null));

            // Extra text is added only when the entity's library row exists in the cached part
            // library. The part number, series and customer number columns are each passed to
            // their own text tag.
            Pair<DataTable, DataRow> lst = MemCachedPartLib.LstDtDr(entity.LibraryId);
            if (MemCachedPartLib.Exists(lst))
            {
                DataTable dt = lst.FirstItem;
                DataRow dr = lst.SecondItem;
                string pn = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.PartNumber);
                string sn = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.Series);
                string cn = MemCachedPartLib.CellValue<string>(dt, dr, CommonCol.CustomerNumber);

                PinOwnerTextCreator ptc1 = new PinOwnerTextCreator(_design, sc, fig.FitBox, _direct);
                eoi.EtcActions.AddRange(ptc1.CreateActions(pn, "SerialNo", null));
                eoi.EtcActions.AddRange(ptc1.CreateActions(sn, "PartNo", null));
                eoi.EtcActions.AddRange(ptc1.CreateActions(cn, "CustomerNo", null));
            }

            // share off page symbol
            UptOffPageSchm(eoi, sc, fig, EntityPack.GetRealType(entity));

            // The connector figure is queued after its off-page symbol figure.
            eoi.CreateFigures.Add(figureInfo);
            eoi.CreateSchemCvties.Add(sc);
            return new Pair<EntityConn, SchmConn>(ec, sc);
        }

        /// <summary>
        /// Queues one share action for a parent entity and one for a list of child entities.
        /// </summary>
        private void AddShareModelAction(EntityOperationInfo eoi, EntityPack parentEnt, List<EntityPack> chieldEnts)
        {
            eoi.EtcActions.Add(new ShareModelAction(_design, parentEnt));
            eoi.EtcActions.Add(new ShareModelAction(_design, chieldEnts));
        }
        private void UptOffPageSchm(EntityOperationInfo eoi, SchmConn connSchmCvty, IFigure connFig, EntityType type)
        {
            // Both plug and jack symbols are built with _direct rather than the jack's reversed
            // direction.
            IFigure osFigure = new OffPageSymbolCreator(_design).CreateSharedSymbol(connFig, _direct, _grid);
            osFigure.Category = -3000;

            string et = CircuitLayerCategory.OffPageSymbol.ToString();

            Pair<IFigure, string> figureInfo = new Pair<IFigure, string>(osFigure, et);
            connSchmCvty.FollowSchms.Add("OffPage", osFigure.UniqueName);
            eoi.CreateFigures.Add(figureInfo);
        }
    }
}
