using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// Pairs a from-connector with a to-connector. Fields start at empty strings and zero counts.
    /// </summary>
#if DUPLICATE_COPY // FromToInfo builds from 052_CircuitDesignPackage/src/Report/FromToInfo.cs
    public class FromToInfo
    {
        public string FromConnector { get; set; }
        public string ToConnector { get; set; }
        public int No { get; set; }
        public int DupCnt { get; set; }

        public FromToInfo()
        {
            FromConnector = "";
            ToConnector = "";
            No = 0;
            DupCnt = 0;
        }
    }
#endif

    public class ErrorWireInfo
    {
        public string ProjectName { get; set; }
        public string DesignName { get; set; }
        public SchmConn WireSchm { get; set; }
        public EntityConn WireCvty { get; set; }
        public WireEntity WireEnty { get; set; }
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned.
        /// </summary>
        public List<string> WireSegIds { get; set; }
        public string Msg { get; set; }

        public ErrorWireInfo(string pn, string dn, SchmConn ws, EntityConn wc, WireEntity we, string msg)
        {
            ProjectName = pn;
            DesignName = dn;
            WireSchm = ws;
            WireCvty = wc;
            WireEnty = we;
            Msg = msg;
        }
    }
}
