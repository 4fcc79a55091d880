using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
// using CircuitDesignPackage.Managing; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.ExtendedConfig; (no file declares this namespace)
// using CircuitDesignPackage.Model; (no file declares this namespace)
// using CircuitDesignPackage.Attribute; (no file declares this namespace)

using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Geometry.Pad; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)

using CircuitDesignPackage;
// using ILemonadePoint = Lemonade.Mathmatics.Point; (no file declares this type; the alias is not used)

// using NetDataAccess.MongoDB; (no file declares this namespace)
// using NetDataAccess.Caches; (no file declares this namespace)
// using NetDataAccess.MongoDB.DataBase; (no file declares this namespace)

using CacheDB;

using MongoDB.Driver;
using MongoDB.Bson;

using GuiLabs.Undo;
// using CircuitDesignPackage.Manipulating; (no file declares this namespace)
// using CircuitDesignPackage.ImportExport.XLS; (no file declares this namespace)
// using CircuitDesignPackage.Util; (no file declares this namespace)

namespace CircuitDesignPresentor
{
#if DUPLICATE_COPY // PasterFilter builds from 010_CircuitDesignPresentor/src/PasterFilter.cs
	public class PasterFilter
	{
		readonly ICircuitDesign _design;
		readonly CopyInfo _ci;

		public PasterFilter(ICircuitDesign pastedDesign, CopyInfo ci)
		{
			_design = pastedDesign;
			// Works on a copy so that filtering and id assignment never change the caller's
			// CopyInfo.
			_ci = ci.Copy();
		}

		public PasterFilterResult Do()
		{
			var pfr = new PasterFilterResult(_design, _ci);

			var dpa = new DevicePasterAdder(_design, _ci.Document);
			var cpa = new ConnectorPasteAdder(_design, _ci.Document);
			var wpa = new WirePasteAdder(_design, _ci.Document);
			var mpa = new MulticorePasteAdder(_design, _ci.Document);
			var apa = new AnnotationPasterAdder(_design, _ci.Document);

			var doc = _ci.Document;
			// Entity types not listed here are skipped in this pass. That includes MULTICORE,
			// which is added later in AddMulticoresAfterRepair.
			foreach (ICircuitEntity sce in doc.SchmMgr.Entities.Values)
			{
				SchmConn sc = sce as SchmConn;
				switch ((EntityType)sc.Type)
				{
				case EntityType.DEVICE:
				case EntityType.BENCH:
					dpa.Add(sc, pfr);
					break;
					
				case EntityType.CONNECTOR:
				case EntityType.SPLICE:
				case EntityType.STANDARD:
				case EntityType.BLOCK:
				case EntityType.MULTIBLOCK:
				case EntityType.BREAKPAD:
					cpa.Add(sc, pfr);
					break;
					
				case EntityType.WIRE:
				case EntityType.TRUNK:
					wpa.Add(sc, pfr);
					break;

				case EntityType.ANNOTATION:
					apa.Add(sc, pfr);
					break;
				}
			}

			// Multicores are handled after the main loop so that every wire paster already sits in
			// pfr.Wires. A wire that a multicore claims is moved into that multicore and removed
			// from pfr.Wires, so it is pasted once, through its multicore, and not also as a
			// standalone wire.
			AddMulticoresAfterRepair(pfr, mpa, doc);
			AddPrimitives(pfr);

			return pfr;
		}

		private static void AddMulticoresAfterRepair(PasterFilterResult pfr, MulticorePasteAdder mpa, CopyDocument doc)
		{
			foreach (ICircuitEntity sce in doc.SchmMgr.Entities.Values)
			{
				SchmConn sc = sce as SchmConn;
				switch ((EntityType)sc.Type)
				{
				case EntityType.MULTICORE:
					mpa.Add(sc, pfr);
					break;
				}
			}
			
			foreach (MulticorePaster mp in pfr.Multicores.Values)
			{
				foreach (SchmConn sc in mp.OrgWireSchms)
				{
					if (pfr.Wires.ContainsKey(sc.Id))
					{
						mp.WirePasters.Add(pfr.Wires[sc.Id]);
						pfr.Wires.Remove(sc.Id);
					}
				}
			}
		}

