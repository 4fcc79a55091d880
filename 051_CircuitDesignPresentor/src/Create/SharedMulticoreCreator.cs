/*
 * Attaches a wire to a shared multicore entity and gathers the resulting creations, updates and
 * deletions into one EntityOperationInfo. Create reuses the multicore's connectivity and schematic
 * records when a Usage for it already exists. Otherwise it builds new records, a Usage and a
 * share-model action. It also finds indicator symbols drawn next to the new wire's segments and
 * queues them and their texts for deletion. Fresh indicator figures are then built: one
 * MulticoreCreator pass when nothing is nearby, or one regenerated symbol per nearby indicator
 * that also covers other wires crossing it. These figures are added through IndicatorAdder and
 * linked to the multicore's schematic record as match ids.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Helper;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Fundamental.Kernel; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace CircuitDesignPresentor.Create
{
    public class SharedMulticoreCreator
    {
        private ICircuitDesign _design;
        /// <summary>
        /// Null when the entity passed in is not a MulticoreEntity, which makes Create return null
        /// at once.
        /// </summary>
        private MulticoreEntity _multicoreEntity;
        private EntityPack _wireEntity;
        private EntityConn _wireCvty;
        private SchmConn _wireSchm;
        /// <summary>
        /// Drawn segments of the new wire; only the ILineSegment items among them take part in the
        /// nearby and crossing tests.
        /// </summary>
        private List<IFigure> _wireSegments;

        public SharedMulticoreCreator(ICircuitDesign design, EntityPack multicoreEntity, EntityPack wireEntity, EntityConn wireCvty, SchmConn wireSchm, List<IFigure> wireSegments)
        {
            _design = design;
            _multicoreEntity = multicoreEntity as MulticoreEntity;
            _wireEntity = wireEntity;
            _wireCvty = wireCvty;
            _wireSchm = wireSchm;
            _wireSegments = wireSegments;
        }

        /// <summary>
        /// Returns null when there is no multicore entity. Apart from the wire's ParentId values
        /// set in place, multicore changes go into the result: as creates on first use, or as pairs
        /// of found record and edited record when a Usage exists.
        /// </summary>
        public EntityOperationInfo Create()
        {
            if (_multicoreEntity == null) return null;

            Debug.Assert(_multicoreEntity != null);
            Debug.Assert(_wireEntity != null);

            EntityOperationInfo ret = new EntityOperationInfo();

            // New records with a freshly generated schematic id are built first and kept only if
            // the design holds no Usage for this multicore yet.
            EntityConn multicoreCvty = new EntityConn(_multicoreEntity.Id)
            {
                EntityChar = EntityCharacter.Shared
            };
            SchmConn multicoreSchm = new SchmConn(
                Generator.NewId(), multicoreCvty.Id, _multicoreEntity)
            {
                Type = _multicoreEntity.SubType
            };

            Usage multicoreUsage = _design.CDocument.UsageMgr.Find<Usage>(_multicoreEntity.Id);
            if (multicoreUsage != null)
            {
                // multicore instance already exists in design
                multicoreCvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(multicoreUsage.EntityConnectivityId);
                Debug.Assert(multicoreCvty != null);
                // The schematic record is taken from the first schematic usage item of the
                // existing usage.
                multicoreSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(multicoreUsage.SchemUsageItems[0].Id);
            }

            // 배선을 다본체 회로에 연결

            _wireCvty.ParentId = multicoreCvty.Id;
            _wireSchm.ParentId = multicoreSchm.Id;

            // 주위에 있는 지시선 회로심볼 검색
            var nearSchmids = NearbyIndicatorSchmIds(multicoreSchm.MatchIds.Keys);

            // Every indicator found near the wire is queued for deletion; the figures from
            // UpdateIndicators take their place.
            foreach (var ns in nearSchmids)
            {
                DeleteIndicator(ret, ns);
            }

            // 지시선 회로심볼 알림
            List<ICircuitEntity> matchIds = new List<ICircuitEntity>();
            // The child ids are read before the new wire is added to them, so they name only wires
            // already under the multicore; the new wire reaches UpdateIndicators through _wireSchm
            // instead.
            var figures = UpdateIndicators(new List<string>(multicoreSchm.ChildIds.Keys), nearSchmids);
            foreach (var f in figures)
            {
                // Each figure becomes an indicator under the multicore schematic, and its added
                // schematic record is collected so it can be linked as a match id below.
                var ia = new IndicatorAdder(_design, multicoreSchm, _multicoreEntity, f, false);
                var eoi = ia.Create();
                matchIds.Add(ia.AddedIndicatorSchm);
                ret.Merge(eoi);
            }

            // 본체 및 배선에 해당하는 회로를 알림
            if (multicoreUsage != null)
            {
                // The update is recorded as a pair: the found record, and a new record built from
                // it with the wire added as a child.
                EntityConn upCvty = new EntityConn(multicoreCvty);
                upCvty.AddChildId(_wireCvty);
                ret.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(multicoreCvty, upCvty));

                SchmConn upSchm = new SchmConn(multicoreSchm);
                upSchm.AddChildId(_wireSchm);

                foreach (var nsi in nearSchmids)
                {
                    // Match ids of the indicators queued for deletion are removed before the new
                    // ones are added, so the schematic keeps no link to a deleted symbol.
                    upSchm.MatchIds.Remove(nsi);
                }

                upSchm.AddMatchIds(matchIds);
                // 본체에 배선 회로 추가
                ret.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(multicoreSchm, upSchm));
            }
            else
            {
                // 전력 / 사관별 부품은 이해를 돕기 위해서 1개 이상시 SharedModel 상태로
                var model = FindQueries.EntityByCvty<EntityPack>(_design, multicoreCvty);
                // The multicore's model is put into shared-model state only on first use, when no
                // Usage existed.
                ret.EtcActions.Add(new ShareModelAction(_design, model, 1));

                SchemUsageItem sui = new SchemUsageItem(multicoreSchm.Id);
                // The new Usage ties the multicore entity to the connectivity record and, through
                // one usage item, to the new schematic record.
                multicoreUsage = new Usage(_multicoreEntity.Id, multicoreCvty.Id, sui);
                ret.CreateUsages.Add(multicoreUsage);
                // 전력 사관별 부품 회로 구현
                multicoreCvty.AddChildId(_wireCvty);
                ret.CreateCvties.Add(multicoreCvty);

                // 본체 도식화
                multicoreSchm.AddChildId(_wireSchm.Id);
                multicoreSchm.AddMatchIds(matchIds);
                ret.CreateSchemCvties.Add(multicoreSchm);
            }

            return ret;
        }

        /// <summary>
        /// Queues removal of an indicator's schematic record and of its figure on the Company
        /// layer. Each follow text that has a figure on the CompanyText layer is queued too, and
        /// texts without one are skipped.
        /// </summary>
        private void DeleteIndicator(EntityOperationInfo eoi,  string indiSchmId)
        {
            var indiSchm = _design.CDocument.SchematicConnMgr.Find<SchmConn>(indiSchmId);
            eoi.DeleteSchemCvties.Add(indiSchm);
            var indiFigure = CircuitFindHelper.FindFigure(_design, indiSchmId, CircuitLayerCategory.Company);
            eoi.DeleteFigures.Add(new Pair<IFigure, string>(indiFigure, CircuitLayerCategory.Company.ToString()));
            foreach(var t in indiSchm.FollowTexts.Values)
            {
                var textFigure = CircuitFindHelper.FindFigure(_design, t, CircuitLayerCategory.CompanyText);
                if(textFigure != null)
                {
                    eoi.DeleteFigures.Add(new Pair<IFigure, string>(textFigure, CircuitLayerCategory.CompanyText.ToString()));
                }
            }
        }

        /// <summary>
        /// 선과 가까운 모서리에 있는 지시선 심볼 찾기 (0.1 mm 이내)
        /// </summary>
        /// <param name="indiSchmIds">검섹 대상의 지시선 도식화 키</param>
        /// <returns></returns>
        private List<string> NearbyIndicatorSchmIds(IEnumerable<string> indiSchmIds)
        {
            // From the centre of each indicator's box, four rays are cast along -x, +x, +y and -y.
            // The indicator counts as nearby if any ray meets any line segment of the new wire,
            // and indicators with no Company-layer figure are skipped.
            List<Vector2D> vectors = new List<Vector2D>()
            {
                new Vector2D(-1, 0),
                new Vector2D(1, 0),
                new Vector2D(0, 1),
                new Vector2D(0, -1)
            };

            // Keyed by indicator id, so an indicator hit by several rays or segments is listed
            // once; only the keys are returned.
            var dicResult = new Dictionary<string, PointD>();
            foreach (var iid in indiSchmIds)
            {
                var fsndiFigure = CircuitFindHelper.FindFigure(_design, iid, CircuitLayerCategory.Company);
                if (fsndiFigure == null) continue;
                Vector2D dirOrig = new Vector2D(fsndiFigure.FitBox.CenterX, fsndiFigure.FitBox.CenterY);
                foreach (var sg in _wireSegments)
                {
                    var ls = sg as ILineSegment;
                    if (ls == null)
                    {
                        continue;
                    }

                    foreach (var dir in vectors)
                    {
                        var pnt = IntersectionAlgorithm.RayLineSegment(dirOrig, dir, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.0001); //-> 0.1 mm 이내
                        if (!pnt.IsEmpty)
                        {
                            if (!dicResult.ContainsKey(iid))
                            {
                                dicResult.Add(iid, pnt);
                            }
                        }
                    }
                }
            }

            return new List<string>(dicResult.Keys);
        }

        /// <summary>
        /// Returns true as soon as any line segment crosses one of the four edges of the
        /// indicator's fit box, tested bottom, right, top and left. Returns false when the
        /// indicator has no Company-layer figure or no edge is crossed.
        /// </summary>
        private bool IntersectIndicatorAndWireSchm(string indiSchmId, IEnumerable<IFigure> wireSegments)
        {
            var fsndiFigure = CircuitFindHelper.FindFigure(_design, indiSchmId, CircuitLayerCategory.Company);
            if (fsndiFigure == null) return false;

            var fsndiFitBox = fsndiFigure.FitBox;

            foreach (var sg in wireSegments)
            {
                var ls = sg as ILineSegment;
                if (ls == null)
                {
                    continue;
                }

                double left = fsndiFitBox.Left;
                double right = fsndiFitBox.Right;
                double top = fsndiFitBox.Top;
                double bottom = fsndiFitBox.Bottom;

                if (!IntersectionAlgorithm.SegmentSegment(ls.X1, ls.Y1, ls.X2, ls.Y2, left, bottom, right, bottom).IsEmpty) return true;
                if (!IntersectionAlgorithm.SegmentSegment(ls.X1, ls.Y1, ls.X2, ls.Y2, right, bottom, right, top).IsEmpty) return true;
                if (!IntersectionAlgorithm.SegmentSegment(ls.X1, ls.Y1, ls.X2, ls.Y2, right, top, left, top).IsEmpty) return true;
                if (!IntersectionAlgorithm.SegmentSegment(ls.X1, ls.Y1, ls.X2, ls.Y2, left, top, left, bottom).IsEmpty) return true;

            }
            return false;
        }


        /// <summary>
        /// With no nearby indicators, MulticoreCreator builds indicators for the new wire alone,
        /// and the non-null items of its pair give zero to two figures. Otherwise at most one
        /// regenerated figure is returned per nearby indicator that still has a figure.
        /// </summary>
        private List<IFigure> UpdateIndicators(List<string> wireSchmIds, List<string> nearbyIndicatorSchmIds)
        {
            List<IFigure> ret = new List<IFigure>();
            if (nearbyIndicatorSchmIds.Count == 0)
            {
                Dictionary<string, SchmConn> dic = new Dictionary<string, SchmConn>();
                dic.Add(_wireSchm.Id, _wireSchm);
                MulticoreCreator mc = new MulticoreCreator(_design, _wireSegments, (EntityType)_multicoreEntity.SubType, dic);
                var indi = mc.Indicators(new List<string>() { _wireSchm.Id });
                if (indi.FirstItem != null) ret.Add(indi.FirstItem);
                if (indi.SecondItem != null) ret.Add(indi.SecondItem);
            }
            else
            {
                foreach (var m in nearbyIndicatorSchmIds)
                {
                    var fsndiFigure = CircuitFindHelper.FindFigure(_design, m, CircuitLayerCategory.Company);
                    if (fsndiFigure == null) continue;

                    Dictionary<string, List<IFigure>> dic = new Dictionary<string, List<IFigure>>();
                    // The new wire is always in the group. Other wires already under the multicore
                    // join only if their Wire-layer figures cross this indicator's box, and each
                    // joins once.
                    dic.Add(_wireSchm.Id, _wireSegments);
                    // 가까운 지시선 회로 심볼 검색
                    foreach (var wci in wireSchmIds)
                    {
                        var sc = FindQueries.Schm(_design, wci);
                        if (sc == null) continue;
                        List<IFigure> ch = new List<IFigure>();
                        foreach (var k in sc.ChildIds.Keys)
                        {
                            var ff = CircuitFindHelper.FindFigure(_design, k, CircuitLayerCategory.Wire);
                            if (ff != null) ch.Add(ff);
                        }

                        if (IntersectIndicatorAndWireSchm(m, ch))
                        {
                            if (!dic.ContainsKey(wci))
                            {
                                dic.Add(wci, ch);
                            }
                        }
                    }

                    var ird = new CircuitDesignPresentor.Etc.IndicatorReGenerator(_design);
                    var e = (EntityType)_multicoreEntity.SubType;
                    List<IFigure> figs = new List<IFigure>();
                    MulticoreCreator mc = new MulticoreCreator(_design, figs, e);

                    // figs is filled with every segment of the grouped wires after the
                    // MulticoreCreator is built with it and before the symbol is generated.
                    foreach (var d in dic.Values) figs.AddRange(d);

                    // The regenerated symbol is placed at the centre of the old indicator's box.
                    var fig = ird.GenerateIndicatorSymbol(mc, new PointD(fsndiFigure.FitBox.CenterX, fsndiFigure.FitBox.CenterY), dic);
                    if (fig != null) ret.Add(fig);
                }
            }

            return ret;
        }
    }
}
