// Written from its caller (003_CADVizorLibrary XmlHelper) because no file of the tree declares it:
// the fields XmlHelper reads from and writes to, named after the XML attributes they hold.
namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// One librarywire element: the colour string and wire spec of a wire object.
    /// </summary>
    public class Librarywire
    {
        public string librarywire_id;
        public string wirecolor;
        public string librarywirespec_id;
    }
}
