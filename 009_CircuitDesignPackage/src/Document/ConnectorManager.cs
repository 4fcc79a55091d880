/*
 * Holds one connector's state as a plain mutable record: its ID, schematic node, optional symbol
 * figure, Whpa properties, location, and string-keyed lists of WireData. After the constructor,
 * only ConnectorId, Cavities and Location are non-null. NodeSchm, ConnectorFig and ConnectorM stay
 * null until assigned, so readers must check them.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Document;
using Lemonade.Mathmatics;
using ZenbeNex;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;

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
            // Starts with no keys. Dictionary creates no list on lookup, so a key needs its list
            // added before wires can be appended under it.
            Cavities = new Dictionary<string, List<WireData>>();
            // The origin (0, 0) is the default placement until a real location is assigned.
            Location = new Lemonade.Mathmatics.PointD(0, 0);
            
        }
        private string _connectorId = string.Empty; //저장될 Connector ID
        public string ConnectorId
        {
            get { return _connectorId; }
            set { _connectorId = value; }
        }

        private SchmConn _nodeSchm;
        public SchmConn NodeSchm
        {
            get { return _nodeSchm; }
            set { _nodeSchm = value; }
        }

        private IFigure _connectorFig; //커넥터 심볼이 구성이 되었을때만 있음
        public IFigure ConnectorFig
        {
            get { return _connectorFig; }
            set { _connectorFig = value; }
        }

        private Whpa _connectorM; //커넥터 의 속성
        public Whpa ConnectorM
        {
            get { return _connectorM; }
            set { _connectorM = value; }
        }

        private Dictionary<string, List<WireData>> _cavities;
        public Dictionary<string, List<WireData>> Cavities
        {
            get { return _cavities; }
            set { _cavities = value; }
        }

        private PointD _loc;
        public PointD Location
        {
            get { return _loc; }
            set { _loc = value; }
        }
    }
}