		private void AddPrimitives(PasterFilterResult pfr)
		{
			foreach (string id in _ci.PrimitiveFigureIds.Keys)
			{
				pfr.Primitives.Add(id, new PrimitiveFigurePaster(_design, pfr, id));
			}
		}

	}
#endif


	public class PasterFilterResult
	{
		protected ICircuitDesign _design;
		protected System.Text.StringBuilder _sb;

		public PasterFilterResult(ICircuitDesign design, CopyInfo ci)
		{
			_design = design;
			_sb = new System.Text.StringBuilder();

			CopyInfo = ci;
			Devices = new Dictionary<string, DevicePaster>();
			Connectors = new Dictionary<string, ConnectorPaster>();
			Wires = new Dictionary<string, WirePaster>();
			Multicores = new Dictionary<string, MulticorePaster>();
			Annotations = new Dictionary<string, AnnotationPaster>();
			Primitives = new Dictionary<string, PrimitiveFigurePaster>();

			BuildRelationTable(ci);

			PastedPinContainerCvtys = new Dictionary<string, EntityConn>();
			PastedPinCvtys = new Dictionary<string, EntityConn>();
			PastedPinContainers = new Dictionary<string, EntityPack>();
			PastedPins = new Dictionary<string, EntityPack>();

			PasteSchms = new Dictionary<string, SchmConn>();
			PasteCvtys = new Dictionary<string, EntityConn>();
			PasteEntys = new Dictionary<string, EntityPack>();
			PasteUsages = new Dictionary<string, Usage>();

			PasteGeoms = new Dictionary<string, AbstractAction>();
			PasteFigures = new Dictionary<string, IFigure>();

			OldSharedCvtyIdToPstCvties = new Dictionary<string, EntityConn>();
			OldSharedEntys = new Dictionary<string, EntityPack>();
			SharedCvtys = new Dictionary<string, EntityConn>();
			SharedEntys = new Dictionary<string, EntityPack>();
			SharedUsgs = new Dictionary<string, Usage>();
			SharedConns = new Dictionary<string, ShareConn>();
			OldSharedCvtyIdToEntyIds = new Dictionary<string, string>();

			NewToOldEntityIds = new Dictionary<string, string>();

			ParentAndChilds = new Dictionary<string, Pair<EntityPack, List<EntityPack>>>();
			OldPinMgrs = new Dictionary<string, PinManager>();
			LastOrders = new Dictionary<string, int>();

			// These are lookup sets, and only the presence of a key matters. A type that is
			// missing counts as not allowed.
			AllowOffpageTypes = new Dictionary<EntityType, bool>();
			AllowOffpageTypes.Add(EntityType.DEVICE, true);
			AllowOffpageTypes.Add(EntityType.CONNECTOR, true);
			AllowOffpageTypes.Add(EntityType.SPLICE, true);
			AllowOffpageTypes.Add(EntityType.STANDARD, true);

			AllowConnectorTypes = new Dictionary<EntityType, bool>();
			AllowConnectorTypes.Add(EntityType.SPLICE, true);
			AllowConnectorTypes.Add(EntityType.STANDARD, true);
			AllowConnectorTypes.Add(EntityType.GENSVGPIN, true);
			AllowConnectorTypes.Add(EntityType.CONNECTOR, true);

			OldNames = new Dictionary<string, string>();
		}

		public CopyInfo CopyInfo { get; private set; }

		public Dictionary<string, DevicePaster> Devices { get; set; }
		public Dictionary<string, ConnectorPaster> Connectors { get; set; }
		public Dictionary<string, MulticorePaster> Multicores { get; set; }
		public Dictionary<string, WirePaster> Wires { get; set; }
		public Dictionary<string, AnnotationPaster> Annotations { get; set; }
		public Dictionary<string, PrimitiveFigurePaster> Primitives { get; set; }

