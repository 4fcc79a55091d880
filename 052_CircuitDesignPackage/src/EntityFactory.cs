/*
 * Produces changed copies of schematic and entity connectivity objects and of entity packs. Each
 * updator builds a new SchmConn or EntityConn with the copy constructor, applies one add or remove
 * of glue elements, match ids or child ids to that new instance, and returns it, so callers must
 * use the returned object to see the change. Copy chooses a copy constructor from the entity's
 * Type code so that the result has the matching concrete class.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage;
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Schematic.Symbol;
using CircuitDesignPackage.Entity.MFG;

namespace CircuitDesignPackage
{
	public static class EntityFactory
	{
		#region SchmConn
		public static SchmConn AddGlueElementBySchmUpdator(SchmConn schm, GlueElement ge, int gluePntIdx)
		{
			// The change is applied to the new instance, never through a call on schm itself.
			var updatedSchm = new SchmConn(schm);
			updatedSchm.AddGlueElement(ge, gluePntIdx);
			return updatedSchm;
		}
		public static SchmConn RmvGlueElementBySchmUpdator(SchmConn schm, string segmentSchmId)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.RmvGlueElement(segmentSchmId, true);
			return updatedSchm;
		}
		/// <summary>
		/// Single-id and sequence overloads exist for both match and child ids; glue elements have
		/// only the single form.
		/// </summary>
		public static SchmConn AddMatchBySchmUpdator(SchmConn schm, string matchId)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.AddMatchId(matchId);
			return updatedSchm;
		}
		/// <summary>
		/// The sequence overload applies the whole batch to one copy instead of creating a copy per
		/// id.
		/// </summary>
		public static SchmConn AddMatchBySchmUpdator(SchmConn schm, IEnumerable<string> matchIds)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.AddMatchIds(matchIds);
			return updatedSchm;
		}
		public static SchmConn RmvMatchBySchmUpdator(SchmConn schm, string matchId)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.RmvMatchId(matchId);
			return updatedSchm;
		}
		public static SchmConn RmvMatchBySchmUpdator(SchmConn schm, IEnumerable<string> matchIds)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.RmvMatchIds(matchIds);
			return updatedSchm;
		}
		#endregion

		#region EntityConn
		/// <summary>
		/// EntityConn updators follow the same copy-then-change pattern as the SchmConn ones above.
		/// </summary>
		public static EntityConn AddMatchByCvtyUpdator(EntityConn cvty, string matchId)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.AddMatchId(matchId);
			return updatedCvty;
		}
		public static EntityConn AddMatchByCvtyUpdator(EntityConn cvty, IEnumerable<string> matchIds)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.AddMatchIds(matchIds);
			return updatedCvty;
		}
		public static EntityConn RmvMatchByCvtyUpdator(EntityConn cvty, string matchId)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.RmvMatchId(matchId);
			return updatedCvty;
		}
		public static EntityConn RmvMatchByCvtyUpdator(EntityConn cvty, IEnumerable<string> matchIds)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.RmvMatchIds(matchIds);
			return updatedCvty;
		}
		#endregion

		#region SchmConn
		public static SchmConn AddChildBySchmUpdator(SchmConn schm, string childId)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.AddChildId(childId);
			return updatedSchm;
		}
		public static SchmConn AddChildBySchmUpdator(SchmConn schm, IEnumerable<string> childIds)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.AddChildIds(childIds);
			return updatedSchm;
		}
		public static SchmConn RmvChildBySchmUpdator(SchmConn schm, string childId)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.RmvChildId(childId);
			return updatedSchm;
		}
		public static SchmConn RmvChildBySchmUpdator(SchmConn schm, IEnumerable<string> childIds)
		{
			var updatedSchm = new SchmConn(schm);
			updatedSchm.RmvChildIds(childIds);
			return updatedSchm;
		}
		#endregion

		#region EntityConn
		public static EntityConn AddChildByCvtyUpdator(EntityConn cvty, string childId)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.AddChildId(childId);
			return updatedCvty;
		}
		public static EntityConn AddChildByCvtyUpdator(EntityConn cvty, IEnumerable<string> childIds)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.AddChildIds(childIds);
			return updatedCvty;
		}
		public static EntityConn RmvChildByCvtyUpdator(EntityConn cvty, string childId)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.RmvChildId(childId);
			return updatedCvty;
		}
		public static EntityConn RmvChildByCvtyUpdator(EntityConn cvty, IEnumerable<string> childIds)
		{
			var updatedCvty = new EntityConn(cvty);
			updatedCvty.RmvChildIds(childIds);
			return updatedCvty;
		}
		#endregion
		
		#region EntityPack
		public static EntityPack Copy(EntityPack ce)
		{
			// Type is cast to EntityType and drives the choice; a value matched by no case falls
			// to default and yields a base EntityPack copy.
			switch ((EntityType)ce.Type)
			{
				case EntityType.Electrode:
				case EntityType.Cavity:
				case EntityType.Circuit:
				case EntityType.Terminal:
				case EntityType.Chamber:
				case EntityType.Sealing:
				case EntityType.Spacer:
				case EntityType.Ferrule:
				{
					// These eight types share one branch: a Whpa instance is copied as a Whpa,
					// anything else as a plain EntityPack.
					if (ce is Whpa) return new Whpa(ce as Whpa);
					else return new EntityPack(ce);
				}
				// The cast uses as, so if the runtime class does not match the Type code the copy
				// constructor receives null.
				case EntityType.GeneralPin:				return new PinEntity(ce as PinEntity);
				case EntityType.Contact: return new WhpaContact(ce as WhpaContact);
                case EntityType.Segment: return new WhtBundle(ce as WhtBundle);
				// Device and ElectricDevice both map to DeviceEntity, and Connector, Plug and Jack
				// to ConnectorEntity.
				case EntityType.Device:
				case EntityType.ElectricDevice:			return new DeviceEntity(ce as DeviceEntity);
				case EntityType.Connector:
				case EntityType.Plug:
				case EntityType.Jack:					return new ConnectorEntity(ce as ConnectorEntity);
				case EntityType.Wire:					return new WireEntity(ce as WireEntity);
				case EntityType.Multicore:				return new MulticoreEntity(ce as MulticoreEntity);
				case EntityType.Splice:					return new SpliceEntity(ce as SpliceEntity);
				case EntityType.Net:					return new NetEntity(ce as NetEntity);
				default:								return new EntityPack(ce);
			}
		}
		#endregion
	}
}
