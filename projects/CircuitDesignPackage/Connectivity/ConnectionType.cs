// Written from its callers because no file of the tree held it: the design rule checkers (051
// ConnectivityChecker, ConsistencyChecker; 010 CustomChecker) compare SchmConn.Type, an int that
// holds an EntityType value, with these names. Component and SpliceCenter are the EntityType kinds
// of those names (Component, CenterStripSplice); no file shows the numbers of the other three, so
// they were chosen below every EntityType value, where they meet no stored kind of another name.
namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// Schematic connection kinds as kept in <see cref="SchmConn"/>.Type.
    /// </summary>
    public static class ConnectionType
    {
        /// <summary>A component whose children are counted against a plug's cavities.</summary>
        public const int Component = (int)EntityType.Component;

        /// <summary>A centre-strip splice.</summary>
        public const int SpliceCenter = (int)EntityType.CenterStripSplice;

        /// <summary>The link between a plug's cavity and the wire glued to it.</summary>
        public const int Link = -20001;

        /// <summary>The pseudo schematic of a splice's cross section.</summary>
        public const int PseudoSchmCrsSect = -20002;

        /// <summary>The pseudo schematic of a plug's cavity (a child of the plug).</summary>
        public const int PseudoSchmCrsSch = -20003;
    }
}
