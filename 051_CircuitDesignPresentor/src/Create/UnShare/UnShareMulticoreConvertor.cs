/*
 * Splits a multicore entity away from the group of wires and indicators around one indicator
 * schematic. UnShare checks its preconditions and calls RunExchangeModel, which first finds that
 * group with WireAndIndicatorFilter by casting horizontal and vertical rays between indicator
 * figures and wire line segments. If no other indicator would stay on the original schematic, the
 * original usage is deleted and a full new model is made. Otherwise only the chosen indicators and
 * wires are removed from the original. Each wire entity in the group is then unshared and parented
 * under the new multicore, the multicore is renamed, and the chosen indicators' name texts are
 * updated.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Action;
// using CircuitDesignPresentor.Attributes; (no file declares this namespace)
using CircuitDesignPresentor.Create.Text;
using Lemonade;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using ZenbeNex;
// using Lemonade.Utility; (no file declares this namespace)

using MongoDB.Bson;
using System;
using System.Collections.Generic;
using System.Linq;

using Lemonade.Mathmatics;
// using DevExpress.Office.History; (the DevExpress stand-in has no such namespace, and this file uses nothing from it)
using CircuitDesignPresentor.Helper;
using CircuitDesignPackage.Manager;
// using CircuitDesignPresentor.Create.Pin; (no file declares this namespace)
using GuiLabs.Undo;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Create.UnShare
{
    public class UnShareMulticoreConvertor : UnShareConvertor<MulticoreEntity>
    {
        private UnShareModelPack _newModel = null;
        /// <summary>
        /// Indicator schematic that starts the ray search; null or empty makes UnShare return null.
        /// </summary>
        private string _indicatorSchmId;

        public UnShareMulticoreConvertor(ICircuitDesign design, CacheProjectManager cpm, string multicoreSchmId, string indicatorSchmId)
            : base(design, cpm, multicoreSchmId)
        {
            _newModel = new UnShareModelPack();
            this._indicatorSchmId = indicatorSchmId;
        }

        //separate from schm
        public override EntityOperationInfo UnShare()
        {
            if (this.IsShared == false)
                return null;

            if (this._orgModel.IsConfigured == false)
                return null;

            if (string.IsNullOrEmpty(_indicatorSchmId))
                return null;

            var ret = RunExchangeModel();
            if (ret == false)
                return null;
            return _eoi;
        }

        public bool RunExchangeModel()
        {
            var filteredPair = WireAndIndicatorFilter();
            // An empty wire or indicator list means the ray search found nothing, so nothing has
            // been added to _eoi yet.
            if (filteredPair.FirstItem == null || filteredPair.FirstItem.Count == 0)
                return false;

            if (filteredPair.SecondItem == null || filteredPair.SecondItem.Count == 0)
                return false;

            var wireSchmIds = filteredPair.FirstItem;
            var indicatorSchmIds = filteredPair.SecondItem;
            bool isLoseSharedIndicator = false;
            var uptShareConn = ManagerFactory.FindUpdatedShareConn(_cpm, _orgModel.Entity.Id);
            // When this map has exactly one entry, CreateNewModel below gets true as its extra
            // argument.
            var sharedSchmCountOfMulticoreEntity = uptShareConn.UsedSchemCountPerDesignMap.Count;

            // The flag is the negation of the helper: with original matches {A,B} and chosen {A,B}
            // no indicator remains, so the flag is set; with matches {A,B,C} only C would remain,
            // so the flag stays false.
            if (IsRemainedIndicatorSchms(_orgModel.FirstSchm, indicatorSchmIds) == false)
                isLoseSharedIndicator = true;

            //compare count old schms and new schms 
            // => the case of create entity name
            UnShareModelPack multicoreNewModels = new UnShareModelPack();

            if (isLoseSharedIndicator)
            {
                if (sharedSchmCountOfMulticoreEntity == 1)
                    multicoreNewModels = CreateNewModel<MulticoreEntity>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, true);
                else
                    multicoreNewModels = CreateNewModel<MulticoreEntity>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm);

                // The whole original usage goes away, and the original entity is handed to an
                // UnShareModelAction.
                _eoi.DeleteUsages.Add(_orgModel.Usage);

                List<EntityPack> etcEntities = new List<EntityPack>()
                {
                    _orgModel.Entity
                };
                _eoi.EtcActions.Add(new UnShareModelAction(_design, etcEntities, 1));
            }
            else
            {
                // The original keeps its other indicators and wires, so the new model is made from
                // the entity alone, without connectivity or schematic.
                multicoreNewModels = CreateNewModel<MulticoreEntity>(_orgModel.Entity, null, null);

                // Updated versions are built from the originals so _eoi can record each
                // original/updated pair below.
                var uptOrgCvty = new EntityConn(_orgModel.Cvty);
                var uptOrgSchmConn = new SchmConn(_orgModel.FirstSchm);

                uptOrgSchmConn.RmvMatchIds(indicatorSchmIds);
                uptOrgSchmConn.RmvChildIds(wireSchmIds);

                // Removes from the connectivity only those wires whose entities no other schematic
                // uses.
                MulticoreCvtyUpdator(uptOrgCvty, wireSchmIds);

                _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Cvty, uptOrgCvty));
                _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.FirstSchm, uptOrgSchmConn));
            }

            // Returning false here leaves entries already added to _eoi above, and UnShare turns
            // it into null.
            if (multicoreNewModels.IsConfigured == false)
                return false;

            // One map is shared by every wire convertor in this run.
            var nullCvtyWireMap = new Dictionary<string, EntityConn>();
            // Groups the wire schematics by wire entity id, so each wire entity gets one convertor
            // holding all of its schematics.
            var wireIdsToSchmIds = WireIdToSchmIds(wireSchmIds);

            List<EntityPack> entityPacks = new List<EntityPack>();
            foreach (var wireIdToSchmIds in wireIdsToSchmIds)
            {
                var unshareWireConvertor = new UnShareWireConvertor(_design, _cpm, wireIdToSchmIds.Value, nullCvtyWireMap);
                _eoi.Merge(unshareWireConvertor.UnShare());
                foreach (var newWireModel in unshareWireConvertor.NewModels)
                {
                    // A new wire model that is not configured aborts the run after earlier wire
                    // operations were merged.
                    if (newWireModel.IsConfigured == false)
                        return false;

                    // Parent and child links are set both ways, at schematic level and at
                    // connectivity level.
                    newWireModel.FirstSchm.ParentId = multicoreNewModels.FirstSchm.Id;
                    newWireModel.Cvty.ParentId = multicoreNewModels.Cvty.Id;

                    multicoreNewModels.FirstSchm.AddChildId(newWireModel.FirstSchm.Id);
                    multicoreNewModels.Cvty.AddChildId(newWireModel.Cvty.Id);

                    entityPacks.Add(newWireModel.Entity);
                }
            }

            var type = EntityPack.GetRealType(multicoreNewModels.Entity);
            // The name is derived from the multicore's current name and the collected new wire
            // entities, then written back to the new entity.
            var argName = NameCreationUtil.AddMulticoreDummies(_design.Project.ObjectCreationMgrFromDB, _design.Project.ObjectCreationMgrFromMemory, 6000, AccessConfigService.AccessConfiguration.ActiveModule, 
                                                               multicoreNewModels.Entity.Name, entityPacks, type);
            multicoreNewModels.Entity.Name = argName;

            // Each chosen indicator schematic gets undoable actions that set its "Name" text to
            // the new name.
            var schemConnQueue = FindQueries.Schms(_design, indicatorSchmIds);
            foreach (var itemSchmConn in schemConnQueue)
            {
                var undoActions = new TextUpdator(_design, itemSchmConn).ChangeActions(argName, "Name");
                _eoi.EtcActions.AddRange(undoActions);
            }

            return true;
        }

        /// <summary>
        /// Returns true as soon as one of the schematic's match ids is not in the list. It returns
        /// false when every match id is listed, and also when there are no match ids.
        /// </summary>
        private bool IsRemainedIndicatorSchms(SchmConn schm, List<string> indicatorSchmIds) //For MulticoreEntity
        {
            var matchIds = schm.MatchIds;
            foreach (var matchId in matchIds)
            {
                var isMatched = false;
                foreach (var indicatorSchmId in indicatorSchmIds)
                {
                    if (matchId.Key.Equals(indicatorSchmId))
                    {
                        isMatched = true;
                        break;
                    }
                }

                if (isMatched == false)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Schematic ids with no schematic or no connectivity are skipped. Within each list, ids
        /// keep their input order.
        /// </summary>
        private Dictionary<string, List<string>> WireIdToSchmIds(List<string> wireSchmIds)
        {
            Dictionary<string, List<string>> wireIdToSchmIds = new Dictionary<string, List<string>>();
            foreach (var wireSchmId in wireSchmIds)
            {
                var wireSchm = CircuitDesignPackage.FindQueries.Schm(_design, wireSchmId);
                if (wireSchm == null)
                    continue;

                var wireCvty = CircuitDesignPackage.FindQueries.Cvty(_design, wireSchm);
                if (wireCvty == null)
                    continue;

                if (wireIdToSchmIds.ContainsKey(wireCvty.EntityId) == false)
                    wireIdToSchmIds.Add(wireCvty.EntityId, new List<string>() { wireSchm.Id });
                else
                    wireIdToSchmIds[wireCvty.EntityId].Add(wireSchm.Id);
            }

            return wireIdToSchmIds;
        }

        private void MulticoreCvtyUpdator(EntityConn uptMulticoreCvty, List<string> wireSchmIds)
        {
            // 마지막에 wire를 찾을 가망이 없는지 점검하기 위해, usage를 조사하여 설계 내에 schemConn이 몇개가 있는지 체크함
            foreach (var wireSchmId in wireSchmIds)
            {
                var wireSchm = CircuitDesignPackage.FindQueries.Schm(_design, wireSchmId);
                if (wireSchm == null)
                    continue;

                var wireCvty = CircuitDesignPackage.FindQueries.Cvty(_design, wireSchm);
                if (wireCvty == null)
                    continue;

                var usage = CircuitDesignPackage.FindQueries.Usage(_design, wireCvty.EntityId);
                if (usage == null)
                    continue;

                // Only a usage count of exactly 1 removes the child. Counts of 0 or above 1 leave
                // the multicore connectivity unchanged.
                if (usage.SchemUsageCount == 0)
                    continue;

                if (usage.SchemUsageCount == 1)
                {
                    uptMulticoreCvty.RmvChildId(usage.EntityConnectivityId);
                }
            }
        }

        /// <summary>
        /// Runs one round of expansion. Wires near the start indicator are found, then indicators
        /// near those wires, then wires near each other indicator found. For example, if indicator
        /// I0 hits W1 and W2, and I1 hits W1 and W3, the result is wires {W1,W2,W3} and indicators
        /// {I0,I1}, provided I0 is among the match ids. Wires found in the last step are not used
        /// to look for further indicators.
        /// </summary>
        private Pair<List<string>, List<string>> WireAndIndicatorFilter()
        {
            Pair<List<string>, List<string>> filteredPair = new Pair<List<string>, List<string>>();

            var matchIds = (_orgModel.FirstSchm as Connectivity).MatchIds.Keys; //indicatorSchmIds
            var childIds = (_orgModel.FirstSchm as Connectivity).ChildIds.Keys; //wireSchmIds
            var nbWireMap = new Dictionary<string, int>();
            var nbIndicatorMap = new Dictionary<string, PointD>();

            // The match ids of the original schematic serve as candidate indicators and its child
            // ids as candidate wires.
            NearbyWireSchmIds(_indicatorSchmId, childIds, nbWireMap);

            var prevWireSchmIds = new List<string>(nbWireMap.Keys);
            NearbyIndicatorSchmIds(matchIds, prevWireSchmIds, nbIndicatorMap);

            var indicatorSchmIds = new List<string>(nbIndicatorMap.Keys);
           
            foreach (var indicatorSchmId in nbIndicatorMap)
            {
                // The start indicator's wires are already in the map, so it is not searched again.
                if (indicatorSchmId.Key.Equals(_indicatorSchmId))
                    continue;

                NearbyWireSchmIds(indicatorSchmId.Key, childIds, nbWireMap);
            }

            var wireSchmIds = new List<string>(nbWireMap.Keys);

            filteredPair.FirstItem = wireSchmIds;
            filteredPair.SecondItem = indicatorSchmIds;

            return filteredPair;
        }

        /// <summary>
        /// Casts four axis-aligned rays from the centre of the indicator figure's fit box. A wire
        /// schematic is recorded, with an unused value of 0, when any ray hits a line-segment
        /// figure among its children. A null map, empty id or missing indicator figure adds
        /// nothing.
        /// </summary>
        private void NearbyWireSchmIds(string indiSchmId, IEnumerable<string> wireSchmIds, Dictionary<string, int> nbWireMap)
        {
            if (nbWireMap == null)
                return;

            var wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire.ToString());
            var indicatorLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.MoforModl.ToString());

            var rayInfoList = new List<Vector2D>()
            {
                new Vector2D(-1.0, 0),
                new Vector2D(1.0, 0),
                new Vector2D(0, 1.0),
                new Vector2D(0, -1.0)
            };

            if (String.IsNullOrEmpty(indiSchmId))
                return;

            var nugIndiFigure = CircuitFindHelper.FindFigure(_design, indiSchmId, indicatorLayer);
            if (nugIndiFigure == null)
                return;

            var vec2dIndiFigure = new Vector2D(nugIndiFigure.FitBox.CenterX, nugIndiFigure.FitBox.CenterY);

            foreach (var wireSchmId in wireSchmIds)
            {
                var wireSchm = FindQueries.Schm(_design, wireSchmId);
                if (wireSchm == null)
                    continue;

                // Child figures that are missing or are not line segments cannot be hit and are
                // skipped.
                var childIds = (wireSchm as Connectivity).ChildIds;
                foreach (var childId in childIds)
                {
                    var wireFigure = CircuitFindHelper.FindFigure(_design, childId.Key, wireLayer);
                    if (wireFigure == null)
                        continue;

                    var lineSeg = wireFigure as ILineSegment;
                    if (lineSeg == null)
                        continue;

                    foreach (var rayInfo in rayInfoList)
                    {
                        var ret = IntersectionAlgorithm.RayLineSegment(vec2dIndiFigure, rayInfo,
                                                                       lineSeg.X1, lineSeg.Y1,
                                                                       lineSeg.X2, lineSeg.Y2);
                        if (!ret.IsEmpty)
                        {
                            // The break only ends the ray loop after the first add. Later children
                            // of the same wire are still tested, but the key check keeps them from
                            // adding it twice.
                            if (nbWireMap.ContainsKey((wireSchm as Connectivity).Id) == false)
                            {
                                nbWireMap.Add((wireSchm as Connectivity).Id, 0);
                                break;
                            }
                        }
                    }
                } /// foreach (var childId in childIds)
            } /// foreach (var wireSchmId in wireSchmIds)
        }

        /// <summary>
        /// Collects every wire line figure first. Then, for each indicator that has a figure, it
        /// stores the first ray hit point found against those lines. Indicators with no hit are
        /// left out of the map.
        /// </summary>
        private void NearbyIndicatorSchmIds(IEnumerable<string> indiSchmIds, IEnumerable<string> wireSchmIds, Dictionary<string, PointD> nbIndicatorMap)
        {
            if (nbIndicatorMap == null)
                return;

            var wireLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.Wire);
            var indicatorLayer = AppHelper.GetLayer(_design, CircuitLayerCategory.MoforModl);

            var rayInfoList = new List<Vector2D>()
            {
                new Vector2D(-1.0, 0),
                new Vector2D(1.0, 0),
                new Vector2D(0, 1.0),
                new Vector2D(0, -1.0)
            };

            var figureOfWire = new List<IFigure>();

            foreach (var wireSchmId in wireSchmIds)
            {
                var wireSchm = FindQueries.Schm(_design, wireSchmId);
                if (wireSchm == null)
                    continue;

                var childIds = (wireSchm as Connectivity).ChildIds;
                foreach (var childId in childIds)
                {
                    var wireFigure = CircuitFindHelper.FindFigure(_design, childId.Key, wireLayer);
                    if (wireFigure == null)
                        continue;

                    figureOfWire.Add(wireFigure);
                } // foreach (var childId in childIds)
            } // foreach (var wireSchmId in wireSchmIds)

            foreach (var indiSchmId in indiSchmIds)
            {
                var indiFigure = CircuitFindHelper.FindFigure(_design, indiSchmId, indicatorLayer);
                if (indiFigure == null)
                    continue;

                var centerOfGravity = new Vector2D(indiFigure.FitBox.CenterX, indiFigure.FitBox.CenterY);

                foreach (var figure in figureOfWire)
                {
                    var lineSeg = figure as ILineSegment;
                    if (lineSeg == null)
                        continue;

                    foreach (var rayInfo in rayInfoList)
                    {
                        var ret = IntersectionAlgorithm.RayLineSegment(centerOfGravity, rayInfo,
                                                                       lineSeg.X1, lineSeg.Y1,
                                                                       lineSeg.X2, lineSeg.Y2);
                        // Once an indicator is in the map, later hits against other wire figures
                        // are ignored, so the stored point is the first one found in figure order.
                        if (!ret.IsEmpty)
                        {
                            if (nbIndicatorMap.ContainsKey(indiSchmId) == false)
                            {
                                nbIndicatorMap.Add(indiSchmId, ret);
                                break;
                            }
                        }
                    }
                }
            } // foreach (var indiSchmId in indiSchmIds)
        }
    }
}
