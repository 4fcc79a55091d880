// Written from its callers (052 FindQueries.cs) because no file of the tree held it. The callers
// start a length sum with c0 and return it when there is nothing to measure.
namespace CircuitDesignPackage
{
    /// <summary>
    /// Named double constants.
    /// </summary>
    public static class cDbl
    {
        public const double c0 = 0.0;
    }
}
