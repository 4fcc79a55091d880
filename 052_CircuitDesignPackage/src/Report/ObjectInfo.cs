/*
 * Groups the pieces of one checked object: its design id, schematic connection, entity connection,
 * entity pack and its type. The parameterless constructor sets RealType to None; the four-argument
 * constructor leaves DesignId null.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
// using Lemonade.Geometry; (no file declares this namespace)
using System;

namespace CircuitDesignPackage.Report
{
    public class ObjectInfo
    {
        public String DesignId { get; set; }
        public SchmConn Schm { get; set; }
        public EntityConn Cvty { get; set; }
        public EntityPack Enty { get; set; }

        public EntityType RealType { get; set; }
        public ObjectInfo()
        {
            RealType = EntityType.None; 
        }

        public ObjectInfo(EntityPack enty, EntityConn cvty, SchmConn schm, EntityType type)
        {
            Enty = enty;
            Cvty = cvty;
            Schm = schm;
            RealType = type;
        }

        public ObjectInfo(String dgnId, EntityPack enty, EntityConn cvty, SchmConn schm, EntityType type)
        {
            DesignId = dgnId;
            Enty = enty;
            Cvty = cvty;
            Schm = schm;
            RealType = type;
        }
    }
}
