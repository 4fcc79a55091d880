/*
 * Builds updated copies of connectivity records and entity objects. Each updater makes a new
 * SchmConn or EntityConn from the argument through its copy constructor, applies one add or remove
 * of glue elements, match ids or child ids to that new object, and returns it. The change is
 * therefore made on the returned object rather than by calling a mutator on the argument.
 * Single-id and sequence overloads differ only in which mutator they call. Copy picks the concrete
 * copy constructor from the entity's Type, so the result keeps its subclass.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPackage
{
    public static class EntityFactory
    {
        /// <summary>
        /// The glue point index is handed unchanged to AddGlueElement on the copy; callers must
        /// keep the returned object to see the change.
        /// </summary>
        public static SchmConn AddGlueElementBySchmUpdator(SchmConn schm,
            GlueElement ge, int gluePntIdx)
        {
            SchmConn c = new SchmConn(schm);
            c.AddGlueElement(ge, gluePntIdx);
            return c;
        }

        public static SchmConn RmvGlueElementBySchmUpdator(SchmConn schm,
            string segmentSchmId)
        {
            SchmConn c = new SchmConn(schm);
            // Every call passes true as the second argument of RmvGlueElement; no overload here
            // lets a caller choose another value.
            c.RmvGlueElement(segmentSchmId, true);
            return c;
        }

        public static SchmConn AddMatchBySchmUpdator(SchmConn schm, String matchId)
        {
            SchmConn c = new SchmConn(schm);
            c.AddMatchId(matchId);
            return c;
        }

        /// <summary>
        /// Sequence overload: all ids go through one AddMatchIds call on a single copy, so a batch
        /// costs one copy instead of one copy per id.
        /// </summary>
        public static SchmConn AddMatchBySchmUpdator(SchmConn schm, IEnumerable<String> matchIds)
        {
            SchmConn c = new SchmConn(schm);
            c.AddMatchIds(matchIds);
            return c;
        }

        public static SchmConn RmvMatchBySchmUpdator(SchmConn schm, String matchId)
        {
            SchmConn c = new SchmConn(schm);
            c.RmvMatchId(matchId);
            return c;
        }

        public static SchmConn RmvMatchBySchmUpdator(SchmConn schm, IEnumerable<String> matchIds)
        {
            SchmConn c = new SchmConn(schm);
            c.RmvMatchIds(matchIds);
            return c;
        }

        /// <summary>
        /// The Cvty updaters mirror the Schm ones but operate on EntityConn, so match and child ids
        /// can be edited on either record kind with the same pattern.
        /// </summary>
        public static EntityConn AddMatchByCvtyUpdator(EntityConn cvty, String matchId)
        {
            EntityConn c = new EntityConn(cvty);
            c.AddMatchId(matchId);
            return c;
        }

        public static EntityConn AddMatchByCvtyUpdator(EntityConn cvty, IEnumerable<String> matchIds)
        {
            EntityConn c = new EntityConn(cvty);
            c.AddMatchIds(matchIds);
            return c;
        }

        public static EntityConn RmvMatchByCvtyUpdator(EntityConn cvty, String matchId)
        {
            EntityConn c = new EntityConn(cvty);
            c.RmvMatchId(matchId);
            return c;
        }

        public static EntityConn RmvMatchByCvtyUpdator(EntityConn cvty, IEnumerable<String> matchIds)
        {
            EntityConn c = new EntityConn(cvty);
            c.RmvMatchIds(matchIds);
            return c;
        }

        /// <summary>
        /// Child id updaters follow the same copy-then-mutate order as the match id updaters.
        /// </summary>
        public static SchmConn AddChildBySchmUpdator(SchmConn schm, String childId)
        {
            SchmConn c = new SchmConn(schm);
            c.AddChildId(childId);
            return c;
        }

        public static SchmConn AddChildBySchmUpdator(SchmConn schm, IEnumerable<String> childIds)
        {
            SchmConn c = new SchmConn(schm);
            c.AddChildIds(childIds);
            return c;
        }

        public static SchmConn RmvChildBySchmUpdator(SchmConn schm, String childId)
        {
            SchmConn c = new SchmConn(schm);
            c.RmvChildId(childId);
            return c;
        }

        public static SchmConn RmvChildBySchmUpdator(SchmConn schm, IEnumerable<String> childIds)
        {
            SchmConn c = new SchmConn(schm);
            c.RmvChildIds(childIds);
            return c;
        }

        public static EntityConn AddChildByCvtyUpdator(EntityConn cvty, String childId)
        {
            EntityConn c = new EntityConn(cvty);
            c.AddChildId(childId);
            return c;
        }

        public static EntityConn AddChildByCvtyUpdator(EntityConn cvty, IEnumerable<String> childIds)
        {
            EntityConn c = new EntityConn(cvty);
            c.AddChildIds(childIds);
            return c;
        }

        public static EntityConn RmvChildByCvtyUpdator(EntityConn cvty, String childId)
        {
            EntityConn c = new EntityConn(cvty);
            c.RmvChildId(childId);
            return c;
        }

        public static EntityConn RmvChildByCvtyUpdator(EntityConn cvty, IEnumerable<String> childIds)
        {
            EntityConn c = new EntityConn(cvty);
            c.RmvChildIds(childIds);
            return c;
        }

        /// <summary>
        /// Reads ce.Type before anything else, so a null argument throws NullReferenceException.
        /// The integer Type is cast to EntityType, and several values share one constructor: Device
        /// and ElectricDevice copy as DeviceEntity, while Connector, Plug and Jack all copy as
        /// ConnectorEntity.
        /// </summary>
        public static EntityPack Copy(EntityPack ce)
        {
            EntityType ctType = (EntityType)ce.Type;
            switch (ctType)
            {
                case EntityType.Device:
                case EntityType.ElectricDevice:
                    return new DeviceEntity(ce as DeviceEntity);
                case EntityType.Connector:
                case EntityType.Plug:
                case EntityType.Jack:
                    return new ConnectorEntity(ce as ConnectorEntity);
                case EntityType.GeneralPin:
                    return new PinEntity(ce as PinEntity);
                case EntityType.Contact:
                    return new Entity.MFG.WhpaContact(ce as Entity.MFG.WhpaContact);
                case EntityType.Segment:
                    return new Entity.MFG.WhtBundle(ce as Entity.MFG.WhtBundle);

                case EntityType.Tube:
                case EntityType.Grommet:
                case EntityType.Protector:
                case EntityType.Sleeving:
                case EntityType.Spiralwrap:
                case EntityType.Tape:
                case EntityType.MConnector:
                case EntityType.Joint:
                case EntityType.Clip:
                case EntityType.Jig:
                case EntityType.Ferrule:
                    // These manufacturing part types copy as Whpa only when the object really is a
                    // Whpa. Any other object with one of these types falls back to the EntityPack
                    // constructor, so the is test keeps the as cast from producing null here.
                    if (ce is Entity.MFG.Whpa) return new Entity.MFG.Whpa(ce as Entity.MFG.Whpa);
                    else return new EntityPack(ce);
                case EntityType.Wire:
                    return new WireEntity(ce as WireEntity);
                case EntityType.Multicore:
                    return new MulticoreEntity(ce as MulticoreEntity);
                case EntityType.Splice:
                    return new SpliceEntity(ce as SpliceEntity);
                case EntityType.Net:
                    return new NetEntity(ce as NetEntity);
                // Any Type value not listed, including integers outside EntityType, is copied with
                // the base EntityPack constructor.
                default:
                    return new EntityPack(ce);
            }
        }

    }
}
