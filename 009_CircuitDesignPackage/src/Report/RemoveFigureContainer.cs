/*
 * Two data holders. ObjectDocument bundles a design id with its schematic, connectivity and entity
 * data, plus parent lists. RemoveFigureContainer keeps one string-to-string map per harness layer
 * type, together with a design.
 */
using System;
using System.Collections.Generic;

using ZenbeNex;
// using Lemonade.CollectionUtil; (no file declares this namespace)

using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

using CircuitDesignPackage;
// using CircuitDesignPackage.Model; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;


namespace CircuitDesignPackage.Report
{
    public class ObjectDocument
    {

        public string designId { get; set; }
        public SchmConn schm { get; set; }
        public EntityConn cvty { get; set; }
        public EntityPack enty { get; set; }

        public List<SchmConn> parentSchms { get; set; }
        public List<EntityPack> parentEnties { get; set; }

        public ObjectDocument(string dgnId, SchmConn sc, EntityConn ec, EntityPack ep)
        {
            designId = dgnId;
            schm = sc;
            cvty = ec;
            enty = ep;
            // The parent lists start empty, so callers can add to them without a null check.
            parentSchms = new List<SchmConn>();
            parentEnties = new List<EntityPack>();
        }

        public ObjectDocument(string dgnId, SchmConn sc, EntityPack ep)
        {
            designId = dgnId;
            schm = sc;
            // This constructor takes no connectivity argument, so cvty is left null.
            cvty = null;
            enty = ep;
            parentSchms = new List<SchmConn>();
            parentEnties = new List<EntityPack>();
        }
    }
    public class RemoveFigureContainer
    {
        public Dictionary<HarnessLayerType, Dictionary<string, string>> Removers { get; set; }


        public RemoveFigureContainer()
        {
            Removers = new Dictionary<HarnessLayerType, Dictionary<string, string>>();
            // An empty map is created for every HarnessLayerType value, so indexing Removers by
            // any defined value finds a map.
            foreach (var x in Enum.GetValues(typeof(HarnessLayerType)))
            {
                Removers.Add((HarnessLayerType)x, new Dictionary<string, string>());
            }
        }

        /// <summary>
        /// The constructor does not set this; it stays null until assigned.
        /// </summary>
        public ICircuitDesign Design { get; set; }
    }
}
