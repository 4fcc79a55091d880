// Written from its caller (003_CADVizorLibrary XmlHelper) because no file of the tree declares it:
// the fields XmlHelper reads from and writes to, named after the XML attributes they hold.
namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// One librarymaterial element: a material id and its code.
    /// </summary>
    public class Librarymaterial
    {
        public string librarymaterial_id;
        public string materialcode;
    }
}
