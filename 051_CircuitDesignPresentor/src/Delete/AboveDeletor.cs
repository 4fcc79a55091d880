/*
 * Turns a selection of figures into a list of undoable actions that delete them and repair what
 * depended on them. It returns those actions together with the ids of other designs that must be
 * refreshed. Delete builds a DelObjInfo, then runs five stages in a fixed order, each appending to
 * the same DelResultInfo.Actions list: per-object deletion, off-page cross refresh, shared-entity
 * usage and unsharing, update actions built from collected original/copy pairs, and marking of
 * other live designs. The first stage installs the UpdateInfo that later stages read and extend,
 * so the stages cannot be reordered freely.
 */
using GuiLabs.Undo;
using ZenbeNex;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage;
using Lemonade;
using CommPackage.Transaction;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using System.Diagnostics;
using NLog;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Update;

namespace CircuitDesignPresentor.Delete
{
	public class AboveDeletor
	{
		public AboveDeletor(ICircuitDesign design, 
			IDictionary<string, IFigure> selFigures)
		{
			_design = design;
			// The project-level cache manager is resolved once here, and every stage uses it to
			// look up entities and shared connectivity.
			_cpm = CacheProjectManager.FromMemory(design.Project);
			_selFigures = selFigures;
		}

		/// <summary>
		/// Returns null when nothing is deletable. Otherwise returns the filled DelResultInfo. The
		/// batch action pool is cleared on both paths.
		/// </summary>
		public DelResultInfo Delete()
		{
			Logger logger = _design.App.Logger;
			List<AbstractAction> actions = new List<AbstractAction>();

			DelObjInfo dbi = this.DeletingInfo();
			if (dbi.Empty)
			{
				_design.BatchActionPool.ClearAll();
				return null;
			}

            logger.Trace("Begin deleting...");
            
			DelResultInfo dri = new DelResultInfo(_design);
			// Must run first: it replaces doi.UptInfo with a new UpdateInfo. The share stage then
			// records usage copies in it, and AddUpdateActions turns everything it collected into
			// actions, so AddUpdateActions has to come after the share stage.
			DeleteOnNarrowStage(dbi, dri);
			RefreshCrossInfos(dbi, dri);
			DeleteAndUpdateShareStage(dbi, dri);
			AddUpdateActions(dbi, dri);
			AddEnforceSaveOrCanNotUndoDesigns(dbi, dri);
			_design.BatchActionPool.ClearAll();
			return dri;
		}
        /// <summary>
        /// Builds the deletion set from the selection, then lets the multicore and Css adders
        /// extend the same DelObjInfo in place, in that order.
        /// </summary>
        private DelObjInfo DeletingInfo()
        {
            AboveDelObjInfoGenerator generator = new AboveDelObjInfoGenerator(_design, _selFigures);
            DelObjInfo info = generator.Generate();

            DelMulticoreAdder dmlttr = new DelMulticoreAdder(_design, info);
            dmlttr.Add();

            DelCssAdder dcssr = new DelCssAdder(_design, info);
            dcssr.Add();

            return info;
        }
		private void DeleteOnNarrowStage(DelObjInfo doi, DelResultInfo dri)
		{
			// The schematic pair map is the same dictionary as in the incoming UptInfo, so pairs
			// already collected carry over. The connectivity and usage maps start empty.
			Dictionary<string, Pair<SchmConn, SchmConn>> uptSchmPairMap = doi.UptInfo.UpdateSchmPairMap;
			Dictionary<string, Pair<EntityConn, EntityConn>> uptCvtyPairMap = new Dictionary<string, Pair<EntityConn, EntityConn>>();
			Dictionary<string, Pair<Usage, Usage>> uptUsagePairMap = new Dictionary<string, Pair<Usage, Usage>>();

			Dictionary<string, SchmConn> delSchmMap = DelSchmMap(doi.DelSchmPairMap);
			UpdateInfo uptInfo = new UpdateInfo(_design, uptSchmPairMap, uptCvtyPairMap, uptUsagePairMap);
            uptInfo.DelResult = dri;
			List<NarrowDeletor> deletors = ResortDeletors(
				NarrowDeletors(doi.DelSchmPairMap, delSchmMap, uptInfo));

			List<AbstractAction> actions = dri.Actions;
			// From here on, later stages see this UpdateInfo rather than the one produced by the
			// generator.
			doi.UptInfo = uptInfo;
			foreach (NarrowDeletor nd in deletors)
				nd.Delete(actions);

			// Indicators and off-page wire links are updated only after all narrow deletors have
			// appended their actions, so they see the full deleted set in delSchmMap.
			IndicatorUpdator itor = new IndicatorUpdator(_design, 
                _cpm.EntityMgr, delSchmMap, doi.DelMulticoreByWiresMap, uptInfo, actions);
			itor.Update();
            
			WireOffPageUpdator wpuptor = new WireOffPageUpdator(_design, 
				delSchmMap, doi.DelSideWireSegmentMap, uptInfo, actions);
			wpuptor.Update();
			// Saved so the off-page refresh in RefreshCrossInfos can use the updates caused by
			// deleted side segments.
			doi.UpdateOffPageInfosBySideDelSegment = wpuptor.OffPageUpdateInfos;
		}
        

