// Written from its caller (003_CADVizorLibrary XmlHelper) because no file of the tree declares it:
// the fields XmlHelper reads from and writes to, named after the XML attributes they hold.
namespace CADVizorLibrary.Helper
{
    /// <summary>
    /// One wire element of a library XML export.
    /// </summary>
    public class Wirepart
    {
        public string libraryobject_id;
        public string description;
        public string librarymaterial_id;
        public string partnumber;
        public double weight;
        public double outsidediameter;
    }
}