		public Dictionary<string, SchmConn> PasteSchms { get; private set; }
		public Dictionary<string, EntityConn> PasteCvtys { get; private set; }
		public Dictionary<string, EntityPack> PasteEntys { get; private set; }
		public Dictionary<string, Usage> PasteUsages { get; private set; }
		
		public Dictionary<string, AbstractAction> PasteGeoms { get; private set; }
		public Dictionary<string, IFigure> PasteFigures { get; private set; }
		
		public Dictionary<string, string> OldSchmToPastedSchmIds { get; set; }
		public Dictionary<string, string> PastedSchmToPastedCvtyIds { get; set; }
		
		public Dictionary<string, EntityConn> PastedPinContainerCvtys { get; set; }
		public Dictionary<string, EntityConn> PastedPinCvtys { get; set; }
		public Dictionary<string, EntityPack> PastedPinContainers { get; set; }
		public Dictionary<string, EntityPack> PastedPins { get; set; }
		
		public Dictionary<string, EntityConn> OldSharedCvtyIdToPstCvties { get; set; }
		public Dictionary<string, EntityPack> OldSharedEntys { get; set; }
		public Dictionary<string, EntityConn> SharedCvtys { get; set; }
		public Dictionary<string, EntityPack> SharedEntys { get; set; }
		public Dictionary<string, Usage> SharedUsgs { get; set; }
		public Dictionary<string, ShareConn> SharedConns { get; set; }
		public Dictionary<string, string> OldSharedCvtyIdToEntyIds { get; set; }

		public Dictionary<string, string> NewToOldEntityIds { get; set; }

		public Dictionary<string, Pair<EntityPack, List<EntityPack>>> ParentAndChilds { get; set; }
		public Dictionary<string, PinManager> OldPinMgrs { get; set; }
		public Dictionary<string, int> LastOrders { get; set; }
		public Dictionary<EntityType, bool> AllowOffpageTypes { get; set; }
		public Dictionary<EntityType, bool> AllowConnectorTypes { get; set; }
		public Dictionary<string, string> OldNames { get; set; }
		
		public ObjectCreationManager Ocm { get; set; }
		public ObjectCreationManager MemoryOcm { get; set; }
		public ProjectDB ProjectCache { get; set; }
		
		public System.Text.StringBuilder SB
		{
			get { return _sb; }
		}

		private void BuildRelationTable(CopyInfo ci)
		{
			OldSchmToPastedSchmIds = new Dictionary<string, string>();
			PastedSchmToPastedCvtyIds = new Dictionary<string, string>();

			CopyDocument doc = ci.Document;
			Dictionary<string, string> conviMatchKeys = new Dictionary<string, string>();
			foreach (ICircuitEntity sce in doc.SchmMgr.Entities.Values)
			{
				SchmConn sc = sce as SchmConn;
				// Every copied schm gets a fresh id up front, before any paster runs, so pin, wire
				// and segment links can be remapped no matter which item is pasted first.
				string pstedSchmId = Generator.NewId();
				OldSchmToPastedSchmIds.Add(sc.Id, pstedSchmId);
				string pstedCvtyId = "";

				EntityConn oldCvty = doc.CvtyMgr.Find<EntityConn>(sc.EntityConnId);
				// All schms that point to the same CONVI connectivity share one new connectivity
				// id, so they stay joined after the paste. Any other kind of connectivity gets its
				// own new id for each schm.
				if (oldCvty != null && oldCvty.EntityChar == EntityCharacter.CONVI)
				{
					if (!conviMatchKeys.ContainsKey(oldCvty.Id))
					{
						conviMatchKeys.Add(oldCvty.Id, Generator.NewId());
					}					
					pstedCvtyId = conviMatchKeys[oldCvty.Id];
				}
				else
				{
					pstedCvtyId = Generator.NewId();
				}
				
				// A schm without connectivity is still mapped, but to "", so PastedCvtyId returns
				// an empty string rather than null for it.
				if (sc.ExistConnectivity)
				{
					PastedSchmToPastedCvtyIds.Add(pstedSchmId, pstedCvtyId);
				}
				else
				{
					PastedSchmToPastedCvtyIds.Add(pstedSchmId, "");
				}
			}

			// Primitive figure ids that already belong to a schm keep that schm's new id. Only
			// figures not seen yet get one of their own.
			foreach (string figureId in ci.PrimitiveFigureIds.Keys)
			{
				if(OldSchmToPastedSchmIds.ContainsKey(figureId))
				{
						
				}
				else
					OldSchmToPastedSchmIds.Add(figureId, Generator.NewId());
			}
		}

