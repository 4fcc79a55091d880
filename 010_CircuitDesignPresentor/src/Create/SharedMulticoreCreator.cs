/*
 * Attaches a wire to a shared multicore entity, rebuilds the multicore's indicator symbols, and
 * returns all changes as one EntityOperationInfo. Create reuses the multicore's usage, entity
 * connection and schematic connection when a usage is found, and builds new ones otherwise. It
 * finds indicator symbols matched to that schematic whose axis rays cross the new wire, deletes
 * them, and generates replacements that cover the new wire and the nearby wires already in the
 * multicore. Each replacement goes through IndicatorAdder, and the resulting indicator schematics
 * replace the deleted ones among the multicore schematic's match Ids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Helper;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create
{
    public class SharedMulticoreCreator
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Null when the pack passed in is not a MulticoreEntity, in which case Create returns null
        /// at once.
        /// </summary>
        private CircuitDesignPackage.Entity.MulticoreEntity _multicoreEntity;
        private CircuitDesignPackage.Entity.EntityPack _wireEntity;
        private EntityConn _wireCvty;
        private SchmConn _wireSchm;
        private List<IFigure> _wireSegments;

        public SharedMulticoreCreator(ICircuitDesign design, CircuitDesignPackage.Entity.EntityPack multicoreEntity, CircuitDesignPackage.Entity.EntityPack wireEntity, EntityConn wireCvty, SchmConn wireSchm, List<IFigure> wireSegments)
        {
            _design = design;
            _multicoreEntity = multicoreEntity as CircuitDesignPackage.Entity.MulticoreEntity;
            _wireEntity = wireEntity;
            _wireCvty = wireCvty;
            _wireSchm = wireSchm;
            _wireSegments = wireSegments;
        }

        public EntityOperationInfo Create()
        {
            if (_multicoreEntity == null) return null;
            Debug.Assert(_multicoreEntity != null);
            Debug.Assert(_wireEntity != null);
            EntityOperationInfo eoi = new EntityOperationInfo();
            // These are defaults for a multicore that has no usage yet. A found usage replaces
            // both with the stored connection and its first schematic usage item.
            EntityConn existEConn = new EntityConn(_multicoreEntity.Id) { EntityChar = EntityCharacter.Shared };
            SchmConn existSchm = new SchmConn(Generator.NewId(), existEConn.Id, _multicoreEntity) { Type = _multicoreEntity.SubType };

            Usage usage = _design.CDocument.UsageMgr.Find<Usage>(_multicoreEntity.Id);
            if (usage != null)
            {
                existEConn = _design.CDocument.EntityConnMgr.Find<EntityConn>(usage.EntityConnectivityId);
                Debug.Assert(existEConn != null);
                existSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(usage.SchemUsageItems[0].Id);
            }

            // The wire's connections are parented to the multicore's connections before anything
            // is recorded, so both branches below add children that already point back at their
            // parent.
            _wireCvty.ParentId = existEConn.Id;
            _wireSchm.ParentId = existSchm.Id;

            // Indicator symbols are looked up among the schematic's match Ids. The ones the new
            // wire crosses are deleted here and later removed from the updated match Ids.
            List<string> nearbyIndicatorSchmIds = NearbyIndicatorSchmIds(existSchm.MatchIds.Keys);
            foreach (string schmId in nearbyIndicatorSchmIds)
            {
                DeleteIndicator(eoi, schmId);
            }

            List<ICircuitEntity> indicatorSchms = new List<ICircuitEntity>();
            // The multicore schematic's ChildIds are the wire schematics already in it. These are
            // the candidates that replacement indicators may also need to cover.
            List<IFigure> updateIndis = UpdateIndicators(new List<string>(existSchm.ChildIds.Keys), nearbyIndicatorSchmIds);
            foreach (var updateIndi in updateIndis)
            {
                // Each regenerated figure becomes an indicator schematic on the multicore. Its
                // operations are merged into the result, and its schematic is kept for the
                // match-Id step.
                IndicatorAdder ia = new IndicatorAdder(_design, existSchm, _multicoreEntity, updateIndi, false);
                EntityOperationInfo eoiIndicator = ia.Create();
                indicatorSchms.Add(ia.AddedIndicatorSchm);
                eoi.Merge(eoiIndicator);
            }

            // With an existing usage, the stored connection and schematic are replaced by copies
            // and recorded as old/new update pairs. Each copy gains the wire as a child, and the
            // schematic copy trades the deleted indicator Ids for the new ones.
            if (usage != null)
            {
                EntityConn updatedExisting = new EntityConn(existEConn);
                updatedExisting.AddChildId(_wireCvty);
                eoi.UpdateCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(existEConn, updatedExisting));

                SchmConn updatedSchm = new SchmConn(existSchm);
                updatedSchm.AddChildId(_wireSchm);
                foreach (string schmId in nearbyIndicatorSchmIds)
                {
                    updatedSchm.MatchIds.Remove(schmId);
                }
                updatedSchm.AddMatchIds(indicatorSchms);
                eoi.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(existSchm, updatedSchm));
            }
            else
            {
                // With no usage, the entity pack behind the connection is shared through
                // ShareModelAction. A usage tying the multicore to the new connection and
                // schematic is created. The defaults built at the start are queued for creation
                // with the wire and indicators added.
                CircuitDesignPackage.Entity.EntityPack newEP = FindQueries.EntityByCvty<CircuitDesignPackage.Entity.EntityPack>(_design, existEConn);
                eoi.EtcActions.Add(new ShareModelAction(_design, newEP, 1));

                SchemUsageItem sui = new SchemUsageItem(existSchm.Id);
                usage = new Usage(_multicoreEntity.Id, existEConn.Id, sui);
                eoi.CreateUsages.Add(usage);

                existEConn.AddChildId(_wireCvty);
                eoi.CreateCvties.Add(existEConn);

                existSchm.AddChildId(_wireSchm.Id);
                existSchm.AddMatchIds(indicatorSchms);
                eoi.CreateSchemCvties.Add(existSchm);
            }

            return eoi;
        }

        /// <summary>
        /// Queues deletion of one indicator: its schematic connection, its symbol figure, and each
        /// follow-text figure on the Symbol_Text layer that can still be found. Text figures that
        /// are not found are skipped.
        /// </summary>
        private void DeleteIndicator(EntityOperationInfo eoi, string indiSchmId)
        {
            SchmConn indiSchmConn = _design.CDocument.SchematicConnMgr.Find<SchmConn>(indiSchmId);
            eoi.DeleteSchemCvties.Add(indiSchmConn);
            IFigure indiF = CircuitFindHelper.FindFigure(_design, indiSchmId, CircuitLayerCategory.Symbol);
            eoi.DeleteFigures.Add(new Lemonade.Pair<IFigure, string>(indiF, CircuitLayerCategory.Symbol.ToString()));
            foreach (string txtSchmId in indiSchmConn.FollowTexts.Values)
            {
                IFigure indiTxtF = CircuitFindHelper.FindFigure(_design, txtSchmId, CircuitLayerCategory.Symbol_Text);
                if (indiTxtF != null)
                {
                    eoi.DeleteFigures.Add(new Lemonade.Pair<IFigure, string>(indiTxtF, CircuitLayerCategory.Symbol_Text.ToString()));
                }
            }
        }

        /// <summary>
        /// 다선 와이어 세그먼트와 지시선 심볼의 겹침 확인
        /// </summary>
        private List<string> NearbyIndicatorSchmIds(IEnumerable<string> indiSchmIds)
        {
            // Four axis directions. An indicator counts as nearby if a ray from its symbol centre
            // along any of them hits a line segment of the new wire. For example, a symbol centred
            // at (10,10) beside a vertical segment from (12,0) to (12,20) is hit by the +X ray at
            // (12,10).
            List<Vector2D> rays = new List<Vector2D>()
                {
                    new Vector2D(-1, 0),
                    new Vector2D(1, 0),
                    new Vector2D(0, 1),
                    new Vector2D(0, -1)
                };
            Dictionary<string, PointD> dic = new Dictionary<string, PointD>();
            foreach (string schmId in indiSchmIds)
            {
                IFigure indiF = CircuitFindHelper.FindFigure(_design, schmId, CircuitLayerCategory.Symbol);
                Vector2D indiCenter = new Vector2D(indiF.FitBox.CenterX, indiF.FitBox.CenterY);
                foreach (var seg in _wireSegments)
                {
                    ILineSegment lineSeg = seg as ILineSegment;
                    if (lineSeg == null) continue;
                    foreach (Vector2D ray in rays)
                    {
                        PointD interSec = IntersectionAlgorithm.RayLineSegment(indiCenter, ray, lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2);
                        if (!interSec.IsEmpty)
                        {
                            // Only the first hit is stored per Id, so an indicator hit by several
                            // rays or segments is listed once. Only the keys are returned.
                            if (!dic.ContainsKey(schmId))
                            {
                                dic.Add(schmId, interSec);
                            }
                        }
                    }
                }
            }
            return new List<string>(dic.Keys);
        }

        /// <summary>
        /// 지시선 심볼의 Rectangle과 다선 와이어 세그먼트의 교차 여부
        /// </summary>
        private bool IntersectIndicatorAndWireSchm(string indiSchmId, IEnumerable<IFigure> segmentFigs)
        {
            IFigure indiFigure = CircuitFindHelper.FindFigure(_design, indiSchmId, CircuitLayerCategory.Symbol);
            // A missing symbol figure counts as no intersection.
            if (indiFigure == null) return false;
            IRectangle2D rect = indiFigure.FitBox;
            foreach (var seg in segmentFigs)
            {
                ILineSegment sliceSeg = seg as ILineSegment;
                if (sliceSeg == null) continue;
                // The four sides are tested in turn as a closed loop of corners, and the first
                // crossing ends the search with true.
                double left = rect.Left;
                double right = rect.Right;
                double down = rect.Top;
                double up = rect.Bottom;
                PointD p1 = IntersectionAlgorithm.SegmentSegment(sliceSeg.X1, sliceSeg.Y1, sliceSeg.X2, sliceSeg.Y2, left, up, right, up);
                if (!p1.IsEmpty) return true;
                PointD p2 = IntersectionAlgorithm.SegmentSegment(sliceSeg.X1, sliceSeg.Y1, sliceSeg.X2, sliceSeg.Y2, right, up, right, down);
                if (!p2.IsEmpty) return true;
                PointD p3 = IntersectionAlgorithm.SegmentSegment(sliceSeg.X1, sliceSeg.Y1, sliceSeg.X2, sliceSeg.Y2, right, down, left, down);
                if (!p3.IsEmpty) return true;
                PointD p4 = IntersectionAlgorithm.SegmentSegment(sliceSeg.X1, sliceSeg.Y1, sliceSeg.X2, sliceSeg.Y2, left, down, left, up);
                if (!p4.IsEmpty) return true;
            }
            return false;
        }

        private List<IFigure> UpdateIndicators(List<string> wireSchmIds, List<string> nearbyIndicatorSchmIds)
        {
            List<IFigure> updateIndis = new List<IFigure>();
            // No nearby indicator means nothing was deleted, so indicators are created fresh for
            // the new wire alone. Up to two figures come back, and a null in either slot is
            // dropped.
            if (nearbyIndicatorSchmIds.Count == 0)
            {
                Dictionary<string, SchmConn> wireSchms = new Dictionary<string, SchmConn>();
                wireSchms.Add(_wireSchm.Id, _wireSchm);
                MulticoreCreator indiCreator = new MulticoreCreator(_design, _wireSegments, (CircuitDesignPackage.EntityType)_multicoreEntity.SubType, wireSchms);
                var indicatorDouble = indiCreator.Indicators(new List<string> { _wireSchm.Id });
                if (indicatorDouble.FirstItem != null) updateIndis.Add(indicatorDouble.FirstItem);
                if (indicatorDouble.SecondItem != null) updateIndis.Add(indicatorDouble.SecondItem);
            }
            else
            {
                foreach (string schmId in nearbyIndicatorSchmIds) // 좁은 간격에 근접한 지시선이 여러개이면 모두 갱신될 것임.
                {
                    IFigure indicatorF = CircuitFindHelper.FindFigure(_design, schmId, CircuitLayerCategory.Symbol);
                    if (indicatorF == null) continue;

                    // 기존 근접한 지시선을 모두 포괄하는 새로운 지시선 생성 - 근접한 지시선이 여러개이면 그것도 가능하게
                    Dictionary<string, List<IFigure>> whole = new Dictionary<string, List<IFigure>>();
                    // The new wire is always in the group. An existing wire schematic joins only
                    // if its SLD segment figures cross this indicator's rectangle, and duplicate
                    // Ids are ignored.
                    whole.Add(_wireSchm.Id, _wireSegments);

                    foreach (string seqID in wireSchmIds)
                    {
                        SchmConn cvtySchm = FindQueries.Schm(_design, seqID);
                        if (cvtySchm == null) continue;

                        List<IFigure> segFs = new List<IFigure>();
                        foreach (string childSegID in cvtySchm.ChildIds.Keys)
                        {
                            IFigure segF = CircuitFindHelper.FindFigure(_design, childSegID, CircuitLayerCategory.SLD);
                            if (segF != null) segFs.Add(segF);
                        }

                        if (IntersectIndicatorAndWireSchm(schmId, segFs))
                        {
                            if (!whole.ContainsKey(seqID))
                            {
                                whole.Add(seqID, segFs);
                            }
                        }
                    }

                    IndicatorReGenerator indiGen = new IndicatorReGenerator(_design);
                    CircuitDesignPackage.EntityType et = (CircuitDesignPackage.EntityType)_multicoreEntity.SubType;
                    // The list is passed to the MulticoreCreator first and filled afterwards with
                    // every segment in the group.
                    List<IFigure> segments = new List<IFigure>();
                    MulticoreCreator indicatorCreator = new MulticoreCreator(_design, segments, et);

                    foreach (var le in whole.Values)
                    {
                        segments.AddRange(le);
                    }
                    // The replacement is placed at the old indicator's centre; a null result adds
                    // nothing.
                    IFigure newIndF = indiGen.GenerateIndicatorSymbol(indicatorCreator, new PointD(indicatorF.FitBox.CenterX, indicatorF.FitBox.CenterY), whole);
                    if (newIndF != null) updateIndis.Add(newIndF);
                }
            }

            return updateIndis;
        }
    }
}
