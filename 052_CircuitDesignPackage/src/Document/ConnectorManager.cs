/*
 * Groups what is known about one connector: its id, schematic node, drawn figure, Whpa entity,
 * wire data per cavity key and its location. The constructor leaves the references null and starts
 * with no cavities and a location at the origin.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using System.Collections.Generic;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPackage.Document
{
    public class ConnectorManager
    {
        public ConnectorManager()
        {
            ConnectorId = string.Empty;
            NodeSchm = null;
            ConnectorFig = null;
            ConnectorM = null;
            Cavities = new Dictionary<string, List<WireData>>();
            Location = new PointD(0,0);
        }

        public string ConnectorId { get; set; }
        public SchmConn NodeSchm { get; set; }
        public IFigure ConnectorFig { get; set; }
        public Whpa ConnectorM { get; set; }
        public Dictionary<string, List<WireData>> Cavities  { get; set; }
        public PointD Location { get; set; }
    }
}
