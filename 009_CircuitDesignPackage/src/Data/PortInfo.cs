/*
 * Groups what describes one connection end: its own SchmConn, the parent SchmConn, a PointD
 * location, the Direction it faces and the parent's boundary rectangle. RouteInfo uses it for both
 * its source and its destination. It has no constructor, so each field keeps its type's default
 * value until a caller assigns it.
 */
using MsgPack.Serialization;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Connectivity;
using ZenbeNex;
using ZenbeNex.Kernel;

namespace CircuitDesignPackage.Data
{
    public class PortInfo
    {
        private SchmConn _self;
        private SchmConn _parent;
        private PointD _location;
        private Direction _side;
        private IRectangle2D _parentBoundary;

        public SchmConn Self
        {
            get { return _self; }
            set { _self = value; }
        }

        public SchmConn Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        public PointD Location
        {
            get { return _location; }
            set { _location = value; }
        }

        public Direction Side
        {
            get { return _side; }
            set { _side = value; }
        }

        public IRectangle2D ParentBoundary
        {
            get { return _parentBoundary; }
            set { _parentBoundary = value; }
        }

    }
}
