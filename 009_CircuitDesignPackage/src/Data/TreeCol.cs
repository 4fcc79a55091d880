/*
 * Holds three string column keys, with Id stored as "ID".
 */
namespace CircuitDesignPackage.Data
{
    public class TreeCol
    {
        public const string Id = "ID";
        public const string Name = "Name";
        public const string Permission = "Permission";
    }
}
