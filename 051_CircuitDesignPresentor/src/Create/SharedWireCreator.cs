/*
 * Creates a new wire directly as a shared wire and gathers all resulting changes into one
 * EntityOperationInfo. Operate either updates or creates the wire entity's usage and connectivity,
 * marking the connectivity SHARED. It then builds a wire schematic record that parents the segment
 * records produced through the WireCreator base. Pin and splice linking, an optional shared
 * multicore and the wire's name text are merged in, and the segment figures go onto the
 * SHARED_WIRE layer. FromToWireSegmentSchm and Match test whether a pin circle lies on an end of
 * the segment chain.
 */
using System;
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Kernel;
using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Data;
// using CircuitDesignPresentor.Enviornment; (no file declares this namespace)
using CircuitDesignPresentor.Connection;
using Lemonade;
using GuiLabs.Undo;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using CircuitDesignPresentor.View; (no file declares this namespace)

namespace CircuitDesignPresentor.Create
{
    public class SharedWireCreator : WireCreator, IOperation
    {
        /// <summary>
        /// Required: Operate returns null when this entity is null.
        /// </summary>
        EntityPack _wireEntity;
        /// <summary>
        /// Optional: a shared multicore is created only when this entity is set.
        /// </summary>
        EntityPack _multicoreEntity;

        public SharedWireCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo pwli, EntityPack wireEntity, EntityPack multicoreEntity) 
            : base(design, points, pwli)
        {
            _wireEntity = wireEntity;
            _multicoreEntity = multicoreEntity;
        }

