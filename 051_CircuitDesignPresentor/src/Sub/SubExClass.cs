/*
 * Provides extension methods on ICircuitDesign that look up manufacturing report data (connectors,
 * wires, part numbers) and document entities (Whpa, WhtBundle, SchmConn). The list methods pass
 * straight to ReportQueries, and the map and single-item lookups build on those lists. The entity
 * lookups read the dictionaries held by CDocument.EntityMgr and CDocument.SchematicConnMgr.
 * ConnectorMap, WireMap and WhpaByName first check static caches on SubHelper, and WhpaByName is
 * the only method here that adds to its cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Entity.Connector; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Entity.Structure; (no file declares this namespace)
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
// using CircuitDesignPresentor.State; (no file declares this namespace)

namespace CircuitDesignPresentor.Sub
{
    public static class SubExClass
    {

        public static IEnumerable<MFGConnectorData> ConnectorList(this ICircuitDesign design)
        {
            return CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);

        }
        /// <summary>
        /// If SubHelper.ConnectorMap already holds an entry for design.Id, that map is returned.
        /// Otherwise a new map is built from ConnectorList on this call and is not stored.
        /// </summary>
        public static Dictionary<string, MFGConnectorData> ConnectorMap(this ICircuitDesign design)
        {
            if (SubHelper.ConnectorMap.ContainsKey(design.Id) == true)
            {

                return SubHelper.ConnectorMap[design.Id];

            }
            var connList = design.ConnectorList();
            var entityMap = new Dictionary<string, MFGConnectorData>();
            foreach (var conn in connList)
            {
                // With duplicate connector names the first connector in list order is kept, and
                // later ones are silently dropped instead of making Add throw.
                if (entityMap.ContainsKey(conn.Name) == false)
                    entityMap.Add(conn.Name, conn);
            }

            return entityMap;
        }
        public static IEnumerable<MFGWireData> WireList(this ICircuitDesign design)
        {
            return CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);

        }
        /// <summary>
        /// Works like ConnectorMap, but the cache is SubHelper.WireMap and the key is each wire's
        /// WIRE value.
        /// </summary>
        public static Dictionary<string, MFGWireData> WireMap(this ICircuitDesign design)
        {
            if (SubHelper.WireMap.ContainsKey(design.Id) == true)
            {

                return SubHelper.WireMap[design.Id];

            }
            var connList = design.WireList();
            var entityMap = new Dictionary<string, MFGWireData>();
            foreach (var wire in connList)
            {
                // With duplicate WIRE values the first wire is kept.
                if (entityMap.ContainsKey(wire.WIRE) == false)
                    entityMap.Add(wire.WIRE, wire);
            }

            return entityMap;
        }


        public static IEnumerable<MFGPartNumberData> PartnumberList(this ICircuitDesign design)
        {
            return CircuitDesignPackage.Report.ReportQueries.FindPartList<MFGPartNumberData>(design);

        }

        /// <summary>
        /// Returns null for a null or empty name without querying. Otherwise it re-runs
        /// FindConnectorList and returns the first connector whose Name matches exactly. It does
        /// not use the ConnectorMap cache.
        /// </summary>
        public static MFGConnectorData MfgConnectorData(this ICircuitDesign design, string connName)
        {
            if (String.IsNullOrEmpty(connName) == true)
                return null;
            var list = CircuitDesignPackage.Report.ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (var item in list)
            {
                if (item.Name == connName)
                    return item;
            }
            return null;

        }
        /// <summary>
        /// Same as MfgConnectorData, matched against WIRE. Each call re-queries the whole wire
        /// list.
        /// </summary>
        public static MFGWireData MfgWireData(this ICircuitDesign design, string wireName)
        {
            if (String.IsNullOrEmpty(wireName) == true)
                return null;
            var list = CircuitDesignPackage.Report.ReportQueries.FindWireList<MFGWireData>(design);
            foreach (var item in list)
            {
                if (item.WIRE == wireName)
                    return item;
            }
            return null;

        }

        public static IEnumerable<Whpa> Whpas(this ICircuitDesign design)
        {
            // The query is deferred, so the entity dictionary is read only when the caller
            // enumerates the result. Entries whose value is not a Whpa are filtered out before the
            // cast, so the sequence holds no nulls.
            return design.CDocument.EntityMgr.Entities.Where(x => x.Value is Whpa).Select(x => x.Value as Whpa);
        }
        public static IEnumerable<Whpa> Whpas(this ICircuitDesign design, int type)
        {
            var list = design.CDocument.EntityMgr.Entities.Where(x => x.Value is Whpa).Select(x => x.Value as Whpa);
            return list.Where(x => x.Type == type);
        }
        public static IEnumerable<Whpa> Whpas(this ICircuitDesign design, string group)
        {
            var list = design.CDocument.EntityMgr.Entities.Where(x => x.Value is Whpa).Select(x => x.Value as Whpa);
            return list.Where(x => x.Group == group);
        }
        /// <summary>
        /// The result follows the order of ids. Ids that are missing or do not map to a Whpa are
        /// skipped. An id that appears twice yields the same Whpa twice.
        /// </summary>
        public static IEnumerable<Whpa> Whpas(this ICircuitDesign design,IEnumerable<string> ids)
        {
            var whpas = new List<Whpa>();
            var map= design.CDocument.EntityMgr.Entities;
            foreach(var id in ids)
            {
                if (map.ContainsKey(id) == false)
                    continue;
                if(map[id] is Whpa whpa)
                {
                    whpas.Add(whpa);
                }

            }
            return whpas;

        }

        
        public static IEnumerable<Whpa> Whpas(this ICircuitDesign design, int type,string group)
        {
            var list = design.CDocument.EntityMgr.Entities.Where(x => x.Value is Whpa).Select(x => x.Value as Whpa);
            return list.Where(x => x.Type == type && x.Group == group);
        }
        public static Whpa WhpaByName(this ICircuitDesign design, int type,string name)
        {
            // The cache key joins design.Id, type and name with no separator. For example, Id
            // "A1", type 2 and name "X" give "A12X".
            var hash = $"{design.Id}{ type}{name}";
            if (SubHelper.WhpaByNameMap.ContainsKey(hash) == true)
            {
                return SubHelper.WhpaByNameMap[hash];
            }
            var list = design.CDocument.EntityMgr.Entities.Where(x => x.Value is Whpa).Select(x => x.Value as Whpa);
            Whpa item = null;
            // A linear scan that stops at the first Whpa matching both type and name.
            foreach(var whpa in list)
            { 
                if(whpa.Type == type && whpa.Name == name)
                {
                    item = whpa;
                    break;
                }
            }
            // Only found items are cached, so a name that is not found is scanned again on every
            // call.
            if(item!=null)
            {
                // The key is checked again inside the lock so that two threads that both missed at
                // the first check do not both call Add, which would throw on a duplicate key.
                lock (SubHelper.WhpaByNameMap)
                {
                    if (SubHelper.WhpaByNameMap.ContainsKey(hash) == false)
                        SubHelper.WhpaByNameMap.Add(hash, item);
                }
            }
            return item;
        }

        /// <summary>
        /// Returns null if the id is absent, and also if the entity stored under it is not a
        /// WhtBundle, because of the as cast.
        /// </summary>
        public static WhtBundle WhtBundle(this ICircuitDesign design, string id)
        {
            if (design.CDocument.EntityMgr.Entities.ContainsKey(id) == true)
            {
                return design.CDocument.EntityMgr.Entities[id] as WhtBundle;
            }
            return null;
        }

        public static IEnumerable<SchmConn> Schms(this ICircuitDesign design)
        {
            return design.CDocument.SchematicConnMgr.Entities.Where(x => x.Value is SchmConn).Select(x => x.Value as SchmConn);
        }

        /// <summary>
        /// Same pattern as WhtBundle, but reads SchematicConnMgr. A missing id or a non-SchmConn
        /// value gives null.
        /// </summary>
        public static SchmConn Schm(this ICircuitDesign design, string id)
        {
            if (design.CDocument.SchematicConnMgr.Entities.ContainsKey(id) == true)
            {
                return design.CDocument.SchematicConnMgr.Entities[id] as SchmConn;
            }
            return null;
        }
        public static IEnumerable<SchmConn> Schms(this ICircuitDesign design,int type)
        {
            var list = design.CDocument.SchematicConnMgr.Entities.Where(x => x.Value is SchmConn).Select(x => x.Value as SchmConn);
            return list.Where(x => x.Type == type);
        }
        public static IEnumerable<SchmConn> SchmsByParentId(this ICircuitDesign design,string parentId)
        {
            var list = design.CDocument.SchematicConnMgr.Entities.Where(x => x.Value is SchmConn).Select(x => x.Value as SchmConn);
            return list.Where(x => x.ParentId == parentId);
        }
        /// <summary>
        /// Combines the filters of Schms(type) and SchmsByParentId. Both conditions must hold, and
        /// the result is deferred like the other sequence queries.
        /// </summary>
        public static IEnumerable<SchmConn> SchmsByParentId(this ICircuitDesign design, int type, string parentId)
        {
            var list = design.CDocument.SchematicConnMgr.Entities.Where(x => x.Value is SchmConn).Select(x => x.Value as SchmConn);
            return list.Where(x => x.Type == type && x.ParentId==parentId);
        }
    }
}