        /// <summary>
        /// Reorders deletors into groups: off-page entities, other entity types, schematics without
        /// an entity, pin entities, and finally deletors with neither entity nor schematic. Order
        /// within a group is kept, so an input of [pin A, wire B, offpage C] comes out as [C, B,
        /// A].
        /// </summary>
        private List<NarrowDeletor> ResortDeletors(
            List<NarrowDeletor> deletors)
        {
            var offpages = new List<NarrowDeletor>();
            var wirings = new List<NarrowDeletor>();
            var schems = new List<NarrowDeletor>();

            var protectIds = new List<NarrowDeletor>();
            var pins = new List<NarrowDeletor>();

            foreach (var nd in deletors)
            {
                if (nd.Entity != null)
                {
                    switch (nd.Entity.Type)
                    {
                        case (int)EntityType.OffpageEntityType:
                            offpages.Add(nd); break;
                        case (int)EntityType.PinEntityType:
                            pins.Add(nd); break;
                        default:
                            wirings.Add(nd); break;
                    }
                }
                else
                {
                    if(nd.Schm != null)
                    {
                        schems.Add(nd);
                    }
                    else
                    {
                        protectIds.Add(nd);
                    }
                }
            }

            List<NarrowDeletor> rets = new List<NarrowDeletor>();
            rets.AddRange(offpages);
            rets.AddRange(wirings);
            rets.AddRange(schems);
            rets.AddRange(pins);
            rets.AddRange(protectIds);
            return rets;
        }