        /// <summary>
        /// 버틀러 함수
        /// </summary>
        public EntityOperationInfo Operate()
        {
            if (_wireEntity == null)
                return null;

            Usage usage = _design.CDocument.UsageMgr.Find<Usage>(_wireEntity.Id);
            Usage newUsage = null;

            EntityConn entConn = null;

            // An existing usage is kept and recorded as old/new pairs for update. Its connectivity
            // is copied with the SHARED character.
            if (usage != null)
            {
                EntityConn cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(usage.EntityConnectivityId);

                entConn = new EntityConn(cvty);
                entConn.EntityChar = EntityCharacter.SHARED;

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(cvty, entConn));

                newUsage = new Usage(usage);
                _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(usage, newUsage));
            }
            else
            {
                // With no usage yet, a new connectivity and usage are created. The usage takes the
                // wire entity's Id and points at the new connectivity.
                entConn = new EntityConn(_wireEntity.Id);
                entConn.EntityChar = EntityCharacter.SHARED;
                _eoi.CreateCvties.Add(entConn);
                newUsage = new Usage { Id = _wireEntity.Id, EntityConnectivityId = entConn.Id };
                _eoi.CreateUsages.Add(newUsage);
            }

            // A fresh id is used for the wire record, which links to the connectivity through
            // entConn.Id.
            SchmConn wireSchm = new SchmConn(Generator.NewId(), entConn.Id);
            wireSchm.Type = MfgConstant.CT_WIRE;

            List<SchmConn> segSchms = new List<SchmConn>();
            List<IFigure> segments = new List<IFigure>();
            AddSegments(segSchms, segments);
            SetSegmentLink(segSchms, segments);
            // Each segment record is parented to the wire record and listed in its ChildIds, keyed
            // and valued by the segment id.
            foreach (var segSchm in segSchms)
            {
                segSchm.ParentId = wireSchm.Id;
                wireSchm.ChildIds.Add(segSchm.Id, segSchm.Id);
            }

            // The wire record gets a schematic usage entry on the usage if one is not already
            // there.
            SchemUsageItem schemUsageItem = newUsage.FindSchemUsage(wireSchm.Id);

            if (schemUsageItem == null)
            {
                schemUsageItem = new SchemUsageItem(wireSchm.Id);
                newUsage.SchemUsageItems.Add(schemUsageItem);
            }

            WireCreationInfo wInfo = new WireCreationInfo(_wireEntity, entConn, wireSchm, segSchms, segments, newUsage);

            Linker _shdWire = new Linker(_design, _cpm, _spli, wInfo);

            // The Linker's actions run with the rest, and its splice creation info is folded into
            // the same result.
            _eoi.EtcActions.AddRange(_shdWire.Do());
            _eoi.Merge(_shdWire.SpliceCreationInfo);

            if (_multicoreEntity != null)
            {
                SharedMulticoreCreator multicoreCreator = new SharedMulticoreCreator(_design, _multicoreEntity, _wireEntity, entConn, wireSchm, segments);
                _eoi.Merge(multicoreCreator.Create());
            }
            // The name follows the project's composition pattern and the entity's visible
            // attributes, and becomes a "Name" text on the segments.
            string nameCompositionOrderPattern = _design.App.Project.Setting.WireNameCompositionOrderPattern;
            string wireName = NameCreationUtil.GetWireNameConsiderVisibleAttr(_wireEntity, nameCompositionOrderPattern);

            WireTextCreator wtc = new WireTextCreator(_design, wireSchm, segments, null);
            _eoi.EtcActions.AddRange(wtc.CreateActions(wireName, "Name", null));

            _eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.SHARED_WIRE));
            // Segment records are listed before their parent wire record.
            _eoi.CreateSchemCvties.AddRange(segSchms);
            _eoi.CreateSchemCvties.Add(wireSchm);

            return _eoi;
        }

        /// <summary>
        /// Pairs each end with the opposite end's segment. If the from pin sits on the first
        /// segment's start, FirstItem gets the last segment record and figure. If the to pin sits
        /// on the last segment's end, SecondItem gets the first. Requires at least one segment.
        /// </summary>
        Pair<Pair<SchmConn, IFigure>, Pair<SchmConn, IFigure>> FromToWireSegmentSchm(List<SchmConn> segSchms, List<IFigure> segments)
        {
            Pair<Pair<SchmConn, IFigure>, Pair<SchmConn, IFigure>> fromTo =
                new Pair<Pair<SchmConn, IFigure>, Pair<SchmConn, IFigure>>();

            // The tolerance is a tenth of the horizontal grid step. For example, a step of 5 gives
            // 0.5, so a pin centred at (100, 50) matches a start at (100.4, 50).
            double gridTor = _design.Sheet.GridStepX * 0.1;       //O/P(Pin - 공유선 간) 중복처리 시 더미(Dummy) 연결을 위한 기준 틀
            int len = segSchms.Count;

            ILineSegment fromLinex = segments[0] as ILineSegment;
            ILineSegment toLinex = segments[len - 1] as ILineSegment;

            ICircle fromCir = _spli.LinkPinPair.FirstItem as ICircle;
            ICircle toCir = _spli.LinkPinPair.SecondItem as ICircle;

            // A pin on an off-page record overrides the linked pin figure for that end.
            if (_spli.OutPcrFrom != null)
                fromCir = _spli.OutPcrFrom.SelfFig as ICircle;

            if (_spli.OutPcrTo != null)
                toCir = _spli.OutPcrTo.SelfFig as ICircle;

            if (fromCir != null)
            {
                if (Match(fromCir, fromLinex.X1, fromLinex.Y1, gridTor))
                {
                    fromTo.FirstItem = new Pair<SchmConn, IFigure>();
                    fromTo.FirstItem.FirstItem = segSchms[len - 1];
                    fromTo.FirstItem.SecondItem = toLinex as IFigure;
                }
            }

            if (toCir != null)
            {
                if (Match(toCir, toLinex.X2, toLinex.Y2, gridTor))
                {
                    fromTo.SecondItem = new Pair<SchmConn, IFigure>();
                    fromTo.SecondItem.FirstItem = segSchms[0];
                    fromTo.SecondItem.SecondItem = fromLinex as IFigure;
                }
            }

            return fromTo;
        }

        /// <summary>
        /// Both coordinates of the circle centre must match within tor, checked per axis by
        /// GeometryUtil.AreEqual.
        /// </summary>
        bool Match(ICircle c, double x, double y, double tor)
        {
            if (GeometryUtil.AreEqual(c.CenterX, x, tor) && GeometryUtil.AreEqual(c.CenterY, y, tor))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
