using System.Collections.Generic;
using System.Security;
using MsgPack;
using MsgPack.Serialization;
// using Lemonade.Localize; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using CircuitDesignPackage.Definition; (no file declares this namespace)
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// Routing paths keyed by string. The constructor starts with an empty map, but the setter also
    /// accepts null.
    /// </summary>
    public class AutoRouteInfo
    {
        public AutoRouteInfo()
        {
            Paths = new Dictionary<string, RouteInfo>();
        }

        private Dictionary<string, RouteInfo> _paths;
        public Dictionary<string, RouteInfo> Paths
        {
            get { return _paths; }
            set { _paths = value; }
        }
    }
}