		/// <summary>
		/// Creates one NarrowDeletor per deleted entry. The parent EntityPack is looked up through
		/// the schematic's connectivity only when the schematic exists and has one; otherwise it
		/// stays null.
		/// </summary>
		private List<NarrowDeletor> NarrowDeletors(
			Dictionary<string, Pair<SchmConn, IFigure>> delSchmPairMap,
			Dictionary<string, SchmConn> delSchmMap,
			UpdateInfo upti
			)
		{
			List<NarrowDeletor> deletors = new List<NarrowDeletor>();
			foreach (Pair<SchmConn, IFigure> pair in delSchmPairMap.Values)
			{
				EntityPack parent = null;
				if (pair.FirstItem != null)
				{
					if (pair.FirstItem.ExistConnectivity)
					{
						EntityConn cvty = 
							_design.CDocument.EntityConnMgr.Find<EntityConn>(pair.FirstItem.EntityConnId);
						parent = FindQueries.EntityByCvty<EntityPack>(_design, _cpm.EntityMgr, cvty);
					}
				}
				deletors.Add(new NarrowDeletor(_design, pair.FirstItem,
					pair.SecondItem, parent, delSchmMap, upti));
			}
			return deletors;
		}
		/// <summary>
		/// Handles schematics bound to shared entities. Where this deletion removes every schematic
		/// usage in the document's Usage, it deletes that Usage and its connectivity. Otherwise it
		/// strips the deleted schematic ids from a copy of the Usage. Each touched entity goes into
		/// shareCntPairMap with the number of schematics removed, and one UnShareModelAction
		/// carries them all.
		/// </summary>
		private void DeleteAndUpdateShareStage(DelObjInfo doi, DelResultInfo dri)
		{
			Dictionary<string, Pair<EntityPack, int>> shareCntPairMap =
				new Dictionary<string,Pair<EntityPack,int>>();
			Dictionary<string, ShareConn> forUnShareCvtyMap =
				new Dictionary<string, ShareConn>();
			Dictionary<string, List<string>> delShareSchmsMap = ExtractDeletableShares(doi.DelSchmPairMap);
			List<AbstractAction> actions = dri.Actions;

			Logger logger = _design.App.Logger;
			foreach(KeyValuePair<string, List<string>> pair in delShareSchmsMap)
			{
				string entId = pair.Key;
				EntityPack ep = _cpm.EntityMgr.Find<EntityPack>(entId);
				// Any missing record is logged and skips that entity entirely, so it is not
				// counted in shareCntPairMap.
				if(ep == null)
				{
					logger.Error("Not exist entity : " + entId);
					continue;
				}
				// dc is how many deleted schematics reference this shared entity.
				int dc = pair.Value.Count;
				Usage usg = _design.CDocument.UsageMgr.Find<Usage>(entId);
				if(usg == null)
				{
					logger.Error("Not exist usage : " + entId);
					continue;
				}
				EntityConn cvty =
					_design.CDocument.EntityConnMgr.Find<EntityConn>(usg.EntityConnectivityId);
				if (cvty == null)
				{
					logger.Error("Not exist connectivity : " + usg.EntityConnectivityId);
					continue;
				}
				ShareConn sc = _cpm.ShareConnMgr.Find<ShareConn>(entId);
				if (sc == null)
				{
					logger.Error("Not exist shared connectivity : " + entId);
					continue;
				}
				bool exm = sc.ExistMatchs;
				// Example: TotalUsageCount 3, SchemUsageCount 2, dc 2 gives tUsg false and cUsg
				// true. Usage and connectivity are deleted, but the entity stays shared elsewhere.
				bool tUsg = ((sc.TotalUsageCount - dc) == 0);
				bool cUsg = ((usg.SchemUsageCount - dc) == 0);

				Debug.Assert(sc.TotalUsageCount >= dc);
				Debug.Assert(usg.SchemUsageCount >= dc);

				if (exm & tUsg)
					forUnShareCvtyMap.Add(entId, sc);

				if (cUsg)
				{
					actions.Add(new DeleteEntityAction(_design.CDocument.UsageMgr, usg));
					actions.Add(new DeleteEntityAction(_design.CDocument.EntityConnMgr, cvty));
				}
				else
				{
					// UsageInfo creates or reuses the original/copy pair. Edits go to the copy,
					// which AddUpdateActions later emits as an update.
					Pair<Usage, Usage> pair1 = doi.UptInfo.UsageInfo(usg.Id);
					Usage nUsg = pair1.SecondItem;
					foreach (string schmId in pair.Value)
						nUsg.RmvSchemUsage(schmId);
				}

				if (!shareCntPairMap.ContainsKey(ep.Id))
				{
					Pair<EntityPack, int> pair1 = new Pair<EntityPack, int>(ep, dc);
					shareCntPairMap.Add(ep.Id, pair1);
				}
				else shareCntPairMap[ep.Id].SecondItem += dc;
			}

			// These two passes add shared wires that are affected but have no deleted usage, with
			// count 0. Pin numbers are released afterwards, over the complete map.
			UpdateShareWireByDeletedSideSegments(doi, shareCntPairMap);
			UpdateShareWireByDeletedPins(doi, shareCntPairMap);
			UpdateSharedPinNumber(shareCntPairMap, actions);
			if (shareCntPairMap.Count > 0)
			{
				List<Pair<EntityPack, int>> nShareCntPairMap = ConvertToList(shareCntPairMap);
				actions.Add(new UnShareModelAction(_design,
					_cpm.UpdatedShareConnMgr, nShareCntPairMap));
			}
		}
		/// <summary>
		/// A deleted segment with matches whose parent is a shared poly-segment wire still affects
		/// that wire, so the wire is registered with count 0. The ContainsKey check keeps existing
		/// counts and avoids a duplicate-key exception from Add.
		/// </summary>
		private void UpdateShareWireByDeletedSideSegments(DelObjInfo doi,
			Dictionary<string, Pair<EntityPack, int>> shareCntPairMap)
		{
			foreach (var pair in doi.DelSchmPairMap)
			{
				SchmConn schm = pair.Value.FirstItem;
				if (schm == null) continue;
				if (!schm.ExistParent) continue;
				if (!schm.ExistMatchs) continue;

				SchmConn parent = FindQueries.Schm(_design, schm.ParentId);
				if (parent == null) continue;
				if (parent.Type != (int)FigureType.PolySegment) continue;

				EntityConn cvty = FindQueries.Cvty(_design, parent);
				if (cvty == null) continue;
				if (!cvty.Shared) continue;
				if (shareCntPairMap.ContainsKey(cvty.EntityId)) continue;

				EntityPack ep = _cpm.EntityMgr.Find<EntityPack>(cvty.EntityId);
				if (ep == null) continue;

				Pair<EntityPack, int> ppair = new Pair<EntityPack, int>(ep, 0);
				shareCntPairMap.Add(ep.Id, ppair);
			}
		}
		/// <summary>
		/// For each deleted pin, follows its glue points to the glued segments and registers each
		/// shared parent wire with count 0, under the same duplicate rule as the side-segment pass.
		/// </summary>
		private void UpdateShareWireByDeletedPins(DelObjInfo doi, 
			Dictionary<string, Pair<EntityPack, int>> shareCntPairMap)
		{
			foreach (var pair in doi.DelSchmPairMap)
			{
				SchmConn pin = pair.Value.FirstItem;
				if (pin == null) continue;
				if (!pin.ExistConnectivity) continue;
				if (pin.Type != (int)FigureType.PinType) continue;

				if (!pin.ExistGluier) continue;
				foreach (GluePoint gl in pin.GluePoints)
				{
					foreach (GlueElement ge in gl.Glueiers)
					{
						SchmConn seg = FindQueries.Schm(_design, ge.SchemSegmentId);
						if (seg == null) continue;

						SchmConn parent = FindQueries.Schm(_design, seg.ParentId);
						EntityConn cvty = FindQueries.Cvty(_design, parent);
						if (cvty == null) continue;
						if (!cvty.Shared) continue;
						if (shareCntPairMap.ContainsKey(cvty.EntityId)) continue;

						EntityPack ep = _cpm.EntityMgr.Find<EntityPack>(cvty.EntityId);
						if (ep == null) continue;

						Pair<EntityPack, int> ppair = new Pair<EntityPack, int>(ep, 0);
						shareCntPairMap.Add(ep.Id, ppair);
					}
				}
			}
		}
		/// <summary>
		/// Queues release of a pin number for every mapped pin entity in the map that has a parent
		/// entity id. This includes entries added with count 0.
		/// </summary>
		private void UpdateSharedPinNumber(
			Dictionary<string, Pair<EntityPack, int>> shareCntPairMap,
			List<AbstractAction> actions)
		{
			foreach (Pair<EntityPack, int> pair in shareCntPairMap.Values)
			{
				EntityPack entInstance = pair.FirstItem;
				if (entInstance.Type != (int)EntityType.PinEntityType)
					continue;

				string prId = FindQueries.ParentEntityId(_design, entInstance);
				if (string.IsNullOrEmpty(prId))
					continue;

				PinEntity pin = entInstance as PinEntity;
				if (pin == null)
					continue;
				if (!pin.MappedNumber)
					continue;
				actions.Add(new RmvShareUsedPinNumber(_design, prId, pin.Number));
			}
		}
		/// <summary>
		/// Runs the off-page refresher and adds its actions. It merges the designs it marks into
		/// the result, with 0 as a placeholder value and existing keys skipped.
		/// </summary>
		private void RefreshCrossInfos(DelObjInfo doi, DelResultInfo dri)
		{
			OffpageRefresherWhenDeletion orfr = new OffpageRefresherWhenDeletion(_design, _cpm, doi);
			List<AbstractAction> actions = orfr.Do();
			dri.Actions.AddRange(actions);
			foreach (var pair in orfr.EnforceUpdatedDesignIds)
			{
				if (!dri.EnforceUpdatedDesignIds.ContainsKey(pair.Key))
					dri.EnforceUpdatedDesignIds.Add(pair.Key, 0);
			}
		}
		/// <summary>
		/// Collects the entity ids behind deleted wire schematics. Every other live design whose
		/// removed-shared or first-creation-then-convert maps contain one of those ids is marked
		/// for forced update. The current design is skipped.
		/// </summary>
		private void AddEnforceSaveOrCanNotUndoDesigns(DelObjInfo doi, DelResultInfo dri)
		{
			List<string> dlSharedMdlIds = new List<string>();
			foreach(string schmId in doi.DelWireSchmIds)
			{
				SchmConn schm = FindQueries.Schm(_design, schmId);
				if (schm == null)
					continue;
				EntityConn cvty = FindQueries.Cvty(_design, schm.EntityConnId);
				if (cvty == null)
					continue;
				dlSharedMdlIds.Add(cvty.EntityId);
			}

			IProject project = _design.Project;
			foreach(KeyValuePair<string, ICircuitDesign> pair in project.App.LiveDesigns)
			{
				if (pair.Key.Equals(_design.Id)) continue;
				foreach(string id in dlSharedMdlIds)
				{
					if(pair.Value.RemovedSharedConductorEntityIds.ContainsKey(id))
						if (!dri.EnforceUpdatedDesignIds.ContainsKey(pair.Key))
							dri.EnforceUpdatedDesignIds.Add(pair.Key, 0);
					if(pair.Value.FirstCreationThenConvertSharedIds.ContainsKey(id))
						if (!dri.EnforceUpdatedDesignIds.ContainsKey(pair.Key))
							dri.EnforceUpdatedDesignIds.Add(pair.Key, 0);
				}
			}
		}
		/// <summary>
		/// Emits one update action per collected original/copy pair, in this order: schematics,
		/// connectivities, usages. Hide actions for figures that are hidden rather than deleted
		/// come last.
		/// </summary>
		private void AddUpdateActions(DelObjInfo doi, DelResultInfo dri)
		{
			List<AbstractAction> actions = dri.Actions;
			UpdateInfo uptInfo = doi.UptInfo;

			Dictionary<string, Pair<SchmConn, SchmConn>> uptSchmPairMap = uptInfo.UpdateSchmPairMap;
			foreach(Pair<SchmConn, SchmConn> pair in uptSchmPairMap.Values)
			{
				actions.Add(new UpdateEntityAction(
					_design.CDocument.SchematicConnMgr, 
					pair.FirstItem, pair.SecondItem));
			}
			Dictionary<string, Pair<EntityConn, EntityConn>> uptCvtyPairMap = uptInfo.UpdateCvtyPairMap;
			foreach (Pair<EntityConn, EntityConn> pair in uptCvtyPairMap.Values)
			{
				actions.Add(new UpdateEntityAction(
					_design.CDocument.EntityConnMgr, 
					pair.FirstItem, pair.SecondItem));
			}
			Dictionary<string, Pair<Usage, Usage>> uptUsagePairMap = uptInfo.UpdateUsagePairMap;
			foreach (Pair<Usage, Usage> pair in uptUsagePairMap.Values)
			{
				actions.Add(new UpdateEntityAction(
					_design.CDocument.UsageMgr, 
					pair.FirstItem, pair.SecondItem));
			}
			foreach (IFigure fig in doi.HideFigures.Values)
			{
				actions.Add(new HideFigureAction(_design, fig));
			}
		}