		/// <summary>
		/// Drops both mappings for an old schm, so later lookups treat it as not pasted. Returns
		/// false when the id was never mapped.
		/// </summary>
		public bool RemoveSchm(string oldSchmId)
		{
			if (!OldSchmToPastedSchmIds.ContainsKey(oldSchmId)) return false;
			string pasteId = OldSchmToPastedSchmIds[oldSchmId];

			OldSchmToPastedSchmIds.Remove(oldSchmId);
			PastedSchmToPastedCvtyIds.Remove(pasteId);
			return true;
		}

		/// <summary>
		/// Returns null for a null, empty or unmapped id. Callers use that null to mean "not part
		/// of this paste".
		/// </summary>
		public string PastedSchmId(string oldSchmId)
		{
			if (string.IsNullOrEmpty(oldSchmId)) return null;
			if (OldSchmToPastedSchmIds.ContainsKey(oldSchmId)) return OldSchmToPastedSchmIds[oldSchmId];
			return null;
		}

		public string PastedCvtyId(string pstSchmId)
		{
			if (string.IsNullOrEmpty(pstSchmId)) return null;
			if (PastedSchmToPastedCvtyIds.ContainsKey(pstSchmId)) return PastedSchmToPastedCvtyIds[pstSchmId];
			return null;
		}

		/// <summary>
		/// Walks from pasted schm to connectivity to entity. It returns null at the first missing
		/// link, or when the schm has no connectivity.
		/// </summary>
		public EntityPack FindPasteEntity(string pstSchmId)
		{
			if (!PasteSchms.ContainsKey(pstSchmId)) return null;
			SchmConn pstConn = PasteSchms[pstSchmId];

			if (!pstConn.ExistConnectivity) return null;
			if (!PasteCvtys.ContainsKey(pstConn.EntityConnId)) return null;
			EntityConn pstCvty = PasteCvtys[pstConn.EntityConnId];

			if (!PasteEntys.ContainsKey(pstCvty.EntityId)) return null;
			return PasteEntys[pstCvty.EntityId];
		}

		/// <summary>
		/// Maps a pasted container id back to its old id, then reads that old pin manager's count.
		/// It returns 0 when any step is missing.
		/// </summary>
		public int NumOfOldPinCreates(string pastedPinContainerEntityId)
		{
			if (!NewToOldEntityIds.ContainsKey(pastedPinContainerEntityId)) return 0;
			string oldPinContainerId = NewToOldEntityIds[pastedPinContainerEntityId];
			if (!OldPinMgrs.ContainsKey(oldPinContainerId)) return 0;
			PinManager pmg = OldPinMgrs[oldPinContainerId];
			if (pmg == null) return 0;
			return pmg.NumOfPinCreated;
		}
	}


#if DUPLICATE_COPY // PinContainerPaster builds from 010_CircuitDesignPresentor/src/PinContainerPaster.cs
	public class PinContainerPaster : Paster
	{
		public PinContainerPaster(ICircuitDesign design, PasterFilterResult pfr)
			: base(design, pfr)
		{
			OrgPinSchms = new List<SchmConn>();
			PastePins = new List<PinPaster>();
		}

		public List<SchmConn> OrgPinSchms { get; set; }

		public List<PinPaster> PastePins { get; set; }

		/// <summary>
		/// Container results are added before its pins' results.
		/// </summary>
		public override void AddPastedResults()
		{
			base.AddPastedResults();
			foreach (PinPaster p in PastePins)
			{
				p.AddPastedResults();
			}
		}

