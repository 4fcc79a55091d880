// Written from its callers (052 FindQueries.cs) because no file of the tree held it. The callers
// index glue points and lists with the z names (z0 the first, z1 the second) and compare counts
// with the c names (c0 none, c1 one, c2 two).
namespace CircuitDesignPackage
{
    /// <summary>
    /// Named integer constants: zero-based indices (z) and counts (c).
    /// </summary>
    public static class cInt
    {
        public const int z0 = 0;
        public const int z1 = 1;

        public const int c0 = 0;
        public const int c1 = 1;
        public const int c2 = 2;
    }
}
