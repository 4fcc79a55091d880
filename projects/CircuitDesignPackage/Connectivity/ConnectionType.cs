// Written from its callers because no file of the tree held it: the design rule checkers (051
// ConnectivityChecker, ConsistencyChecker; 010 CustomChecker) compare SchmConn.Type, an int that
// holds an EntityType value, with these names. Where the older copies of the same checks (010
// ConnectivityChecker, ConsistencyChecker) compare a number or an EntityType member in their place,
// the name takes that code: a plug's pin children 1000, a splice's centre-strip schematic 4002, the
// plugs a jack mates with 3002 (010: StandardConnector). SpliceCenter is CenterStripSplice. No file
// shows the number of Link, so it was chosen below every EntityType value, where it meets no stored
// kind of another name.
namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// Schematic connection kinds as kept in <see cref="SchmConn"/>.Type.
    /// </summary>
    public static class ConnectionType
    {
        /// <summary>A component whose children are counted against a plug's cavities.</summary>
        public const int Component = (int)EntityType.Plug;

        /// <summary>A centre-strip splice.</summary>
        public const int SpliceCenter = (int)EntityType.CenterStripSplice;

        /// <summary>The link between a plug's cavity and the wire glued to it.</summary>
        public const int Link = -20001;

        /// <summary>The pseudo schematic of a splice's cross section.</summary>
        public const int PseudoSchmCrsSect = (int)EntityType.CenterStripSplice;

        /// <summary>The pseudo schematic of a plug's cavity (a child of the plug).</summary>
        public const int PseudoSchmCrsSch = (int)EntityType.Pin;
    }
}
