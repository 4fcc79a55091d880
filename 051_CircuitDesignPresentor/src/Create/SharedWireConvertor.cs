/*
 * Converts an existing wire into a shared wire. Most changes are queued as undoable actions rather
 * than written straight into the document. Convert first resolves the wire's schematic record,
 * either from the given id or from the selected segment's parent. It then finds the wire's
 * connectivity and entity, queues a SHARED copy of the connectivity, and registers the entity with
 * the share-connection manager. Each outer end of the aligned segment chain is then checked. An
 * end glued to a pin becomes a conductor usage on the ShareConn, written directly, and a free end
 * gets an off-page symbol.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
// using CircuitDesignPresentor.Figure; (no file declares this namespace)
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.Exceptions; (no file declares this namespace)
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Create
{
    public class SharedWireConvertor
    {
        ICircuitDesign _design;
        IFigure _segment;
        string _wireSchmId;
        /// <summary>
        /// Every branch that returns a list returns this same instance, so a second Convert call on
        /// one object appends to the first call's actions.
        /// </summary>
        List<AbstractAction> _actions;
        /// <summary>
        /// Optional pair of a share-connection manager and its entity list; when null, ScMgrInfo
        /// supplies one.
        /// </summary>
        Pair<EntityManager, List<EntityPack>> _scMgrInfo;

        /// <summary>
        /// 공유 복합선의 소속 여부
        /// </summary>
        public bool IsParent { get; set; }

        /// <summary>
        /// wireSchmId may be null or empty; Convert then takes the wire id from the segment's
        /// parent.
        /// </summary>
        public SharedWireConvertor(ICircuitDesign icd, Pair<EntityManager, List<EntityPack>> scMgrInfo, IFigure segment, string wireSchmId)
        {
            _design = icd;
            _segment = segment;
            _wireSchmId = wireSchmId;

            _actions = new List<AbstractAction>();
            _scMgrInfo = scMgrInfo;
            IsParent = false;
        }

        /// <summary>
        /// 공유선 설정
        /// </summary>
        public List<AbstractAction> Convert()
        {
            // Given only a segment, the wire id is that segment record's ParentId.
            if (String.IsNullOrEmpty(_wireSchmId))
                _wireSchmId = WireSchmId();

            SchmConn wireSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_wireSchmId);

            // Null tells the caller the wire could not be resolved, which is distinct from an
            // empty list.
            if (wireSchm == null)
            {
                return null;
            }
            else if (_segment != null && wireSchm.ExistParent)
            {
                // An empty list with IsParent set means the selected segment's wire already has a
                // parent, so nothing is converted.
                IsParent = true;

                return _actions;
            }

            EntityConn wireEnt = FindQueries.EntCvtyBySchmId(_design, wireSchm.Id);

            if (wireEnt == null)
            {
                return null;
            }

            EntityPack wireEntity = FindQueries.EntityByCvty<EntityPack>(_design, wireEnt);

            if (wireEntity == null)
            {
                return null;
            }

            // The copy has its Id set explicitly to the original's, so the update targets the same
            // record, and its UpdateCount restarts at zero.
            EntityConn exchWireEnt = new EntityConn(wireEnt);
            exchWireEnt.Id = wireEnt.Id;
            exchWireEnt.EntityChar = EntityCharacter.SHARED;
            exchWireEnt.UpdateCount = 0;

            // The entity joins the manager's list immediately, not through an action.
            ScMgrInfo.SecondItem.Add(wireEntity);

            // The pin usages added below go onto this ShareConn directly, alongside the queued
            // actions.
            ShareConn conn = ManagerFactory.FindUpdatedShareConn(ScMgrInfo.FirstItem, wireEntity.Id);
            _actions.Add(new UpdateEntityAction(_design.CDocument.EntityConnMgr, wireEnt, exchWireEnt));

            Pair<List<SchmConn>, List<IFigure>> wireGroup = CircuitFindHelper.AlinedSegments(_design, wireSchm);

            // Only the outermost segments of the aligned group are examined. For a one-segment
            // wire, both variables hold the same record.
            SchmConn fromSegSchm = wireGroup.FirstItem.First();
            SchmConn toSegSchm = wireGroup.FirstItem.Last();

            Pair<SchmConn, SchmConn> ftPin = FromToPinSchm(wireSchm, fromSegSchm, toSegSchm);

            // Keyed by segment id, so a one-segment wire gets a single clone and a single update
            // action. Both ends then modify that clone, which is why the two off-page entries use
            // different names.
            Dictionary<string, Pair<SchmConn, SchmConn>> dic = new Dictionary<string, Pair<SchmConn, SchmConn>>();
            if (!dic.ContainsKey(fromSegSchm.Id)) dic.Add(fromSegSchm.Id, new Pair<SchmConn, SchmConn>(fromSegSchm, new SchmConn(fromSegSchm)));
            if (!dic.ContainsKey(toSegSchm.Id)) dic.Add(toSegSchm.Id, new Pair<SchmConn, SchmConn>(toSegSchm, new SchmConn(toSegSchm)));

            SchmConn exchFromSchm = dic[fromSegSchm.Id].SecondItem;
            SchmConn exchToSchm = dic[toSegSchm.Id].SecondItem;

            // A pin glued at the start is recorded with a cross-reference string taken before any
            // change. Otherwise the free start receives an off-page symbol.
            if (ftPin.FirstItem != null)
            {
                string pinId = ftPin.FirstItem.Id;
                string crossReferenceInfo = FindQueries.WireConnectionInfoString(_design, null, pinId); //크로스 레퍼런스 백업
                ConductorConnUsageItem conductorConnUsageItem = new ConductorConnUsageItem
                {
                    SchematicPinId = pinId,
                    PinOwnerDesignId = _design.Id,
                    CrossReferenceInfo = crossReferenceInfo
                };

                conn.AddConductorConnUsageItem(conductorConnUsageItem);
            }
            else
            {
                // Recorded under OffPage1 on the cloned start segment; the end uses OffPage2.
                UptOffPageSchm(exchFromSchm, PointType.START_POINT, "OffPage1");
            }

            if (ftPin.SecondItem != null)
            {
                string pinId = ftPin.SecondItem.Id;
                string crossReferenceInfo = FindQueries.WireConnectionInfoString(_design, null, pinId); //크로스 레퍼런스 백업
                ConductorConnUsageItem conductorConnUsageItem = new ConductorConnUsageItem
                {
                    SchematicPinId = pinId,
                    PinOwnerDesignId = _design.Id,
                    CrossReferenceInfo = crossReferenceInfo
                };

                conn.AddConductorConnUsageItem(conductorConnUsageItem);
            }
            else
            {
                UptOffPageSchm(exchToSchm, PointType.END_POINT, "OffPage2");
            }

            // Built after the off-page entries were added to the clones, so each replacement
            // record carries its new FollowSchms values.
            foreach (var sPair in dic)
            {
                SchmConn old = sPair.Value.FirstItem;
                SchmConn newSpl = sPair.Value.SecondItem;

                _actions.Add(new UpdateEntityAction(_design.CDocument.SchematicConnMgr, old, newSpl));
            }

            return _actions;
        }

        /// <summary>
        /// A side is filled only when the pin's glue point on that segment matches the end:
        /// START_POINT for the first segment and END_POINT for the last. Otherwise it stays null
        /// and Convert treats that end as free.
        /// </summary>
        Pair<SchmConn, SchmConn> FromToPinSchm(SchmConn wireSchm, SchmConn fromSegSchm, SchmConn toSegSchm)
        {
            Pair<SchmConn, SchmConn> ftPin = new Pair<SchmConn, SchmConn>();
            SchmConn fromPinSchm = FindQueries.ConnectPinSchm(_design, wireSchm, fromSegSchm);
            if (fromPinSchm != null)
            {
                PointType pt = fromPinSchm.GetGluePointType(fromSegSchm.Id);
                if (pt == PointType.START_POINT)
                    ftPin.FirstItem = fromPinSchm;
            }

            SchmConn toPinSchm = FindQueries.ConnectPinSchm(_design, wireSchm, toSegSchm);
            if (toPinSchm != null)
            {
                PointType pt = toPinSchm.GetGluePointType(toSegSchm.Id);
                if (pt == PointType.END_POINT)
                    ftPin.SecondItem = toPinSchm;
            }

            return ftPin;
        }

        /// <summary>
        /// Queues two actions: placing an off-page figure on the OFFPAGE layer and creating its
        /// schematic record glued to the segment at pt. The segment's FollowSchms then maps
        /// attrName to the figure's unique name.
        /// </summary>
        void UptOffPageSchm(SchmConn uptSegmentSchm, PointType pt, string attrName)
        {
            IFigure uptSegmentFig = _design.Presentor.FigureContainer.FindFigure(uptSegmentSchm.Id); 

            Pair<Pair<PointD, Direction>, CompoundFigure> ptdrCfPair = new OffPageSymbolCreator(_design).CreateOffPageSymbol(uptSegmentFig, pt);

            CompoundFigure cf = ptdrCfPair.SecondItem;

            // The symbol creator's direction is adjusted for the point type before being stored in
            // the figure's Tag.
            Direction dr = FindQueries.ReDirection(ptdrCfPair.FirstItem.SecondItem, pt);
            
            cf.Tag = dr;
            // The figure's category and the record's type both use the negated CT_PER value.
            cf.Category = -MfgConstant.CT_PER;
            SetStyle(uptSegmentFig, cf);

            // The record's id is the figure's unique name, which ties the two together.
            SchmConn offPageSchm = new SchmConn(cf.UniqueName);
            offPageSchm.Type = -MfgConstant.CT_PER;

            GluePoint gp = new GluePoint();
            GlueElement ge = new GlueElement(uptSegmentSchm, pt);
            gp.AddGlue(ge);
            offPageSchm.GluePoints.Add(gp);

            string layerName = CircuitLayerCategory.OFFPAGE.ToString();
            ILayer layer = _design.Presentor.FigureContainer.GetLayer(layerName);

            _actions.Add(new CreateFigureOnLayerAction(cf, layer, _design.Presentor.SelectionService));
            _actions.Add(new CreateEntityAction(_design.CDocument.SchematicConnMgr, offPageSchm)); //고유 번호 부여

            uptSegmentSchm.FollowSchms.Add(attrName, cf.UniqueName);
        }

        /// <summary>
        /// Returns null when no segment was given.
        /// </summary>
        string WireSchmId()
        {
            if (_segment != null)
            {
                SchmConn segment = _design.CDocument.SchematicConnMgr.Find<SchmConn>(_segment.UniqueName);
                string wireSchmId = segment.ParentId;

                return wireSchmId;
            }

            return null;
        }

        /// <summary>
        /// srcF의 색상과 두께 설정 값을 복사하여 dstCF에 일괄적용
        /// </summary>
        void SetStyle(IFigure srcF, CompoundFigure dstCF)
        {
            foreach (IFigure fig in dstCF.Figures)
            {
                fig.StrokeColor = srcF.StrokeColor;
                fig.StrokeThickness = srcF.StrokeThickness;
            }
        }

        /// <summary>
        /// When no pair was passed in, each read calls ManagerFactory.UptShareConnMgr and does not
        /// store the result in _scMgrInfo. Convert reads this property twice: once to add the
        /// entity and once to find the ShareConn.
        /// </summary>
        Pair<EntityManager, List<EntityPack>> ScMgrInfo
        {
            get
            {
                if (_scMgrInfo == null)
                    return ManagerFactory.UptShareConnMgr(_design);
                else
                    return _scMgrInfo;
            }
        }
    }
}
