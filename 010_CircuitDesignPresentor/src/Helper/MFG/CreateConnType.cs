/*
 * Connection creation sources: location, symbol or table, with None as default.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    public enum CreateConnType
    {
        None,
        Location,
        Symbol,
        Table,
    }
}
