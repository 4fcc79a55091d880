/*
 * Three tab keys, each value spelled like its constant's name.
 */
namespace CircuitDesignPackage.Data
{
    public class LibraryTabCol
    {
        public const string Recent = "Recent";
        public const string Revision = "Revision";
        public const string Public = "Public";
    }
}
