/*
 * Bundles one wire's schematic connectivity, entity connectivity and wire entity with its project
 * name, design name and a message for error reporting. The constructor sets every property except
 * WireSegIds, which stays null until it is assigned.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    public class ErrorWireInfo
    {
        public string ProjectName { get; set; }
        public string DesignName { get; set; }
        public SchmConn WireSchm {get;set;}
        public EntityConn WireCvty { get; set; }
        public WireEntity WireEnty { get; set; }
        public List<string> WireSegIds { get; set; }
        public string Msg { get; set; }

        public ErrorWireInfo(string pn, string dn, SchmConn ws, EntityConn wc, WireEntity we, string nm)
        {
            ProjectName = pn;
            DesignName = dn;
            WireSchm = ws;
            WireCvty = wc;
            WireEnty = we;
            Msg = nm;
        }
    }

}
