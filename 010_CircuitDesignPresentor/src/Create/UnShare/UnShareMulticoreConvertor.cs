/*
 * Splits part of a shared multicore into its own model, starting from one indicator symbol the
 * user picked. WireAndIndicatorFilter finds nearby pieces with axis-aligned rays. It collects the
 * wire schematics whose line segments are hit from the picked indicator, then the indicators that
 * hit those wires, and then the wires hit from those other indicators. If every indicator matched
 * to the first schematic was found, the whole multicore becomes a new model: its usage is deleted
 * and an UnShareModelAction is queued. Otherwise a new model is made and the found indicators and
 * wires are removed from updated copies of the original connectivity and schematic. The found
 * wires are then grouped by entity and unshared one group at a time. The new wire models are
 * parented under the new multicore, and its rebuilt name is written into each found indicator's
 * text.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Create.UnShare;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareMulticoreConvertor : UnShareConvertor<MulticoreEntity>
    {
        private UnShareModelPack _newModel;
        /// <summary>
        /// Id of the indicator schematic the user acted on; the ray search starts from its figure.
        /// </summary>
        private string _indicatorSchmId;

        public UnShareMulticoreConvertor(ICircuitDesign design, CacheProjectManager cpm,
            string multicoreSchmId, string indicatorSchmId) :
            base(design, cpm, multicoreSchmId)
        {
            _newModel = new UnShareModelPack();
            _indicatorSchmId = indicatorSchmId;
        }

        /// <summary>
        /// Returns null on any failed check or step, and the inherited operation info otherwise. On
        /// failure that info may still hold entries added before the step that failed.
        /// </summary>
        public override EntityOperationInfo UnShare()
        {
            if (!IsShared)
                return null;
            if (!_orgModel.IsConfigured)
                return null;
            if (string.IsNullOrEmpty(_indicatorSchmId))
                return null;

            bool isSuccess = RunExchangeModel();
            if (!isSuccess)
                return null;

            return _eoi;
        }

        public bool RunExchangeModel()
        {
            Pair<List<string>, List<string>> wireAndIndiSchmIdsPair = WireAndIndicatorFilter();
            // Both lists must be non-empty: at least one wire and one indicator must be found, or
            // nothing is converted.
            if (wireAndIndiSchmIdsPair.FirstItem == null || wireAndIndiSchmIdsPair.FirstItem.Count == 0)
                return false;
            if (wireAndIndiSchmIdsPair.SecondItem == null || wireAndIndiSchmIdsPair.SecondItem.Count == 0)
                return false;

            List<string> nearbyWireSSchmIds = wireAndIndiSchmIdsPair.FirstItem;
            List<string> nearbyIndiSchmIdsIds = wireAndIndiSchmIdsPair.SecondItem;

            bool isAllIndiSchmsComeBack = false;
            ShareConn shareCvty = ManagerFactory.FindUpdatedShareConn(_cpm, _orgModel.Entity.Id);
            // Counts the entries in the share connectivity's per-design map. The last argument to
            // CreateNewModel below depends only on whether this count is exactly one.
            int usedCount = shareCvty.UsedSchemCountPerDesignMap.Count;

            // For example, with matched indicators {A, B}, a found set {A, B, C} leaves nothing
            // behind and takes the whole-model path. A found set {A} leaves B behind and takes the
            // partial path.
            if (!IsRemainedIndicatorSchms(_orgModel.FirstSchm, nearbyIndiSchmIdsIds)) // indicator가 다 돌아올 경우
            {
                isAllIndiSchmsComeBack = true;
            }

            UnShareModelPack newFirstModel = new UnShareModelPack();
            if (isAllIndiSchmsComeBack)
            {
                if (usedCount == 1)
                    newFirstModel = CreateNewModel<MulticoreEntity>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, true);
                else
                    newFirstModel = CreateNewModel<MulticoreEntity>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, false);

                // The original usage is deleted only when every indicator comes back; the partial
                // path keeps it.
                _eoi.DeleteUsages.Add(_orgModel.Usage);

                List<EntityPack> removedMulticores = new List<EntityPack>();
                removedMulticores.Add(_orgModel.Entity);
                _eoi.EtcActions.Add(new UnShareModelAction(_design, removedMulticores, 1));
            }
            else
            {
                // Partial path: the new model is built without the original connectivity and
                // schematic, which stay in place and are trimmed below.
                newFirstModel = CreateNewModel<MulticoreEntity>(_orgModel.Entity, null, null, false);

                // These are copies, so the originals can serve as the "before" halves of the
                // update pairs.
                EntityConn uptCvty = new EntityConn(_orgModel.Cvty);
                SchmConn uptSchmCvty = new SchmConn(_orgModel.FirstSchm);

                // Removes the found indicators from the copy's match ids and the found wires from
                // its child ids. MulticoreCvtyUpdator then drops the wire connectivities that have
                // a single schematic usage.
                uptSchmCvty.RmvMatchIds(nearbyIndiSchmIdsIds);
                uptSchmCvty.RmvChildIds(nearbyWireSSchmIds);
                MulticoreCvtyUpdator(uptCvty, nearbyWireSSchmIds);

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Cvty, uptCvty));
                _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.FirstSchm, uptSchmCvty));
            }

            if (!newFirstModel.IsConfigured)
                return false;

            // One dictionary is passed to every UnShareWireConvertor, so all wire groups share the
            // same entity-connectivity map.
            Dictionary<string, EntityConn> wireEntityCvties = new Dictionary<string, EntityConn>();
            Dictionary<string, List<string>> wireIdToSchmIds = WireIdToSchmIds(nearbyWireSSchmIds);
            List<EntityPack> newWireSchmModels = new List<EntityPack>();
            UnShareWireConvertor uswc;
            // There is one convertor per wire entity, and its results are merged into this
            // operation.
            foreach (KeyValuePair<string, List<string>> wim in wireIdToSchmIds)
            {
                uswc = new UnShareWireConvertor(_design, _cpm, wim.Value, wireEntityCvties);
                _eoi.Merge(uswc.UnShare());
                foreach (UnShareModelPack newModel in uswc.NewModels)
                {
                    // Returning here leaves the results of earlier groups already merged into the
                    // operation info.
                    if (!newModel.IsConfigured)
                        return false;
                    // Links each new wire to the new multicore in both directions, at both the
                    // schematic and connectivity levels.
                    newModel.FirstSchm.ParentId = newFirstModel.FirstSchm.Id;
                    newModel.Cvty.ParentId = newFirstModel.Cvty.Id;
                    newFirstModel.FirstSchm.AddChildId(newModel.FirstSchm.Id);
                    newFirstModel.Cvty.AddChildId(newModel.Cvty.Id);
                    newWireSchmModels.Add(newModel.Entity);
                }
            }

            EntityType devDummyType = EntityPack.GetRealType(newFirstModel.Entity);
            // The new name is built from the multicore's name, the collected wire entities and the
            // entity's real type, and is stored on the new entity.
            string uniqueDummyText = NameCreationUtil.AddMulticoreDummies(newFirstModel.Entity.Name, newWireSchmModels, devDummyType);
            newFirstModel.Entity.Name = uniqueDummyText;

            List<SchmConn> nearbySchms = FindQueries.Schms(_design, nearbyIndiSchmIdsIds); 
            TextUpdator tUpdator;

            List<AbstractAction> actions;
            // Every found indicator, including the picked one, gets its Name text changed to the
            // new name.
            foreach (SchmConn indiSchm in nearbySchms)
            {
                tUpdator = new TextUpdator(_design, indiSchm);
                actions = tUpdator.ChangeActions(uniqueDummyText, "Name");
                _eoi.EtcActions.AddRange(actions);
            }
            return true;
        }

        /// <summary>
        /// Returns true as soon as any matched indicator id is missing from the found list. Empty
        /// MatchIds therefore yields false, which the caller treats as every indicator coming back.
        /// </summary>
        private bool IsRemainedIndicatorSchms(SchmConn schm, List<string> indicatorSchmIds)
        {
            foreach (string matchId in schm.MatchIds.Keys)
            {
                if (!indicatorSchmIds.Contains(matchId)) // 돌아오지 않는 indicator가 남아 있음
                    return true;
            }
            return false;
        }

        /// <summary>
        /// [커넥팅 인디케이터간의 결선된 와이어] 가 연결된 [디바이스 심볼] 인지 확인하기 위해
        /// [와이어 SchmId가 맵핑 된 와이어 Cvty 의 디바이스 EntityId] 를 서로 비교해서 동일할 경우
        /// Indicator에 연결 된 wire에 대해 분리(unshare) 하기 위해 연결
        /// </summary>
        private Dictionary<string, List<string>> WireIdToSchmIds(List<string> wireSchmIds)
        {
            // Groups wire schematic ids by the EntityId of their connectivity, skipping ids whose
            // schematic or connectivity is not found. For example, s1 and s2 on wire W1 and s3 on
            // W2 give {W1: [s1, s2], W2: [s3]}.
            Dictionary<string, List<string>> wireIdToSchmIds = new Dictionary<string, List<string>>();

            SchmConn wireSchm;
            EntityConn wireConn;
            foreach (string id in wireSchmIds)
            {
                wireSchm = FindQueries.Schm(_design, id);
                if (wireSchm == null)
                    continue;

                wireConn = FindQueries.Cvty(_design, wireSchm);
                if (wireConn == null)
                    continue;

                if (!wireIdToSchmIds.ContainsKey(wireConn.EntityId)) // 만약 해당 Id가 없다면 일단 추가
                    wireIdToSchmIds.Add(wireConn.EntityId, new List<string>() { wireSchm.Id });
                else // Id가 이미 있을경우 해당 void 추가
                    wireIdToSchmIds[wireConn.EntityId].Add(wireSchm.Id);
            }

            return wireIdToSchmIds;
        }

        /// <summary>
        /// Removes a wire's connectivity from the multicore's children only when that wire's usage
        /// has exactly one schematic usage. Wires with zero or several usages stay as children.
        /// </summary>
        private void MulticoreCvtyUpdator(EntityConn uptMulticoreCvty, List<string> wireSchmIds)
        {
            SchmConn wireSchm;
            EntityConn wireCvty;
            Usage wireUsage;

            foreach (string id in wireSchmIds)
            {
                wireSchm = FindQueries.Schm(_design, id);
                if (wireSchm == null)
                    continue;
                wireCvty = FindQueries.Cvty(_design, wireSchm);
                if (wireCvty == null)
                    continue;
                wireUsage = FindQueries.Usage(_design, wireCvty.EntityId);
                if (wireUsage == null)
                    continue;
                if (wireUsage.SchemUsageCount == 0)
                    continue;
                if (wireUsage.SchemUsageCount == 1)
                {
                    uptMulticoreCvty.RmvChildId(wireUsage.EntityConnectivityId);
                }
            }
        }

        private Pair<List<string>, List<string>> WireAndIndicatorFilter()
        {
            Pair<List<string>, List<string>> wireAndIndiSchmPair = new Pair<List<string>, List<string>>();

            Dictionary<string, string>.KeyCollection indiIds = _orgModel.FirstSchm.MatchIds.Keys; // indicator
            Dictionary<string, string>.KeyCollection childIds = _orgModel.FirstSchm.ChildIds.Keys; // Wire
            Dictionary<string, int> nbWires = new Dictionary<string, int>(); // wire map
            Dictionary<string, PointD> nbIndis = new Dictionary<string, PointD>(); //Key : nb indi, value : indi와 wire의 교점

            // First pass: the wires hit by rays from the picked indicator.
            NearbyWireSchmIds(_indicatorSchmId, childIds, nbWires);

            List<string> nearWireIds = new List<string>(nbWires.Keys);
            // Second pass: the indicators whose rays hit any wire found so far, each stored with
            // its intersection point.
            NearbyIndicatorSchmIds(indiIds, nearWireIds, nbIndis);

            List<string> nearIndiIds = new List<string>(nbIndis.Keys);

            // 이제 인디케이터 기준이 아닌 연결된 다른 인디케이터들을 기준으로 해서 주변 와이어를 검색 - 누락된 와이어가 없는지 확인
            foreach (KeyValuePair<string, PointD> nbIndiIdValue in nbIndis)
            {
                // The picked indicator's wires are already in the map.
                if (nbIndiIdValue.Key.Equals(_indicatorSchmId))
                    continue;
                NearbyWireSchmIds(nbIndiIdValue.Key, childIds, nbWires);
            }

            // The wire list now includes wires reached from the other indicators. The indicator
            // list is not widened again, so the search stops after this one round.
            nearWireIds = new List<string>(nbWires.Keys);

            wireAndIndiSchmPair.FirstItem = nearWireIds;
            wireAndIndiSchmPair.SecondItem = nearIndiIds;
            return wireAndIndiSchmPair;
        }

        /// <summary>
        /// The map is used as a set, with every value zero. A wire schematic is added when a ray
        /// from the indicator's box center in any of the four axis directions hits one of its line
        /// figures, with tolerance 0.0001. Child figures that are not line segments are ignored. An
        /// empty indicator id or a missing indicator figure leaves the map unchanged.
        /// </summary>
        private void NearbyWireSchmIds(string indiSchmId, IEnumerable<string> wireSchmIds, Dictionary<string, int> nbWireMap)
        {
            if (nbWireMap == null)
                return;

            ILayer wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wires.ToString());
            ILayer indiLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Marks.ToString());

            List<Vector2D> directVecs = new List<Vector2D>()
            {
                new Vector2D(-1, 0), new Vector2D(1, 0), new Vector2D(0, 1), new Vector2D(0, -1)
            };

            if (String.IsNullOrEmpty(indiSchmId))
                return;

            IFigure indiFig = CircuitFindHelper.FindFigure(_design, indiSchmId, indiLayer);
            if (indiFig == null)
                return;

            Vector2D indiFigCenter = new Vector2D(indiFig.FitBox.CenterX, indiFig.FitBox.CenterY);

            // Find WireSchm
            SchmConn cvtySchm;
            IFigure figureById;
            ILineSegment lineSeg;

            PointD findPoint;
            foreach (string schmId in wireSchmIds)
            {
                cvtySchm = FindQueries.Schm(_design, schmId);

                if (cvtySchm == null)
                    continue;

                foreach (KeyValuePair<string, string> wire in cvtySchm.ChildIds)
                {
                    figureById = CircuitFindHelper.FindFigure(_design, wire.Key, wireLayer);

                    if (figureById == null)
                        continue;

                    lineSeg = figureById as ILineSegment;
                    if (lineSeg == null)
                        continue;

                    // Intersect IndiFigCenter with wire direction. and then find intersect point
                    foreach (Vector2D indiLine in directVecs)
                    {
                        findPoint = IntersectionAlgorithm.RayLineSegment(indiFigCenter, indiLine, lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2, 0.0001);

                        // An empty point means no hit. The break only leaves the direction loop;
                        // later children of the same schematic are still tested, but ContainsKey
                        // stops duplicates.
                        if (!findPoint.IsEmpty && !nbWireMap.ContainsKey(cvtySchm.Id))
                        {
                            nbWireMap.Add(cvtySchm.Id, 0);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// First gathers every wire figure of the given schematics, then casts the same four axis
        /// rays from each indicator's center. An indicator is stored with the intersection point of
        /// the first wire, in gathering order, that any ray hits. Later hits never overwrite it.
        /// </summary>
        private void NearbyIndicatorSchmIds(IEnumerable<string> indiSchmIds, IEnumerable<string> wireSchmIds, Dictionary<string, PointD> nbIndicatorMap)
        {
            if (nbIndicatorMap == null)
                return;

            ILayer wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wires);
            ILayer indiLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Marks);

            List<Vector2D> directVecs = new List<Vector2D>()
            {
                new Vector2D(-1, 0), new Vector2D(1, 0), new Vector2D(0, 1), new Vector2D(0, -1)
            };

            List<IFigure> wireFigures = new List<IFigure>();
            string schmId;
            SchmConn cvtySchm;
            IFigure figureById;
            foreach (string id in wireSchmIds)
            {
                schmId = id;
                cvtySchm = FindQueries.Schm(_design, schmId);

                if (cvtySchm == null)
                    continue;

                foreach (KeyValuePair<string, string> wire in cvtySchm.ChildIds)
                {
                    figureById = CircuitFindHelper.FindFigure(_design, wire.Key, wireLayer);

                    if (figureById == null)
                        continue;

                    wireFigures.Add(figureById);
                }
            }

            IFigure indiFig;
            Vector2D indiFigCenter;
            ILineSegment lineSeg;
            PointD findPoint;
            foreach (string id in indiSchmIds)
            {
                schmId = id;
                indiFig = CircuitFindHelper.FindFigure(_design, schmId, indiLayer);
                if (indiFig == null)
                    continue;

                indiFigCenter = new Vector2D(indiFig.FitBox.CenterX, indiFig.FitBox.CenterY);

                foreach (IFigure f in wireFigures)
                {
                    lineSeg = f as ILineSegment;
                    if (lineSeg == null)
                        continue;
                    foreach (Vector2D lineVec in directVecs)
                    {
                        findPoint = IntersectionAlgorithm.RayLineSegment(indiFigCenter, lineVec, lineSeg.X1, lineSeg.Y1, lineSeg.X2, lineSeg.Y2, 0.0001);

                        if (!findPoint.IsEmpty && !nbIndicatorMap.ContainsKey(schmId))
                        {
                            nbIndicatorMap.Add(schmId, findPoint);
                            break;
                        }
                    }
                }
            }
        }
    }
}