		protected List<EntityPack> ChildPasteEntities()
		{
			List<EntityPack> pees = new List<EntityPack>();
			foreach (PinPaster p in PastePins)
			{
				pees.Add(p.PasteEnty);
			}
			return pees;
		}

		protected void AddPasteItems()
		{
			// These guards keep a container or pin that is reached more than once from being added
			// twice, which would make the dictionary Add throw.
			if (PasteCvty != null && !_pfr.PastedPinContainerCvtys.ContainsKey(PasteCvty.Id)) _pfr.PastedPinContainerCvtys.Add(PasteCvty.Id, PasteCvty);
			if (PasteEnty != null && !_pfr.PastedPinContainers.ContainsKey(PasteEnty.Id)) _pfr.PastedPinContainers.Add(PasteEnty.Id, PasteEnty);

			foreach (PinPaster pp in PastePins)
			{
				if (pp.PasteCvty != null && !_pfr.PastedPinCvtys.ContainsKey(pp.PasteCvty.Id)) _pfr.PastedPinCvtys.Add(pp.PasteCvty.Id, pp.PasteCvty);
				if (pp.PasteEnty != null && !_pfr.PastedPins.ContainsKey(pp.PasteEnty.Id)) _pfr.PastedPins.Add(pp.PasteEnty.Id, pp.PasteEnty);
			}
		}
	}
#endif

#if DUPLICATE_COPY // PinPaster builds from 010_CircuitDesignPresentor/src/PinPaster.cs
	public class PinPaster : Paster
	{
		private readonly Paster _parentPaster;
		private readonly EntityType _parentType;

		public PinPaster(ICircuitDesign design, PasterFilterResult pfr, Paster parentPaster)
			: base(design, pfr)
		{
			_parentPaster = parentPaster;
			_parentType = (EntityType)_parentPaster.OrgSelfSchm.Type;
		}

		public override void CreatePasteItems()
		{
			// The base call creates PasteSchm and PasteCvty, which every relation step below
			// writes into, so it has to run first.
			base.CreatePasteItems();
			SetWithParentRelations(_parentPaster);
			SetWithInnerPinRelations();
			SetWithWireRelations();
			SetWithSegmentRelations();
		}

		private void SetWithInnerPinRelations()
		{
			foreach (string innerMatchId in OrgSelfSchm.InnerMatchIds.Keys)
			{
				string pstInnerId = _pfr.PastedSchmId(innerMatchId);
				if (!string.IsNullOrEmpty(pstInnerId))
				{
					// Only a pin under a DEVICE is marked as connected to a pin through inner
					// matches. Inner matches are copied for every parent type.
					if (_parentType == EntityType.DEVICE) _connectWithPin = true;
					PasteSchm.AddInnerMatchId(pstInnerId);
					PasteCvty.AddInnerMatchId(_pfr.PastedCvtyId(pstInnerId));
				}
			}
		}

		private void SetWithWireRelations()
		{
			foreach (string wireMatchId in OrgSelfSchm.MatchIds.Keys)
			{
				string pstWireId = _pfr.PastedSchmId(wireMatchId);
				if (!string.IsNullOrEmpty(pstWireId))
				{
					PasteSchm.AddMatchId(pstWireId);
					PasteCvty.AddMatchId(_pfr.PastedCvtyId(pstWireId));
				}
			}
		}

		private void SetWithSegmentRelations()
		{
			//Pin은 자신의 Segment만 가진다.
			foreach (GluePoint agp in OrgSelfSchm.GluePoints)
			{
				foreach (GlueElement ge in agp.Glueiers)
				{
					string sgmntid = ge.SchemSegmentId;
					string newSegId = _pfr.PastedSchmId(sgmntid);
					// Segments that were not copied have no new id, so links to them are dropped.
					if (!string.IsNullOrEmpty(newSegId))
					{
						_connectWithWire = true;
						// A pin keeps only its own segments, so every remapped glue goes onto a
						// single glue point at index 0. That point is created on the first match,
						// whatever index the original glue point had.
						int agpCount = PasteSchm.GluePoints.Count;
						if (agpCount == 0)
						{
							PasteSchm.GluePoints.Add(new GluePoint());
						}
						PasteSchm.GluePoints[0].AddGlue(new GlueElement { GluePointType = ge.GluePointType, SchemSegmentId = newSegId });
					}
				}
			}
		}
	} //End of class PinPaster
#endif