		/// <summary>
		/// Projects the deletion map to key → schematic. Values may be null where an entry has only
		/// a figure.
		/// </summary>
		private Dictionary<string, SchmConn> DelSchmMap(
			Dictionary<string, Pair<SchmConn, IFigure>> schmPairMap)
		{
			Dictionary<string, SchmConn> rets = 
				new Dictionary<string,SchmConn>();
			foreach(KeyValuePair<string, Pair<SchmConn, IFigure>> pair in schmPairMap)
			{
				rets.Add(pair.Key, pair.Value.FirstItem);
			}
			return rets;
		}

		/// <summary>
		/// Groups deleted schematic ids by shared entity id. Schematics without connectivity,
		/// without an entity, or with a non-shared entity are skipped.
		/// </summary>
		private Dictionary<string, List<string>> ExtractDeletableShares(
			Dictionary<string, Pair<SchmConn, IFigure>> schmPairMap)
		{
			Dictionary<string, List<string>> rets = new Dictionary<string, List<string>>();
			foreach (KeyValuePair<string, Pair<SchmConn, IFigure>> pair in schmPairMap)
			{
				SchmConn scm = pair.Value.FirstItem;
				if (scm == null)
					continue;
				if (!scm.ExistConnectivity)
					continue;
				EntityConn cvty = _design.CDocument.EntityConnMgr.Find<EntityConn>(scm.EntityConnId);
				if (cvty == null)
					continue;
				if (!cvty.ExistEntity)
					continue;
				if (cvty.EntityChar != EntityCharacter.Share)
					continue;
				string entityId = cvty.EntityId;
				if (!rets.ContainsKey(entityId))
				{
					rets.Add(entityId, new List<string>());
				}
				rets[entityId].Add(scm.Id);
			}
			return rets;
		}

		/// <summary>
		/// Order follows the dictionary's enumeration order.
		/// </summary>
		private List<Pair<EntityPack, int>> ConvertToList(
			Dictionary<string, Pair<EntityPack, int>> shareCntPairMap)
		{
			List<Pair<EntityPack, int>> rets = new List<Pair<EntityPack, int>>();
			foreach (KeyValuePair<string, Pair<EntityPack, int>> pair in shareCntPairMap)
			{
				rets.Add(pair.Value);
			}
			return rets;
		}
		private readonly ICircuitDesign _design;
		private readonly CacheProjectManager _cpm;

		private readonly IDictionary<string, IFigure> _selFigures;
	}
}
