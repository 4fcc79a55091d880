// Written from its caller (003_CADVizorLibrary XmlHelper) because no file of the tree declares it:
// the fields XmlHelper reads from and writes to, named after the XML attributes they hold.
namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// One librarywirespec element: a wire spec id and its cross-section area.
    /// </summary>
    public class Librarywirespec
    {
        public string librarywirespec_id;
        public double csa;
    }
}