	public class PrimitiveFigurePaster : Paster
	{
		private readonly string _figureId;

		public PrimitiveFigurePaster(ICircuitDesign design, PasterFilterResult pfr, string figureId)
			: base(design, pfr)
		{
			_figureId = figureId;
		}

		/// <summary>
		/// Left empty on purpose: a primitive figure has no schm or connectivity to build, only the
		/// id remapped in BuildRelationTable.
		/// </summary>
		public override void CreatePasteItems()
		{
		}

		/// <summary>
		/// A figure is not a schm, so its own figure id stands in as the key for the id lookup.
		/// </summary>
		protected override String OldSelfSchmId
		{
			get { return _figureId; }
		}
	}

#if DUPLICATE_COPY // SegmentPaster builds from 010_CircuitDesignPresentor/src/PasteSegment.cs
	public class SegmentPaster : Paster
	{
		private readonly Paster _parentPaster;

		public SegmentPaster(ICircuitDesign design, PasterFilterResult pfr, Paster parentPaster)
			: base(design, pfr)
		{
			_parentPaster = parentPaster;
		}

		public override void CreatePasteItems()
		{
			base.CreatePasteItems();
			SetWithWireRelations();
			SetWithSegmentRelations();
			SetWithPinRelations();
		}

		private void SetWithWireRelations()
		{
			// This needs the parent wire's PasteSchm to be created before this segment's
			// CreatePasteItems runs.
			PasteSchm.ParentId = _parentPaster.PasteSchm.Id;
			_parentPaster.PasteSchm.AddChildId(PasteSchm.Id);
		}

		private void SetWithPinRelations()
		{
			foreach (string pinId in OrgSelfSchm.MatchIds.Keys)
			{
				bool isPinParentCenterStripSplice = IsPinParentCenterStripSplice(pinId);
				string pstPinId = _pfr.PastedSchmId(pinId);
				if (!string.IsNullOrEmpty(pstPinId))
				{
					PasteSchm.AddMatchId(pstPinId);
					// Pins whose parent is a center-strip splice are linked to the segment only,
					// not to the parent wire's schm or connectivity.
					if (!isPinParentCenterStripSplice) _parentPaster.PasteSchm.AddMatchId(pstPinId);                    
				}
				// When the pin was not copied, pstPinId is null, PastedCvtyId returns null, and
				// the connectivity link is skipped.
				string pstPinCvtyId = _pfr.PastedCvtyId(pstPinId);
				if (!string.IsNullOrEmpty(pstPinCvtyId))
				{
					if (!isPinParentCenterStripSplice) _parentPaster.PasteCvty.AddMatchId(pstPinCvtyId);                    
				}
			}
		}

		private void SetWithSegmentRelations()
		{
			int count = OrgSelfSchm.GluePoints.Count;
			// A wire segment always gets exactly two glue points, one for each end. The original
			// glue point i goes to new point i, so the original must have at most two glue points
			// or the indexing fails.
			PasteSchm.GluePoints.Add(new GluePoint());
			PasteSchm.GluePoints.Add(new GluePoint());

			for (int i = 0; i < count; i++)
			{
				GluePoint agp = OrgSelfSchm.GluePoints[i];
				foreach (GlueElement ge in agp.Glueiers)
				{
					string sgmntid = ge.SchemSegmentId;
					string newSegId = _pfr.PastedSchmId(sgmntid);
					if (!string.IsNullOrEmpty(newSegId))
					{
						PasteSchm.GluePoints[i].AddGlue(new GlueElement { GluePointType = ge.GluePointType, SchemSegmentId = newSegId });
					}
				}
			}
		}


	} //End of class SegmentPaster
#endif

} //End of namespace
